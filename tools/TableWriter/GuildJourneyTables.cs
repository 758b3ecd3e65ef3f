// Tables of the guild journey (guild dungeon): two dungeons (GuildDungeon_Master_Table) of two stages each
// (GuildDungeon_Stage_Table: the guild points that open a stage, its story and tip, the clear rewards by the hours
// since it opened and the rewards by rank), their battles in Map/Stage_Table (mode GUILD_DUNGEON: the Goblin Chief,
// a summoner without a deck of his own, and guardians of other kinds, since the stage's monsters are told apart by
// their PIDs), and the texts of the journey's screens. GuildDungeon_Raid_Table stays empty: Info_Raid reads no
// guild-dungeon pattern (its GUILD_DUNGEON branches are empty). The dungeons, stages, costs and monster counts are
// the stand-in game server's (stubs/Servers/StandInGameServer.GuildJourney.cs, StandInGuildJourneyData).
using System.Collections.Generic;
using static Info_GuildJourney;
using static Info_Map;

public static class GuildJourneyTables
{
	public const int DUNGEON_1 = 1, DUNGEON_2 = 2;
	public const int STAGE_1 = 1, STAGE_2 = 2, STAGE_3 = 3, STAGE_4 = 4;

	static GuildDungeon_StageRewardItem Reward(Def.ENONE_ITEM_PID pid, int qty)
	{
		return Tables.Row<GuildDungeon_StageRewardItem>(new { iItemPID = (int)pid, iQty = qty });
	}

	// A stage of the journey: its cost, texts, clear rewards (gold: within a day, within three days, later; split
	// among the members who did not give up) and rewards of the first five ranks and of 6 - 10.
	static GuildDungeon_Stage Stage(int pid, int cost, string story, string tip, int gold)
	{
		GuildDungeon_StageClearRewardItem[] byClear =
		{
			Tables.Row<GuildDungeon_StageClearRewardItem>(new { iHourMin = 0, iHourMax = 24, Reward = Reward(Def.ENONE_ITEM_PID.GOLD, gold) }),
			Tables.Row<GuildDungeon_StageClearRewardItem>(new { iHourMin = 24, iHourMax = 72, Reward = Reward(Def.ENONE_ITEM_PID.GOLD, gold * 2 / 3) }),
			Tables.Row<GuildDungeon_StageClearRewardItem>(new { iHourMin = 72, iHourMax = -1, Reward = Reward(Def.ENONE_ITEM_PID.GOLD, gold / 3) }),
		};
		int[] dia = { 300, 200, 150, 100, 80, 50 };
		GuildDungeon_StageRankRewardItem[] byRank = new GuildDungeon_StageRankRewardItem[dia.Length];
		for (int i = 0; i < dia.Length; i++)
			byRank[i] = Tables.Row<GuildDungeon_StageRankRewardItem>(new
			{
				Rewards = new[] { Reward(Def.ENONE_ITEM_PID.DIA, dia[i]), Reward(Def.ENONE_ITEM_PID.GOLD, dia[i] * 100) },
			});
		return Tables.Row<GuildDungeon_Stage>(new
		{
			iPID = pid,
			Cost_Guild_Participation = cost,
			strStory = StringTables.Text("GuildDungeon_Story_" + pid, story),
			strTip = StringTables.Text("GuildDungeon_Tip_" + pid, tip),
			strStageImagePath = "Texture/GuildDungeon/Stage_" + pid,
			// No monster rushes in (a character PID of 0).
			InRushMonster = Tables.Row<GuildDungeon_StageInRushMonster>(),
			RewardsByClear = byClear,
			RewardsByRank = byRank,
		});
	}

	static GuildDungeon_Master Dungeon(int pid, string name, params int[] stages)
	{
		return Tables.Row<GuildDungeon_Master>(new
		{
			iPID = pid,
			strName = StringTables.Text("GuildDungeon_Name_" + pid, name),
			lstStagePID = new List<int>(stages),
		});
	}

	public static void Write()
	{
		Tables.Save("GuildDungeon/GuildDungeon_Master_Table", Tables.Dic(d => d.iPID,
			Dungeon(DUNGEON_1, "Goblin Warrens", STAGE_1, STAGE_2),
			Dungeon(DUNGEON_2, "Bone Crypt", STAGE_3, STAGE_4)));
		Tables.Save("GuildDungeon/GuildDungeon_Stage_Table", Tables.Dic(s => s.iPID,
			Stage(STAGE_1, 50, "The goblins dug their warrens under the old road.", "Strike the chief while his guards are busy.", 3000),
			Stage(STAGE_2, 100, "The chief hides in his den with his best archers.", "Archers hit hard from the back line.", 5000),
			Stage(STAGE_3, 100, "Bones stir on the crypt's stair.", "The dead do not tire: bring healers.", 5000),
			Stage(STAGE_4, 200, "The Goblin Chief has claimed the bone throne.", "Every blow counts: the guild shares the damage.", 8000)));
		Tables.Save("GuildDungeon/GuildDungeon_Raid_Table", new Dictionary<int, Info_Raid.RaidInfo>());

		// The journey's screens (UI_Guild_Journey*, Panel_DungeonResult).
		string[] keyText =
		{
			"Popup9", "Enter",
			"Guild23", "Guild points",
			"Guild86", "Only the guild master and sub-masters can open a stage.",
			"Guild94", "Join a guild first.",
			"Guild_Dungeon2", "Closed",
			"Guild_Dungeon3", "Open this stage for {0} guild points?",
			"Guild_Dungeon4", "Open",
			"Guild_Dungeon7", "Cleared within {0}",
			"Guild_Dungeon9", "Cleared after {0}",
			"Guild_Dungeon12", "Members who gave up: {0}",
			"Guild_Dungeon14", "You may give up your share of the clear reward.",
			"Guild_Dungeon15", "You gave up your share.",
			"Guild_Dungeon16", "The other members share the reward.",
			"Guild_Dungeon17", "Give up",
			"Guild_Dungeon19", "Members {0}, gave up {1}",
			"Guild_Dungeon20", "No damage dealt yet.",
			"Guild_Dungeon21", "No guild has cleared this stage yet.",
			"Guild_Dungeon24", "Clear time",
			"Guild_Dungeon28", "Progress",
			"Guild_Dungeon30", "Given up",
			"Guild_Dungeon31", "Give up your share of the clear reward?",
		};
		for (int i = 0; i < keyText.Length; i += 2)
			StringTables.Text(keyText[i], keyText[i + 1]);
	}

	// The stages' battles: the Goblin Chief (a summoner without a deck) and his guardians, with several times the
	// campaign's HP, so that a guild wears them down over several battles.
	public static void AddStages(List<Master_Stage> stages)
	{
		AddStage(stages, STAGE_1, 0, "Warren Gate", 24, 4f, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER);
		AddStage(stages, STAGE_2, 1, "Chief's Den", 28, 5f, CharTables.GOBLIN_ARCHER, CharTables.SKELETON);
		AddStage(stages, STAGE_3, 0, "Crypt Stair", 28, 5f, CharTables.SKELETON, CharTables.GOBLIN);
		AddStage(stages, STAGE_4, 1, "Bone Throne", 32, 6f, CharTables.SKELETON, CharTables.GOBLIN_ARCHER, CharTables.GOBLIN);
	}

	static void AddStage(List<Master_Stage> stages, int pid, int index, string name, int level, float hpRate, params int[] guardians)
	{
		Master_Stage stage = ModeTables.Stage(Def.EGAME_MODE_TYPE.GUILD_DUNGEON, pid, -1, index, name, "Wear the guardians down with your guild.",
			level, (int)Def.ECONTENTS_NEEDLEVEL.GUILD, 0, 0, guardians);
		stage.Monster.SpawnMonsters[0].isSummoner = true;
		SizeFixedArray<float> rates = stage.Monster.StatRates;	// by index: the stat-named indexer only reads
		rates[(int)Info_Stat.ESTAGE_MOB_STAT.HP] = hpRate;
		stages.Add(stage);
	}
}
