/*
 * Shows the buff and debuff icons for one character. UI_InGameUI_BuffList routes each call by a
 * flag to one of two UI_InGameUI_BuffIconList objects. Each list keeps at most one pooled icon per
 * skill PID in a dictionary and lays the icons out in a row. Removing a buff fades its icon first,
 * then the icon's callback returns it to the pool, drops its key and re-lays the row. The subclass
 * limits how many icons are visible, queues the overflow, and promotes the oldest queued skill
 * whenever an icon is removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_InGameUI_BuffIcon : CachingMonoBehaviour
{
	public delegate void FuncOnDelEffectDone(UI_InGameUI_BuffIcon buffIcon, int skillPID);

	[SerializeField] private UIWidget	_alphaWidget;
	[SerializeField] private TweenAlpha	_tweenAlpha;
	[SerializeField] private UITexture	Tex_Buff;
	[SerializeField] private UILabel	Label_PID;

	private Info_Skill.Master_Skill			_masterSkill;
	private FuncOnDelEffectDone				_funcDelEffectDone;
	/// <summary>
	/// Mirrors the widget alpha and falls below 1 only during the delete fade. StartBlink checks it
	/// to avoid blinking a fading icon.
	/// </summary>
	private float							_alpha		= 1.0f;

	public int iSkillPID										{ get { return _masterSkill == null ? 0 : _masterSkill.iPID; } }

	void Awake()
	{
		if (Label_PID != null)
			Label_PID.SetActive(false);
	}

	protected override void OnDestroy ()
	{
		_alphaWidget								= null;
		_tweenAlpha									= null;
		Tex_Buff									= null;
		Label_PID									= null;
		_masterSkill								= null;
		_funcDelEffectDone							= null;
		base.OnDestroy ();
	}

	/// <summary>
	/// Adds the offset to every widget depth, inactive ones included, so calling it twice doubles
	/// the shift. The list calls it once, when the instance is created.
	/// </summary>
	public void SetBaseDepth(int baseDepth)
	{
		UIWidget[]	aWidget							= cachingGO.GetComponentsInChildren<UIWidget>(true);
		foreach (object objWidget in aWidget)
		{
			UIWidget widget							= objWidget as UIWidget;
			widget.depth							+= baseDepth;
		}
	}
	public void SetBuff(Info_Skill.Master_Skill skillData)
	{
		SetActive(true);
		_masterSkill								= skillData;

		IconUtil.SetSkillIcon(skillData, Tex_Buff);

		initIconColor();
	}
	/// <summary>
	/// Used when a buff that is already shown is applied again. It stops a running fade and drops
	/// the pending delete callback, so the deletion never completes and the icon stays in its
	/// list's dictionary.
	/// </summary>
	public void SetBuffReactive()
	{
		StopAllCoroutines();
		initIconColor();
	}
	void initIconColor()
	{
		if (_alphaWidget != null)
		{
			_alpha									= 1f;
			_alphaWidget.alpha						= _alpha;
		}
		StopBlink();
		_funcDelEffectDone							= null;
	}
	public void StartBlink()
	{
		if (_alpha < 1f || _tweenAlpha.enabled)
			return;
		_tweenAlpha.enabled							= true;
	}
	void StopBlink()
	{
		_tweenAlpha.enabled							= false;
	}

	/// <summary>
	/// Fades only when the icon is active and has a texture. Otherwise the callback runs
	/// synchronously before DelBuff returns.
	/// </summary>
	public void DelBuff(FuncOnDelEffectDone func)
	{
		_funcDelEffectDone							= func;
		if (activeInHierarchy && Tex_Buff.mainTexture != null)
		{
			StartCoroutine(co_PlayDelBuffEffect());
		}
		else
		{
			onPlayDelBuffEffectDone();
		}
	}
	/// <summary>
	/// Alpha drops 2 per second, so the fade lasts about half a second. At 60 fps, 1 - 0.033 per
	/// frame gives about 30 frames. The first frame still shows alpha 1.
	/// </summary>
	IEnumerator co_PlayDelBuffEffect()
	{
		if (_alphaWidget != null)
		{
			_alpha										= 1f;
			StopBlink();
			do
			{
				_alphaWidget.alpha						= _alpha;
				yield return null;
				_alpha									-= TimeUtil.deltaTime * 2f;
			}
			while (_alpha > 0f);
			_alpha										= 0f;
			_alphaWidget.alpha							= _alpha;
		}

		onPlayDelBuffEffectDone();
	}
	/// <summary>
	/// The callback and PID are read into locals before the fields are cleared, so the icon is
	/// already reset when the callback hands it back to the pool.
	/// </summary>
	void onPlayDelBuffEffectDone()
	{
		FuncOnDelEffectDone func					= _funcDelEffectDone;
		int skillPID								= iSkillPID;
		Tex_Buff.mainTexture						= null;
		_masterSkill								= null;
		_funcDelEffectDone							= null;

		if (func != null)
			func(this, skillPID);
	}
}

public class UI_InGameUI_BuffIconBaseList : UI_ReusableInstMgr<UI_InGameUI_BuffIcon>
{
	[SerializeField] private int						_startX;
	/// <summary>
	/// Icon n sits at _startX + n * _strideX, for example 0, 26 and 52 for the first three when
	/// _startX is 0.
	/// </summary>
	[SerializeField] private int						_strideX				= 26;

	protected Dictionary<int, UI_InGameUI_BuffIcon>		_dicBuff				= new Dictionary<int, UI_InGameUI_BuffIcon>();

	protected override void OnDestroy ()
	{
		Util.DicDeleteAll(ref _dicBuff);
		base.OnDestroy ();
	}

	/// <summary>
	/// Dictionary.Add throws on a duplicate PID, so callers must check for an existing icon first,
	/// as AddBuff does.
	/// </summary>
	protected virtual void addBuffIcon(Info_Skill.Master_Skill skillData)
	{
		UI_InGameUI_BuffIcon buffIcon		= GetOne();
		buffIcon.SetBuff(skillData);
		_dicBuff.Add(skillData.iPID, buffIcon);

		AdjustBuffIconPos();
	}
	private bool tryGetIcon(int pid, out UI_InGameUI_BuffIcon buffIcon)
	{
		return _dicBuff.TryGetValue(pid, out buffIcon);
	}
	public void AddBuff(Info_Skill.Master_Skill skillData)
	{
		UI_InGameUI_BuffIcon buffIcon;
		if (tryGetIcon(skillData.iPID, out buffIcon))
		{
			buffIcon.SetBuffReactive();
		}
		else
		{
			addBuffIcon(skillData);
		}
	}
	public void StartBlink(int iSkillPID)
	{
		UI_InGameUI_BuffIcon buffIcon;
		if (tryGetIcon(iSkillPID, out buffIcon))
		{
			buffIcon.StartBlink();
		}
	}

	/// <summary>
	/// Hook for a PID that has no visible icon.
	/// </summary>
	protected virtual void delBuffNotVisible(int iSkillPID)
	{}

	public void DelBuff(int iSkillPID)
	{
		UI_InGameUI_BuffIcon buffIcon;
		if (tryGetIcon(iSkillPID, out buffIcon))
		{
			buffIcon.DelBuff(onDelBuffEffectPlayDone);
		}
		else
		{
			delBuffNotVisible(iSkillPID);
		}
	}

	protected virtual void onRemoveBuffIcon(int iSkillPID)
	{}

	/// <summary>
	/// Pool release, key removal, promotion hook and re-layout run in this order, so a promoted
	/// icon is added after the freed slot is gone and is placed by the same layout pass.
	/// </summary>
	void onDelBuffEffectPlayDone(UI_InGameUI_BuffIcon buffIcon, int iSkillPID)
	{
		Unuse(buffIcon);
		_dicBuff.Remove(iSkillPID);

		onRemoveBuffIcon(iSkillPID);
		AdjustBuffIconPos();
	}

	/// <summary>
	/// Positions follow the dictionary's enumeration order.
	/// </summary>
	void AdjustBuffIconPos()
	{
		int iPosX							= _startX;
		foreach (KeyValuePair<int, UI_InGameUI_BuffIcon> kV in _dicBuff)
		{
			UI_InGameUI_BuffIcon buffIcon	= kV.Value;
			buffIcon.SetPositionX(iPosX);
			iPosX							+= _strideX;
		}
	}

	/// <summary>
	/// Releases every icon at once, with no fade and no callbacks.
	/// </summary>
	public virtual void OnCharDead()
	{
		_dicBuff.Clear();
		UnuseAll();
	}
}

public class UI_InGameUI_BuffIconList : UI_InGameUI_BuffIconBaseList
{
	[SerializeField] private int	_baseDepth;
	[SerializeField] private int	_maxCount				= 5;

	/// <summary>
	/// Skills waiting for a free slot, oldest first.
	/// </summary>
	private List<Info_Skill.Master_Skill>					_listBuffWaitForUI		= new List<Info_Skill.Master_Skill>();

	protected override void OnDestroy ()
	{
		Util.ListDeleteAll(ref _listBuffWaitForUI);
		base.OnDestroy ();
	}

	protected override void onCreateNewInst(UI_InGameUI_BuffIcon comp)
	{
		if (_baseDepth != 0)
			comp.SetBaseDepth(_baseDepth);
	}
	/// <summary>
	/// Once _maxCount icons are shown, the skill is queued instead; Contains skips one already
	/// queued.
	/// </summary>
	protected override void addBuffIcon (Info_Skill.Master_Skill skillData)
	{
		if (_dicBuff.Count >= _maxCount)
		{
			if (!_listBuffWaitForUI.Contains(skillData))
			{
				_listBuffWaitForUI.Add(skillData);
			}
		}
		else
		{
			base.addBuffIcon (skillData);
		}
	}
	/// <summary>
	/// Removes only the first queued entry with the PID. The break ends the loop right after
	/// Remove, so the enumerator is not advanced over the changed list.
	/// </summary>
	protected override void delBuffNotVisible(int iSkillPID)
	{
		if (_listBuffWaitForUI.Count > 0)
		{
			foreach(Info_Skill.Master_Skill skillData in _listBuffWaitForUI)
			{
				if (skillData.iPID == iSkillPID)
				{
					_listBuffWaitForUI.Remove(skillData);
					break;
				}
			}
		}
	}
	/// <summary>
	/// Promotes the oldest waiting skill into the freed slot. With _maxCount 5 and one skill
	/// queued, a removal leaves 4 icons and the promotion brings it back to 5.
	/// </summary>
	protected override void onRemoveBuffIcon(int iSkillPID)
	{
		if (_listBuffWaitForUI.Count > 0)
		{
			Info_Skill.Master_Skill skillData	= _listBuffWaitForUI[0];
			_listBuffWaitForUI.RemoveAt(0);
			addBuffIcon(skillData);
		}
	}
	public override void OnCharDead()
	{
		_listBuffWaitForUI.Clear();
		base.OnCharDead();
	}
}

public class UI_InGameUI_BuffList : CachingMonoBehaviour
{
	[SerializeField] private UI_InGameUI_BuffIconList			_uiBuffList;
	[SerializeField] private UI_InGameUI_BuffIconList			_uiDebuffList;

	protected override void OnDestroy ()
	{
		_uiBuffList											= null;
		_uiDebuffList										= null;
		base.OnDestroy ();
	}

	public void Init()
	{
		SetActive(true);
	}
	/// <summary>
	/// True selects the buff list and false the debuff list. A missing list drops the call.
	/// </summary>
	public void AddBuff(bool bBuff, Info_Skill.Master_Skill skillData)
	{
		UI_InGameUI_BuffIconList list						= bBuff ? _uiBuffList : _uiDebuffList;
		if (list != null)
		{
			list.AddBuff(skillData);
		}
	}
	public void StartBlink(bool bBuff, int iSkillPID)
	{
		UI_InGameUI_BuffIconList list						= bBuff ? _uiBuffList : _uiDebuffList;
		if (list != null)
		{
			list.StartBlink(iSkillPID);
		}
	}
	public void DelBuff(bool bBuff, int iSkillPID)
	{
		UI_InGameUI_BuffIconList list						= bBuff ? _uiBuffList : _uiDebuffList;
		if (list != null)
		{
			list.DelBuff(iSkillPID);
		}
	}
	public void OnCharDead()
	{
		if (_uiBuffList != null)
			_uiBuffList.OnCharDead();
		if (_uiDebuffList != null)
			_uiDebuffList.OnCharDead();
	}
}
