using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Nettention.Proud;
using SRNet;
using Xunit;

// Helpers of the game modes' runs through the host program.
static class ModesRun
{
	public const string Anchor = HostSession.Anchor;
	public const string Panels = Anchor + "Panels/";
	public const string Home = Panels + "Panel_HOME/Buttons/";
	public const string Deck = Panels + "Panel_DECKSETTING/";
	public const string StageInfo = Anchor + "Popup_List/UIStageInfo_Popup/";
	public const string Hand = Anchor + "UI_InGameUI_Manager/_goInGamePanelParent/Panel_InGameData/AlphaPanel/Bottom/CardList/";
	public const string Result = Anchor + "ResultManager/";

	// The deck screen's start (filling the deck first), then the battle's loading scene.
	public static void StartBattle(HostProcess host)
	{
		Run.Click(host, Deck + "Button_AutoSetting", 20);
		host.Send("click " + Deck + "Button_Start");
		host.WaitFor("[scene] SR_Loading");
	}

	// The battle (SR_Game) fought to the result panel of that name (Fight, then FastToResult); returns what it shows.
	public static string FightToResult(HostProcess host, string panel, bool tap = true)
	{
		Fight(host, tap);
		return FastToResult(host, panel);
	}

	// The battle's start: a tap summons the hand's first card (the arena's sides summon by themselves: a card of the
	// player's deck stands under the char root beside its summoner Char_1, the rival's as SpawnObject_*).
	public static void Fight(HostProcess host, bool tap = true)
	{
		host.WaitFor("[scene] SR_Game");
		Run.Wait(host, 90);
		if (tap)
		{
			Run.Click(host, Hand + "Card_Unit", 30);
			Run.Has(Run.Dump(host, "__CharObjRoot__"), "Char_106");
		}
		else
		{
			Run.Wait(host, 210);
			Run.Has(Run.Dump(host, "__CharObjRoot__"), "\n  Char_10");
		}
	}

	// The battle run fast until its result panel is up; returns what the panel shows.
	public static string FastToResult(HostProcess host, string panel)
	{
		host.Send("fast on");
		host.WaitFor("fast on");
		string result = null;
		for (int i = 0; i < 60 && result == null; i++)
		{
			Run.Wait(host, 120);
			string dump = Run.Dump(host, Result + panel);
			if (dump.Contains("_Button_Home"))
				result = dump;
		}
		host.Send("fast off");
		host.WaitFor("fast off");
		Assert.NotNull(result);
		return result;
	}

	// The result's way home, back in the lobby.
	public static void BackHome(HostProcess host, string panel)
	{
		host.Send("click " + Result + panel + "/_Button_Home");
		host.WaitFor("[scene] SR_Lobby");
		Run.Wait(host, 60);
	}

}

// A new user at level 30 (every mode but explore and heavenly island open: levels 1..29 take 20 * L experience
// each, Exp_User_Table), made on a device of its own; the sweep test's user signs in again after the server
// recorded a three-star clear of the first campaign stage (the client reads the clears at login).
public sealed class ModesUser : IDisposable
{
	static readonly object s_Create = new object();
	public readonly string Data = HostSession.NewDataFolder();
	public readonly string Nick;
	public HostProcess Host { get; private set; }

	public ModesUser(string nick)
	{
		Nick = nick;
		// The starting experience is the stand-in's setting for the users it makes; only this user's creation
		// sees the raised value.
		lock (s_Create)
		{
			int exp = StandInData.StartExp;
			StandInData.StartExp = 9000;
			try
			{
				Host = HostSession.NewUserInLobby(Data, nick);
			}
			finally
			{
				StandInData.StartExp = exp;
			}
		}
		Run.Wait(Host, 30);
	}

	// Quits and signs in again on the same device.
	public void SignInAgain()
	{
		Host.DumpAndQuit(ModesRun.Home + "Button_ARENA");
		Host.Dispose();
		Host = new HostProcess(Data);
		Host.WaitFor("[scene] SR_Lobby");
		Run.Wait(Host, 30);
	}

	public void Dispose()
	{
		Host.Dispose();
		HostSession.Delete(Data);
	}
}

// Jobs 38 to 46 from the home screen: each mode's screen shows what the stand-in server answers from the account,
// and its battle start reaches the loading of the battle, with the try or ticket it costs taken on the server; job
// 48, the chaos tower, from an item's "where to find", through its battle and result.
[Collection("EngineHost")]
public class JobsModesTests
{
	readonly StandInServers servers;

	public JobsModesTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	StandInAccount Account(ModesUser user)
	{
		return Run.Account(servers, user.Nick);
	}

	// Job 42: the arena shows the player's tier and points and four made-up rivals; a fight spends a try, runs to
	// its result (the points before and after, as the server moved them) and back to the arena.
	[Fact]
	public void ArenaShowsRivalsAndAFightSpendsATry()
	{
		using (ModesUser user = new ModesUser("ModesArena"))
		{
			HostProcess host = user.Host;
			Run.Click(host, ModesRun.Home + "Button_ARENA", 30);
			string arena = Run.Dump(host, ModesRun.Panels + "Panel_ARENA");
			Run.Has(arena, "Label_Tear  \"Bronze\"");
			Run.Has(arena, "Label_Point  \"" + StandInModeData.ArenaStartPoint.ToString("N0") + "\"");
			Run.Has(arena, "Label_Rank  \"" + servers.ArenaRank(Account(user)).ToString("N0") + "\"");
			// The rivals nearest to 1,000 points, best first.
			Run.Has(arena, "Label_UserName  \"Tarquin\"");
			Run.Has(arena, "Label_UserName  \"Liesel\"");

			Run.Click(host, ModesRun.Panels + "Panel_ARENA/Menu/Button_Reward", 20);
			Run.Has(Run.Dump(host, ModesRun.Panels + "Panel_ARENA/RewardList"), "Label_Tear  \"Champion\"");
			Run.Click(host, ModesRun.Panels + "Panel_ARENA/RewardList/Button_Close", 20);

			byte tries = Account(user).Modes.ArenaTries;
			Run.Click(host, ModesRun.Panels + "Panel_ARENA/_uiUserListMaker/Slot/Button_Fight", 20);
			ModesRun.StartBattle(host);
			Assert.Equal(tries - 1, Account(user).Modes.ArenaTries);
			Assert.Equal(StandInModeData.RivalUIDBase + 3, Account(user).Modes.ArenaRivalUID);

			string result = ModesRun.FightToResult(host, "Panel_ArenaResult", false);
			StandInModeState m = Account(user).Modes;
			Assert.Single(m.ArenaRecords);
			int change = m.ArenaRecords[0].iAddPoint;
			Run.Has(result, "_Label_PrevScore  \"" + StandInModeData.ArenaStartPoint.ToString("N0") + "\"");
			Run.Has(result, "_Label_NowScore  \"" + m.ArenaPoint.ToString("N0") + "\"");
			Run.Has(result, "_Label_Score  \"" + (change > 0 ? "+" : "") + change + "\"");
			Run.Has(result, m.ArenaWins == 1 ? "_Sprite_Result_Win" : "_Sprite_Result_Lose");
			ModesRun.BackHome(host, "Panel_ArenaResult");
			arena = Run.Dump(host, ModesRun.Panels + "Panel_ARENA");
			Run.Has(arena, "Label_Point  \"" + m.ArenaPoint.ToString("N0") + "\"");
			Run.Has(arena, "Label_Rank  \"" + servers.ArenaRank(Account(user)).ToString("N0") + "\"");
			Run.Has(Run.Dump(host, ModesRun.Panels + "Panel_MAIN_TOP"), "Label_Value  \"" + (tries - 1) + "[BA8F5D]/" + StandInModeData.ArenaMaxTries + "\"");
		}
	}

	// Job 43 (seasons): the arena's season button lists the last past season's finals.
	[Fact]
	public void ArenaSeasonsListThePastFinals()
	{
		using (ModesUser user = new ModesUser("ModesSeason"))
		{
			HostProcess host = user.Host;
			Run.Click(host, ModesRun.Home + "Button_ARENA", 30);
			Run.Click(host, ModesRun.Panels + "Panel_ARENA/Menu/Button_Season", 30);
			string season = Run.Dump(host, ModesRun.Panels + "Panel_SEASON");
			Run.Has(season, "Label_Name  \"Season 2\"");
			Run.Has(season, "Label_Value  \"2,050\"");
		}
	}

	// Job 43: the ranking lists the rivals by arena points (the best with its medal) and by raid damage.
	[Fact]
	public void RankingsListTheRivals()
	{
		using (ModesUser user = new ModesUser("ModesRank"))
		{
			HostProcess host = user.Host;
			Run.Click(host, ModesRun.Home + "Button_RANK", 30);
			string rank = Run.Dump(host, ModesRun.Panels + "Panel_RANK/scrollRank");
			Run.Has(rank, "Label_Name  \"Brannoc\"");
			Run.Has(rank, "Label_Value  \"2,150\"");
			Run.Has(rank, "sprite=image_rank_01");

			Run.Click(host, ModesRun.Panels + "Panel_RANK/Tabs/Button_RaidPerson", 30);
			Run.Has(Run.Dump(host, ModesRun.Panels + "Panel_RANK/scrollRank"), "Label_Value  \"48,000\"");
		}
	}

	// Job 41: the daily dungeons list the day's dungeons; a level opens the stage info, and its battle spends one
	// of the day's entries.
	[Fact]
	public void DailyDungeonLevelStartsAndSpendsAnEntry()
	{
		using (ModesUser user = new ModesUser("ModesDaily"))
		{
			HostProcess host = user.Host;
			string dungeon = ModesRun.Panels + "Panel_DAILY_DUNGEON/";
			Run.Click(host, ModesRun.Home + "Button_DAILY_DUNGEON", 30);
			Run.Has(Run.Dump(host, dungeon + "Dungeons"), "_label_Name  \"Trial of Steel\"");
			Run.Click(host, dungeon + "Dungeons/Dungeon_HeroTest1", 20);
			string levels = Run.Dump(host, dungeon + "LevelPopup");
			Run.Has(levels, "Label_RemainEnter  \"" + StandInModeData.HeroTestEntries + "\"");
			Run.Click(host, dungeon + "LevelPopup/Level/Level1", 20);
			Run.Has(Run.Dump(host, ModesRun.StageInfo), "Label_StageName  \"Trial of Steel 1\"");

			Run.Click(host, ModesRun.StageInfo + "Button_Start", 20);
			ModesRun.StartBattle(host);
			Assert.Equal(StandInModeData.HeroTestEntries - 1, Account(user).Modes.DungeonEntries[(int)Def.EGAME_MODE_TYPE.HERO_TEST1]);
		}
	}

	// Jobs 38, 39 and 40: with the first chapter's four stages cleared with three stars (12 of 15), its first star
	// reward box is claimed (the diamonds come in, once); a campaign stage opens its info (name, stamina, rewards);
	// a stage cleared with three stars is swept with the last clear ticket: the ticket and stamina are spent, the
	// run's gold, exp and item come in and show; with no ticket left the client refuses the next sweep, and a VIP 0
	// user is told the grade that sweeps ten times.
	[Fact]
	public void CampaignChapterRewardStageInfoAndClearTicketSweep()
	{
		using (ModesUser user = new ModesUser("ModesSweep"))
		{
			lock (servers.Accounts.SyncRoot)
				for (int pid = 1; pid <= 4; pid++)
				{
					Account(user).ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)[pid] = new SStageState { iStage_PID = pid, byStar_Count = 3, byClear_Count = 1 };
					Account(user).ClearTicket = 1;
				}
			user.SignInAgain();
			HostProcess host = user.Host;
			Run.Click(host, ModesRun.Home + "Button_ADVENTURE_ENTER", 30);

			string reward = ModesRun.Panels + "Panel_ADVENTURE_ENTER/mChapterReward/";
			Run.Has(Run.Dump(host, reward), "Label_Value  \"12/15\"");
			int dia = Account(user).Dia;
			Run.Click(host, reward + "itemBox_0/_goOpenTrigger", 90);
			Assert.Equal(dia + StandInModeData.ChapterMissions[0, 2], Account(user).Dia);
			Assert.Equal(new List<int> { StandInModeData.ChapterMissions[0, 0] }, Account(user).Modes.ChapterRewards);
			// The box stays open: the 20-star box cannot be claimed.
			Assert.DoesNotContain("itemBox_0/_goOpenTrigger", Run.Dump(host, reward));

			Run.Click(host, ModesRun.Panels + "Panel_ADVENTURE_ENTER/Map/Chapter1(Clone)/Stage_1/Stage_Icon", 20);
			string info = Run.Dump(host, ModesRun.StageInfo);
			Run.Has(info, "Label_StageName  \"Forest Edge\"");
			Run.Has(info, "Label_Stamina  \"5\"");

			Run.Has(info, "Label_TicketCount  \"1/10\"");
			int stamina = Account(user).Stamina, gold = Account(user).Gold;
			Run.Click(host, ModesRun.StageInfo + "_clearTicket/Button_ClearTicket", 30);
			Assert.Equal(0, Account(user).ClearTicket);
			Assert.Equal(stamina - StandInData.StageStaminaCost, Account(user).Stamina);
			Assert.Equal(gold + StandInModeData.ClearTicketGold, Account(user).Gold);
			string sweep = Run.Dump(host, ModesRun.Anchor + "Popup_List/UIClearTicketPopup");
			Run.Has(sweep, "Label_BattleNum  \"Sweep 1\"\n        Label_Gold  \"" + StandInModeData.ClearTicketGold + "\"\n        Label_Exp  \"" + StandInData.StageClearUserExp + "\"");
			Run.Has(sweep, "Label_BattleNum  \"Sweep bonus\"");
			Run.Has(Run.Dump(host, ModesRun.StageInfo + "_clearTicket"), "Label_TicketCount  \"0/10\"");
			Run.Click(host, ModesRun.Anchor + "Popup_List/UIClearTicketPopup/Button_Close");
			Run.Has(Run.Click(host, ModesRun.StageInfo + "_clearTicket/Button_ClearTicket"), "You have no clear tickets.");
			Assert.Equal(gold + StandInModeData.ClearTicketGold, Account(user).Gold);
			Run.Has(Run.Click(host, ModesRun.StageInfo + "_clearTicket/Button_ClearTicket10"), "Needs VIP 1.");
		}
	}

	// A heroic stage with no tries left today: the multi-clear button refuses it with the no-tries message and
	// sends no sweep.
	[Fact]
	public void HeroicSweepWithNoTriesLeftIsRefused()
	{
		using (ModesUser user = new ModesUser("ModesHeroSweep"))
		{
			byte heroic = (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
			lock (servers.Accounts.SyncRoot)
			{
				for (int pid = 1; pid <= 4; pid++)
					Account(user).ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)[pid] = new SStageState { iStage_PID = pid, byStar_Count = 3, byClear_Count = 1 };
				Account(user).ClearedStagesOf(heroic)[1] = new SStageState { iStage_PID = 1, byStar_Count = 3, byClear_Count = 0 };
				Account(user).Modes.HeroicTries[1] = 0;
			}
			user.SignInAgain();
			HostProcess host = user.Host;
			Run.Click(host, ModesRun.Home + "Button_ADVENTURE_ENTER", 30);
			Run.Click(host, ModesRun.Panels + "Panel_ADVENTURE_ENTER/Stage_Info/Button_Hero", 20);
			Run.Click(host, ModesRun.Panels + "Panel_ADVENTURE_ENTER/Map/Chapter1(Clone)/Stage_1/Stage_Icon", 20);
			int tickets = Account(user).ClearTicket;
			Run.Has(Run.Click(host, ModesRun.StageInfo + "_clearTicket/Button_ClearTicket10", 30), "No tries left for this stage today.");
			Assert.Equal(tickets, Account(user).ClearTicket);
		}
	}

	// Job 46: the raid shows the boss and the day's tries; a challenge spends one and runs to its result (the boss
	// casting its pattern's skill on the way): the damage dealt and its place in the raid ranking, as the server keeps
	// them, shown again on the raid screen.
	[Fact]
	public void RaidShowsTheBossAndAChallengeSpendsATry()
	{
		using (ModesUser user = new ModesUser("ModesRaid"))
		{
			HostProcess host = user.Host;
			Run.Click(host, ModesRun.Home + "Button_AKA_RAID", 30);
			string raid = Run.Dump(host, ModesRun.Panels + "Panel_RAID");
			Run.Has(raid, "Label_BossName  \"The Goblin Warlord\"");
			Run.Has(raid, "Label_TryAmount  \"" + StandInModeData.RaidTries + "\"");
			Run.Click(host, ModesRun.Panels + "Panel_RAID/Menu/Button_Deck", 20);
			ModesRun.StartBattle(host);
			Assert.Equal(StandInModeData.RaidTries - 1, Account(user).Modes.RaidTries);

			ModesRun.Fight(host);
			// The boss's pattern: 10 s into the fight its warning shows over it (3 s), before the fireball it casts.
			string effects = "";
			for (int i = 0; i < 20 && !effects.Contains("Efx_BossWarning"); i++)
			{
				Run.Wait(host, 30);
				effects = Run.Dump(host, "SkillEffect_Object");
			}
			Run.Has(effects, "Efx_BossWarning(Clone)");
			string result = ModesRun.FastToResult(host, "Panel_RaidResult");
			int damage = Account(user).Modes.RaidBestDamage;
			Assert.True(damage > 0);
			// Below the six made-up rivals' best.
			string rank = (Array.FindAll(StandInModeData.RivalRaidDamage, d => d > damage).Length + 1).ToString();
			Run.Has(result, "Label_CurrScore  \"" + damage.ToString("N0") + "\"");
			Run.Has(result, "Label_PrevRank  \"0\"");
			Run.Has(result, "Label_CurrRank  \"" + rank + "\"");
			ModesRun.BackHome(host, "Panel_RaidResult");
			raid = Run.Dump(host, ModesRun.Panels + "Panel_RAID");
			Run.Has(raid, "Label_Damage  \"" + damage.ToString("N0") + "\"");
			Run.Has(raid, "Label_Rank  \"" + rank + "\"");
			Run.Has(raid, "Label_TryAmount  \"" + (StandInModeData.RaidTries - 1) + "\"");
		}
	}

	// Job 44: the training board's first board finds the rival of the first battle, whose popup leads to the battle;
	// its win moves the player's piece onto the battle's board.
	[Fact]
	public void SummonTrainingBoardFindsARivalAndStarts()
	{
		using (ModesUser user = new ModesUser("ModesTrain"))
		{
			HostProcess host = user.Host;
			string training = ModesRun.Panels + "Panel_SUMMONTRAINING/";
			Run.Click(host, ModesRun.Home + "Button_SUMMONTRAINING", 30);
			Run.Has(Run.Dump(host, training + "_LabelReset"), ": " + StandInModeData.TrainingResets);
			Run.Click(host, training + "boardScroll/_boardMap/Boards/0", 60);
			Run.Has(Run.Dump(host, training + "_popupMatchChar"), "Label_Name  \"Goblin\"");
			Assert.Equal(StandInModeData.TrainingRivals[0], Account(user).Modes.TrainingRivalPID);
			Run.Click(host, training + "_popupMatchChar/Button_Battle", 20);
			ModesRun.StartBattle(host);

			string result = ModesRun.FightToResult(host, "Panel_DefaultResult");
			Run.Has(result, "_Lable_StageName  \"Summoner's Training [b]1[/b]/15\"");
			Run.Has(result, "_Object_Win");
			Assert.Equal(1, Account(user).Modes.TrainingStep);
			ModesRun.BackHome(host, "Panel_DefaultResult");
			Run.Has(Run.Dump(host, training + "boardScroll/_boardMap/Boards/1"), "Char2D_1(Clone)");
		}
	}

	// Job 44: the used-cost box lists the cost steps of the board's reward stage, the middle stage's three up to board
	// 12 and the last stage's four from board 13 on (board 12's rival moves the piece onto board 13). The panel shows
	// the step the server told when it opened before, so it is opened twice.
	[Fact]
	public void SummonTrainingCostStepsFollowTheBoard()
	{
		using (ModesUser user = new ModesUser("ModesCost"))
		{
			HostProcess host = user.Host;
			string training = ModesRun.Panels + "Panel_SUMMONTRAINING/";
			lock (servers.Accounts.SyncRoot)
				Account(user).Modes.TrainingStep = 12;
			Run.Click(host, ModesRun.Home + "Button_SUMMONTRAINING", 30);
			Run.Back(host);
			Run.Click(host, ModesRun.Home + "Button_SUMMONTRAINING", 30);
			Run.Click(host, training + "_uiUsedCost");
			Run.Has(Run.Dump(host, training + "_uiUsedCost"), "Label_Desc  \"80 cost or more\"");
			Run.Click(host, training + "boardScroll/_boardMap/Boards/12", 60);
			string costs = Run.Dump(host, training + "_uiUsedCost");
			Run.Has(costs, "Label_Desc  \"Below 180 cost\"");
			Run.Has(costs, "Label_Desc  \"180 cost or more\"");
		}
	}

	// Job 47 (friend match): the made-up friend who asks is taken on; the match against them runs to its result and
	// back to the friends, the server counting it (a win also gives roulette battle points, told by a popup that its
	// OK closes; the user signs in again holding points, and the popup tells only what the win gave).
	[Fact]
	public void FriendMatchRunsToItsResult()
	{
		using (ModesUser user = new ModesUser("ModesFriend"))
		{
			lock (servers.Accounts.SyncRoot)
				Account(user).Shell.RouletteBattlePoint = StandInModeData.FriendMatchBattlePoint;
			user.SignInAgain();
			HostProcess host = user.Host;
			string friends = ModesRun.Panels + "Panel_FRIEND/", cell = friends + "_friendScroll/ScrollRoot/Cell[0]/";
			Run.Click(host, ModesRun.Home + "Button_FRIEND", 20);
			Run.Click(host, friends + "Tabs/Tab_1", 20);
			Run.Click(host, cell + "_recvReqBtnGroup/Button_Accept", 20);
			Run.Click(host, friends + "Tabs/Tab_0", 20);
			Run.Click(host, cell + "_myFriendBtnGroup/Button_Fight", 20);
			ModesRun.StartBattle(host);

			string result = ModesRun.FightToResult(host, "Panel_DefaultResult");
			StandInModeState m = Account(user).Modes;
			Assert.Equal(1, m.FriendMatchWins + m.FriendMatchLosses);
			Run.Has(result, m.FriendMatchWins == 1 ? "_Object_Win" : "_Object_Lose");
			Assert.Equal((m.FriendMatchWins + 1) * StandInModeData.FriendMatchBattlePoint, Account(user).Shell.RouletteBattlePoint);
			if (m.FriendMatchWins == 1)
			{
				string points = HostSession.Anchor + "Popup_List/Popup_RecvBattleBonusPoint";
				Run.Has(Run.Dump(host, points), "earned [b][ffcc00]" + StandInModeData.FriendMatchBattlePoint + "[-][/b]");
				Run.Click(host, points + "/Button_OK");
				Assert.False(ShellRun.IsShown(host, points));
			}
			ModesRun.BackHome(host, "Panel_DefaultResult");
			Run.Has(Run.Dump(host, friends + "_friendScroll"), "Lv.22 Rowan");
		}
	}

	// Job 48: a chaos shard's "where to find" lists the tower floors that drop it; a floor not cleared only toasts, a
	// cleared one opens the tower there. The floor above, open, is fought and won: the server records it (the next
	// floor opens) and gives the floor's drop, and the way back leads to the tower in the lobby.
	[Fact]
	public void ChaosTowerFromAnItemsWhereToFind()
	{
		using (ModesUser user = new ModesUser("ModesTower"))
		{
			int shard = StandInChaosTowerData.LowerDropPID;
			lock (servers.Accounts.SyncRoot)
			{
				Account(user).AddItem(shard, 1);
				Account(user).Tower.ClearFloor = 1;
			}
			user.SignInAgain();
			HostProcess host = user.Host;
			string desc = CollectionRun.Inventory + "_itemDesc/", tower = ModesRun.Panels + "Panel_CHAOSTOWER/";
			string rows = desc + "_rootPopups/_popupDetailInfo/InfoScroll/_prefabDetailInfo(Clone)[2]/itemList/";
			Run.Click(host, ModesRun.Home + "Button_INVENTORY", 20);
			Run.Click(host, CollectionRun.CellOf(host, CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot", CollectionRun.Icon(shard)));
			Run.Click(host, desc + "Button_Info");
			Run.Has(Run.Dump(host, rows + "_prefab[1]"), "Label_Name  \"Chaos Tower 2F\"");
			Run.Has(Run.Click(host, rows + "_prefab[1]"), "\"Clear this floor of the chaos tower first.\"");
			Run.Click(host, rows + "_prefab[0]", 30);
			Run.Has(Run.Dump(host, tower + "Label_Floor"), "\"1F\"");
			Run.Click(host, tower + "Button_FloorUp");
			Run.Has(Run.Dump(host, tower + "Label_Floor"), "\"2F\"");
			Run.Click(host, tower + "Button_Start", 20);
			ModesRun.StartBattle(host);
			host.WaitFor("[scene] SR_Game");
			Assert.Equal(StandInChaosTowerData.Tries - 1, Account(user).Tower.Tries);

			// Every card costs 1: the four cards of the hand are summoned as they are dealt (a tap on one ready; a
			// summoned one turns into its skill), then the battle runs to its end.
			for (int i = 0, summoned = 0; i < 20 && summoned < 4; i++)
			{
				string[] cards = Run.Dump(host, BattleRun.Hand.TrimEnd('/')).Split("\n  Card_Unit");
				int ready = Array.FindIndex(cards, 1, c => c.Contains("Efx_SummonReady"));
				if (ready < 0)
				{
					Run.Wait(host, 30);
					continue;
				}
				Run.Click(host, BattleRun.Hand + "Card_Unit[" + (ready - 1) + "]", 20);
				summoned++;
			}
			string result = ModesRun.FastToResult(host, "Panel_DefaultResult");
			Run.Has(result, "_Object_Win");
			// The drop shows once the result has played.
			Run.Wait(host, 90);
			Run.Has(Run.Dump(host, BattleRun.Result + "_Object_Win/Result_Item"), "texture=icon_item_" + shard);
			Assert.Equal(2, Account(user).Tower.ClearFloor);
			Assert.Equal(2, Run.Qty(Account(user), shard));

			host.Send("click " + BattleRun.Result + "_Button_Home");
			host.WaitFor("[scene] SR_Lobby");
			Run.Wait(host, 30);
			Run.Has(Run.Dump(host, tower + "Label_Floor"), "\"3F\"");
			Run.Has(Run.Dump(host, tower + "Button_Start"), "OnObjects_0");
		}
	}
}

// The stand-in server's rules of the modes, through the project's own client proxy and stub: arena tries and
// rivals, clear-ticket refusals, daily entries, and the training board's order.
public class ModesServerRulesTests : IDisposable
{
	readonly StandInServers servers = StandInServers.Start(0, 0, 0, 0, 0);
	readonly NetClient net = new NetClient();
	readonly GameC2S.Proxy proxy = new GameC2S.Proxy();
	readonly GameS2C.Stub stub = new GameS2C.Stub();
	object last;
	readonly StandInAccount account;

	public ModesServerRulesTests()
	{
		servers.Log = null;
		net.AttachProxy(proxy);
		net.AttachStub(stub);
		stub.P_Rpy_Member_Check = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_User_Create = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_Arena_MatchUserList = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_Arena_Start = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_Arena_Finish = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_ClearTicket = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_Game_Start = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_SummonTraining_Reward = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_SummonTraining_MatchUser = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_MissionList = (r, c, h, rpy) => { last = rpy; return true; };
		stub.P_Rpy_MissionComplete = (r, c, h, rpy) => { last = rpy; return true; };
		bool joined = false;
		net.JoinServerCompleteHandler = (info, reply) => { joined = true; };
		NetConnectionParam param = new NetConnectionParam();
		param.serverIP = "127.0.0.1";
		param.serverPort = (ushort)servers.GamePort;
		param.protocolVersion = AppCommon.m_Version;
		Assert.True(net.Connect(param));
		Assert.True(Pump(() => joined));

		Call<Rpy_Member_Check>(hd => proxy.P_Req_Member_Check(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_Member_Check { strLoginToken = "modes-1" }));
		Req_User_Create create = new Req_User_Create { strUserID = "modes-1", strUserPassword = string.Empty, strNickName = "Rules", iCardPID = 1 };
		Call<Rpy_User_Create>(hd => proxy.P_Req_User_Create(HostID.HostID_Server, RmiContext.ReliableSend, hd, create));
		account = servers.Accounts.Find("modes-1");
	}

	bool Pump(Func<bool> done)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!done())
		{
			if (sw.ElapsedMilliseconds > 10000)
				return false;
			net.FrameMove();
			Thread.Sleep(2);
		}
		return true;
	}

	T Call<T>(Action<_CommonHeader> send)
	{
		last = null;
		send(new _CommonHeader { iLoginVersion = AppCommon.iLoginVersion });
		Assert.True(Pump(() => last is T), "no " + typeof(T).Name);
		return (T)last;
	}

	static _CheckSum NoCheckSum()
	{
		return new _CheckSum { lstCheckSum = new List<SCheckSum>() };
	}

	Rpy_Arena_Start ArenaStart(long rival)
	{
		Req_Arena_Start req = new Req_Arena_Start { lMatchUser_UID = rival, byDeckType = (byte)Def.EDECK_TYPE.ARENA_ATTACK, lstDeckSlot = new List<DeckSlot>() };
		return Call<Rpy_Arena_Start>(hd => proxy.P_Req_Arena_Start(HostID.HostID_Server, RmiContext.ReliableSend, hd, req, NoCheckSum()));
	}

	Rpy_Arena_Finish ArenaFinish(long rival, Def.EGAME_MODE_RESULT result)
	{
		Req_Arena_Finish req = new Req_Arena_Finish { byGamemodeResult = (byte)result, lMatchUser_UID = rival, lstCheckValue = new List<TInGame_CheckValue>() };
		return Call<Rpy_Arena_Finish>(hd => proxy.P_Req_Arena_Finish(HostID.HostID_Server, RmiContext.ReliableSend, hd, req, NoCheckSum()));
	}

	Rpy_ClearTicket Sweep(Def.EGAME_MODE_TYPE mode, int stage, byte count)
	{
		Req_ClearTicket req = new Req_ClearTicket { byGameMode = (byte)mode, iStage_PID = stage, byClearTicketCnt = count };
		return Call<Rpy_ClearTicket>(hd => proxy.P_Req_ClearTicket(HostID.HostID_Server, RmiContext.ReliableSend, hd, req, NoCheckSum()));
	}

	// Rivals are a slot each, their wins worth more the stronger they are; a win moves the points and the tier and
	// is recorded; a finish against another rival than the one fought is refused; the tries run out.
	[Fact]
	public void ArenaTriesPointsAndRecords()
	{
		Rpy_Arena_MatchUserList list = Call<Rpy_Arena_MatchUserList>(hd => proxy.P_Req_Arena_MatchUserList(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_Arena_MatchUserList()));
		Assert.Equal(4, list.lstMatchUser.Count);
		Assert.Equal(new byte[] { 0, 1, 2, 3 }, list.lstMatchUser.ConvertAll(u => u.bySlotNum).ToArray());
		SArenaMatchUser strong = list.lstMatchUser.Find(u => u.strName == "Tarquin");
		SArenaMatchUser weak = list.lstMatchUser.Find(u => u.strName == "Liesel");
		Assert.True(strong.iAddPossible_ArenaPoint > weak.iAddPossible_ArenaPoint);
		Assert.Equal(strong.lstMatchChar[0].iChar_PID, strong.iCharIconPID);

		Rpy_Arena_Start start = ArenaStart(strong.lUser_UID);
		Assert.Equal(1, start.byRet);
		Assert.Equal(strong.lstMatchChar.Count, start.lstMatchUser_CardList.Count);
		Assert.Equal(5, ArenaFinish(weak.lUser_UID, Def.EGAME_MODE_RESULT.SUCCESS).byRet);

		Rpy_Arena_Finish won = ArenaFinish(strong.lUser_UID, Def.EGAME_MODE_RESULT.SUCCESS);
		Assert.Equal(1, won.byRet);
		Assert.Equal(strong.iAddPossible_ArenaPoint, won.iArenaAddPoint);
		Assert.Equal(StandInModeData.ArenaStartPoint + strong.iAddPossible_ArenaPoint, (int)won.lArenaPoint);
		Assert.Equal(StandInModeData.ArenaWinCoin, account.ArenaCoin);
		Assert.Single(account.Modes.ArenaRecords);
		Assert.Equal("Tarquin", account.Modes.ArenaRecords[0].szEnemyName);
		// A second finish of the same fight is refused.
		Assert.Equal(5, ArenaFinish(strong.lUser_UID, Def.EGAME_MODE_RESULT.SUCCESS).byRet);

		// A loss takes half of what a win gives.
		int before = account.Modes.ArenaPoint;
		ArenaStart(weak.lUser_UID);
		Rpy_Arena_Finish lost = ArenaFinish(weak.lUser_UID, Def.EGAME_MODE_RESULT.FAILURE);
		Assert.True(lost.iArenaAddPoint < 0);
		Assert.Equal(before + lost.iArenaAddPoint, account.Modes.ArenaPoint);

		// Three tries are left of five; then none, and a refill time is set.
		Assert.Equal(StandInModeData.ArenaMaxTries - 2, account.Modes.ArenaTries);
		Assert.True(account.Modes.ArenaNextTime > 0);
		for (int i = 0; i < 3; i++)
			Assert.Equal(1, ArenaStart(weak.lUser_UID).byRet);
		Assert.Equal(10, ArenaStart(weak.lUser_UID).byRet);
		Assert.Equal(5, ArenaStart(12345).byRet);
	}

	// A sweep needs a stage cleared with three stars, enough tickets and stamina; heroic stages and daily
	// dungeons also spend their tries, and no more runs than are left.
	[Fact]
	public void ClearTicketRefusalsAndTries()
	{
		byte normal = (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, heroic = (byte)Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
		lock (servers.Accounts.SyncRoot)
		{
			account.ClearedStagesOf(normal)[1] = new SStageState { iStage_PID = 1, byStar_Count = 3, byClear_Count = 1 };
			account.ClearedStagesOf(normal)[2] = new SStageState { iStage_PID = 2, byStar_Count = 2, byClear_Count = 1 };
		}
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS, Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 2, 1).byRet);
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS, Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 3, 1).byRet);
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ITEM, Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1, (byte)(StandInData.StartClearTicket + 1)).byRet);

		Rpy_ClearTicket two = Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1, 2);
		Assert.Equal(1, two.byRet);
		// A list a run and the bonus list; below the cap the next ticket's time is told.
		Assert.Equal(3, two.listDrop_Item.Count);
		Assert.Empty(two.listDrop_Item[2].listReward_Item);
		Assert.Equal(StandInData.StartClearTicket - 2, two.iClearTicket);
		Assert.True(two.lClearTicketNextTime > StandInServers.Now());
		Assert.Equal(StandInData.StartStamina - 2 * StandInData.StageStaminaCost, account.Stamina);
		Assert.Equal(StandInData.StartGold + 2 * StandInModeData.ClearTicketGold, account.Gold);

		// The heroic stage has two tries left today: three runs are refused, two spend them.
		lock (servers.Accounts.SyncRoot)
		{
			account.ClearedStagesOf(heroic)[1] = new SStageState { iStage_PID = 1, byStar_Count = 3, byClear_Count = 2 };
			account.Modes.HeroicTries[1] = 2;
		}
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ENERGY_COUNT, Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, 1, 3).byRet);
		Rpy_ClearTicket hero = Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, 1, 2);
		Assert.Equal(1, hero.byRet);
		Assert.Equal(0, hero.byRemain_ClearCnt);
		Assert.Equal(0, account.ClearedStagesOf(heroic)[1].byClear_Count);

		// Out of stamina.
		lock (servers.Accounts.SyncRoot)
			account.Stamina = StandInData.StageStaminaCost - 1;
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_USER_STAMINA, Sweep(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1, 1).byRet);
	}

	// A daily dungeon's battle spends an entry of the day; with none left the start is refused and its stamina kept.
	[Fact]
	public void DailyDungeonEntriesRunOut()
	{
		Req_Game_Start req = new Req_Game_Start
		{
			byGame_Mode = (byte)Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1, iStage_PID = 1, byDeckType = (byte)Def.EDECK_TYPE.DIMENSIONAL_RIFT_1,
			lstDeckSlot = new List<DeckSlot>(),
		};
		for (int i = 0; i < StandInModeData.RiftEntries; i++)
			Assert.Equal((byte)ERROR_GAME.REF_ERROR_GAME_OK, Call<Rpy_Game_Start>(hd => proxy.P_Req_Game_Start(HostID.HostID_Server, RmiContext.ReliableSend, hd, req, NoCheckSum())).byRet);
		int stamina = account.Stamina;
		Assert.Equal((byte)ERROR_GAME.REF_ERROR_GAME_NoCost, Call<Rpy_Game_Start>(hd => proxy.P_Req_Game_Start(HostID.HostID_Server, RmiContext.ReliableSend, hd, req, NoCheckSum())).byRet);
		Assert.Equal(stamina, account.Stamina);
		Assert.Equal(0, account.Modes.DungeonEntries[(int)Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1]);
		// The other rift keeps its own entries.
		Assert.Equal(StandInModeData.RiftEntries, account.Modes.DungeonEntries[(int)Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2]);
	}

	// A chapter's star reward needs its stars and is given once; the ones not claimed stay open missions.
	[Fact]
	public void ChapterStarRewardsNeedTheirStarsOnce()
	{
		int pid = StandInModeData.ChapterMissions[0, 0];
		Rpy_MissionComplete Claim()
		{
			return Call<Rpy_MissionComplete>(hd => proxy.P_Req_MissionComplete(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_MissionComplete { iPid = pid }));
		}
		Assert.Equal((byte)SRRmi.NetWork_Flag_Mission.FAIL, Claim().byRet);
		lock (servers.Accounts.SyncRoot)
		{
			account.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)[1] = new SStageState { iStage_PID = 1, byStar_Count = 3, byClear_Count = 1 };
			account.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)[2] = new SStageState { iStage_PID = 2, byStar_Count = 3, byClear_Count = 1 };
			account.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)[3] = new SStageState { iStage_PID = 3, byStar_Count = 3, byClear_Count = 1 };
		}
		// Nine stars are not ten.
		Assert.Equal((byte)SRRmi.NetWork_Flag_Mission.FAIL, Claim().byRet);
		lock (servers.Accounts.SyncRoot)
			account.ClearedStagesOf((byte)Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)[4] = new SStageState { iStage_PID = 4, byStar_Count = 1, byClear_Count = 1 };
		int dia = account.Dia;
		Assert.Equal((byte)SRRmi.FLAG.SUCCESS, Claim().byRet);
		Assert.Equal(dia + StandInModeData.ChapterMissions[0, 2], account.Dia);
		Assert.Equal((byte)SRRmi.NetWork_Flag_Mission.FAIL, Claim().byRet);
		Assert.Equal(dia + StandInModeData.ChapterMissions[0, 2], account.Dia);

		Rpy_MissionList list = Call<Rpy_MissionList>(hd => proxy.P_Req_MissionList(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_MissionList { byMissionType = (byte)Info_Mission.EMISSION_TYPE.MISSION_TYPE_ALL }));
		Assert.DoesNotContain(list.lstMissionList, m => m.iPID == pid);
		Assert.Contains(list.lstMissionList, m => m.iPID == StandInModeData.ChapterMissions[1, 0] && m.iCurCount == 10);
	}

	// The training board gives its reward only after a won battle, and a rival only on a reward board.
	[Fact]
	public void TrainingBoardOrder()
	{
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS,
			Call<Rpy_SummonTraining_Reward>(hd => proxy.P_Req_SummonTraining_Reward(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_SummonTraining_Reward())).byRet);
		lock (servers.Accounts.SyncRoot)
			account.Modes.TrainingStep = 3;
		Assert.Equal((byte)SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS,
			Call<Rpy_SummonTraining_MatchUser>(hd => proxy.P_Req_SummonTraining_MatchUser(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_SummonTraining_MatchUser())).byRet);
		Rpy_SummonTraining_Reward reward = Call<Rpy_SummonTraining_Reward>(hd => proxy.P_Req_SummonTraining_Reward(HostID.HostID_Server, RmiContext.ReliableSend, hd, new Req_SummonTraining_Reward()));
		Assert.Equal(1, reward.byRet);
		Assert.Equal(4, reward.byMatch_Step);
		// Step 3 is stage 2.
		Assert.Equal(StandInData.StartGold + 2 * StandInModeData.TrainingRewardGold, reward.iGold);
		Assert.Equal(2 * StandInModeData.TrainingRewardCoin, reward.iSummonTrainingCoin);
	}

	public void Dispose()
	{
		net.Disconnect();
		servers.Stop();
	}
}
