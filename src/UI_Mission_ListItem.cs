/*
 * Shows one row of the mission list. Awake caches the child widgets, four reward slots and a
 * repeating timer that updates the remaining-term text. SetMissionItem fills the icon, texts and
 * rewards. SetMissionCount then sets bComplete and the count label, and SetButton configures the
 * action button from them. OnClickThisMission uses GetButtonType, derived from bComplete and
 * whether the button is visible, to navigate to a related panel, send a completion request, or do
 * nothing. Mission PID 17 gets its own handling, with state-based labels and the month-purchase
 * countdown.
 */
using SRDebugUtil;
using SRNet;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Mission_ListItem : UIScrollCell
{
	private class SMission_Reward
	{
		public int iPID;

		public UITexture Tex_Item;

		public UITexture Tex_Frame;

		public UILabel Label_Qty;

		public UISprite Sprite_Piece;

		public GameObject gObject;
	}

	public enum EMISSION_LISTITEM_BUTTON : byte
	{
		EMOVE,
		EREWARD,
		ENONE
	}

	private const string strMonthDayTime = "MonthDay";

	[SerializeField]
	private GameObject gRemainTerm;

	[SerializeField]
	private UIButton Button_ListItem;

	[SerializeField]
	private UILabel Label_RemainTerm;

	private Transform trans;

	private UITexture Tex_Icon;

	private UILabel Label_Name;

	private UILabel Label_Des;

	private UILabel Label_Count;

	private UILabel Label_Btn;

	private UISprite Sprite_Btn_Back;

	private GameObject gButton;

	private bool bComplete;

	/// <summary>
	/// Four slots built in Awake; OnPressItem indexes them by the last character of the pressed
	/// object's name.
	/// </summary>
	private List<SMission_Reward> lstRewardObject = new List<SMission_Reward>();

	private Info_Mission.Master_Mission cMissionInfo;

	private UI_HomeButton script_HomeButton;

	/// <summary>
	/// While running, it calls RefreshMonthDay to update the countdown; SetMissionCount switches it
	/// on only for PID 17.
	/// </summary>
	private LocalRefeatingTimeWork localTimeWork;

	private void Awake()
	{
		trans = base.transform;
		localTimeWork = new LocalRefeatingTimeWork(this);
		localTimeWork.InsertWork("MonthDay", RefreshMonthDay, null);
		Tex_Icon = trans.FindChild("Mission_Icon/Tex_Icon").GetComponent<UITexture>();
		Label_Name = trans.FindChild("Label_Name").GetComponent<UILabel>();
		Label_Des = trans.FindChild("Label_Des").GetComponent<UILabel>();
		Label_Count = trans.FindChild("Label_Count").GetComponent<UILabel>();
		gButton = trans.FindChild("Button_Active").gameObject;
		Label_Btn = trans.FindChild("Button_Active/Label").GetComponent<UILabel>();
		Sprite_Btn_Back = trans.FindChild("Button_Active/Sprite").GetComponent<UISprite>();
		script_HomeButton = trans.GetComponent<UI_HomeButton>();
		string text = "Reward/Reward_";
		// Slots are Reward_0 to Reward_3, and SetMissionItem fills every one of them, real reward
		// or placeholder.
		for (int i = 0; i < 4; i++)
		{
			SMission_Reward sMission_Reward = new SMission_Reward();
			Transform transform = trans.FindChild($"{text}{i}");
			sMission_Reward.gObject = transform.gameObject;
			sMission_Reward.Tex_Frame = transform.FindChild("Tex_Frame").GetComponent<UITexture>();
			sMission_Reward.Tex_Item = transform.FindChild("Tex_Item").GetComponent<UITexture>();
			sMission_Reward.Label_Qty = transform.FindChild("Label_Qty").GetComponent<UILabel>();
			sMission_Reward.Sprite_Piece = transform.FindChild("Sprite_Piece").GetComponent<UISprite>();
			lstRewardObject.Add(sMission_Reward);
		}
	}

	protected override void OnDestroy()
	{
		trans = null;
		Button_ListItem = null;
		Tex_Icon = null;
		Label_Name = null;
		Label_Des = null;
		Label_Count = null;
		Label_Btn = null;
		Sprite_Btn_Back = null;
		gRemainTerm = null;
		for (int i = 0; i < lstRewardObject.Count; i++)
		{
			lstRewardObject[i].Label_Qty = null;
			lstRewardObject[i].Tex_Frame = null;
			lstRewardObject[i].Tex_Item = null;
		}
		Util.ListDeleteAll(lstRewardObject);
		base.OnDestroy();
	}

	public void SetMissionItem(Info_Mission.Master_Mission _mission_table)
	{
		cMissionInfo = _mission_table;
		Info_Mission.SMission_User mission_UserFromPID = MonoSingleton<Info_Manager>.instance.Mission.GetMission_UserFromPID(cMissionInfo.iPID);
		// Missions of type 2 use their own mission icon; the others show the first reward whose
		// item PID is positive.
		if (_mission_table.byMissionType == 2)
		{
			MonoSingleton<Info_Manager>.instance.Mission.SetMissionIcon(Tex_Icon, cMissionInfo.iPID);
		}
		else
		{
			IconUtil.SetItemIcon(Tex_Icon, null, _mission_table.lstReward_Item.Find((Info.SReward_Item item) => item.iItem_PID > 0).iItem_PID, null, null);
		}
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Name, cMissionInfo.strName);
		Label_Des.text = cMissionInfo.GetMissionDesc();
		SetMissionCount(cMissionInfo, mission_UserFromPID);
		for (int i = 0; i < lstRewardObject.Count; i++)
		{
			if (i < cMissionInfo.lstReward_Item.Count)
			{
				SetRewardInfo(i, cMissionInfo.lstReward_Item[i], cMissionInfo);
			}
			else
			{
				// Slots past the reward list get a placeholder with iItem_PID -1 and go through
				// SetRewardInfo like real rewards.
				SetRewardInfo(i, new Info.SReward_Item
				{
					iItem_PID = -1
				}, cMissionInfo);
			}
		}
		// Re-enables the row in case an earlier completion request disabled it.
		Button_ListItem.isEnabled = true;
	}

	private void SetMissionCount(Info_Mission.Master_Mission _mission_table, Info_Mission.SMission_User _mission_user)
	{
		bool flag = _mission_table.byResetType == 2;
		// Claimable branch: bComplete becomes true, except for PID 17 in state 0, which shows
		// "Mission8" and stays incomplete.
		if (_mission_table.IsOnRewardMission(ref _mission_user))
		{
			if (_mission_table.iPID == 17)
			{
				gRemainTerm.SetActive(true);
				localTimeWork.OnRefeating();
				if (_mission_user.byState == 0)
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission8");
					bComplete = false;
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission4");
					bComplete = true;
				}
			}
			else
			{
				gRemainTerm.SetActive(false);
				localTimeWork.OffRefeating();
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission4");
				bComplete = true;
			}
		}
		else
		{
			// Not claimable: reset type 2 is checked before the PID 17 case, so a PID 17 mission
			// with that reset type gets "Mission7" and no countdown.
			if (flag)
			{
				gRemainTerm.SetActive(false);
				localTimeWork.OffRefeating();
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission7");
			}
			else if (_mission_table.iPID == 17)
			{
				if (_mission_user.byState == 0)
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission7");
					gRemainTerm.SetActive(true);
					localTimeWork.OnRefeating();
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Count, "Mission10");
					gRemainTerm.SetActive(false);
					localTimeWork.OffRefeating();
				}
			}
			else
			{
				// Progress text, e.g. iCurCount 12 and iRequire_N 30 give "(12/30)".
				Label_Count.text = $"({Util.ConvNumberToStringWithComma(_mission_user.iCurCount)}/{Util.ConvNumberToStringWithComma(_mission_table.iRequire_N)})";
				gRemainTerm.SetActive(false);
				localTimeWork.OffRefeating();
			}
			bComplete = false;
		}
		// Runs last so the button reflects the final bComplete.
		SetButton(_mission_table, bComplete);
	}

	private void SetButton(Info_Mission.Master_Mission _mission_table, bool _bComplete)
	{
		if (!_bComplete)
		{
			// Hiding the button makes GetButtonType return 2, so clicks on incomplete non-type-2
			// missions do nothing.
			if (_mission_table.byMissionType != 2)
			{
				gButton.SetActive(false);
				return;
			}
			switch (_mission_table.iPID)
			{
			default:
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Mission5");
				Sprite_Btn_Back.spriteName = "piece_common_button_02";
				gButton.SetActive(true);
				break;
			// These PIDs show no button while incomplete.
			case 12:
			case 14:
			case 15:
			case 16:
				gButton.SetActive(false);
				break;
			case 17:
			{
				// This is the same mission's user record, because SetMissionItem set cMissionInfo
				// before calling SetMissionCount.
				Info_Mission.SMission_User mission_UserFromPID = MonoSingleton<Info_Manager>.instance.Mission.GetMission_UserFromPID(cMissionInfo.iPID);
				bool flag = false;
				// Example: count 3 with require 3 sets flag and shows "Mail4" on "btn_05"; count 2
				// shows "Popup57" instead.
				if (mission_UserFromPID.iCurCount >= _mission_table.iRequire_N)
				{
					flag = true;
				}
				if (mission_UserFromPID.byState == 0)
				{
					gButton.SetActive(false);
					break;
				}
				if (!flag)
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Popup57");
					Sprite_Btn_Back.spriteName = "piece_common_button_02";
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Mail4");
					Sprite_Btn_Back.spriteName = "btn_05";
				}
				gButton.SetActive(true);
				break;
			}
			}
		}
		else
		{
			// Completed missions of any type show the claim label.
			gButton.SetActive(true);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Btn, "Mail4");
			Sprite_Btn_Back.spriteName = "btn_05";
		}
	}

	private void SetRewardInfo(int _iIndex, Info.SReward_Item _Reward, Info_Mission.Master_Mission cMissionInfo)
	{
		Info.SReward_Item infoValue;
		infoValue = new Info.SReward_Item();
		if (!cMissionInfo.GetRewardValue(_Reward, lstRewardObject[_iIndex].gObject, out infoValue))
		{
			// On false the slot's texts and iPID keep their previous values.
			return;
		}
		IconUtil.SetItemIcon(lstRewardObject[_iIndex].Tex_Item, lstRewardObject[_iIndex].Tex_Frame, infoValue.iItem_PID, null, lstRewardObject[_iIndex].Sprite_Piece);
		int num = infoValue.iQty;
		// Require type 902 replaces the quantity with the daily clear-ticket count for the
		// player's VIP grade.
		if (cMissionInfo.iRequireType == 902)
		{
			num = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo(MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade).iClearTicket_DailyCnt;
		}
		lstRewardObject[_iIndex].Label_Qty.text = $"X{Util.ConvNumberToStringWithComma(num)}";
		lstRewardObject[_iIndex].iPID = infoValue.iItem_PID;
	}

	private void OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE eGameMode)
	{
		// If the adventure-enter panel is already active, the mission panel is closed through its
		// ESC handler; otherwise the panel is opened. The adventure mode is set in both cases.
		if (MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.ADVENTURE_ENTER))
		{
			UI_Mission_Panel mission = MonoSingleton<PanelManager>.instance.Mission;
			mission.ESCCloseEvent();
		}
		else
		{
			MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER, false);
		}
		UI_Adventure_Manager.SetAdventure(eGameMode);
	}

	public UI_HomeButton.eHOMEBUTTON OnMovePanel(int _iMissionPID)
	{
		// ETC tells OnClickThisMission not to call OnClick_Home. Cases 1, 2 and 17 act directly
		// here, and 12, 14 and unlisted PIDs do nothing.
		UI_HomeButton.eHOMEBUTTON result = UI_HomeButton.eHOMEBUTTON.ETC;
		switch (_iMissionPID)
		{
		case 1:
			OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
			result = UI_HomeButton.eHOMEBUTTON.ETC;
			break;
		case 2:
			OnMoveToAdventureEnter(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
			result = UI_HomeButton.eHOMEBUTTON.ETC;
			break;
		case 3:
			result = UI_HomeButton.eHOMEBUTTON.DAILY_DUNGEON;
			break;
		case 4:
			result = UI_HomeButton.eHOMEBUTTON.DAILY_DUNGEON;
			break;
		case 5:
			result = UI_HomeButton.eHOMEBUTTON.ARENA;
			break;
		case 6:
			result = UI_HomeButton.eHOMEBUTTON.UNIT;
			break;
		case 7:
			result = UI_HomeButton.eHOMEBUTTON.UNIT;
			break;
		case 9:
			result = UI_HomeButton.eHOMEBUTTON.BM_SHOP;
			break;
		case 10:
			result = UI_HomeButton.eHOMEBUTTON.SUMMONTRAINING;
			break;
		case 11:
			result = UI_HomeButton.eHOMEBUTTON.GUILD_JOURNEY;
			break;
		case 12:
			break;
		case 13:
			result = UI_HomeButton.eHOMEBUTTON.EXPLORE;
			break;
		case 14:
			break;
		case 17:
			UI_BMShop.OpenBMShop(ESHOP_TYPE.DIA);
			break;
		}
		return result;
	}

	public void OnClickThisMission()
	{
		// 1 sends a completion request, 0 navigates, and 2 does nothing.
		byte buttonType = GetButtonType();
		switch (buttonType)
		{
		case 0:
			// PID 8 opens the gold shop directly instead of going through OnMovePanel.
			if (cMissionInfo.iPID == 8)
			{
				UI_BMShop.OpenBMShop(ESHOP_TYPE.GOLD);
				break;
			}
			script_HomeButton.eButtonType = OnMovePanel(cMissionInfo.iPID);
			if (script_HomeButton.eButtonType != UI_HomeButton.eHOMEBUTTON.ETC)
			{
				script_HomeButton.OnClick_Home();
			}
			break;
		case 1:
			// Disabled to block repeat requests until a failure reply or the next SetMissionItem
			// re-enables it.
			Button_ListItem.isEnabled = false;
			Singleton<NetManager_GS>.instance.Send_Req_MissionComplete(cMissionInfo.iPID);
			break;
		case 2:
			break;
		}
	}

	public void OnPressItem(GameObject go)
	{
		// "Reward_2" gives slot 2, whose iPID was set by SetRewardInfo.
		int index = int.Parse(go.name.Substring(go.name.Length - 1));
		UI_ItemInfoPopup popup_ItemInfo = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		popup_ItemInfo.SetItemInfo(lstRewardObject[index].iPID, false);
		// Places the popup at the pressed slot with a fixed offset.
		popup_ItemInfo.SetPosition_World(go.transform.position, new Vector3(-200f, 150f, 0f));
	}

	public void OnReleaseItem()
	{
		UI_ItemInfoPopup popup_ItemInfo = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		if (popup_ItemInfo.activeSelf)
		{
			popup_ItemInfo.ClosePopup();
		}
	}

	public byte GetButtonType()
	{
		// Completion is checked before button visibility, so a claimable mission always counts as
		// a claim.
		if (bComplete)
		{
			return 1;
		}
		if (gButton.activeSelf)
		{
			return 0;
		}
		return 2;
	}

	public void Recv_Rpy_MissionComplete_Fail()
	{
		Button_ListItem.isEnabled = true;
	}

	private void RefreshMonthDay(TimeWork work)
	{
		// Countdown text for the month-purchase key in day format, shown for mission PID 17.
		Label_RemainTerm.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MONTH_PURCHASE, TimeWork.ETIME_FORMAT.DD);
	}
}
