using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SRNet;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Helpers of the battle jobs' runs through the host program.
static class BattleRun
{
	public const string Anchor = HostSession.Anchor;
	public const string Adventure = Anchor + "Panels/Panel_ADVENTURE_ENTER/";
	public const string StageInfo = Anchor + "Popup_List/UIStageInfo_Popup/";
	public const string Deck = Anchor + "Panels/Panel_DECKSETTING/";
	public const string InGame = Anchor + "UI_InGameUI_Manager/_goInGamePanelParent/Panel_InGameData/AlphaPanel/";
	public const string SysMenu = InGame + "Top/System_Menu/";
	public const string Hand = InGame + "Bottom/CardList/";
	public const string Pause = Anchor + "UI_InGameUI_Manager/_goPausePanelParent/Panel_Pause/";
	public const string Result = Anchor + "ResultManager/Panel_DefaultResult/";
	public const string Hud = Anchor + "__HudMgr__/HudRoot/";

	// The whole screen (dump of every root); read up to the answer of a wait, as root names may start with "SR_".
	public static string World(HostProcess host)
	{
		host.Send("dump");
		host.Send("wait 1");
		return string.Join("\n", host.WaitFor("waited 1 frames"));
	}

	// Lobby → campaign → stage 1-1 → its info → the deck screen (filled by Auto) → Start, into the battle scene.
	public static void EnterStage(HostProcess host)
	{
		Run.Click(host, Anchor + "Panels/Panel_HOME/Buttons/Button_ADVENTURE_ENTER", 20);
		Run.Click(host, Adventure + "Map/Chapter1(Clone)/Stage_1/Stage_Icon", 20);
		Run.Click(host, StageInfo + "Button_Start", 20);
		Run.Click(host, Deck + "Button_AutoSetting", 10);
		host.Send("click " + Deck + "Button_Start");
		host.WaitFor("[scene] SR_Game");
		host.Send("wait 60");
		host.WaitFor("waited 60 frames");
	}

	// The card of the hand (four cards) that shows the text.
	public static string HandCard(HostProcess host, string shown)
	{
		for (int i = 0; i < 4; i++)
			if (Run.Dump(host, Hand + "Card_Unit[" + i + "]").Contains(shown))
				return Hand + "Card_Unit[" + i + "]";
		Assert.Fail("no card of the hand shows " + shown);
		return null;
	}
}


// One new user in the lobby, shared by the facts of JobsBattleTests.
public sealed class BattleFixture : IDisposable
{
	public const string Nick = "BattleUser";
	public readonly string Data = HostSession.NewDataFolder();
	public readonly HostProcess Host;

	public BattleFixture()
	{
		Host = HostSession.NewUserInLobby(Data, Nick);
	}

	public void Dispose()
	{
		Host.Dispose();
		HostSession.Delete(Data);
	}
}

// The battle jobs of a new user, from the lobby: the campaign's stage info and the deck screen (27), the start
// (28), the battle scene (29), the stage with its spawns and mana (30), the summoner's tap at low MP (34), a card
// summoned by a tap (31), its skill fired by a tap (33), the fight (32) with its HP bars and damage numbers (34), the
// battle's system menu (35), the won battle's result with each unit's damage and the way back to the lobby (36);
// then a battle given up from the pause menu, the next stage's story (37), an item's "where to find" moving to
// the cleared stage that drops it, a summoned card's battle cry cinematic, and a card's heal of her own MP.
[Collection("EngineHost")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class JobsBattleTests : IClassFixture<BattleFixture>
{
	const string Nick = BattleFixture.Nick;
	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsBattleTests(ServersFixture fixture, BattleFixture user)
	{
		servers = fixture.Servers;
		host = user.Host;
	}

	[Fact]
	public void A_TheStageInfoOpensTheDeckScreenWhoseDeckGoesWithTheStart()
	{
		StandInAccount a = Run.Account(servers, Nick);
		int stamina = a.Stamina;

		Run.Click(host, BattleRun.Anchor + "Panels/Panel_HOME/Buttons/Button_ADVENTURE_ENTER", 20);
		Run.Has(Run.Dump(host, BattleRun.Adventure + "Map/Chapter1(Clone)/Stage_1"), "Label_StageNum  \"1-1\"");
		Run.Click(host, BattleRun.Adventure + "Map/Chapter1(Clone)/Stage_1/Stage_Icon", 20);
		string info = Run.Dump(host, BattleRun.StageInfo);
		Run.Has(info, "Label_StageName  \"Forest Edge\"");
		Run.Has(info, "Label_Name  \"Goblin Chief\"");		// the monsters of the stage

		Run.Click(host, BattleRun.StageInfo + "Button_Start", 20);
		Run.Click(host, BattleRun.Deck + "Button_AutoSetting", 10);
		string deck = Run.Dump(host, BattleRun.Deck + "_deckList");
		Run.Has(deck, "label_StageName  \"Forest Edge\"");
		Run.Has(deck, "Label_Name  \"Knight\"");
		Run.Has(deck, "label_Deckcount  \"4/6\"");
		// A click on a card of the list puts it in the deck; a click on its slot takes it out, and the slot shows no name or frame.
		string slot = BattleRun.Deck + "_deckList/scroll_Deck/ScrollRoot/New Game Object/Cell_Deck[4]";
		Run.Click(host, BattleRun.Deck + "cardList/scroll_CardList/ScrollRoot/New Game Object/Cell_Card[3]");
		string filled = Run.Dump(host, slot);
		Run.Has(filled, "Label_Name  \"Archer\"");
		Run.Has(filled, "Sprite_Frame  sprite=");
		Run.Click(host, slot);
		string emptied = Run.Dump(host, slot);
		Run.HasNot(emptied, "Label_Name");
		Run.HasNot(emptied, "Sprite_Frame");
		// The filter confirmed as it opens (every card, level first, highest first): the search mark stays off.
		Run.Click(host, BattleRun.Deck + "cardList/Button_Filter");
		Run.Click(host, BattleRun.Deck + "cardList/goFilterPopup/Button_OK");
		Run.Has(Run.Dump(host, BattleRun.Deck + "cardList/Sprite_OnSearch"), "is not active");

		// Start: the server spends the stamina and keeps the deck; the client loads the battle.
		host.Send("click " + BattleRun.Deck + "Button_Start");
		host.WaitFor("[scene] SR_Loading");
		host.WaitFor("[scene] SR_Game");
		Assert.Equal(stamina - StandInData.StageStaminaCost, a.Stamina);
		// The summoner and the four cards.
		List<DeckSlot> saved = a.Decks[(byte)Def.EDECK_TYPE.CAMPAIGN_NORMAL];
		Assert.Equal(5, saved.Count(s => s.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD));
	}

	[Fact]
	public void B_TheStageShowsItsMapUnitsAndHandAndATapSummonsACard()
	{
		host.Send("wait 90");
		host.WaitFor("waited 90 frames");
		string ui = Run.Dump(host, BattleRun.InGame);
		Run.Has(ui, "Label_StageName  \"Forest Edge\"");
		Run.Has(ui, "Label_Name  \"Knight\"");				// the first card in hand
		// The summoner's skill needs more MP than has filled yet: a tap says so.
		Run.Click(host, BattleRun.InGame + "Bottom/Summoner", 5);
		Run.Has(Run.Dump(host, BattleRun.Hand + "_uiGuideToolTip"), "label  \"Not enough MP.\"");
		string world = BattleRun.World(host);
		Run.Has(world, "Stage_Forest(Clone)");				// the stage's map
		Run.Has(world, "SpawnObject_Monster_Char_590_0");		// the enemy summoner and its goblins
		Run.Has(world, "SpawnObject_Monster_Char_501_1");
		Assert.DoesNotContain("\n  Char_106", world);

		// The knight costs 5 of the mana that has filled meanwhile.
		string before = Run.Dump(host, BattleRun.Hand + "_uiCostBar/_lblCost");
		int mana = int.Parse(before.Split('"')[1].Split('/')[0]);
		Assert.True(mana >= 5, before);
		Run.Click(host, BattleRun.Hand + "Card_Unit", 30);
		Run.Has(Run.Dump(host, "__CharObjRoot__"), "Char_106");
		string after = Run.Dump(host, BattleRun.Hand + "_uiCostBar/_lblCost");
		int left = int.Parse(after.Split('"')[1].Split('/')[0]);
		Assert.True(left < mana, before + "\n" + after);
	}

	[Fact]
	public void C_ATapOnTheSummonedKnightsCardFiresItsSkill()
	{
		// The summoned card stays at the end of the hand as the knight's skill slot (Power Strike), ready.
		string card = Run.Dump(host, BattleRun.Hand + "Card_Unit[3]/_uiCardSkill");
		Run.Has(card, "Tex_CharIcon  texture=icon_skill_2001");
		Run.Has(card, "SkillReady_Efx");
		Assert.DoesNotContain("SkillActive_Efx", card);
		Run.Click(host, BattleRun.Hand + "Card_Unit[3]", 5);
		Run.Has(Run.Dump(host, BattleRun.Hand + "Card_Unit[3]/_uiCardSkill"), "SkillActive_Efx");
	}

	[Fact]
	public void D_TheSystemMenuChangesTheSpeedAndPausesTheBattle()
	{
		Run.Has(Run.Dump(host, BattleRun.SysMenu + "Button_x2"), "uiLabel  \"x1\"");
		Run.Click(host, BattleRun.SysMenu + "Button_x2");
		Run.Has(Run.Dump(host, BattleRun.SysMenu + "Button_x2"), "uiLabel  \"x2\"");

		Run.Click(host, BattleRun.SysMenu + "Button_Pause");
		Run.Has(Run.Dump(host, BattleRun.Pause), "_Continue");
		Run.Click(host, BattleRun.Pause + "_Continue");
		Run.Has(Run.Dump(host, BattleRun.Pause), "is not active");
	}

	[Fact]
	public void E_TheFightIsWonAndTheResultLeadsBackToTheCampaign()
	{
		long gold = Run.Account(servers, Nick).Gold;
		// The goblins reach the summoner and its HP bar falls, until one side's summoner is down.
		host.Send("fast on");
		host.WaitFor("fast on");
		// Meanwhile the units carry HP bars and the hits show their damage over them (the battle HUD, job 34).
		string hp = null, result = null, hud = null;
		for (int i = 0; i < 60 && result == null; i++)
		{
			host.Send("wait 60");
			host.WaitFor("waited 60 frames");
			string bar = Run.Dump(host, BattleRun.InGame + "Bottom/Summoner/_uiSkillObj/Slider_HP");
			if (bar.Contains("value="))
				hp = bar;
			if (hud == null)
			{
				string huds = Run.Dump(host, BattleRun.Hud);
				if (Regex.IsMatch(huds, "HUDText  \"[0-9]+\""))
					hud = huds;
			}
			string panel = Run.Dump(host, BattleRun.Result);
			if (panel.Contains("_Lable_StageName"))
				result = panel;
		}
		host.Send("fast off");
		host.WaitFor("fast off");
		Assert.NotNull(hp);
		Assert.DoesNotContain("value=1\n", hp + "\n");
		Assert.NotNull(result);
		Run.Has(result, "_Lable_StageName  \"Forest Edge\"");
		Assert.NotNull(hud);
		Assert.True(Regex.Matches(hud, "HpBar\n +_hpCtrlGauge\n +_uiSlider  value=").Count >= 2, hud);

		// The player's side wins (the knight and the summoner's bolts outlast the goblins): the result shows the
		// stage's gold, and the server (Game_Success) adds it and stores the clear with its stars.
		Run.Has(result, "_Object_Win");
		Run.Has(result, "_Label_Gold  \"280\"");
		StandInAccount a = Run.Account(servers, Nick);
		Assert.Equal(gold + 280, a.Gold);
		Dictionary<int, SStageState> cleared = a.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
		Assert.True(cleared.ContainsKey(1) && cleared[1].byStar_Count > 0);

		// The total damage button lists the damage each unit of the battle dealt: the knight and the summoner on
		// the player's side, the goblins on the other.
		Run.Click(host, BattleRun.Result + "Button_TotalDamage");
		string damage = Run.Dump(host, BattleRun.Result + "Popup_ResultTotalDamage");
		Assert.Matches("AllyList\n(.*\n)*? +Tex_Char  texture=icon_char_106\n(.*\n)*? +Label_TotalDamage  \"[1-9][0-9]*\"", damage);
		Assert.Matches("EnermyList\n(.*\n)*? +Tex_Char  texture=icon_char_501\n(.*\n)*? +Label_TotalDamage  \"[1-9][0-9]*\"", damage);
		Run.Click(host, BattleRun.Result + "Popup_ResultTotalDamage/Button_Close");

		host.Send("click " + BattleRun.Result + "_Button_Home");
		host.WaitFor("[scene] SR_Lobby");
		host.Send("wait 30");
		host.WaitFor("waited 30 frames");
		Run.Has(Run.Dump(host, BattleRun.Adventure + "Stage_Info"), "Label_Chapter");
	}

	[Fact]
	public void F_ABattleGivenUpFromThePauseMenuCountsAsLostAndReturnsToTheLobby()
	{
		StandInAccount a = Run.Account(servers, Nick);
		int stamina = a.Stamina;
		Run.Click(host, BattleRun.Adventure + "Map/Chapter1(Clone)/Stage_1/Stage_Icon", 20);
		Run.Click(host, BattleRun.StageInfo + "Button_Start", 20);
		host.Send("click " + BattleRun.Deck + "Button_Start");
		host.WaitFor("[scene] SR_Game");
		host.Send("wait 60");
		host.WaitFor("waited 60 frames");
		Assert.Equal(stamina - StandInData.StageStaminaCost, a.Stamina);

		Run.Click(host, BattleRun.SysMenu + "Button_Pause");
		Run.Has(Run.Click(host, BattleRun.Pause + "_ToMapSelect"), "It counts as a loss.");
		host.Send("click UI_PopupManager/UI_MsgBox_OK_CANCEL/Button_Yes");
		host.WaitFor("[scene] SR_Lobby");
		host.Send("wait 30");
		host.WaitFor("waited 30 frames");
		Run.Has(Run.Dump(host, BattleRun.Adventure + "Stage_Info"), "Label_Chapter");
	}

	[Fact]
	public void G_TheNextStageOpensWithItsStoryWhoseLinesMoveOnAtATap()
	{
		Run.Click(host, BattleRun.Adventure + "Map/Chapter1(Clone)/Stage_2/Stage_Icon", 20);
		Run.Click(host, BattleRun.StageInfo + "Button_Start", 20);
		host.Send("click " + BattleRun.Deck + "Button_Start");
		host.WaitFor("[scene] SR_Game");
		string box = DialogRun.WaitForLine(host, "Who dares to walk the Goblin Trail?");
		Run.Has(box, "Label_Name  \"Goblin Chief\"");
		Run.Click(host, DialogRun.Box, 5);
		Run.Has(Run.Dump(host, DialogRun.Box), "We do. Stand aside, goblin!");
		Run.Click(host, DialogRun.Box, 5);
		Run.Has(Run.Dump(host, DialogRun.Box), "is not active");

		Run.Click(host, BattleRun.SysMenu + "Button_Pause");
		Run.Click(host, BattleRun.Pause + "_ToMapSelect");
		host.Send("click UI_PopupManager/UI_MsgBox_OK_CANCEL/Button_Yes");
		host.WaitFor("[scene] SR_Lobby");
		Run.Wait(host, 30);
	}

	[Fact]
	public void H_AnItemsWhereToFindMovesToTheClearedStageThatDropsIt()
	{
		// The iron sword drops in stage 1-1 (cleared in E): a tap on it in the sword's details opens the campaign with
		// the stage marked.
		Run.Back(host, 30);
		CollectionRun.BackHome(host);
		Run.Click(host, CollectionRun.Home + "Button_INVENTORY", 20);
		string desc = CollectionRun.Inventory + "_itemDesc/";
		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot", CollectionRun.Icon(3001)));
		Run.Click(host, desc + "Button_Info");
		string find = desc + "_rootPopups/_popupDetailInfo/InfoScroll/_prefabDetailInfo(Clone)[2]/itemList/_prefab[0]";
		Run.Has(Run.Dump(host, find), CollectionRun.Name("Forest Edge"));
		Run.Click(host, find, 30);
		Run.Has(Run.Dump(host, BattleRun.Adventure + "Map/Chapter1(Clone)/Stage_1"), "Arrow");
		Run.Has(Run.Dump(host, CollectionRun.Inventory), "is not active");
	}

	[Fact]
	public void I_ThePaladinsSummonPlaysItsBattleCrysCinematicUntilItsEnd()
	{
		// The hero card ticket gives the Paladin, whose battle cry has a cinematic (the settings have it on); the deck
		// screen's Auto puts it first in the hand.
		CollectionRun.BackHome(host);
		Run.Click(host, CollectionRun.Home + "Button_INVENTORY", 20);
		string popups = CollectionRun.Inventory + "_itemDesc/_rootPopups/_popupSelection/";
		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot", CollectionRun.Icon(1003)));
		Run.Click(host, CollectionRun.Inventory + "_itemDesc/Button_Info");
		Run.Click(host, CollectionRun.CellOf(host, popups + "mScroll_Card/ScrollRoot", CollectionRun.Name("Paladin")));
		Run.Click(host, popups + "mButton_OK", 60);
		Run.Click(host, CollectionRun.Popups + "UIGetCard_Popup/Button_EventClose", 20);
		CollectionRun.BackHome(host);
		BattleRun.EnterStage(host);
		Run.Wait(host, 90);
		Run.Has(Run.Dump(host, BattleRun.Hand + "Card_Unit"), "Label_Name  \"Paladin\"");

		// Its summon hides the battle's UI under the cinematic's panel with the battle cry's description, until the
		// cinematic's animation ends.
		const string panel = BattleRun.Anchor + "Panel_CineBattleCry(Clone)";
		Run.Click(host, BattleRun.Hand + "Card_Unit", 1);
		string shown = null;
		for (int i = 0; i < 30 && (shown == null || !shown.Contains("Label_Desc")); i++)
		{
			Run.Wait(host, 2);
			shown = Run.Dump(host, panel);
		}
		Run.Has(shown, "Label_Desc  \"Holy Judgment: light falls on an enemy.\"");
		Run.Has(Run.Dump(host, BattleRun.Anchor + "UI_InGameUI_Manager"), "is not active");
		Run.Wait(host, 90);
		Run.HasNot(Run.Dump(host, panel), "Label_Desc");
		Run.HasNot(Run.Dump(host, BattleRun.Anchor + "UI_InGameUI_Manager"), "is not active");
	}

	[Fact]
	public void J_TheClericsPrayerRestoresHerMPByItsSkillAndHerLevel()
	{
		// The battle of I given up; the Cleric summoned from her stones joins the deck (Auto).
		Run.Click(host, BattleRun.SysMenu + "Button_Pause");
		Run.Click(host, BattleRun.Pause + "_ToMapSelect");
		host.Send("click UI_PopupManager/UI_MsgBox_OK_CANCEL/Button_Yes");
		host.WaitFor("[scene] SR_Lobby");
		Run.Wait(host, 30);
		Run.Back(host, 30);
		CollectionRun.BackHome(host);
		Run.Click(host, CollectionRun.Home + "Button_UNIT", 20);
		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.UnitList, CollectionRun.Name("Cleric")));
		Run.Click(host, "UI_PopupManager/UI_MsgBox_OK_CANCEL/Button_Yes", 60);
		Run.Click(host, CollectionRun.Popups + "UIGetCard_Popup/Button_EventClose", 20);
		CollectionRun.BackHome(host);
		BattleRun.EnterStage(host);
		Run.Wait(host, 90);
		Run.Click(host, BattleRun.HandCard(host, "Label_Name  \"Cleric\""), 30);

		// Her card, now her prayer: 10 MP, 2 and 10% of her 1000 MP at skill level 1, 5 at her level 1.
		Run.Click(host, BattleRun.HandCard(host, "texture=icon_skill_2006"), 1);
		string shown = "";
		for (int i = 0; i < 40 && !shown.Contains("HUDText  \"+117\""); i++)
		{
			Run.Wait(host, 3);
			shown = Run.Dump(host, BattleRun.Hud + "DamageText/VARIATION_ENERGY");
		}
		Run.Has(shown, "HUDText  \"+117\"");
	}
}
