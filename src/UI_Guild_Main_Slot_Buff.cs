/*
 * One guild buff row. SetBuff stores the buff, reads whether the player has guild manage
 * permission, and fills the icon, name, description and level. Players with that permission get
 * reset and level-up buttons enabled by the level bounds; others get both buttons disabled. The
 * click handlers check the stored permission again, then either confirm a reset showing the points
 * it returns, or send a level-up when buff points remain.
 */
using System;
using UnityEngine;

public class UI_Guild_Main_Slot_Buff : UIScrollCell
{
	[SerializeField]
	private UISprite Sprite_Icon;

	[SerializeField]
	private Transform BuffTooltipAnchor;
	
	[SerializeField]
	private UILabel Label_Name;
	[SerializeField]
	private UILabel Label_Level;

	[SerializeField]
	private UIButton Button_LevelReset;
	[SerializeField]
	private UIButton Button_LevelUp;
	
	[SerializeField]
	private GameObject btn_twTargetReset;
	[SerializeField]
	private GameObject btn_twTargetUP;

	[SerializeField]
	private UILabel Label_Tooltip;

	/// <summary>
	/// Buff shown in this row. The handlers read its iPID and level, so they act on the buff passed
	/// to the most recent SetBuff.
	/// </summary>
	Info_Guild.PlayerGuildBuff	_myGuildBuffRef;

	/// <summary>
	/// Captured when SetBuff runs and not checked again afterwards.
	/// </summary>
	bool						_isGuildMaster;

	protected override void OnDestroy()
	{
		Sprite_Icon = null;

		BuffTooltipAnchor = null;
		Label_Name = null;
		Label_Level = null;
		Button_LevelReset = null;
		Button_LevelUp = null;

		_myGuildBuffRef = null;
		Label_Tooltip = null;
		base.OnDestroy();
	}

	public void SetBuff(Info_Guild.PlayerGuildBuff buff)
	{
		_myGuildBuffRef = buff;

		_isGuildMaster = MonoSingleton<Info_Manager>.instance.Guild.IsGuildManagePermission();

		IconUtil.SetGuildBuffIcon(Sprite_Icon, _myGuildBuffRef.masterBuff);

		Label_Name.text = _myGuildBuffRef.GetName();
		Label_Tooltip.text = _myGuildBuffRef.GetDesc();

		RefreshLevel();

		if (_isGuildMaster == true)
		{
			RefreshMasterButtonState();
		}
		else
		{
			Button_LevelReset.SetState(UIButtonColor.State.Disabled, true);
			Button_LevelUp.SetState(UIButtonColor.State.Disabled, true);
		}
		
		// A disabled button loses its tween target here. RefreshMasterButtonState reassigns both
		// targets first each time it runs, so enabling a button later restores its target.
		if (Button_LevelReset.state == UIButtonColor.State.Disabled)
			Button_LevelReset.tweenTarget = null;

		if (Button_LevelUp.state == UIButtonColor.State.Disabled)
			Button_LevelUp.tweenTarget = null;
	}

	
	void RefreshLevel()
	{
		string strCurLvInfo = Info_String.FormatLevelString(_myGuildBuffRef.iLevel);

		// For example, the level text for 3 followed by " / 10" for a buff whose maximum is 10.
		Label_Level.text = string.Format("{0} / {1}", strCurLvInfo, _myGuildBuffRef.iMaxLevel);

		if(_isGuildMaster == true)
		{
			RefreshMasterButtonState();

			if(Button_LevelReset.state == UIButtonColor.State.Disabled)
				Button_LevelReset.tweenTarget = null;

			if (Button_LevelUp.state == UIButtonColor.State.Disabled)
				Button_LevelUp.tweenTarget = null;
		}
	}

	/// <summary>
	/// Reset needs a level above 0; level-up needs a level below the maximum. For example, level 0
	/// of 5 gives reset off and level-up on.
	/// </summary>
	void RefreshMasterButtonState()
	{
		bool byCanResetLevel = (_myGuildBuffRef.iLevel > 0);
		bool byCanLvUp = (_myGuildBuffRef.iLevel < (_myGuildBuffRef.iMaxLevel));
		
		Button_LevelReset.tweenTarget = btn_twTargetReset;
		Button_LevelUp.tweenTarget = btn_twTargetUP;

		Button_LevelReset.SetState((byCanResetLevel ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled), true);
		Button_LevelUp.SetState((byCanLvUp ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled), true);

		Button_LevelReset.isEnabled = byCanResetLevel;
		Button_LevelUp.isEnabled = byCanLvUp;
	}


	public void OnClickLevelReset()
	{
		if(_isGuildMaster == false)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg269", 0.5f, null);
			return;
		}
		
		// The format receives the buff name and the returned point count, with the count wrapped
		// in color tags.
		string strFormat = MonoSingleton<Info_Manager>.instance.String.GetString("Guild90");

		int iWillReturnPoint = _myGuildBuffRef.CalcReturnBuffPointIfLevelReset();

		string strReturnPoint = string.Format("[FF0000]{0}[FFFFFF]", iWillReturnPoint);

		string strPopupContent = string.Format(strFormat, _myGuildBuffRef.GetName(), strReturnPoint);

		// The reset request is sent only from the OK callback, using the iPID read at the moment
		// OK is pressed.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(UI_MsgBoxManager.EBUTTON_TYPE.WITH_TIME_ONLY_OK, strPopupContent
			, () =>
			{
				MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Buff_Reset(_myGuildBuffRef.iPID);
			}
			,false,0.5f);
	}

	/// <summary>
	/// Only checks that at least one usable buff point remains; the level maximum is enforced by
	/// the button's enabled state.
	/// </summary>
	public void OnClickLevelUp()
	{
		if(_isGuildMaster == false)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg269", 0.5f, null);
			return;
		}

		int iMyUsableBuffPoint = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildUsableGuildBuffPoint();

		if(iMyUsableBuffPoint > 0)
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Buff_LevelUp(_myGuildBuffRef.iPID);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Guild91", 0.5f, null);
		}

	}

}
