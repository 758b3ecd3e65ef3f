using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a SkillActionTableData on its character: each action's motion and skill start at the
/// action's time. The character releases the player when the last action has started.
/// </summary>
public class SkillActionPlay : CachingMonoBehaviour
{
	private Char _char;
	private List<SkillActionTableData.SkillAction> _lstAction = new List<SkillActionTableData.SkillAction>();
	private int _iNextAction;
	private float _fElapsed;
	private bool _bPlaying;

	public void InitSkillActionPlay(SkillActionTableData tableData, Info_Skill.Master_Skill skillBase, Char owner)
	{
		_char = owner;
		_lstAction.Clear();
		if (tableData != null)
			_lstAction.AddRange(tableData.listSkillAction);
		_lstAction.Sort((a, b) => a.fStartTime.CompareTo(b.fStartTime));
		_iNextAction = 0;
		_fElapsed = 0f;
		_bPlaying = _char != null && _lstAction.Count > 0;
		enabled = _bPlaying;
	}

	/// <summary>
	/// Stops the actions not yet started (interrupted or finished).
	/// </summary>
	public void ExceptionSkillActionPlayEnd()
	{
		_bPlaying = false;
		_lstAction.Clear();
		_char = null;
		enabled = false;
	}

	private void Update()
	{
		if (!_bPlaying)
			return;
		// 스킬 시간 멈춤 중에는 진행하지 않는다.
		if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(_char))
			return;

		_fElapsed += Time.deltaTime;
		while (_bPlaying && _iNextAction < _lstAction.Count && _lstAction[_iNextAction].fStartTime <= _fElapsed)
			playAction(_lstAction[_iNextAction++]);

		if (_bPlaying && _iNextAction >= _lstAction.Count)
			_char.ReleaseSkillActionPlay();
	}

	private void playAction(SkillActionTableData.SkillAction action)
	{
		if (_char.IsDead())
		{
			_char.ReleaseSkillActionPlay();
			return;
		}

		if (action.eMotion != SpriteAniName.E_TYPE.Unknown)
			_char.Ani_Play(action.eMotion, true);
		if (action.iSkillPID > 0)
			MonoSingleton<SkillManager>.instance.CreateSkillCustom(_char, action.iSkillPID, null);
	}
}
