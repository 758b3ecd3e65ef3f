// Stage and map tables (Map/*, Info_Map and Info_Summon_Deck): one normal campaign chapter of three stages plus the
// tutorial stage, their monsters and the enemy summoner's decks, the start slots of both sides and the monsters'
// gold. Each stage's first spawn is the enemy summoner (the Goblin Chief) with its deck; the others are guardians.
// The stand-in servers accept any stage PID and charge StandInData.StageStaminaCost, which matches iUse_Stemina.
using System.Collections.Generic;
using static Info_Map;

public static class MapTables
{
	// Normal campaign stages of chapter 1 (index 0), and the tutorial stage (Info_NavigationData.TUTORIAL_STAGE_PID).
	public const int STAGE_1 = 1, STAGE_2 = 2, STAGE_3 = 3, STAGE_TUTORIAL = 1000;

	// The enemy summoner's decks (Map/Summon_Deck_Table), one a stage.
	const int DECK_1 = 1, DECK_2 = 2, DECK_3 = 3;

	// Start slot sides and position types (Master_Char.iPositionType: 1 front, 2 centre, 3 rear).
	const int SIDE_PLAYER = 0, SIDE_MONSTER = 1;
	const int FRONT = 1, CENTER = 2, REAR = 3;

	static Master_SpawnMonster Spawn(int charPID, int summonDeck = 0)
	{
		return new Master_SpawnMonster { iPID = charPID, isSummoner = summonDeck > 0, iSummonDeck_Index = summonDeck };
	}

	static Master_Stage Stage(int pid, int chapter, int index, string name, int level, int summonDeck, int rewardBox, params int[] guardians)
	{
		List<Master_SpawnMonster> spawns = new List<Master_SpawnMonster> { Spawn(CharTables.GOBLIN_CHIEF, summonDeck) };
		foreach (int guardian in guardians)
			spawns.Add(Spawn(guardian));

		return new Master_Stage
		{
			GameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL,
			iPID = pid,
			iChapterIndex = chapter,
			iStageIndex = index,
			StageNameKey = StringTables.Text("StageName_" + pid, name),
			StageDescKey = StringTables.Text("StageDesc_" + pid, "Defeat the Goblin Chief."),
			StagePrefabName = "Stage_Forest",
			StageMode = Def.ESTAGE_MODE.Normal,
			byRequire_Level = 1,
			iUse_Stemina = 5,
			iStart_Point_No = 0,
			iMapStartPosX = new[] { 0 },
			Monster = new Master_StageMonster
			{
				iLevel = level,
				SpawnMonsters = spawns.ToArray(),
				iBossPID = CharTables.GOBLIN_CHIEF,
				iBossHaveCost = 10,
				fBossScale = 1.2f,
				SummonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE,
				SummonPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME,
			},
			Reward = new Master_StageReward
			{
				iUser_Exp = 10,
				iRewardBox_PIDs = rewardBox > 0 ? new[] { rewardBox } : new int[0],
				iFirstClearRewardBox_PID = ProgressTables.BOX_FIRST_CLEAR,
			},
		};
	}

	static CharStartPosInfo Pos(int side, int positionType, float x, float y)
	{
		return new CharStartPosInfo { iSide = side, iPositionType = positionType, vecStartPos = new Vector3ex(x, y, y), fAttackDelayTime = 0f };
	}

	static Info_Summon_Deck.Master_SummonDeck Deck(int index, params int[] cards)
	{
		List<Info_Summon_Deck.Master_SummonDeck.SummonDeck> slots = new List<Info_Summon_Deck.Master_SummonDeck.SummonDeck>();
		foreach (int card in cards)
			slots.Add(Tables.Row<Info_Summon_Deck.Master_SummonDeck.SummonDeck>(new { slotType = Def.EDECKSLOT_TYPE.CARD, iPID = card }));
		return Tables.Row<Info_Summon_Deck.Master_SummonDeck>(new { iDeck_Index = index, bySpell_Enhance = (byte)0, lstSummonDeck = slots });
	}

	public static void Write()
	{
		StringTables.Text("Chapter1", "The Goblin Woods");

		// The tutorial stage drops nothing, so no item names it as a place to find it.
		Master_Stage tutorial = Stage(STAGE_TUTORIAL, -1, 0, "First Battle", 1, DECK_1, 0);
		tutorial.iUse_Stemina = 0;
		// The tutorial deck's cards are no cards of the user (no card UID): their unit skills (the summoner's Smite)
		// take the stage's skill levels, as monsters do.
		tutorial.Monster.bySkillLevels = new byte[] { 1 };
		// Stage 2 opens with its story (Scenario_Table).
		Master_Stage trail = Stage(STAGE_2, 0, 1, "Goblin Trail", 2, DECK_2, ProgressTables.BOX_STAGE_2, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER);
		trail.iScenario_PID = TextTables.SCENARIO_GOBLIN_TRAIL;

		Tables.Save("Map/Stage_Table", new List<Master_Stage>
		{
			Stage(STAGE_1, 0, 0, "Forest Edge", 1, DECK_1, ProgressTables.BOX_STAGE, CharTables.GOBLIN),
			trail,
			Stage(STAGE_3, 0, 2, "Goblin Camp", 3, DECK_3, ProgressTables.BOX_STAGE_3, CharTables.SKELETON, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER),
			tutorial,
		});

		// Start slots in map units: the field runs from the player's summoner (x 150) to the enemy's (x 1130);
		// three rows a position type, front rows nearest the middle.
		List<CharStartPosInfo> positions = new List<CharStartPosInfo>();
		float[] rows = { -10f, -50f, -90f };
		foreach (float y in rows)
		{
			positions.Add(Pos(SIDE_PLAYER, FRONT, 460f, y));
			positions.Add(Pos(SIDE_PLAYER, CENTER, 370f, y));
			positions.Add(Pos(SIDE_PLAYER, REAR, 280f, y));
			positions.Add(Pos(SIDE_MONSTER, FRONT, 820f, y));
			positions.Add(Pos(SIDE_MONSTER, CENTER, 910f, y));
			positions.Add(Pos(SIDE_MONSTER, REAR, 1000f, y));
		}
		Tables.Save("Map/CharStartPos_Table", positions);

		// Gold a monster drops by its Master_Char.RewardGoldType: base plus a share a level, times the boss rate.
		Tables.Save("Map/MonsterRewardGold_Table", new List<Master_MonsterRewardGold>
		{
			new Master_MonsterRewardGold { iRewardGoldType = CharTables.GOLD_MOB, iBaseGold = 20, fLevelGold = 5f, fBossRate = 1f },
			new Master_MonsterRewardGold { iRewardGoldType = CharTables.GOLD_BOSS, iBaseGold = 100, fLevelGold = 20f, fBossRate = 2f },
		});

		// The cards the enemy summoner plays, in order.
		Tables.Save("Map/Summon_Deck_Table", Tables.Dic(d => d.iDeck_Index,
			Deck(DECK_1, CharTables.GOBLIN, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER),
			Deck(DECK_2, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER, CharTables.SKELETON),
			Deck(DECK_3, CharTables.GOBLIN, CharTables.GOBLIN_ARCHER, CharTables.SKELETON, CharTables.SKELETON)));
	}
}
