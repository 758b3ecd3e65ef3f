// The lobby shell's prefabs: mail, missions, attendance (monthly and 7-day), events, roulette and the profile panels,
// the quest, real-time mission, help, review and advice popups, and what the editor put on the home buttons (red
// dots), the top bar (icon box, newcomer button) and every panel (help button). Each panel carries its class, the
// children the code finds by path, its list cells and its buttons wired to the handlers the code names.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	const string kPanelPath = "Prefab/UI/Lobby/Panel/";
	const string kPopupPath = "Prefab/UI/Lobby/Popup/";

	static bool s_LobbyShellConfigured;

	static partial void RegisterLobbyShell()
	{
		if (!s_LobbyShellConfigured)
		{
			s_LobbyShellConfigured = true;
			ConfigureLobbyShell();
		}
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.MAIL), BuildMail);
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.MISSION), BuildMission);
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.ATTENDANCE), BuildAttendance);
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.ATTENDANCE_7DAY), BuildNewbieAttendance);
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.EVENT), BuildEvent);
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.ROULETTE), BuildRoulette);
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.SUMMONER), BuildProfile);
	}

	// What the editor put on objects that other builders make: the red dots of the home buttons, the top bar's icon
	// box and newcomer button, the help button of every panel, the parts of the lobby popups, empty click events of
	// state buttons (a serialized EventDelegate is never null) and the check mark of advice tooltips.
	static void ConfigureLobbyShell()
	{
		Placeholders.AfterFill(typeof(UI_HomeButton), c =>
		{
			UI_HomeButton b = (UI_HomeButton)c;
			UI_Alarm.EALARM_TPYE alarm;
			if (b.GetComponentsInParent<UI_Home_Manager>(true).Length > 0 && s_HomeAlarms.TryGetValue(b.eButtonType, out alarm) && b.GetComponent<UI_Alarm>() == null)
				b.gameObject.AddComponent<UI_Alarm>().eAlarmCheck = alarm;
		});

		Placeholders.AfterFill(typeof(UI_TopInfo), c =>
		{
			UI_Top_IconBox box = (UI_Top_IconBox)Placeholders.Get(c, "_IconBox");
			Placeholders.Button(box.gameObject, "Button_Open", box, "OnClickBtn");
			Placeholders.Label(Placeholders.Button(box.gameObject, "Button_Attendance", box, "OnClickAttendance").gameObject, "Label", "Attendance");
			// Held, the daily reset's icon shows the time left to the reset and what it renews, in the object it shows.
			Placeholders.Hold(box.gameObject, "Button_InitTime", box, "OnPressInitTimeInfo", "ReleaseInitTimeInfo");
			Transform info = ((GameObject)Placeholders.Get(box, "goInitTimeInfo")).transform;
			foreach (string field in new[] { "Label_remainTimeToInit", "Label_InitTimeInfo" })
				((Component)Placeholders.Get(box, field)).transform.SetParent(info, false);
			foreach (UI_TopInfo_Manager top in c.GetComponentsInParent<UI_TopInfo_Manager>(true))
				Placeholders.Set(top, "_uiIconBox", box);
			NewbieButton newbie = (NewbieButton)Placeholders.Get(c, "newbieBtn");
			Placeholders.Button(newbie.gameObject, "", null, null);
			// The monthly package's button beside them: its reward info shows while pressed.
			GameObject month = Placeholders.Child((GameObject)Placeholders.Get(c, "TopLeft"), "MonthButton");
			Placeholders.Button(month, "", null, null);
			Placeholders.Label(month, "MonthRewardInfo/Label");
			Placeholders.Fill(month.AddComponent<MonthButtton>());
		});

		// The quick menu's open and close clips end with events: the open one gives the touch back, the close one hides
		// the list (and gives the touch back).
		Placeholders.AfterFill(typeof(UI_HomeInfo), c =>
		{
			Animator clips = (Animator)Placeholders.Get(c, "ani_OpenClose");
			StateEndEvent open = clips.gameObject.AddComponent<StateEndEvent>();
			open.Target = (MonoBehaviour)c;
			open.State = "open";
			open.Method = "StopOpenCloseAni";
			StateEndEvent close = clips.gameObject.AddComponent<StateEndEvent>();
			close.Target = (MonoBehaviour)c;
			close.State = "close";
			close.Method = "SetCloseNobuildList";
		});

		Placeholders.AfterFill(typeof(PanelBase), c =>
		{
			PanelBase p = (PanelBase)c;
			if (p.PanelType != PanelBase.EPANEL_TYPE.EPANEL_BACKGROUND && p.PanelType != PanelBase.EPANEL_TYPE.EPANEL_TOP)
				Placeholders.Button(p.gameObject, "Button_Help", p, "OnHelp");
		});

		Placeholders.AfterFill(typeof(StateButton), c =>
		{
			foreach (string field in new[] { "onStateClickEvent", "offStateClickEvent" })
				if (Placeholders.Get(c, field) == null)
					Placeholders.Set(c, field, new EventDelegate());
		});

		// The reward popup (event, attendance and roulette rewards) copies its slot template for each reward.
		Placeholders.AfterFill(typeof(UI_RewardInfo_ItemList), c =>
		{
			GameObject slot = (GameObject)Placeholders.Get(c, "_prefab");
			if (slot.GetComponent<UI_RewardInfo_RewardSlot>() == null)
				Placeholders.Fill(slot.AddComponent<UI_RewardInfo_RewardSlot>());
		});

		Placeholders.AfterFill(typeof(UIAdviceTooltip), c => Placeholders.Add<UISprite>(c.gameObject, "Sprite_Check").gameObject.SetActive(false));

		// The quest popup shows a quest's mission and its three rewards; its arrow folds it, and its reward button hides
		// and shows the quest line's progress (the bar and its count).
		Placeholders.SetListCount(typeof(UI_Quest_Popup.CQuest_FullInfo), "lstRewardObject", 3);
		Placeholders.AfterFill(typeof(UI_Quest_Popup), c =>
		{
			Transform close = (Transform)Placeholders.Get(c, "trans_Close");
			Placeholders.Button(close.gameObject, "", (MonoBehaviour)c, "OnClickActiveButton");
			GameObject progress = (GameObject)Placeholders.Get(c, "questProgressGo");
			foreach (string field in new[] { "questProgressBar", "Label_Value" })
				((Component)Placeholders.Get(c, field)).transform.SetParent(progress.transform, false);
			Placeholders.Button(c.gameObject, "Button_Reward", (MonoBehaviour)c, "OnClickRewardBtn");
		});

		// The quest check slides in for fDuration, stays fDelay and slides out; a done quest shows its three rewards.
		Placeholders.SetListCount(typeof(UI_QuestCheck_Popup.CQuest_Complete), "lstReward", 3);
		Placeholders.AfterFill(typeof(UI_QuestCheck_Popup), c =>
		{
			object info = Placeholders.Get(c, "checkInfo");
			Placeholders.Set(info, "fDuration", 0.3f);
			Placeholders.Set(info, "fDelay", 2f);
			((GameObject)Placeholders.Get(info, "gObject")).SetActive(false);
		});

		Placeholders.AfterFill(typeof(UI_Help_Popup), c =>
		{
			Placeholders.Button(c.gameObject, "Button_Close", (MonoBehaviour)c, "ClosePopup");
			Placeholders.Set(c, "titleColor", new Color(1f, 0.84f, 0.36f, 1f));
			Placeholders.Set(c, "contentsColor", Color.white);
			UITexture image = (UITexture)Placeholders.Get(c, "tex_charImage");
			Placeholders.Button(image.gameObject, "", (MonoBehaviour)c, "OnClickChar");
		});

		// Two toasts (UI_RealTimeMission finds them by name), each a mission with four reward slots.
		Placeholders.AfterFill(typeof(UI_RealTimeMission), c =>
		{
			for (int i = 0; i < 2; i++)
			{
				GameObject toast = Placeholders.Child(c.gameObject, "RealTimeMission" + i);
				foreach (string label in new[] { "Label_Title", "Label_Name", "Label_Des", "Label_Count" })
					Placeholders.Label(toast, label);
				for (int r = 0; r < 4; r++)
					RewardSlot(toast, "Reward/Reward_" + r);
			}
		});

		Placeholders.AfterFill(typeof(UIAdviceTooltip_Popup), c =>
		{
			GameObject button = Placeholders.Button(c.gameObject, "Button_Popup", (MonoBehaviour)c, "ClosePopup").gameObject;
			Placeholders.Label(button, "Label");
			Placeholders.Add<UISprite>(button, "Background");
		});
	}

	// The home buttons that carry a red dot, and its kind.
	static readonly Dictionary<UI_HomeButton.eHOMEBUTTON, UI_Alarm.EALARM_TPYE> s_HomeAlarms = new Dictionary<UI_HomeButton.eHOMEBUTTON, UI_Alarm.EALARM_TPYE>
	{
		{ UI_HomeButton.eHOMEBUTTON.UNIT, UI_Alarm.EALARM_TPYE.EALARM_UNIT },
		{ UI_HomeButton.eHOMEBUTTON.FRIEND, UI_Alarm.EALARM_TPYE.EALARM_FRIEND_ALL },
		{ UI_HomeButton.eHOMEBUTTON.ARENA, UI_Alarm.EALARM_TPYE.EALARM_PVP },
		{ UI_HomeButton.eHOMEBUTTON.MAIL, UI_Alarm.EALARM_TPYE.EALARM_MAIL },
		{ UI_HomeButton.eHOMEBUTTON.MISSION, UI_Alarm.EALARM_TPYE.EALARM_MISSION },
		{ UI_HomeButton.eHOMEBUTTON.DAY_MISSION, UI_Alarm.EALARM_TPYE.EALARM_DAY_MISSION },
		{ UI_HomeButton.eHOMEBUTTON.ATTENDANCE, UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE },
		{ UI_HomeButton.eHOMEBUTTON.EVENT, UI_Alarm.EALARM_TPYE.EALARM_EVENT },
		{ UI_HomeButton.eHOMEBUTTON.ROULETTE, UI_Alarm.EALARM_TPYE.EALARM_RUOLETTE },
		{ UI_HomeButton.eHOMEBUTTON.EXPLORE, UI_Alarm.EALARM_TPYE.EALARM_EXPLORE },
		{ UI_HomeButton.eHOMEBUTTON.CHAOSTOWER, UI_Alarm.EALARM_TPYE.EALARM_CHAOSTOWER },
		{ UI_HomeButton.eHOMEBUTTON.SPELLBOOK, UI_Alarm.EALARM_TPYE.EALARM_SPELLBOOK },
	};

	// The start of a panel prefab as Panels builds it: class, name, type, activation and no inner popups.
	static T NewPanel<T>(GameObject go, PanelManager.EPANEL panel, PanelBase.EACTIVE_TIMING timing = PanelBase.EACTIVE_TIMING.IMMEDIATE) where T : PanelBase
	{
		go.layer = Scenes.MainUILayer;
		T p = go.AddComponent<T>();
		Placeholders.Set(p, "ePanel_Name", panel);
		Placeholders.Set(p, "ePanel_Type", Panels.PanelInfos().Find(i => i.ePanel == panel).ePanelType);
		Placeholders.Set(p, "eActiveTiming", timing);
		Placeholders.Set(p, "lstInnerPopup", new List<GameObject>());
		Placeholders.Skip(typeof(PanelBase), "lstInnerPopup");
		return p;
	}

	// A scroll list's cell prefab: a child of the list (hidden by the list) carrying the cell class, clickable as a
	// whole or not. The caller fills the cell after setting what it names.
	static T Cell<T>(UIScrollPanel list, string name, bool clickable = true) where T : UIScrollCell
	{
		GameObject cell = Placeholders.Child(list.gameObject, name);
		if (clickable)
			Placeholders.Button(cell, "", null, null);
		list.cellPrefab = cell;
		Placeholders.Fill(list);
		return cell.AddComponent<T>();
	}

	// A reward slot found by path: item and frame textures, quantity and piece mark.
	static GameObject RewardSlot(GameObject go, string path)
	{
		GameObject slot = Placeholders.Child(go, path);
		Placeholders.Add<UITexture>(slot, "Tex_Item");
		Placeholders.Add<UITexture>(slot, "Tex_Frame");
		Placeholders.Label(slot, "Label_Qty");
		Placeholders.Add<UISprite>(slot, "Sprite_Piece");
		return slot;
	}

	// A template list items are copied from (kept hidden).
	static GameObject Template(GameObject go, string path)
	{
		GameObject t = Placeholders.Child(go, path);
		t.SetActive(false);
		return t;
	}

	static UIScrollPanel ScrollList(GameObject go, string path)
	{
		return Placeholders.Add<UIScrollPanel>(go, path);
	}

	// ---- mail ----

	// The mail panel shows itself when the first page arrives (Info_Mail: EOPEN_MAIL_PANEL → SetPanelActive).
	static void BuildMail(GameObject go)
	{
		UI_Mail_Panel p = NewPanel<UI_Mail_Panel>(go, PanelManager.EPANEL.MAIL, PanelBase.EACTIVE_TIMING.AFTER_RECVDATA);
		Placeholders.Button(go, "Button_Close", p, "ESCCloseEvent");

		UI_Mail_List list = Placeholders.Add<UI_Mail_List>(go, "MailList");
		UIScrollPanel scroll = ScrollList(list.gameObject, "ScrollList");
		UI_Mail cell = Cell<UI_Mail>(scroll, "UIMail");
		Placeholders.Set(cell, "_goMail", Placeholders.Child(cell.gameObject, "Mail"));
		Placeholders.Set(cell, "_goMoreMail", Placeholders.Label(cell.gameObject, "MoreMail/Label", "More").transform.parent.gameObject);
		Placeholders.Set(cell, "Sprite_MailIcon", Placeholders.Add<UISprite>(cell.gameObject, "Mail/Sprite_MailIcon"));
		Placeholders.Set(cell, "Label_Sender", Placeholders.Label(cell.gameObject, "Mail/Label_Sender"));
		Placeholders.Set(cell, "Label_MailName", Placeholders.Label(cell.gameObject, "Mail/Label_MailName"));
		Placeholders.Set(cell, "Label_Date", Placeholders.Label(cell.gameObject, "Mail/Label_Date"));
		Placeholders.Fill(cell);
		Placeholders.Set(list, "_uiScrollList", scroll);
		Placeholders.Set(list, "_goListEmpty", Placeholders.Label(list.gameObject, "ListEmpty/Label", "No mail.").transform.parent.gameObject);
		Placeholders.Fill(list);
		Placeholders.Set(p, "_uiMailList", list);

		UI_Mail_Content content = Placeholders.Add<UI_Mail_Content>(go, "MailContent");
		Placeholders.Set(content, "Label_ButtonRecv", Placeholders.Label(Placeholders.Button(content.gameObject, "Button_Recv", content, "OnClickItemRecv").gameObject, "Label"));
		Placeholders.Button(content.gameObject, "Button_Close", p, "CloseMailContent");
		Placeholders.Fill(content);
		Placeholders.Set(p, "_uiMainContent", content);
		Placeholders.Fill(p);
	}

	// ---- missions ----

	// The panel shows itself when the mission list arrives (Info_Manager.Recv_Rpy_MissionList → SetPanelActive).
	static void BuildMission(GameObject go)
	{
		UI_Mission_Panel p = NewPanel<UI_Mission_Panel>(go, PanelManager.EPANEL.MISSION, PanelBase.EACTIVE_TIMING.AFTER_RECVDATA);
		Placeholders.Button(go, "Button_Close", p, "ESCCloseEvent");
		Placeholders.Set(p, "goMissionTabOn", Placeholders.Child(Placeholders.Button(go, "Tab_Mission", p, "OnClickMission").gameObject, "On"));
		Placeholders.Set(p, "goDailyTabOn", Placeholders.Child(Placeholders.Button(go, "Tab_Daily", p, "OnClickDaily").gameObject, "On"));

		UIScrollPanel scroll = ScrollList(go, "MissionList");
		UI_Mission_ListItem cell = Cell<UI_Mission_ListItem>(scroll, "MissionItem", false);
		GameObject c = cell.gameObject;
		Placeholders.Add<UITexture>(c, "Mission_Icon/Tex_Icon");
		Placeholders.Label(c, "Label_Name");
		Placeholders.Label(c, "Label_Des");
		Placeholders.Label(c, "Label_Count");
		UIButton active = Placeholders.Button(c, "Button_Active", cell, "OnClickThisMission");
		Placeholders.Label(active.gameObject, "Label");
		Placeholders.Add<UISprite>(active.gameObject, "Sprite");
		// Held, a reward shows its item (OnPressItem reads the slot's number from its name).
		for (int i = 0; i < 4; i++)
		{
			GameObject reward = RewardSlot(c, "Reward/Reward_" + i);
			Placeholders.Hold(reward, "", cell, "OnPressItem", "OnReleaseItem", reward);
		}
		Placeholders.Set(cell, "Button_ListItem", active);
		Placeholders.Set(cell, "gRemainTerm", Placeholders.Child(c, "RemainTerm"));
		Placeholders.Set(cell, "Label_RemainTerm", Placeholders.Label(c, "RemainTerm/Label_RemainTerm"));
		// The "move" button runs the home button of the screen the mission names (UI_Mission_ListItem takes it from the
		// cell itself).
		UI_HomeButton move = c.AddComponent<UI_HomeButton>();
		move.eButtonType = UI_HomeButton.eHOMEBUTTON.ETC;
		move.ePosition = UI_HomeButton.EBUTTON_POSITION.ETC;
		Placeholders.Fill(move);
		Placeholders.Fill(cell);
		Placeholders.Set(p, "scroll_Mission", scroll);

		UI_Mission_Reward_Popup popup = Placeholders.Add<UI_Mission_Reward_Popup>(go, "RewardPopup");
		GameObject r = popup.gameObject;
		Placeholders.Set(popup, "Sprite_Background", Placeholders.Add<UISprite>(Placeholders.Button(r, "Background", popup, "OnClickButtonBackground").gameObject, ""));
		GameObject next = Placeholders.Child(r, "Next_Mission");
		Placeholders.Label(next, "Label_Name");
		Placeholders.Label(next, "Label_Des");
		Placeholders.Label(next, "Label_Count");
		for (int i = 0; i < 4; i++)
		{
			RewardSlot(next, "Reward/Reward_" + i);
			GameObject reward = RewardSlot(r, "RewardList/Reward_" + i);
			Placeholders.Hold(reward, "", popup, "OnPressItem", "OnReleaseItem", reward);
		}
		Placeholders.Fill(popup);
		r.SetActive(false);
		Placeholders.Set(p, "script_Popup", popup);
		Placeholders.Fill(p);
	}

	// ---- attendance ----

	// Monthly attendance: a calendar of the month's rewards (a week a line); the panel shows itself when the list
	// arrives and claims today's reward on its own. A day's check effect ends with the reward popup, as its clip did.
	static void BuildAttendance(GameObject go)
	{
		UI_Attendance_Panel p = NewPanel<UI_Attendance_Panel>(go, PanelManager.EPANEL.ATTENDANCE, PanelBase.EACTIVE_TIMING.AFTER_RECVDATA);
		Placeholders.Button(go, "Button_Close", p, "ESCCloseEvent");

		UI_AttendReward_Popup popup = Placeholders.Add<UI_AttendReward_Popup>(go, "RewardPopup");
		Placeholders.Button(popup.gameObject, "Button_OK", popup, "OnCloseGetItemPopup");
		Placeholders.Fill(popup);
		popup.gameObject.SetActive(false);
		Placeholders.Set(p, "PopupObject", popup);

		UIScrollPanel scroll = ScrollList(go, "RewardList");
		scroll.cellCountPerLine = 7;
		UI_Attendance cell = Cell<UI_Attendance>(scroll, "Day", false);
		GameObject efx = Placeholders.Child(cell.gameObject, "efx_ui_daily_check");
		ClipEvent clip = efx.AddComponent<ClipEvent>();
		clip.Target = cell;
		clip.Method = "EndEffect";
		clip.Length = 0.5f;
		efx.SetActive(false);
		Placeholders.Set(cell, "efx_ui_daily_check", efx);
		Placeholders.Fill(cell);
		Placeholders.Set(p, "_rewardScrollPanel", scroll);
		Placeholders.Fill(p);
	}

	// Newcomer attendance: the seven days, the mark on the day just received.
	static void BuildNewbieAttendance(GameObject go)
	{
		UI_7DayAttend_Panel p = NewPanel<UI_7DayAttend_Panel>(go, PanelManager.EPANEL.ATTENDANCE_7DAY);
		Placeholders.Button(go, "Button_Close", p, "ESCCloseEvent");
		List<UI_7DayAttend_Reward> days = new List<UI_7DayAttend_Reward>();
		for (int i = 1; i <= 7; i++)
		{
			UI_7DayAttend_Reward day = Placeholders.Add<UI_7DayAttend_Reward>(go, "Days/Day_" + i);
			UI_Card card = Placeholders.Add<UI_Card>(day.gameObject, "Card");
			Placeholders.Fill(card);
			Placeholders.Set(day, "_cardUI", card);
			Placeholders.Set(day, "_efxStampGO", Template(day.gameObject, "efx_Stamp"));
			Placeholders.Fill(day);
			days.Add(day);
		}
		Placeholders.Set(p, "_lstRewardUI", days);
		GameObject selected = Placeholders.Child(go, "Selected");
		Placeholders.Set(p, "_selectedGO", selected);
		Placeholders.Set(p, "_selectedTR", selected.transform);
		Placeholders.Fill(p);
	}

	// ---- events ----

	// The event list (a slot each, its red dot when a step waits) and the contents of the chosen event: a notice, or
	// the steps of a reward event (a step each, with its rewards and its receive button). The panel shows itself when
	// the event list arrives.
	static void BuildEvent(GameObject go)
	{
		UI_Event_Panel p = NewPanel<UI_Event_Panel>(go, PanelManager.EPANEL.EVENT, PanelBase.EACTIVE_TIMING.AFTER_RECVDATA);
		Placeholders.Button(go, "Button_Close", p, "ESCCloseEvent");

		UIScrollPanel scroll = ScrollList(go, "EventList");
		UI_Event_Slot slot = Cell<UI_Event_Slot>(scroll, "EventSlot");
		Placeholders.Button(slot.gameObject, "", slot, "OnClickSlot");
		UI_Alarm alarm = Placeholders.Add<UI_Alarm>(slot.gameObject, "RewardAlarm");
		alarm.eAlarmCheck = UI_Alarm.EALARM_TPYE.EALARM_ETC;
		Placeholders.Set(slot, "rewardAlarm", alarm);
		Placeholders.Set(slot, "comingSoonGO", Placeholders.Label(slot.gameObject, "ComingSoon/Label", "Coming soon").transform.parent.gameObject);
		Placeholders.Fill(slot);
		Placeholders.Set(p, "scrollEvent", scroll);
		Placeholders.Set(p, "selectEventTR", Placeholders.Child(go, "Selected").transform);

		UI_Event_NoticeContents notice = Placeholders.Add<UI_Event_NoticeContents>(go, "NoticeContents");
		Placeholders.Set(notice, "scrollContents", ContentsScroll(notice.gameObject));
		Placeholders.Fill(notice);
		Placeholders.Set(p, "_event_Notice", notice);

		UI_Event_RewardContents reward = Placeholders.Add<UI_Event_RewardContents>(go, "RewardContents");
		UIScrollView view = ContentsScroll(reward.gameObject);
		Placeholders.Set(reward, "scrollContents", view);
		FlexibleList2D steps = Placeholders.Add<FlexibleList2D>(view.gameObject, "StepList");
		Placeholders.Set(steps, "_strideSizeY", 120f);
		GameObject stepGo = Template(reward.gameObject, "StepTemplate");
		UI_Event_Contents_Step step = stepGo.AddComponent<UI_Event_Contents_Step>();
		UIButton receive = Placeholders.Button(stepGo, "Button_Recieve", step, "OnClickReward");
		StateButton state = receive.gameObject.AddComponent<StateButton>();
		Placeholders.Fill(state);
		Placeholders.Set(step, "btn_Recieve", state);
		Placeholders.Set(step, "btnBox", receive.GetComponent<BoxCollider>());
		Placeholders.Set(step, "Label_Btn", Placeholders.Label(receive.gameObject, "Label"));
		Placeholders.Set(step, "Sprite_OffBtn", Placeholders.Add<UISprite>(receive.gameObject, "Sprite_Off"));
		FlexibleList2D rewards = Placeholders.Add<FlexibleList2D>(stepGo, "Rewards");
		Placeholders.Set(rewards, "_strideSizeX", 100f);
		GameObject rewardGo = Template(stepGo, "RewardTemplate");
		Placeholders.Fill(rewardGo.AddComponent<UI_Event_Reward>());
		Placeholders.Set(rewards, "_prefab", rewardGo);
		Placeholders.Set(step, "rewardObjectList", rewards);
		Placeholders.Fill(step);
		Placeholders.Set(steps, "_prefab", stepGo);
		Placeholders.Set(reward, "StepList", steps);
		Placeholders.Fill(reward);
		Placeholders.Set(p, "_event_Reward", reward);
		Placeholders.Fill(p);
	}

	// The clipped scroll view of an event's contents.
	static UIScrollView ContentsScroll(GameObject go)
	{
		UIScrollView view = Placeholders.Add<UIScrollView>(go, "Scroll");
		UIPanel clip = Placeholders.Add<UIPanel>(view.gameObject, "");
		clip.baseClipRegion = new Vector4(0f, 0f, 800f, 500f);
		return view;
	}

	// ---- roulette ----

	// The bonus counters, the two play buttons, the list of gifts, the spinning slots (an animator the watcher waits
	// for) and the popup of the gift won.
	static void BuildRoulette(GameObject go)
	{
		UI_Roulette_Panel p = NewPanel<UI_Roulette_Panel>(go, PanelManager.EPANEL.ROULETTE);
		Placeholders.Button(go, "Button_Close", p, "OnClickClosePanel");
		Placeholders.Button(go, "Button_RewardList", p, "OnClickRewardList");
		Placeholders.Set(p, "Button_TimeBonusRoulette", Placeholders.Button(go, "Button_TimeBonusRoulette", p, "OnClickTimeBonusRoulette"));
		Placeholders.Set(p, "Button_BattlePointRoulette", Placeholders.Button(go, "Button_BattlePointRoulette", p, "OnClickBattlePointRoulette"));

		UI_RouletteRewardList list = Placeholders.Add<UI_RouletteRewardList>(go, "RewardList");
		UIScrollPanel scroll = ScrollList(list.gameObject, "Scroll");
		UI_RouletteCellSlot cell = Cell<UI_RouletteCellSlot>(scroll, "GiftSlot", false);
		UI_RouletteSlot cellSlot = Placeholders.Add<UI_RouletteSlot>(cell.gameObject, "Slot");
		Placeholders.Fill(cellSlot);
		Placeholders.Set(cell, "_uiSlot", cellSlot);
		Placeholders.Set(cell, "_isLabelDataSimple", false);
		Placeholders.Fill(cell);
		Placeholders.Set(list, "_uiScrollPanel", scroll);
		Placeholders.Button(list.gameObject, "Button_Close", list, "OnClickClosePopup");
		Placeholders.Fill(list);
		Placeholders.Set(p, "_uiRouletteRewardList", list);

		UI_RouletteResultList result = Placeholders.Add<UI_RouletteResultList>(go, "ResultList");
		Animator play = Placeholders.Add<Animator>(result.gameObject, "RoulettePlay");
		Placeholders.Set(result, "_aniRoulettePlay", play);
		GameObject animSlots = Placeholders.Child(play.gameObject, "AnimSlots");
		List<UI_RouletteSlot> dummies = new List<UI_RouletteSlot>();
		for (int i = 0; i < 7; i++)
		{
			UI_RouletteSlot dummy = Placeholders.Add<UI_RouletteSlot>(animSlots, "Slot_" + i);
			Placeholders.Fill(dummy);
			dummies.Add(dummy);
		}
		UI_RouletteSlot won = Placeholders.Add<UI_RouletteSlot>(animSlots, "RewardSlot");
		Placeholders.Fill(won);
		animSlots.SetActive(false);
		Placeholders.Set(result, "_goAnim_Slots", animSlots);
		Placeholders.Set(result, "_dummyItemSlotList", dummies);
		Placeholders.Set(result, "_rewardItemSlot", won);
		Placeholders.Set(result, "_goStart_Slots", Placeholders.Child(result.gameObject, "StartSlots"));
		UI_RouletteResultPopup popup = Placeholders.Add<UI_RouletteResultPopup>(result.gameObject, "ResultPopup");
		Placeholders.Button(popup.gameObject, "Button_Close", popup, "OnClickClose");
		Placeholders.Set(popup, "_popupAni", Placeholders.Add<Animator>(popup.gameObject, ""));
		Placeholders.Fill(popup);
		Placeholders.Set(result, "_uiRouletteRewardPopup", popup);
		Placeholders.Fill(result);
		Placeholders.Set(p, "_uiRouletteResultList", result);
		Placeholders.Fill(p);
	}

	// ---- profile ----

	// Level, experience and VIP grade, the portrait with its frame, and the pickers of portraits (a group per kind,
	// five a line) and frames (held and not held).
	static void BuildProfile(GameObject go)
	{
		UI_UserInfoPopup p = NewPanel<UI_UserInfoPopup>(go, PanelManager.EPANEL.SUMMONER);
		Placeholders.Button(go, "Button_Close", p, "ESCCloseEvent");
		Placeholders.Button(go, "Button_IconChange", p, "OnButtonClickIconChange");
		Placeholders.Button(go, "Button_FrameChange", p, "OnButtonClickFrameChange");
		Placeholders.Button(go, "Button_Mileage", p, "OnButtonClickMileageShop");

		UI_User_IconSelectPopup icons = Placeholders.Add<UI_User_IconSelectPopup>(go, "IconSelect");
		SelectScroll(icons);
		GameObject group = Template(icons.gameObject, "IconGroup");
		UI_User_IconSelect select = group.AddComponent<UI_User_IconSelect>();
		Placeholders.Set(select, "this_BoxCollider", group.AddComponent<BoxCollider>());
		GameObject line = Template(group, "LineTemplate");
		for (int i = 0; i < 5; i++)
		{
			UI_User_Icon icon = Placeholders.Add<UI_User_Icon>(line, "User_Icon_" + i);
			Placeholders.Button(icon.gameObject, "", icon, "OnClickIcon");
			Placeholders.Fill(icon);
			icon.gameObject.SetActive(false);
		}
		Placeholders.Set(select, "_prefabLine", line);
		Placeholders.Fill(select);
		Placeholders.Set(icons, "_prefab", group);
		Placeholders.Fill(icons);
		icons.gameObject.SetActive(false);
		Placeholders.Set(p, "_uiIconSelectPop", icons);

		UI_User_FrameSelectPopup frames = Placeholders.Add<UI_User_FrameSelectPopup>(go, "FrameSelect");
		SelectScroll(frames);
		GameObject frameGroup = Template(frames.gameObject, "FrameGroup");
		UI_User_FrameSelect frameSelect = frameGroup.AddComponent<UI_User_FrameSelect>();
		Placeholders.Set(frameSelect, "Box_thisObject", frameGroup.AddComponent<BoxCollider>());
		GameObject frame = Template(frameGroup, "FrameTemplate");
		Placeholders.Button(frame, "", null, null);
		Placeholders.Label(frame, "Label_Name");
		Placeholders.Add<UITexture>(frame, "Tex_Frame");
		Placeholders.Set(frameSelect, "_prefabFrame", frame);
		Placeholders.Fill(frameSelect);
		Placeholders.Set(frames, "_prefab", frameGroup);
		Placeholders.Fill(frames);
		frames.gameObject.SetActive(false);
		Placeholders.Set(p, "_uiFrameSelectPop", frames);
		Placeholders.Fill(p);
		Placeholders.Button(((GameObject)Placeholders.Get(Placeholders.Get(p, "_uiVIP"), "benefitBtnGO")), "", p, "OnButtonClickVIPBenefit");
	}

	// A picker's scroll: a clipped panel and its scroll view on one object, and a close button.
	static void SelectScroll(UI_User_SelectPopup popup)
	{
		GameObject scroll = Placeholders.Child(popup.gameObject, "Scroll");
		UIPanel clip = scroll.AddComponent<UIPanel>();
		clip.baseClipRegion = new Vector4(0f, 0f, 800f, 500f);
		Placeholders.Set(popup, "_uiScrollPanel", clip);
		Placeholders.Set(popup, "_uiScrollView", scroll.AddComponent<UIScrollView>());
		Placeholders.Button(popup.gameObject, "Button_Close", popup, "OnButtonClickClosePopup");
	}

	// What an animation clip's event did: once the clip's object is shown and Length seconds have passed, calls
	// Method on Target (e.g. a check mark's clip ending with the reward popup).
	public sealed class ClipEvent : MonoBehaviour
	{
		public MonoBehaviour Target;
		public string Method;
		public float Length;

		void OnEnable()
		{
			CancelInvoke("Fire");
			Invoke("Fire", Length);
		}

		void Fire()
		{
			if (Target != null)
				Target.SendMessage(Method);
		}
	}

	// What an animator clip's end event did: when the animator on this object has played its state State to the end,
	// calls Method on Target (once a play).
	public sealed class StateEndEvent : MonoBehaviour
	{
		public MonoBehaviour Target;
		public string State;
		public string Method;
		bool m_Armed;

		void Update()
		{
			Animator animator = GetComponent<Animator>();
			if (animator == null || !animator.enabled)
				return;
			AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
			if (info.shortNameHash != Animator.StringToHash(State))
				return;
			if (info.normalizedTime < 1f)
				m_Armed = true;
			else if (m_Armed)
			{
				m_Armed = false;
				if (Target != null)
					Target.SendMessage(Method);
			}
		}
	}
}
