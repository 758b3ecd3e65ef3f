using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Freezes the skill objects in flight while an active skill or battle cry pauses the battle. The
/// casters of the pausing skill ("skill use players") keep acting, and their new skill objects go
/// on the top layer.
/// </summary>
public class SkillObjectPauseManager : MonoSingleton<SkillObjectPauseManager>
{
	// 소유자별 일시정지 대상 스킬 오브젝트.
	private Dictionary<GameObject, List<SkillObject>> _dicPauseCheck = new Dictionary<GameObject, List<SkillObject>>();
	private List<SkillObject> _lstPaused = new List<SkillObject>();
	// 정지를 일으킨 스킬의 사용자 -> 스킬 PID.
	private Dictionary<GameObject, int> _dicSkillUsePlayer = new Dictionary<GameObject, int>();
	private bool _isPausing;

	// Objects raised to the skill layer during the pause, put back when it ends.
	public deleCallBackFunction deleNeedDefaultLayerSkillObject;

	public bool isPausing { get { return _isPausing; } }

	public override void Load()
	{
		clearAll();
	}

	public override void UnLoad()
	{
		clearAll();
	}

	private void clearAll()
	{
		_dicPauseCheck.Clear();
		_lstPaused.Clear();
		_dicSkillUsePlayer.Clear();
		_isPausing = false;
		deleNeedDefaultLayerSkillObject = null;
	}

	public void AddPauseSkillCheck(GameObject goOwner, SkillObject skillObject)
	{
		if (goOwner == null || skillObject == null)
			return;

		List<SkillObject> lst;
		if (!_dicPauseCheck.TryGetValue(goOwner, out lst))
		{
			lst = new List<SkillObject>();
			_dicPauseCheck.Add(goOwner, lst);
		}
		if (!lst.Contains(skillObject))
			lst.Add(skillObject);

		// A skill object born during a pause from a character that is not acting freezes at once.
		if (_isPausing && !_dicSkillUsePlayer.ContainsKey(goOwner))
			pause(skillObject, _iPauseHash);
	}

	public void DelPauseSkillCheck(GameObject goOwner, SkillObject skillObject)
	{
		List<SkillObject> lst;
		if (goOwner != null && _dicPauseCheck.TryGetValue(goOwner, out lst))
		{
			lst.Remove(skillObject);
			if (lst.Count == 0)
				_dicPauseCheck.Remove(goOwner);
		}
		_lstPaused.Remove(skillObject);
	}

	private int _iPauseHash;

	/// <summary>
	/// Freezes every registered skill object except those of the character with hashChar and of
	/// the current skill use players.
	/// </summary>
	public void PauseAllSkill(int hashChar)
	{
		_isPausing = true;
		_iPauseHash = hashChar;
		foreach (var pair in _dicPauseCheck)
		{
			if (pair.Key == null || _dicSkillUsePlayer.ContainsKey(pair.Key) || isOwnerHash(pair.Key, hashChar))
				continue;
			foreach (SkillObject skillObject in pair.Value)
				pause(skillObject, hashChar);
		}
	}

	private static bool isOwnerHash(GameObject goOwner, int hashChar)
	{
		Char_Skill_Object owner = goOwner.GetComponent<Char_Skill_Object>();
		return owner != null && owner.GetHashCode() == hashChar;
	}

	private void pause(SkillObject skillObject, int hashChar)
	{
		if (skillObject == null)
			return;
		skillObject.SetSkillPause(hashChar);
		if (!_lstPaused.Contains(skillObject))
			_lstPaused.Add(skillObject);
	}

	public void ResumeAllSkill()
	{
		List<SkillObject> lstResume = new List<SkillObject>(_lstPaused);
		_lstPaused.Clear();
		foreach (SkillObject skillObject in lstResume)
		{
			if (skillObject != null)
				skillObject.SetResumePause();
		}
		_isPausing = false;
	}

	public void AddSkillUsePlayer(GameObject goUser, int iSkillPID)
	{
		if (goUser != null)
			_dicSkillUsePlayer[goUser] = iSkillPID;
	}

	public void DelSkillUsePlayer(GameObject goUser)
	{
		if (goUser != null)
			_dicSkillUsePlayer.Remove(goUser);
	}

	public void DelALLSkillUsePlayer()
	{
		_dicSkillUsePlayer.Clear();
	}

	/// <summary>
	/// True while a pause is on and goUser acts in it: the skill it makes must sit on the top layer.
	/// </summary>
	public bool IsNeedChangeLayer(GameObject goUser, int iSkillPID)
	{
		return _isPausing && goUser != null && _dicSkillUsePlayer.ContainsKey(goUser);
	}

	/// <summary>
	/// The pause is over for the users: nothing new is frozen from here on.
	/// </summary>
	public void ResetAllUserState()
	{
		_isPausing = false;
		_iPauseHash = 0;
	}

	public void CallDelegateFunction()
	{
		deleCallBackFunction dele = deleNeedDefaultLayerSkillObject;
		deleNeedDefaultLayerSkillObject = null;
		if (dele != null)
			dele();
	}
}
