/*
 * Drives one daily-dungeon mode button. SetDungeonBtn looks up the mode's first stage once and
 * sets the button's name. It then picks a dimmed, lowered look or a white, raised look with
 * effects. The choice depends on whether weekday clear info exists for the mode and whether the
 * player's level meets that stage's requirement. IsLockDungeon caches the required level and
 * toggles the lock object, and bLock combines that object with the day flag. OnClickBtn reads this
 * state, so SetDungeonBtn has to run before the first click.
 */
using SRDebugUtil;
using UnityEngine;

public class UI_DailyDungeon_Button : CachingMonoBehaviour
{
	[SerializeField]
	private UITexture _tex_Background;
	[SerializeField]
	private GameObject _LockGO;
	[SerializeField]
	private UILabel _label_NeedLv;
	[SerializeField]
	private UILabel _label_Name;
	[SerializeField]
	private GameObject _dungeonEfx;
	[SerializeField]
	private Def.EGAME_MODE_TYPE _Mode;
	[SerializeField]
	private Color32 _disableColor;
	[SerializeField]
	private float _fEnableMovePosY;
	/// <summary>
	/// Zero means not yet resolved; SetDungeonBtn fetches the start stage PID once and reuses it on
	/// later calls.
	/// </summary>
	private int StartPID;
	/// <summary>
	/// Required level of the start stage, cached by IsLockDungeon and passed to the level-limit
	/// toast in OnClickBtn.
	/// </summary>
	private int iNeedLv;
	private bool bDisableDay;

	public Def.EGAME_MODE_TYPE curBtnMode
	{
		get
		{
			return _Mode;
		}
	}

	public bool bLock
	{
		get
		{
			// True when the level requirement is unmet or the mode has no weekday clear info
			// (unavailable today).
			return _LockGO.activeSelf || bDisableDay;
		}
	}

	protected override void OnDestroy()
	{
		_tex_Background = null;
		_LockGO = null;
		_label_NeedLv = null;
		_label_Name = null;
		_dungeonEfx = null;
		base.OnDestroy();
	}

	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);
	}

	public void SetDungeonBtn()
	{
		if (StartPID == 0)
		{
			StartPID = UI_DailyDungeon.GetStartStagePID(_Mode);
		}
		_label_Name.text = GetModeName(_Mode);
		if (MonoSingleton<Info_Manager>.instance.Map.ContianStageWeekdayClearInfo(_Mode))
		{
			bDisableDay = false;
			if (IsLockDungeon())
			{
				_tex_Background.color = _disableColor;
				_label_Name.color = _disableColor;
				cachingTR.localPosition = new Vector3(cachingTR.localPosition.x, 0f);
				_dungeonEfx.SetActive(false);
			}
			else
			{
				_tex_Background.color = Color.white;
				_label_Name.color = Color.white;
				cachingTR.localPosition = new Vector3(cachingTR.localPosition.x, _fEnableMovePosY);
				_dungeonEfx.SetActive(true);
			}
		}
		else
		{
			bDisableDay = true;
			// The result is ignored, but the call still updates iNeedLv, the lock object and the
			// level label that bLock and OnClickBtn rely on.
			IsLockDungeon();
			_tex_Background.color = _disableColor;
			_label_Name.color = _disableColor;
			cachingTR.localPosition = new Vector3(cachingTR.localPosition.x, 0f);
			_dungeonEfx.SetActive(false);
		}
	}

	public void OnClickBtn()
	{
		if (bLock)
		{
			// Runs for either lock reason and uses the level cached by the last IsLockDungeon
			// call.
			MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(iNeedLv);
		}
		else if (!bDisableDay)
		{
			MonoSingleton<PanelManager>.instance.DailyDungeon.OpenDungeonLvPopup(_Mode, StartPID, false);
		}
	}

	private bool IsLockDungeon()
	{
		// Only the start stage's requirement decides the lock. Example: it needs 20 and the player
		// is level 15, so the label gets the formatted level and the lock shows. At level 20 the
		// label is cleared and the lock hides.
		iNeedLv = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_Mode, StartPID).byRequire_Level;
		int level = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
		string empty = string.Empty;
		if (level < iNeedLv)
		{
			empty = Info_String.FormatLevelString(iNeedLv);
			_LockGO.SetActive(true);
		}
		else
		{
			_LockGO.SetActive(false);
		}
		// The need-level label is optional on this prefab; the lock object is not.
		if (_label_NeedLv != null)
		{
			_label_NeedLv.text = empty;
		}
		return _LockGO.activeSelf;
	}

	private static string GetModeName(Def.EGAME_MODE_TYPE mode)
	{
		// Modes without a mapped string key get an empty name.
		switch (mode)
		{
		case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			return MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon4");
		case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			return MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon5");
		case Def.EGAME_MODE_TYPE.HERO_TEST1:
			return MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon6");
		case Def.EGAME_MODE_TYPE.HERO_TEST2:
			return MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon7");
		case Def.EGAME_MODE_TYPE.HERO_TEST3:
			return MonoSingleton<Info_Manager>.instance.String.GetString("DailyDungeon8");
		default:
			return string.Empty;
		}
	}
}
