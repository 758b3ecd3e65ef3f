// Tables of the heavenly island: the island (HeavenlyIsland_Table: its boss's icon and a stage and a reward by
// difficulty), the rewards of its difficulties (HeavenlyIsland_Reward_Table: the first clear's, the definite and the
// probable ones), its boss's raid patterns (HeavenlyIsland_Raid_Table: a main and a sub pattern a stage), its three
// stages (added to Map/Stage_Table, mode HEAVENLY_ISLAND) and its boss (added to Char_Table). The stand-in server
// keeps the same island, stages, stamina and rewards in StandInHeavenlyIslandData.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using static Info_Map;
using Difficulty = Info_HeavenlyIsland.EISLAND_DIFFICULTY;

public static partial class Program
{
	static partial void WriteHeavenlyIsland()
	{
		HeavenlyIslandTables.Write();
	}
}

public static class HeavenlyIslandTables
{
	// The island the stand-in server holds open (StandInHeavenlyIslandData.IslandPID) and its boss (Char_Table).
	public const int ISLAND = 1, BOSS = 591;
	// The enemy summoner's decks of Map/Summon_Deck_Table (MapTables): weak, middle, strong.
	const int DECK_WEAK = 1, DECK_MID = 2, DECK_STRONG = 3;

	// By difficulty (EASY, NORMAL, HARD): the stage PID (= its reward PID), its stamina, monster level and the
	// summoner's deck, the first clear's diamonds, the definite rewards (item PID, qty) and the probable ones.
	static readonly int[] s_Stamina = { 10, 12, 15 };
	static readonly int[] s_MonsterLevel = { 1, 3, 5 };
	static readonly int[] s_Deck = { DECK_WEAK, DECK_MID, DECK_STRONG };
	static readonly int[] s_FirstDia = { 100, 200, 300 };
	static readonly int[][] s_Definite =
	{
		new[] { ItemTables.EXP_POTION, 2, ItemTables.ENHANCE_STONE, 1 },
		new[] { ItemTables.EXP_POTION, 3, ItemTables.ENHANCE_STONE, 2 },
		new[] { ItemTables.EXP_POTION, 4, ItemTables.ENHANCE_STONE, 3 },
	};
	static readonly int[] s_Probable = { ItemTables.STAMINA_POTION, 1, ItemTables.HERO_TICKET, 1 };
	static readonly string[] s_Names = { "Sky Island (Easy)", "Sky Island (Normal)", "Sky Island (Hard)" };

	public static int StagePID(Difficulty d)
	{
		return (int)d + 1;
	}

	static List<SRNet.SReward_Value> Rewards(int[] pidQty)
	{
		List<SRNet.SReward_Value> list = new List<SRNet.SReward_Value>();
		for (int i = 0; i + 1 < pidQty.Length; i += 2)
			list.Add(new SRNet.SReward_Value { iItemPID = pidQty[i], iQty = pidQty[i + 1] });
		return list;
	}

	// A pattern of the boss: its unit skill (slot 1) cast every `seconds` in a loop (repetition 3, SEQUENCE_LOOP), no
	// damage pattern, condition change or immunity.
	static Info_Raid.RaidInfo Pattern(int pid, int seconds)
	{
		Info_Raid.sRaidSkill[] skills = new Info_Raid.sRaidSkill[4];
		skills[0] = new Info_Raid.sRaidSkill { useSkillType = (int)RaidPattern.USE_SKILL_TYPE.TIME, useSkillValue = seconds, UnitSkill = 1 };
		return new Info_Raid.RaidInfo { raidNo = pid, raidSkill = skills, repetition = 3, damagePatten = 0, conditionChange = 0,
			immuneType = 0, immuneIdx = new int[3], immuneTribeIdx = 0 };
	}

	public static void Write()
	{
		AddBoss();

		Dictionary<Difficulty, Info_HeavenlyIsland.Island_DifficultyData> difficulties = new Dictionary<Difficulty, Info_HeavenlyIsland.Island_DifficultyData>();
		Dictionary<int, Info_HeavenlyIsland.Island_RewardData> rewards = new Dictionary<int, Info_HeavenlyIsland.Island_RewardData>();
		Dictionary<int, Info_Raid.RaidInfo> patterns = new Dictionary<int, Info_Raid.RaidInfo>();
		string path = Path.Combine(Tables.OutDir, "Map", "Stage_Table.bytes");
		List<Master_Stage> stages;
		using (FileStream fs = File.OpenRead(path))
			stages = (List<Master_Stage>)new BinaryFormatter().Deserialize(fs);

		for (Difficulty d = Difficulty.EASY; d <= Difficulty.HARD; d++)
		{
			int i = (int)d, pid = StagePID(d);
			difficulties.Add(d, Tables.Row<Info_HeavenlyIsland.Island_DifficultyData>(new { iRewardPID = pid, iStagePID = pid }));
			rewards.Add(pid, Tables.Row<Info_HeavenlyIsland.Island_RewardData>(new
			{
				iRewardPID = pid,
				FirstTimeReward = new SRNet.SReward_Value { iItemPID = (int)Def.ENONE_ITEM_PID.DIA, iQty = s_FirstDia[i] },
				lstDefinite_Reward = Rewards(s_Definite[i]),
				lstProbabillty_Reward = Rewards(s_Probable),
			}));

			// The boss alone leads its summoner's deck; its main pattern (10 * pid + 1) and sub pattern (10 * pid + 2).
			Master_Stage stage = ModeTables.Stage(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND, pid, -1, i, s_Names[i],
				"The warden of the sky island guards its treasures.", s_MonsterLevel[i], (int)Def.ECONTENTS_NEEDLEVEL.HEAVENLY_ISLAND,
				s_Stamina[i], s_Deck[i]);
			stage.Monster.SpawnMonsters[0].iPID = BOSS;
			stage.Monster.iBossPID = BOSS;
			stage.Monster.fBossScale = 1.5f;
			// The level of each unit skill slot of the stage's monsters (the boss's skill is in slot 1).
			stage.Monster.bySkillLevels = new byte[] { 1, 1, 1, 1 };
			stage.iRaidPatternPIDs = new[] { 10 * pid + 1, 10 * pid + 2 };
			stages.Add(stage);
			patterns.Add(10 * pid + 1, Pattern(10 * pid + 1, 12 - 2 * i));
			patterns.Add(10 * pid + 2, Pattern(10 * pid + 2, 20 - 3 * i));
		}
		Tables.Save("Map/Stage_Table", stages);

		Tables.Save("HeavenlyIsland/HeavenlyIsland_Table", new Dictionary<int, Info_HeavenlyIsland.HeavenlyIslandData>
		{
			{ ISLAND, Tables.Row<Info_HeavenlyIsland.HeavenlyIslandData>(new { IslandPID = ISLAND, BossIconPID = BOSS, dicDifficultyData = difficulties }) },
		});
		Tables.Save("HeavenlyIsland/HeavenlyIsland_Reward_Table", rewards);
		Tables.Save("HeavenlyIsland/HeavenlyIsland_Raid_Table", patterns);
	}

	// The island's boss: a moving summoner of the stages (heavenlyIslandSummonMonster) with a unit skill for its
	// patterns to cast.
	static void AddBoss()
	{
		Info_Char.Master_Char boss = CharTables.Card(BOSS, "Storm Warden", "A winged sentinel of the sky island, wreathed in lightning.",
			Info_Char.E_RARITY_TYPE.HERO, 0, Info_Char.E_TRIBE.NORMAL_BEAST, Def.E_ATTRIBUTE.LIGHT, Info_Char.E_MAIN_STAT.STR,
			Info_Char.E_ATTACK_TYPE.ATTACK, Info_Char.E_POSITION_PREFIX.REAR, CharTables.Stats(12, 8, 6, 1000, 28, 20, 10, 8, 0, 2.0f), 450,
			SkillTables.SUMMONER_BOLT, SkillTables.POWER_STRIKE, false, CharTables.GOLD_BOSS, summonerMonster: true);
		Tables.Set(boss, "heavenlyIslandSummonMonster", true);
		CharTables.AddChar(BOSS, boss);
	}
}
