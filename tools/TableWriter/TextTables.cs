// Loading tips, guides, tutorial deck, scenario, dialog, help and event tables. The guide (navigation) tables are
// empty, so no guide runs (the stand-in servers skip the guides too); the others hold a row or two.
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

		// Lobby guides: only the first guide (23), which LobbyNaviSystem marks done for a player past level 2 (it has
		// no steps, so no guide plays).
		Tables.Save("Navigation_Master_Table", new Dictionary<int, Info_NavigationData.NavigationMasterData>
		{
			{ 23, Tables.Row<Info_NavigationData.NavigationMasterData>(new { iPID = 23, NaviType = Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI }) },
		});
		Tables.Save("Navigation_InGame_Table", new Dictionary<int, List<Info_NavigationData.InGameNaviData>>());
		Tables.Save("Navigation_Lobby_Table", new Dictionary<int, List<Info_NavigationData.LobbyNaviData>>());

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

		// No stage names a scenario (Master_Stage.iScenario_PID is 0).
		Tables.Save("Scenario_Table", new Dictionary<int, Info_Scenario.Scenario_Data>());

		// Dialog speakers and templates; text numbers are Taiwan/DialogString_Table's.
		Tables.Save("DialogChar_Table", new Dictionary<int, Info_Dialog.DialogCharData>
		{
			{ 1, Tables.Row<Info_Dialog.DialogCharData>(new { _iPID = 1, _iNameStringPID = 1,
				_strImagePath_FullSize = "Icon/Char/FullBodyImage/1", _strImagePath_SmallSize = "Icon/Char/1" }) },
		});
		Tables.Save("DialogTemplate_Table", new Dictionary<int, Info_Dialog.DialogTemplateData>
		{
			{ 1, Tables.Row<Info_Dialog.DialogTemplateData>(new { _iPID = 1, _iDialogCharID = 1, _iDialogTextID = 2, _PickingCamera = false }) },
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
