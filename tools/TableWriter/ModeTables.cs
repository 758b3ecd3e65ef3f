// Tables of the game modes: the normal campaign's stages 4 and 5, the heroic campaign's, daily dungeons', raid's,
// arena's, friend match's and summoner's training's stages (added to Map/Stage_Table), the first chapter's star rewards
// (added to Mission_Table), the raid boss (added to Char_Table), its pattern and rewards, arena tiers and their rewards
// and summoner's training rewards (both saved by ProgressTables), and the modes' screen texts (the chaos tower's tables
// are ChaosTowerTables', the guild dungeon's GuildJourneyTables', the heavenly island's HeavenlyIslandTables').
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using static Info_Map;

public static class ModeTables
{
	// The enemy summoner's decks of Map/Summon_Deck_Table (MapTables), by strength.
	const int DECK_WEAK = 1, DECK_MID = 2, DECK_STRONG = 3;
	// The raid stage (StandInModeData.RaidPID) and its boss pattern (Raid_Table, Boss_Damage_Pattern_Table).
	const int RAID_STAGE = 1, RAID_PATTERN = 1;
	// The raid's boss (Char_Table), whose unit skills its pattern casts.
	const int RAID_BOSS = 592;
	// The stages of the arena's and friend match's battles (UI_ArenaUser, UI_Friend_Cell).
	const int ARENA_STAGE = 101, FRIEND_MATCH_STAGE = 102;
	// The normal campaign's stages 4 and 5 (chapter 1 after MapTables' stages 1..3).
	const int STAGE_4 = 4, STAGE_5 = 5;
	// The star rewards of the normal campaign's first chapter (Mission_Table CLEAR_CHAPTER; StandInModeData.ChapterMissions).
	public const int CHAPTER_MISSION_10 = 2001, CHAPTER_MISSION_20 = 2002, CHAPTER_MISSION_30 = 2003;

	static Info_Raid.RaidReward RaidReward(int startRank, int endRank, int dia, int raidCoin)
	{
		List<SRNet.SReward_Value> items = new List<SRNet.SReward_Value>
		{
			new SRNet.SReward_Value { iItemPID = (int)Def.ENONE_ITEM_PID.DIA, iQty = dia },
			new SRNet.SReward_Value { iItemPID = (int)Def.ENONE_ITEM_PID.RAID_COIN, iQty = raidCoin },
		};
		return Tables.Row<Info_Raid.RaidReward>(new { iStart_Rank = startRank, iEnd_Rank = endRank, lstReward = items });
	}

	public static void Write()
	{
		WriteStages();
		WriteChapterMissions();

		// The modes' screen texts.
		StringTables.Text("Arena10", "Points");
		StringTables.Text("Arena24", "Wins");
		StringTables.Text("Arena25", "Losses");
		StringTables.Text("Arena31", "Daily reward in");
		StringTables.Text("Arena34", "Next reward in {0}");
		StringTables.Text("Arena50", "Season {0}");
		StringTables.Text("Toast2", "No more waits can be skipped today.");
		StringTables.Text("Toast68", "Skip the wait for");
		StringTables.Text("Toast69", "diamonds?");
		StringTables.Text("Toast70", "Purchase");
		StringTables.Text("Toast71", "of today.");
		StringTables.Text("Toast72", "Recharge the arena tries for");
		StringTables.Text("Toast73", "There is no rival to fight.");
		StringTables.Text("NetworkMsg125", "No arena tries are left.");
		StringTables.Text("NetworkMsg39", "No raid tries are left today.");
		StringTables.Text("DailyDungeon4", "Rift of Embers");
		StringTables.Text("DailyDungeon5", "Rift of Tides");
		StringTables.Text("DailyDungeon6", "Trial of Steel");
		StringTables.Text("DailyDungeon7", "Trial of Arrows");
		StringTables.Text("DailyDungeon8", "Trial of Bones");
		StringTables.Text("SummonTraining4", "Resets left");
		StringTables.Text("SummonTraining11", "A secret rival");
		StringTables.Text("Toast43", "Start the training board again from the first step?");
		StringTables.Text("Toast76", "No resets are left.");
		StringTables.Text("Item_Name284", "Clear ticket");
		StringTables.Text("HeavenlyIsland7", "Stamina");
		// The battles' results and the sweep's runs (modes).
		StringTables.Text("SummonTraining1", "Summoner's Training");
		StringTables.Text("SummonTraining9", "Below {0} cost");
		StringTables.Text("SummonTraining10", "{0} cost or more");
		StringTables.Text("Raid_Aka_Result1", "Your first mark on the warlord! You are on the ranking now.");
		StringTables.Text("Raid_Aka_Result2", "The warlord staggers! You climbed the ranking.");
		StringTables.Text("Raid_Aka_Result3", "The warlord still stands. Your place holds.");
		StringTables.Text("Adventure11", "Sweep bonus");
		StringTables.Text("Adventure12", "Sweep");
		// The chaos tower's floors, drops, item and bosses (ChaosTowerTables).
		ChaosTowerTables.Write();

		// The raid boss's pattern (RAID_PATTERN, the main pattern of the raid stage): its unit skills by slot (1-based,
		// RaidPattern), in turn and again (repetition 3, SEQUENCE_LOOP): 10 s in the warning over the boss, and the
		// fireball 3 s after it; 15 s later the power strike, unwarned; the third entry (none) ends the turn. Its damage
		// taken as dealt, no condition change and no immunity (three immunity slots, all none).
		AddRaidBoss();
		Info_Raid.sRaidSkill[] skills = new Info_Raid.sRaidSkill[4];
		skills[0] = new Info_Raid.sRaidSkill { useSkillType = (int)RaidPattern.USE_SKILL_TYPE.TIME, useSkillValue = 10, UnitSkill = 1, warningEffect = true };
		skills[1] = new Info_Raid.sRaidSkill { useSkillType = (int)RaidPattern.USE_SKILL_TYPE.TIME, useSkillValue = 15, UnitSkill = 2 };
		Tables.Save("Raid/Raid_Table", new Dictionary<int, Info_Raid.RaidInfo>
		{
			{ RAID_PATTERN, new Info_Raid.RaidInfo { raidNo = RAID_PATTERN, raidSkill = skills, repetition = 3, damagePatten = RAID_PATTERN, conditionChange = 0,
				immuneType = 0, immuneIdx = new int[3], immuneTribeIdx = 0 } },
		});
		Tables.Save("Raid/Condition_Change_Table", new Dictionary<int, Info_Raid.RaidConditionChange>());
		Tables.Save("Raid/Boss_Damage_Pattern_Table", new Dictionary<int, Info_Raid.RaidDamagePattern>
		{
			{ RAID_PATTERN, new Info_Raid.RaidDamagePattern { pid = RAID_PATTERN, type = 0, value = new int[0], multiply = 1f } },
		});
		// Raid rewards by place: diamonds and raid coins.
		Tables.Save("Raid/Raid_Reward_Table", new List<Info_Raid.RaidReward>
		{
			RaidReward(1, 1, 500, 300),
			RaidReward(2, 3, 300, 200),
			RaidReward(4, 10, 150, 120),
			RaidReward(11, 100, 50, 60),
		});
		Tables.Save("Raid/Raid_Guild_Reward_Table", new List<Info_Raid.RaidReward>());

		GuildJourneyTables.Write();
	}

	// The raid's boss: the goblins' warlord, a summoner of its stage with two unit skills for its pattern to cast
	// (slot 1 the fireball, slot 2 the power strike).
	static void AddRaidBoss()
	{
		Info_Char.Master_Char boss = CharTables.Card(RAID_BOSS, "Goblin Warlord", "The warlord of all goblins, who calls fire on his foes.",
			Info_Char.E_RARITY_TYPE.HERO, 0, Info_Char.E_TRIBE.GOBLIN, Def.E_ATTRIBUTE.TREE, Info_Char.E_MAIN_STAT.STR,
			Info_Char.E_ATTACK_TYPE.ATTACK, Info_Char.E_POSITION_PREFIX.REAR, CharTables.Stats(12, 8, 4, 1200, 30, 20, 12, 8, 0, 2.0f), 450,
			SkillTables.SUMMONER_BOLT, SkillTables.FIREBALL, false, CharTables.GOLD_BOSS, summonerMonster: true);
		boss.UnitSkillPIDs.Add(SkillTables.POWER_STRIKE);
		CharTables.AddChar(RAID_BOSS, boss);
	}

	// A chapter's star reward (UI_ChapterReward): require type 3 is the normal campaign, X the chapter index, N the
	// stars.
	static Info_Mission.Master_Mission ChapterMission(int pid, int chapter, int stars, int itemPID, int qty)
	{
		return Tables.Row<Info_Mission.Master_Mission>(new
		{
			iPID = pid,
			strName = StringTables.Text("MissionName_" + pid, "Chapter stars " + stars),
			strDesc = StringTables.Text("MissionDesc_" + pid, "Gather " + stars + " stars in the chapter."),
			byMissionType = (byte)Info_Mission.EMISSION_TYPE.CLEAR_CHAPTER,
			iRequireType = 3,
			iRequire_X = chapter,
			iRequire_N = stars,
			byResetType = (byte)Info_Mission.EMISSION_RESET.NORMAL,
			byRequire_User_Level = (byte)1,
			fRewardExp_20lvLessPer = -1f,
			lstReward_Item = new List<Info.SReward_Item> { new Info.SReward_Item(itemPID, qty) },
		});
	}

	/// <summary>
	/// Adds the first normal chapter's star rewards (10, 20, 30 stars; the last two out of reach of a five-stage
	/// chapter) to the CLEAR_CHAPTER missions of Mission_Table (written by ProgressTables before).
	/// </summary>
	static void WriteChapterMissions()
	{
		string path = Path.Combine(Tables.OutDir, "Taiwan", "Mission_Table.bytes");
		Dictionary<Info_Mission.EMISSION_TYPE, Dictionary<int, Info_Mission.Master_Mission>> missions;
		using (FileStream fs = File.OpenRead(path))
			missions = (Dictionary<Info_Mission.EMISSION_TYPE, Dictionary<int, Info_Mission.Master_Mission>>)new BinaryFormatter().Deserialize(fs);
		Dictionary<int, Info_Mission.Master_Mission> chapter = missions[Info_Mission.EMISSION_TYPE.CLEAR_CHAPTER];
		chapter[CHAPTER_MISSION_10] = ChapterMission(CHAPTER_MISSION_10, 0, 10, (int)Def.ENONE_ITEM_PID.DIA, 100);
		chapter[CHAPTER_MISSION_20] = ChapterMission(CHAPTER_MISSION_20, 0, 20, (int)Def.ENONE_ITEM_PID.DIA, 200);
		chapter[CHAPTER_MISSION_30] = ChapterMission(CHAPTER_MISSION_30, 0, 30, (int)Def.ENONE_ITEM_PID.DIA, 300);
		Tables.Save("Taiwan/Mission_Table", missions);
	}

	static Info_Reward.sArenaRewardItem[] Items(params int[] pidQty)
	{
		Info_Reward.sArenaRewardItem[] items = new Info_Reward.sArenaRewardItem[pidQty.Length / 2];
		for (int i = 0; i < items.Length; i++)
			items[i] = new Info_Reward.sArenaRewardItem { ItemPID = pidQty[2 * i], ItemQuantity = pidQty[2 * i + 1] };
		return items;
	}

	static Info_Reward.SArenaReward Tier(byte number, string name, int gradeMin, int gradeMax, int firstDia, int dailyCoin, int winCoin, int seasonDia)
	{
		int dia = (int)Def.ENONE_ITEM_PID.DIA, gold = (int)Def.ENONE_ITEM_PID.GOLD, coin = (int)Def.ENONE_ITEM_PID.ARENA_COIN;
		return new Info_Reward.SArenaReward
		{
			TearNumber = number,
			TearName = name,
			TearLevel = number,
			byShow = 1,
			TearNameSeason = name,
			FirstReward = Items(dia, firstDia, coin, firstDia),
			DailyReward = Items(coin, dailyCoin, gold, 100 * dailyCoin),
			WinReward = Items(coin, winCoin),
			SeasonReward = Items(dia, seasonDia),
			GradeMin = gradeMin,
			GradeMax = gradeMax,
			GradeMinSeason = gradeMin,
			GradeMaxSeason = gradeMax,
			HideCount = 0,
			NeedRankMin = 0,
			NeedRankMax = 0,
		};
	}

	/// <summary>
	/// The arena tiers, best first (TearNumber 1..4 = Info_Arena.ArenaTear; the stand-in server gives them by
	/// points, StandInModeData.ArenaTierPoints): the share of players (%) each covers and its rewards.
	/// </summary>
	public static List<Info_Reward.SArenaReward> ArenaRewards()
	{
		return new List<Info_Reward.SArenaReward>
		{
			Tier(1, "Champion", 1, 10, 300, 100, 30, 1000),
			Tier(2, "Gold", 11, 30, 200, 60, 25, 500),
			Tier(3, "Silver", 31, 60, 100, 40, 20, 200),
			Tier(4, "Bronze", 61, 100, 50, 20, 15, 100),
		};
	}

	static Master_SpawnMonster Spawn(int charPID, int summonDeck = 0)
	{
		return new Master_SpawnMonster { iPID = charPID, isSummoner = summonDeck > 0, iSummonDeck_Index = summonDeck };
	}

	// A stage of a mode: the Goblin Chief leads (with a summoner's deck), the guardians follow.
	internal static Master_Stage Stage(Def.EGAME_MODE_TYPE mode, int pid, int chapter, int index, string name, string desc, int monsterLevel,
		int requireLevel, int stamina, int summonDeck, params int[] guardians)
	{
		List<Master_SpawnMonster> spawns = new List<Master_SpawnMonster> { Spawn(CharTables.GOBLIN_CHIEF, summonDeck) };
		foreach (int guardian in guardians)
			spawns.Add(Spawn(guardian));
		string key = mode + "_" + pid;
		return new Master_Stage
		{
			GameMode = mode,
			iPID = pid,
			iChapterIndex = chapter,
			iStageIndex = index,
			StageNameKey = StringTables.Text("StageName_" + key, name),
			StageDescKey = StringTables.Text("StageDesc_" + key, desc),
			StagePrefabName = "Stage_Forest",
			StageMode = Def.ESTAGE_MODE.Normal,
			byRequire_Level = (byte)requireLevel,
			iUse_Stemina = stamina,
			iStart_Point_No = 0,
			iMapStartPosX = new[] { 0 },
			Monster = new Master_StageMonster
			{
				iLevel = monsterLevel,
				SpawnMonsters = spawns.ToArray(),
				iBossPID = CharTables.GOBLIN_CHIEF,
				iBossHaveCost = 10,
				fBossScale = 1.2f,
				SummonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE,
				SummonPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME,
			},
			Reward = new Master_StageReward
			{
				iUser_Exp = 10 + 2 * monsterLevel,
				iRewardBox_PIDs = new[] { ProgressTables.BOX_STAGE },
				iFirstClearRewardBox_PID = ProgressTables.BOX_FIRST_CLEAR,
			},
		};
	}

	/// <summary>
	/// Adds the stages of the modes to Map/Stage_Table (written by MapTables before): the heroic campaign's first
	/// chapter (the normal stages' PIDs, stronger) and the five levels of each daily dungeon (PIDs from
	/// UI_DailyDungeon.GetStartStagePID: rifts 1 and 9, hero tests 1, 9 and 17).
	/// </summary>
	static void WriteStages()
	{
		string path = Path.Combine(Tables.OutDir, "Map", "Stage_Table.bytes");
		List<Master_Stage> stages;
		using (FileStream fs = File.OpenRead(path))
			stages = (List<Master_Stage>)new BinaryFormatter().Deserialize(fs);

		// The normal chapter's last two stages (a chapter of five: 15 stars, so its first star reward, at 10, can be
		// reached).
		stages.Add(Stage(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, STAGE_4, 0, 3, "Old Watchtower", "Goblins hold the old watchtower.", 4, 1, 5, DECK_MID, CharTables.GOBLIN_ARCHER, CharTables.SKELETON));
		stages.Add(Stage(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, STAGE_5, 0, 4, "Chief's Hall", "The Goblin Chief waits in his hall.", 5, 1, 5, DECK_STRONG, CharTables.SKELETON, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER));

		const string heroicDesc = "The Goblin Chief returns with his elite guard.";
		stages.Add(Stage(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, MapTables.STAGE_1, 0, 0, "Forest Edge (Heroic)", heroicDesc, 8, 12, 8, DECK_MID, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER));
		stages.Add(Stage(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, MapTables.STAGE_2, 0, 1, "Goblin Trail (Heroic)", heroicDesc, 9, 12, 8, DECK_MID, CharTables.GOBLIN_ARCHER, CharTables.SKELETON));
		stages.Add(Stage(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, MapTables.STAGE_3, 0, 2, "Goblin Camp (Heroic)", heroicDesc, 10, 12, 8, DECK_STRONG, CharTables.SKELETON, CharTables.SKELETON, CharTables.GOBLIN_ARCHER));

		// The raid boss alone, far stronger; its pattern comes from Raid_Table.
		Master_Stage raid = Stage(Def.EGAME_MODE_TYPE.RAID, RAID_STAGE, -1, 0, "The Goblin Warlord", "Deal as much damage as you can before time runs out.", 20, 17, 0, DECK_STRONG);
		raid.iRaidPatternPIDs = new[] { RAID_PATTERN };
		raid.Monster.SpawnMonsters[0].iPID = RAID_BOSS;
		raid.Monster.iBossPID = RAID_BOSS;
		raid.Monster.fBossScale = 2f;
		// The level of each of the boss's unit skill slots.
		raid.Monster.bySkillLevels = new byte[] { 1, 1 };
		stages.Add(raid);

		// Arena, friend match and summoner's training (modes): the stages their battles open, by the PIDs the client
		// opens them with (UI_ArenaUser and UI_ArenaManager 101, UI_Friend_Cell 102, the training board's stages
		// 1..15); the rival's cards come with the start reply, so a stage gives the map and the level.
		stages.Add(Stage(Def.EGAME_MODE_TYPE.ARENA, ARENA_STAGE, -1, 0, "Arena", "Defeat the rival's summoner.", 10, 1, 0, 0));
		stages.Add(Stage(Def.EGAME_MODE_TYPE.FRIEND_MATCH, FRIEND_MATCH_STAGE, -1, 0, "Friendly Match", "Defeat your friend's summoner.", 10, 1, 0, 0));
		for (int step = 1; step <= 15; step++)
			stages.Add(Stage(Def.EGAME_MODE_TYPE.SUMMON_TRAINING, step, -1, step - 1, "Training " + step, "Defeat the rival with the fewest summons.", 5 + step, 1, 0, 0));

		Dungeon(stages, Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1, 1, "Rift of Embers", CharTables.GOBLIN);
		Dungeon(stages, Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2, 9, "Rift of Tides", CharTables.GOBLIN_ARCHER);
		Dungeon(stages, Def.EGAME_MODE_TYPE.HERO_TEST1, 1, "Trial of Steel", CharTables.SKELETON);
		Dungeon(stages, Def.EGAME_MODE_TYPE.HERO_TEST2, 9, "Trial of Arrows", CharTables.GOBLIN_ARCHER);
		Dungeon(stages, Def.EGAME_MODE_TYPE.HERO_TEST3, 17, "Trial of Bones", CharTables.SKELETON);

		// The guild journey's stages (GuildJourneyTables).
		GuildJourneyTables.AddStages(stages);

		Tables.Save("Map/Stage_Table", stages);
	}

	// Five levels of a daily dungeon from its start PID: level n opens at user level 14 + 3 (n - 1).
	static void Dungeon(List<Master_Stage> stages, Def.EGAME_MODE_TYPE mode, int startPID, string name, int guardian)
	{
		for (int n = 1; n <= 5; n++)
		{
			int deck = n <= 2 ? DECK_WEAK : n <= 4 ? DECK_MID : DECK_STRONG;
			stages.Add(Stage(mode, startPID + n - 1, -1, n - 1, name + " " + n, "Survive the trial to claim its rewards.", 5 + 3 * n, 14 + 3 * (n - 1), 6,
				deck, guardian, guardian));
		}
	}

	static Info_SummonTraining.Master_RewardCostList CostSteps(params int[] beginCostQty)
	{
		List<Info_SummonTraining.Master_RewardCost> steps = new List<Info_SummonTraining.Master_RewardCost>();
		for (int i = 0; i + 1 < beginCostQty.Length; i += 2)
			steps.Add(Tables.Row<Info_SummonTraining.Master_RewardCost>(new { iBeginCost = beginCostQty[i], iRewardQty = beginCostQty[i + 1] }));
		return Tables.Row<Info_SummonTraining.Master_RewardCostList>(new { data = steps });
	}

	/// <summary>
	/// Summoner's training: the special rewards of stage 6 (the middle, three steps) and 15 (the last, four steps), by
	/// the cost of the cards summoned in the run: the first step (as many stars as steps) up to the second's cost, and
	/// so on (ascending costs).
	/// </summary>
	public static Dictionary<int, Info_SummonTraining.Master_RewardCostList> TrainingRewards()
	{
		return new Dictionary<int, Info_SummonTraining.Master_RewardCostList>
		{
			{ 6, CostSteps(0, 3, 40, 2, 80, 1) },
			{ 15, CostSteps(0, 5, 90, 3, 135, 2, 180, 1) },
		};
	}
}
