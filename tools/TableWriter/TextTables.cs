// Loading tips, guides, tutorial deck, scenario, dialog, help and event tables. The guide (navigation) tables are
// empty, so no guide runs (the stand-in servers skip the guides too); the others hold a row or two.
using System.Collections.Generic;

public static class TextTables
{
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

		Tables.Save("Navigation_Master_Table", new Dictionary<int, Info_NavigationData.NavigationMasterData>());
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

		// Help pages: none.
		Tables.Save("Advice_table", new Dictionary<int, Info_Help.Help_MasterData>());

		// Events: none running; one text pair for the event screen's counters (Taiwan/Event_String_Table).
		Tables.Save("Event_Table", new Dictionary<SRNet.EEVENT_TYPE, List<Info_Event.Master_EventData>>());
		Tables.Save("Event_NeedValue_UIText", new Dictionary<int, Info_Event.Event_NeedValue_Text>
		{
			{ 1, Tables.Row<Info_Event.Event_NeedValue_Text>(new { textPID = 1, iMyValueText = 1, iNeedValueText = 2 }) },
		});
	}
}
