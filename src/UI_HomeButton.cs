/*
 * Drives one home-screen menu button whose behaviour is chosen by the serialized eButtonType. Each
 * time the button is enabled, CheckLimitLevel asks the user info for a level-limit type, then
 * SetHomeButtonState greys or whitens the label, shows or hides the lock sprite and the open-level
 * text, and CheckEventAlarm toggles an event-alarm effect. On click, OnClick_Home routes by type
 * to a panel, market, shop, popup or network request; most gated types first run a level check
 * that shows a toast and aborts. A static dictionary, shared by all instances, maps each button
 * type to its Transform: Awake registers it, OnDestroy removes it, and GetButtonTrans lets other
 * code find a live button by type.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol = SRProtocol;


public class UI_HomeButton : UI_Button
{
	/// <summary>
	/// Byte-backed position of a button; in this class only HOME is tested, in OnDisable, to decide
	/// whether Efx_Open is hidden.
	/// </summary>
	public enum EBUTTON_POSITION : byte
	{
		HOME = 0,
		QUICK,
		ETC,
		END,
	}
	
	/// <summary>
	/// Values are cast to byte to key dicButtonTrans, so the enum must stay under 256 members.
	/// Inserting a member shifts the numeric value of every later member, which changes their
	/// registry keys and any eButtonType that Unity stored in a scene or prefab as a number.
	/// </summary>
	public enum eHOMEBUTTON
	{
		UNIT = 0,
		SUMMONER,
		INVENTORY,
		FRIEND,
		GUILD,
	    MARKET_NORMAL,
		ARENA,
		ADVENTURE_ENTER,
		MAIL,
		OPTION,
		CHAT,
		ETC,
		EXIT_CHAT,
		EXIT,
		DEBUG,
		EXIT_DEBUGLOG,
		ENHANCE,
		MARKET_MYSTERY,
		MARKET_BLACK,
		RANK,
		DAILY_DUNGEON,
		HERO_TEST,
		DAY_MISSION,
		SUMMONTRAINING,
		MISSION,
		CHAOSTOWER,
		ATTENDANCE,
		BM_SHOP,
		EXPLORE,
		CASHSHOP,
		HEAVENLY_ISLAND,
		SPELLBOOK,
		REMEMBER_PREV,
		MOVEPREV,

		GUILD_JOURNEY,	// 길드 저니
		EVENT,
		QUEST,
		AKA_RAID,
		ROULETTE,
	}
	
	/// <summary>
	/// Optional scene references. SetHomeButtonState null-checks most of them, but whenever
	/// Active_effect is assigned it also reads Sprite_Lock without a check, so those two must be
	/// assigned together.
	/// </summary>
	[SerializeField] private UILabel		Label_Text;
	[SerializeField] private UILabel        Label_OpenLevel_Text;
	[SerializeField] private UISprite		Sprite_Lock;
	[SerializeField] private GameObject		Active_effect;
	[SerializeField] private GameObject		Efx_Open;
	/// <summary>
	/// Looked up in Awake by the child name "event_effect". When no such child exists it stays
	/// null, and CheckEventAlarm then returns false without showing anything.
	/// </summary>
	private GameObject event_effectGO;
	
	/// <summary>
	/// Drag-scroll component on this button; CheckLimitLevel sets its enabled flag after each
	/// refresh.
	/// </summary>
	[SerializeField] private UIDragScrollView scroll;
	
	/// <summary>
	/// Selects the branch in both CheckLimitLevel and OnClick_Home and is the registry key. It is
	/// read in Awake and again in OnDestroy, so changing it at runtime leaves the registry entry
	/// under the old key.
	/// </summary>
	public eHOMEBUTTON	eButtonType;
	public EBUTTON_POSITION ePosition;

	static UI_MsgBoxManager.MSGBOX_EVENT bht;
	static UI_MsgBoxManager.MSGBOX_EVENT bhu;

	/// <summary>
	/// Static, so it outlives scenes and is shared by every instance. It holds one Transform per
	/// button type: when two live buttons share a type, the later Awake overwrites the entry, and
	/// destroying either of them removes it.
	/// </summary>
	static private Dictionary<byte, Transform> dicButtonTrans = new Dictionary<byte, Transform>();
	
	/// <summary>
	/// Registers this button's cached Transform under its type, then finds the event-effect child
	/// once, before any OnEnable refresh can use it.
	/// </summary>
	public void Awake()
	{
		AddStaticTrans((byte)eButtonType, cachingTR);

		event_effectGO = FindChildGameObject("event_effect");
	}

	/// <summary>
	/// Adds a new key, or replaces the stored Transform when it differs or has become null. A
	/// destroyed Unity object compares equal to null, so a leftover entry from an unloaded scene is
	/// replaced by the new button.
	/// </summary>
	void AddStaticTrans(byte btnType, Transform trans)
	{
		if(dicButtonTrans.ContainsKey(btnType)) {
			if(dicButtonTrans[btnType] == null || dicButtonTrans[btnType] != trans) {
				dicButtonTrans[btnType] = null;
				dicButtonTrans[btnType] = trans;
			}
		}
		else {
			dicButtonTrans.Add(btnType, trans);
		}
	}

	/// <summary>
	/// Removes the entry for the type without checking that it belongs to the caller, so it also
	/// drops a same-typed button registered later.
	/// </summary>
	void DeleteStaticTrans(byte btnType)
	{
		if(dicButtonTrans.ContainsKey(btnType)) {
			dicButtonTrans[btnType] = null;
			dicButtonTrans.Remove(btnType);
		}
		if(dicButtonTrans.Count == 0) { Util.DicDeleteAllToKeyByte<Transform>(dicButtonTrans); }
	}
	
	/// <summary>
	/// Returns null and logs an error when the type was never registered, was removed on destroy,
	/// or its Transform was destroyed. Callers must handle a null result.
	/// </summary>
	static public Transform GetButtonTrans(byte btnType)
	{
		if(dicButtonTrans.ContainsKey(btnType) && dicButtonTrans[btnType] != null) {
			return dicButtonTrans[btnType];
		}
		else {
			Debug.LogError("UI_HomeButton error : do not have transform");
			return null;
		}
	}
	
	/// <summary>
	/// Refreshes lock and alarm visuals every time the button becomes active, so they follow the
	/// current user level. REMEMBER_PREV and MOVEPREV skip the refresh and keep whatever state the
	/// prefab gives them.
	/// </summary>
	void OnEnable()
	{
		if(eButtonType != eHOMEBUTTON.MOVEPREV && eButtonType != eHOMEBUTTON.REMEMBER_PREV)
			CheckLimitLevel();
	}

	/// <summary>
	/// Only HOME-position buttons hide their open effect here, so it is not still active the next
	/// time the button is enabled.
	/// </summary>
	void OnDisable()
	{
		if(ePosition == EBUTTON_POSITION.HOME && Efx_Open != null) {
			if(Efx_Open.activeSelf) {
				Efx_Open.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Drops the serialized references, unregisters this type from the static registry, and then
	/// lets the base class finish its teardown.
	/// </summary>
	protected override void OnDestroy()
	{
		this.Label_Text = null;
		this.Label_OpenLevel_Text = null;
		this.Sprite_Lock = null;
		this.Active_effect = null;
		this.Efx_Open = null;
		this.scroll = null;
		this.event_effectGO = null;

		DeleteStaticTrans((byte)eButtonType);
		base.OnDestroy();
	}

	/// <summary>
	/// Writes the alarm result straight to the effect's active state and returns that state.
	/// Several calls in a row therefore leave the effect showing only the last call's result.
	/// </summary>
	private bool CheckEventAlarm(SRNet.EEVENT_ALARM eEventAlarmType)
	{
		if(event_effectGO == null)
			return false;

		event_effectGO.SetActive(MonoSingleton<Info_Manager>.instance.Event.TryGetEventAlarmType(eEventAlarmType));
		return event_effectGO.activeSelf;
	}

	/// <summary>
	/// For each gated type, sets a required level, asks User.GetLevelLimitType for it, builds an
	/// "&lt;level&gt; Open" text and checks that type's alarm. Example: ARENA needs level 10; if
	/// GetLevelLimitType(10) returns 0, the button turns grey, shows the lock and reads the
	/// formatted 10 followed by " Open".
	/// </summary>
	public void CheckLimitLevel()
	{
		// Types that set no level of their own (BM_SHOP, ADVENTURE_ENTER and the default branch)
		// are checked against level 1 and leave the limit text empty.
		int iNeedLevel = 1;
		int LvLimitType=0;
		string LimitLevelStr= string.Empty;
		switch(eButtonType)
		{
			case eHOMEBUTTON.ARENA:
				iNeedLevel	 = 10;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));
				CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_ARENA);
			break;
	
			case eHOMEBUTTON.DAILY_DUNGEON:
				iNeedLevel	 = 14;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_WEEKDUNGEON);
			break;

			case eHOMEBUTTON.GUILD:
				iNeedLevel	 = 25;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EGUILD);
			break;

			case eHOMEBUTTON.SUMMONTRAINING:
				iNeedLevel	 = 20;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_SUMMONTRAINING);
			break;

			// LvLimitType 0 makes SetHomeButtonState lock the button. With an empty limit string
			// the open-level label is hidden rather than filled, and the main label shows string
			// Info13, the same key that OnClick_Home toasts for this type.
			case eHOMEBUTTON.CHAOSTOWER:
				iNeedLevel	 = 0;
				LvLimitType = 0;
				LimitLevelStr = string.Empty;
				Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString("Info13");
			break;

			case eHOMEBUTTON.MARKET_NORMAL:
				iNeedLevel	 = 5;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.ENORMAL_SHOP);
			break;	
			case eHOMEBUTTON.MARKET_BLACK:
				iNeedLevel	 = 50;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EBLACK_SHOP);
			break;

			case eHOMEBUTTON.MARKET_MYSTERY:
				iNeedLevel	 = 27;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EHIDDEN_SHOP);
			break;
			
			// Same fixed locked state and Info13 label as CHAOSTOWER.
			case eHOMEBUTTON.SPELLBOOK:
				iNeedLevel	 = 0;
				LvLimitType = 0;
				LimitLevelStr = string.Empty;
				Label_Text.text = MonoSingleton<Info_Manager>.instance.String.GetString("Info13");
			break;
			
			case eHOMEBUTTON.EXPLORE:
				iNeedLevel = 35;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));
	
				CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_EXPLORE);	
			break;
			
			case eHOMEBUTTON.AKA_RAID:
				iNeedLevel	 = 17;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr	= string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));
				
				CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_RAID);
			break;
			
			case eHOMEBUTTON.HEAVENLY_ISLAND:
				iNeedLevel = 45;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr	= string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_HEAVENLY);
			break;

			// Uses the same level 25 as GUILD but has its own alarm type.
			case eHOMEBUTTON.GUILD_JOURNEY:
				iNeedLevel = 25;
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				LimitLevelStr = string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));

				CheckEventAlarm(SRNet.EEVENT_ALARM.EGUILD_DUNGEON);
			break;

			// The || operator stops at the first alarm that returns true, so later alarms are not
			// queried and the effect stays on. If every alarm is off, the effect ends hidden by
			// the VIP call. eventSuccess can only be true when event_effectGO exists, so the
			// SetActive below cannot meet a null.
			case eHOMEBUTTON.BM_SHOP :
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				bool eventSuccess = false;
				eventSuccess = eventSuccess || CheckEventAlarm(SRNet.EEVENT_ALARM.EMAINSHOP_DIA); 
				eventSuccess = eventSuccess || CheckEventAlarm(SRNet.EEVENT_ALARM.EMAINSHOP_GOLD); 
				eventSuccess = eventSuccess || CheckEventAlarm(SRNet.EEVENT_ALARM.EMAINSHOP_PACKAGE); 
				eventSuccess = eventSuccess || CheckEventAlarm(SRNet.EEVENT_ALARM.EMAINSHOP_SUMMON);				
				eventSuccess = eventSuccess || CheckEventAlarm(SRNet.EEVENT_ALARM.EMAINSHOP_VIP);	
				if(eventSuccess)
					event_effectGO.SetActive(true);
			break;
			
			// The HERO alarm is consulted only when the NORMAL alarm is off, so the effect shows
			// if either one is set.
			case eHOMEBUTTON.ADVENTURE_ENTER:
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);
				if(!CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_NORMAL))
					CheckEventAlarm(SRNet.EEVENT_ALARM.EGAMEMODE_HERO);
			break;
			
			// All other types get only a lock state, checked against level 1. They set no alarm
			// and no limit text.
			default:
				LvLimitType = MonoSingleton<Info_Manager>.instance.User.GetLevelLimitType(iNeedLevel);								
			break;
		}

		// A limit type of 0 locks the button, and 1 is passed on as bAt; any other value unlocks
		// it with bAt false.
		SetHomeButtonState(LvLimitType==0,LvLimitType==1, LimitLevelStr);
		
		bool bEmptySummoner = false;
		
		if(scroll != null)
			scroll.enabled = !bEmptySummoner;
	}

	/// <summary>
	/// When locked: grey label, visible lock sprite, and open-level text that is either localized
	/// from strLimit or hidden when strLimit is empty. When unlocked: white label and hidden lock;
	/// the open-level label is not touched and keeps its previous state.
	/// </summary>
	private void SetHomeButtonState(bool bLock, bool bAt, string strLimit)
	{
		if(bLock)
		{
			if(Label_Text != null)
				Label_Text.color = new Color32(90, 90, 90, 255);
			
			if(Sprite_Lock != null)
				Sprite_Lock.gameObject.SetActive(true);
			
			if(Label_OpenLevel_Text != null)
				if(strLimit != string.Empty)
					MonoSingleton<Info_Manager>.instance.String.SetLabelLocalization(Label_OpenLevel_Text,strLimit);
				else Label_OpenLevel_Text.SetActive(false);						
		}
		else
		{
			if(Label_Text != null) 
				Label_Text.color = Color.white;
			if(Sprite_Lock != null) 
				Sprite_Lock.gameObject.SetActive(false);
		}

		
		bool one_lock =false;
		
		// Active_effect is shown exactly when the lock sprite is inactive, so it mirrors the
		// unlocked state that was set above.
		if(Active_effect != null)
		{
			Active_effect.SetActive(!Sprite_Lock.gameObject.activeSelf);
			if(bAt && one_lock)
			{
				Efx_Open.SetActive(!Sprite_Lock.gameObject.activeSelf);
			}
		}			
	
	}

	/// <summary>
	/// Hides whatever GameObject a UI event passes in; obj must not be null.
	/// </summary>
	public void ClosePopup(GameObject obj)
	{
		obj.SetActive(false);
	}
	
	/// <summary>
	/// Many cases first call CheckLevelLimitAndOpenToastMsg with a content key. A true result means
	/// access is blocked and a toast has been shown, so the method returns before recording the
	/// in-app activity event or opening anything. Types without a case do nothing.
	/// </summary>
	public override void OnClick_Home()
	{
		switch(eButtonType)
		{
			case eHOMEBUTTON.UNIT:					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneCharacter);
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.UNIT);
													break;
			case eHOMEBUTTON.SUMMONER:				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMyIcon);
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SUMMONER);
													break;
			case eHOMEBUTTON.INVENTORY:				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupInventory);
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.INVENTORY);
													break;
			case eHOMEBUTTON.FRIEND:				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.FRIEND);
													break;
													
			case eHOMEBUTTON.GUILD:					
				bool bReturn = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.GUILD);
				if(bReturn)
					return;	
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneGuild);
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.GUILD);
				break;

			// Guarded by the GUILD level key before the journey panel is opened.
			case eHOMEBUTTON.GUILD_JOURNEY:		// 길드 저니UI
				bool bReturn3 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.GUILD);
				if(bReturn3)
					return;					
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.GUILD_JOURNEY);
			break;

			case eHOMEBUTTON.MARKET_NORMAL:		
				bool bReturn5 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MARKET_NORMAL);
				if(bReturn5)
					return;		
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneNormalMarket);
				UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.NORMAL);
			break;

			case eHOMEBUTTON.MARKET_MYSTERY:		
				bool bReturn6 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MARKET_HIDDEN);
				if(bReturn6)
					return;	
				// If the hidden market is open, its panel opens. If it is closed and not an
				// always-open market, a two-button box offers a VIP request with arguments 7 and
				// -1 on confirm. If it is closed but always-open, nothing happens.
				if(MonoSingleton<Info_Manager>.instance.Market.IsOpenHiddenMarket())
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneHiddenMarket);
					UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.HIDDEN);
				}
				else if(false == MonoSingleton<Info_Manager>.instance.Market.IsAlwaysOpenHiddenMarket())
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON,"Toast29", 
									() => { Singleton<SRNet.NetManager_GS>.instance.Send_Req_VIP(7, -1);}, 
									null);
				}
			break;

			case eHOMEBUTTON.MARKET_BLACK:		
				bool bReturn7 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MARKET_BALCK);
				if(bReturn7)
					return;	
				// Same three-way flow as the hidden market, using the black-market checks and a
				// VIP request with arguments 8 and -1.
				if(MonoSingleton<Info_Manager>.instance.Market.IsOpenBlackMarket())
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneDarkMarket);
					UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.BLACK);
				}
				else if(false == MonoSingleton<Info_Manager>.instance.Market.IsAlwaysOpenBlackMarket())
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON,MonoSingleton<Info_Manager>.instance.String.GetString("Toast30"), 
					() => 
					{ 
						Singleton<SRNet.NetManager_GS>.instance.Send_Req_VIP(8, -1);
					}, 
					null);
				}
			break;
			
			case eHOMEBUTTON.ARENA:					
				bool bReturn8 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MODE_ARENA);
				if(bReturn8)
					return;
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneArena);
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ARENA);
				break;
				
			// Resets the appear-place info before opening the adventure panel, then sets the mode
			// to CAMPAIGN_NORMAL after the panel has been opened.
			case eHOMEBUTTON.ADVENTURE_ENTER:		
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneNormalMode);
				
				MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER);
				UI_Adventure_Manager.SetAdventure(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
				break;
				
			case eHOMEBUTTON.MAIL:					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMail);
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MAIL);
													break;
				
			case eHOMEBUTTON.OPTION:				MonoSingleton<UI_PopupManager>.instance.Popup_Setting.OpenPopup(true);
													break;

			case eHOMEBUTTON.RANK:					UI_RankManager.OpenRank(SRNet.ERANK_TYPE.ARENA);
													break;
													
			case eHOMEBUTTON.CHAT:					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupChat);
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.CHAT);
													break;

			case eHOMEBUTTON.ENHANCE:
													bool bReturn9 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.ITEM_ENHANCE);
													if(bReturn9)
														return;
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ENHANCE);						
													break;
			// DAILY_DUNGEON and HERO_TEST share one level gate, one activity event and one panel.
			case eHOMEBUTTON.DAILY_DUNGEON:
			case eHOMEBUTTON.HERO_TEST:	
													bool bReturn4 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.DAILY_DUNGEON);
													if(bReturn4)
														return;
													MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneWeekDayDungeon);
													
													MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.DAILY_DUNGEON);
													break;
					
			// When bIsCBT is set, the TREASURE_BOX shop opens without any billing check. Otherwise
			// the DIA shop needs IABManager.GetShopReady; if billing is not ready, toast
			// NetworkMsg391 shows for 1 second instead.
			case eHOMEBUTTON.CASHSHOP:				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupCashMarket);
													if(MonoSingleton<Info_Manager>.instance.User.bIsCBT)													
													{
														UI_BMShop.OpenBMShop(SRNet.ESHOP_TYPE.TREASURE_BOX);
													}
													else
													{
														if(MonoSingleton<IXROREL.InAppBilling.IABManager>.instance.GetShopReady() == false)
															MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg391",1.0f);
														else
															UI_BMShop.OpenBMShop(SRNet.ESHOP_TYPE.DIA);
													}
													
													break;
													
			case eHOMEBUTTON.MISSION:				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMission);
													UI_Mission_Panel.OpenMissionPanel(Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION);
													break;
			case eHOMEBUTTON.DAY_MISSION:			MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupDailyMission);
													UI_Mission_Panel.OpenMissionPanel(Info_Mission.EMISSION_TYPE.DAY_MISSION);
													break;

			case eHOMEBUTTON.SUMMONTRAINING:
				bool bReturn10 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MODE_SUMMONTRAINING);
				if(bReturn10)
					return;
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneSummonerBattle);
				
				MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SUMMONTRAINING);
				break;
			
			// Clears the attendance reward list before opening the panel.
			case eHOMEBUTTON.ATTENDANCE :	MonoSingleton<Info_Manager>.instance.Attendance.ClearRewardList();
											MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ATTENDANCE);
			break;
			
			case eHOMEBUTTON.BM_SHOP :		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneMainShop);
											UI_BMShop.OpenBMShop(SRNet.ESHOP_TYPE.TREASURE_BOX);
			break;
			
			case eHOMEBUTTON.EXPLORE :	
				bool bReturn11 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.MODE_EXPLORE);
				if(bReturn11)
					return;
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneMine);
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.EXPLORE);
			break;
			
			// Only shows the Info13 toast for 0.5 seconds, matching the label that CheckLimitLevel
			// sets for this type.
			case eHOMEBUTTON.CHAOSTOWER :
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info13", 0.5f);
			break;
			
			case eHOMEBUTTON.SPELLBOOK :
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info13", 0.5f);
			break;
		
			case eHOMEBUTTON.DEBUG:
													MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.DEBUG);
													MonoSingleton<SRNet.DebugManager>.instance.SetActiveOn();
													break;			

			// These two types have no click action in this method.
			case eHOMEBUTTON.REMEMBER_PREV:
			case eHOMEBUTTON.MOVEPREV:
			break;
			
			case eHOMEBUTTON.EVENT : 				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.EVENT);
													break;
													
			// Only sends a quest-info request; this case opens no panel itself.
			case eHOMEBUTTON.QUEST: 				MonoSingleton<Info_Manager>.instance.Quest.Send_Req_Quest_Info(Info_Quest.ESEND_REQ_QUEST_TYPE.ECLIENT_TO_NET);
													break;
			
			case eHOMEBUTTON.AKA_RAID:
				bool bReturn12 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.ITEM_ENHANCE);
				if(bReturn12)
					return;
				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RAID);
			break;
			
			// After the level gate, IsOpenHeavenlyIsland decides between opening the panel and
			// showing toast HeavenlyIsland9.
			case eHOMEBUTTON.HEAVENLY_ISLAND:
				bool bReturn13 = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Def.ECONTENTS_NEEDLEVEL.HEAVENLY_ISLAND);
				if(bReturn13) return;
				
				bool isOpen = MonoSingleton<Info_Manager>.instance.HeavenlyIsland.IsOpenHeavenlyIsland();
				if(isOpen)
				{
					MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.HEAVENLY_ISLAND);
				}
				else
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("HeavenlyIsland9", 1);
			break;
			
			case eHOMEBUTTON.ROULETTE : 				MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ROULETTE);
			break;
		}
	}

	/// <summary>
	/// Static, so it can return to the HOME panel without a button instance.
	/// </summary>
	public static void BackHome()
	{
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.HOME);
	}


	/// <summary>
	/// Returns the UILabel on the named child of Obj. A missing child makes the lookup return null
	/// and GetComponent throw a NullReferenceException.
	/// </summary>
	static UILabel SetCharInfo(GameObject Obj, string ChildName)
	{
		return Obj.transform.FindChild(ChildName).GetComponent<UILabel>();
	}	

} // end of class
