// Loading tips, guides, tutorial deck, scenario, dialog, help and event tables: a row or two each. The guides are the
// tutorial battle's and the first lobby guide (the stand-in servers count them done unless SRNET_SKIP_NAVIGATION
// is 0); the story of stage 2 is the one scenario.
using System.Collections.Generic;

public static class TextTables
{
	// A help page: title and lines ('|' between lines) as Help_TextData, a tip, the picture of the first summoner.
	static Info_Help.Help_MasterData Help(PanelManager.EPANEL panel, string title, string lines, string tip)
	{
		string key = "Help_" + panel;
		List<string> textIDs = new List<string>();
		string[] parts = lines.Split('|');
		for (int i = 0; i < parts.Length; i++)
			textIDs.Add(StringTables.Text(key + "_" + (i + 1), parts[i]));
		object text = Tables.Row(typeof(Info_Help.Help_TextData), new { strTitleID = StringTables.Text(key + "_Title", title), lstTextID = textIDs });
		return Tables.Row<Info_Help.Help_MasterData>(new
		{
			PID = (byte)panel,
			HelpContents = panel,
			imagePID = CharTables.SUMMONER_ALDRIC,
			strTipID = StringTables.Text(key + "_Tip", tip),
			lstHelpText = new List<Info_Help.Help_TextData> { (Info_Help.Help_TextData)text },
		});
	}

	static Info_Event.Master_EventData Event(SRNet.EEVENT_TYPE type, SRNet.EEVENT_SUBTYPE_ENUM sub1, int sub1Value, SRNet.EEVENT_SUBTYPE_ENUM sub2,
		int sub2Value, Info_Event.EEVENT_CONTENTS_TYPE contents, int valueText)
	{
		return Tables.Row<Info_Event.Master_EventData>(new
		{
			eEventType = type, eSubType_1 = sub1, SubType_1_Value = sub1Value, eSubType_2 = sub2, SubType_2_Value = sub2Value,
			eEventContents = contents, strEventIcon = "icon_event_" + (int)type, iValueTextPID = valueText,
		});
	}

	// The scenario of stage 2 and the dialog templates of the guides and the story.
	public const int SCENARIO_GOBLIN_TRAIL = 1;
	const int DIALOG_TUTORIAL_START = 10, DIALOG_TUTORIAL_SUMMON = 11, DIALOG_LOBBY_HOME = 12, DIALOG_LOBBY_MAIL = 13,
		DIALOG_STORY_CHIEF = 14, DIALOG_STORY_GUIDE = 15;

	static Info_NavigationData.InGameNaviData InGameStep(int pid, int step, int dialog, Info_NavigationData.ECONDITION_INGAME_TYPE condition,
		Info_NavigationData.EINGAME_DIRECT_TYPE direct)
	{
		return Tables.Row<Info_NavigationData.InGameNaviData>(new { iPID = pid, iStep = step, iPickingObjectPID = 0, iDialogTemplatePID = dialog,
			Condition_Type = condition, Direction_Type = direct, delayTime = 0f });
	}

	static Info_NavigationData.LobbyNaviData LobbyStep(int pid, int step, int dialog, PanelManager.EPANEL location, Info_NavigationData.ECONDITION_LOBBY_TYPE condition)
	{
		return Tables.Row<Info_NavigationData.LobbyNaviData>(new { iPID = pid, iStep = step, iPickingObjectPID = -1, iPickingObjectIndex = 0,
			iDialogTemplatePID = dialog, Direct_Type = Info_NavigationData.ELOBBY_DIRECT_TYPE.NONE, Location_Type = location, Condition_Type = condition });
	}

	// A normal dialog line (it moves on at a tap, or by itself after a while): speaker and text numbers.
	static Info_Dialog.DialogTemplateData Line(int pid, int speaker, int text, Info_Dialog.EDIALOG_DIRECTION direction = Info_Dialog.EDIALOG_DIRECTION.LEFT)
	{
		return Tables.Row<Info_Dialog.DialogTemplateData>(new { _iPID = pid, _type = Info_Dialog.EDIALOG_TYPE.NORMAL, _direction = direction,
			_iDialogCharID = speaker, _iDialogTextID = text, _PickingCamera = false });
	}

	public static void Write()
	{
		// Tips of the loading screen; game mode 99 in the first slot shows a tip in every mode.
		Tables.Save("Loading_Table", new Dictionary<int, Info_LoadingText.SLoadingText>
		{
			{ 1, new Info_LoadingText.SLoadingText { iPID = 1, byGameMode_1 = 99,
				strDesID = StringTables.Text("LoadingTip_1", "Cards summoned at the front hold the line for those behind."),
				strCharName = StringTables.Text("LoadingChar_1", "Guide") } },
			{ 2, new Info_LoadingText.SLoadingText { iPID = 2, byGameMode_1 = 99,
				strDesID = StringTables.Text("LoadingTip_2", "Mana fills over time: spend it on cards and spells."),
				strCharName = StringTables.Text("LoadingChar_1", "Guide") } },
			{ 3, new Info_LoadingText.SLoadingText { iPID = 3, byGameMode_1 = (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL,
				strDesID = StringTables.Text("LoadingTip_3", "Defeat the enemy summoner to clear a stage."),
				strCharName = StringTables.Text("LoadingChar_1", "Guide") } },
		});

		// Guides: the tutorial battle's (Info_NavigationData.TUTORIAL_NAVI_PID, on the tutorial stage) and the first
		// lobby guide (23), which LobbyNaviSystem starts for a player up to level 2 and marks done for one past it.
		Tables.Save("Navigation_Master_Table", new Dictionary<int, Info_NavigationData.NavigationMasterData>
		{
			{ 1, Tables.Row<Info_NavigationData.NavigationMasterData>(new { iPID = 1, NaviType = Info_NavigationData.ENAVIGATION_TYPE.INGAME,
				condition_Type = Info_NavigationData.ENAVIGATION_CONDITION.AT_STAGE, iCondition_Value = MapTables.STAGE_TUTORIAL }) },
			{ 23, Tables.Row<Info_NavigationData.NavigationMasterData>(new { iPID = 23, NaviType = Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI }) },
		});
		// The tutorial battle: a word when the battle starts, then mana to summon the first card with.
		Tables.Save("Navigation_InGame_Table", new Dictionary<int, List<Info_NavigationData.InGameNaviData>>
		{
			{ 1, new List<Info_NavigationData.InGameNaviData>
			{
				InGameStep(1, 0, DIALOG_TUTORIAL_START, Info_NavigationData.ECONDITION_INGAME_TYPE.START_GAME, Info_NavigationData.EINGAME_DIRECT_TYPE.NONE),
				InGameStep(1, 1, DIALOG_TUTORIAL_SUMMON, Info_NavigationData.ECONDITION_INGAME_TYPE.NONE, Info_NavigationData.EINGAME_DIRECT_TYPE.ADD_COST_5),
			} },
		});
		// The first lobby guide: a word on the home screen, then one in the mailbox once it lists a mail.
		Tables.Save("Navigation_Lobby_Table", new Dictionary<int, List<Info_NavigationData.LobbyNaviData>>
		{
			{ 23, new List<Info_NavigationData.LobbyNaviData>
			{
				LobbyStep(23, 0, DIALOG_LOBBY_HOME, PanelManager.EPANEL.HOME, Info_NavigationData.ECONDITION_LOBBY_TYPE.USER_LEVEL_1),
				LobbyStep(23, 1, DIALOG_LOBBY_MAIL, PanelManager.EPANEL.MAIL, Info_NavigationData.ECONDITION_LOBBY_TYPE.MAIL_RECV_ABLE),
			} },
		});

		// The deck of the tutorial battle: the first summoner and three of the starting cards.
		List<Info_NavigationData.TutorialDeckData> tutorialDeck = new List<Info_NavigationData.TutorialDeckData>();
		int[] tutorialCards = { CharTables.SQUIRE, CharTables.ARCHER, CharTables.WOLF };
		foreach (int card in tutorialCards)
		{
			tutorialDeck.Add(Tables.Row<Info_NavigationData.TutorialDeckData>(new
			{
				_type = Def.EDECKSLOT_TYPE.CARD, _iPID = card, _iLevel = 1, _byEvolution = (byte)1, _byEnhance = (byte)0,
				_BeginningMana = 5, _iSkillLevel = 1,
			}));
		}
		Tables.Save("Tutorial_Char_Info", tutorialDeck);

		// The story of stage 2 (MapTables): two lines when the battle starts.
		Info_Scenario.Scenario_Data story = new Info_Scenario.Scenario_Data(SCENARIO_GOBLIN_TRAIL);
		story.AddStep(0, DIALOG_STORY_CHIEF, (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.START_GAME);
		story.AddStep(1, DIALOG_STORY_GUIDE, (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.START_GAME);
		Tables.Save("Scenario_Table", new Dictionary<int, Info_Scenario.Scenario_Data> { { SCENARIO_GOBLIN_TRAIL, story } });

		// Dialog speakers and templates; text numbers are Taiwan/DialogString_Table's.
		Tables.Save("DialogChar_Table", new Dictionary<int, Info_Dialog.DialogCharData>
		{
			{ 1, Tables.Row<Info_Dialog.DialogCharData>(new { _iPID = 1, _iNameStringPID = 1,
				_strImagePath_FullSize = "Icon/Char/FullBodyImage/1", _strImagePath_SmallSize = "Icon/Char/1" }) },
			{ 2, Tables.Row<Info_Dialog.DialogCharData>(new { _iPID = 2, _iNameStringPID = 5,
				_strImagePath_FullSize = "Icon/Char/FullBodyImage/590", _strImagePath_SmallSize = "Icon/Char/590" }) },
		});
		Tables.Save("DialogTemplate_Table", new Dictionary<int, Info_Dialog.DialogTemplateData>
		{
			{ 1, Tables.Row<Info_Dialog.DialogTemplateData>(new { _iPID = 1, _iDialogCharID = 1, _iDialogTextID = 2, _PickingCamera = false }) },
			{ DIALOG_TUTORIAL_START, Line(DIALOG_TUTORIAL_START, 1, 10) },
			{ DIALOG_TUTORIAL_SUMMON, Line(DIALOG_TUTORIAL_SUMMON, 1, 11) },
			{ DIALOG_LOBBY_HOME, Line(DIALOG_LOBBY_HOME, 1, 12) },
			{ DIALOG_LOBBY_MAIL, Line(DIALOG_LOBBY_MAIL, 1, 13) },
			{ DIALOG_STORY_CHIEF, Line(DIALOG_STORY_CHIEF, 2, 14, Info_Dialog.EDIALOG_DIRECTION.RIGHT) },
			{ DIALOG_STORY_GUIDE, Line(DIALOG_STORY_GUIDE, 1, 15) },
		});

		// Help pages by panel (PanelBase.OnHelp): a title and lines each, a tip and the guide's picture.
		Tables.Save("Advice_table", Tables.Dic(h => (int)h.HelpContents,
			Help(PanelManager.EPANEL.HOME, "The Lobby", "Every part of the game starts here.|The top bar shows your gold, diamonds and stamina.",
				"Tap the quest box to see where your journey leads next."),
			Help(PanelManager.EPANEL.UNIT, "Units", "Level up, enhance and evolve your cards here.", "Equip items to raise a card's rank."),
			Help(PanelManager.EPANEL.INVENTORY, "Inventory", "Use, sell or fuse the items you hold.", "Potions give your cards experience."),
			Help(PanelManager.EPANEL.MAIL, "Mail", "Rewards and notices arrive in the mailbox.|Open a mail to collect what it holds.",
				"Mail stays for seven days."),
			Help(PanelManager.EPANEL.MISSION, "Missions", "Achievements reward you once; daily missions every day.",
				"Daily missions start over at midnight."),
			Help(PanelManager.EPANEL.ATTENDANCE, "Attendance", "Log in every day to collect a reward for each day.",
				"The rewards grow as the month goes on."),
			Help(PanelManager.EPANEL.EVENT, "Events", "Events run for a limited time.|Collect each step's reward once you reach it.",
				"Check the remaining time of each event."),
			Help(PanelManager.EPANEL.ROULETTE, "Roulette", "Spin with a free play or with battle points to win a gift.",
				"Free plays come back over time."),
			Help(PanelManager.EPANEL.SUMMONER, "Profile", "Your level, VIP grade and portrait.|Change your portrait and its frame here.",
				"Enhance a card to use its portrait.")));

		// Events: the master rows of the events the game server runs (a notice, the 7-day login event and the
		// newcomers' login event, whose steps count the days logged in: Taiwan/Event_String_Table 3 and 4), and the
		// texts of the screen's counters.
		Tables.Save("Event_Table", new Dictionary<SRNet.EEVENT_TYPE, List<Info_Event.Master_EventData>>
		{
			{ SRNet.EEVENT_TYPE.CONTENTS_MULTYPLE_EVENT, new List<Info_Event.Master_EventData>
			{
				Event(SRNet.EEVENT_TYPE.CONTENTS_MULTYPLE_EVENT, SRNet.EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_GAMEMODE_, (int)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL,
					SRNet.EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_NONEITEM_PID_, (int)Def.ENONE_ITEM_PID.GOLD, Info_Event.EEVENT_CONTENTS_TYPE.NOTICE, 1),
			} },
			{ Info_Event.e7DayEvent_Type, new List<Info_Event.Master_EventData>
			{
				Event(Info_Event.e7DayEvent_Type, Info_Event.e7DayEvent_SubType_1, (int)Info_Event.e7DayEvent_SubType_1_Value,
					Info_Event.e7DayEvent_SubType_2, (int)Info_Event.e7DayEvent_SubType_2_Value, Info_Event.EEVENT_CONTENTS_TYPE.REWARD, 2),
				Event(SRNet.EEVENT_TYPE.LOGIN_EVENT, SRNet.EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN_, (int)SRNet.EEVENT_SUBTYPE_LOGIN.ELOGIN_DAILY,
					SRNet.EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN2_, (int)SRNet.EEVENT_SUBTYPE_LOGIN.ELOGIN_ONLY_ONE, Info_Event.EEVENT_CONTENTS_TYPE.REWARD, 2),
			} },
		});
		Tables.Save("Event_NeedValue_UIText", new Dictionary<int, Info_Event.Event_NeedValue_Text>
		{
			{ 1, Tables.Row<Info_Event.Event_NeedValue_Text>(new { textPID = 1, iMyValueText = 1, iNeedValueText = 2 }) },
			{ 2, Tables.Row<Info_Event.Event_NeedValue_Text>(new { textPID = 2, iMyValueText = 3, iNeedValueText = 4 }) },
		});
	}
}
