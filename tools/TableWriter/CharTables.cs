// Character tables: Char_Table (summoners, the player's unit cards and the campaign monsters), GradeAddStat_Table,
// Char_Summoner_Table (the summoners offered on the summoner select screen), the experience tables of cards and
// users, Enhance_Recipe_Table and Char_Skill_LevelUp_Table.
// The card PIDs here are the ones the stand-in servers give a new user (stubs/Servers/StandInData.cs).
using System.Collections.Generic;
using static Info_Char;
using Stat = Info_Stat.ECHAR_STAT_TYPE;

public static class CharTables
{
	// Summoners (StandInData.DefaultSummonerPID is 1).
	public const int SUMMONER_ALDRIC = 1, SUMMONER_SELENE = 2, SUMMONER_MORGAN = 3;
	// Unit cards of a new user (StandInData.StartCardPIDs).
	public const int SQUIRE = 101, ARCHER = 102, SPEARMAN = 103, WOLF = 104, FIRE_MAGE = 105, KNIGHT = 106;
	// Unit cards a new user does not own: summoned from their stones, or picked with a hero card ticket.
	public const int CLERIC = 107, PALADIN = 108;
	// Campaign monsters and the enemy summoner.
	public const int GOBLIN = 501, GOBLIN_ARCHER = 502, SKELETON = 503, GOBLIN_CHIEF = 590;

	// Monster gold types of Map/MonsterRewardGold_Table.
	public const int GOLD_MOB = 1, GOLD_BOSS = 2;

	// Every card uses the one enhance recipe below.
	public const int RECIPE_COMMON = 1;

	/// <summary>
	/// Base stats of a card; HP also grows by 18 a point of STR, attack by the main stat (see Info_Stat).
	/// </summary>
	internal static Info_Stat.CharStat_Values Stats(float str, float agi, float intl, float hp, float atk, float matk, float def, float mdef,
		float moveSpeed, float atkDelay)
	{
		Info_Stat.CharStat_Values values = new Info_Stat.CharStat_Values();
		SizeFixedArray<float> s = values;	// by index: the stat-named indexer only reads
		s[(int)Stat.STR] = str;
		s[(int)Stat.AGI] = agi;
		s[(int)Stat.INT] = intl;
		s[(int)Stat.HP] = hp;
		s[(int)Stat.ATK] = atk;
		s[(int)Stat.MAGIC_ATK] = matk;
		s[(int)Stat.DEF] = def;
		s[(int)Stat.MAGIC_DEF] = mdef;
		s[(int)Stat.MP] = 100;
		s[(int)Stat.ATK_SPEED] = 1f;		// animation speed factor
		s[(int)Stat.ATK_DELAY] = atkDelay;	// seconds between attacks
		s[(int)Stat.MOV_SPEED] = moveSpeed;	// map units a second
		return values;
	}

	/// <summary>
	/// STR/AGI/INT gained a level at each of the five evolution steps: the main stat grows most, and every step
	/// grows 20% more than the one before.
	/// </summary>
	static EvolutionGrowthRates Growth(E_MAIN_STAT main)
	{
		EvolutionGrowthRates rates = new EvolutionGrowthRates();
		for (int i = 0; i < rates.Length; i++)
		{
			float step = 1f + 0.2f * i;
			SizeFixedArray<float> g = rates[i];
			g[0] = (main == E_MAIN_STAT.STR ? 2f : 1f) * step;
			g[1] = (main == E_MAIN_STAT.AGI ? 2f : 1f) * step;
			g[2] = (main == E_MAIN_STAT.INT ? 2f : 0.5f) * step;
		}
		return rates;
	}

	// Adds a boss that a mode's tables write to the Char_Table written before them.
	internal static void AddChar(int pid, Master_Char c)
	{
		Dictionary<int, Master_Char> chars = Tables.Load<Dictionary<int, Master_Char>>("Char_Table");
		chars[pid] = c;
		Tables.Save("Char_Table", chars);
	}

	internal static Master_Char Card(int pid, string name, string desc, E_RARITY_TYPE rarity, int cost, E_TRIBE tribe, Def.E_ATTRIBUTE attr,
		E_MAIN_STAT main, E_ATTACK_TYPE atkType, E_POSITION_PREFIX position, Info_Stat.CharStat_Values stats, int attackRange,
		int baseSkill, int unitSkill, bool userChar, int rewardGold = 0, bool summoner = false, bool summonerMonster = false, int battleCry = 0)
	{
		return Tables.Row<Master_Char>(new
		{
			PID = pid,
			Name = StringTables.Text("CharName_" + pid, name),
			Desc = StringTables.Text("CharDesc_" + pid, desc),
			PrefabName = "Char_" + pid,
			IconName = "icon_char_" + pid,
			iRecipe_PID = summoner || summonerMonster ? 0 : RECIPE_COMMON,
			iSummonStone_PID = pid == SQUIRE ? ItemTables.SQUIRE_STONE : pid == CLERIC ? ItemTables.CLERIC_STONE : 0,
			RarityType = rarity,
			byFirstEvolution = (byte)1,
			Cost = cost,
			CardType = Tables.Row<CharCardType>(new { TribeType = tribe, AttrType = attr }),
			MainStat = main,
			AtkType = atkType,
			Position = (int)position + 1,
			Weight = 1f,
			nStatus = stats,
			DetectRange = 1500,
			AttackRange = attackRange,
			RewardGoldType = rewardGold,
			EvolGrowth = Growth(main),
			BaseSkillPID = baseSkill,
			BattleCrySkillPID = battleCry,
			UnitSkillPIDs = unitSkill > 0 ? new List<int> { unitSkill } : new List<int>(),
			bUserChar = userChar,
			summoner,
			summonerMonster,
		});
	}

	/// <summary>
	/// The texts the unit, equipment and inventory screens name (string keys of their labels, toasts and boxes).
	/// </summary>
	static void Texts()
	{
		string[] texts =
		{
			"Unit13", "Equip", "Unit14", "Craft", "Unit15", "Level too low", "Unit17", "Enhance", "Unit26", "Summon {0}?",
			"Unit27", "Opens at +{0}", "Spell14", "Equip",
			"Popup16", "Soul stones", "Popup18", "Where to find", "Popup20", "Card enhanced", "Popup21", "Card evolved",
			"Popup46", "Evolve this card?",
			"Inventory9", "Info", "Inventory10", "Crafts into", "Inventory11", "Cards that equip it", "Inventory12", "Where to find",
			"Inventory13", "Use", "Inventory17", "Craft",
			"Toast9", "Equip all six items first.", "Toast10", "No skill points left.", "Toast11", "The skill is at the card's level.",
			"Toast23", "Not enough fragments.", "Toast24", "You hold no more of this item.", "Toast25", "The card cannot take more experience.",
			"Toast32", "Enhance this card? The equipped items go into it.", "Toast46", "The level is too low.",
			"Toast48", "Already at the highest level.", "Toast50", "Already fully evolved.", "Toast55", "Not enough materials.",
			"Toast67", " is used up.", "Toast84", "Not enough soul stones.",
			// Where an item comes from (Info_Item.Master_Item.GetItemAppearDes).
			"Unit32", "Soul stone shop", "Unit33", "Shop", "Unit34", "Secret shop", "Unit35", "Chaos shop", "Unit36", "Arena shop",
			"Unit37", "Raid reward", "Unit38", "Summoners' war shop", "Unit39", "Guild shop", "Unit41", "Attendance reward",
			"Unit42", "Stage reward", "Unit43", "Event shop", "Unit44", "Sky island shop",
		};
		for (int i = 0; i < texts.Length; i += 2)
			StringTables.Text(texts[i], texts[i + 1]);
	}

	public static void Write()
	{
		Texts();
		const E_POSITION_PREFIX FRONT = E_POSITION_PREFIX.FRONT, CENTER = E_POSITION_PREFIX.CENTER, REAR = E_POSITION_PREFIX.REAR;
		const E_RARITY_TYPE NORMAL = E_RARITY_TYPE.NORMAL, RARE = E_RARITY_TYPE.RARE, HERO = E_RARITY_TYPE.HERO;

		Tables.Save("Char_Table", Tables.Dic(c => c.PID,
			// Summoners: they stay at the base and cast (Smite when their MP allows); their cards are the summoner select
			// screen's.
			Card(SUMMONER_ALDRIC, "Aldric", "A paladin of the light.", HERO, 0, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.LIGHT,
				E_MAIN_STAT.INT, E_ATTACK_TYPE.SUPPORT, REAR, Stats(10, 8, 14, 1500, 20, 40, 15, 15, 0, 2.0f), 450,
				SkillTables.SUMMONER_BOLT, SkillTables.SMITE, true, summoner: true),
			Card(SUMMONER_SELENE, "Selene", "An elven tidecaller.", HERO, 0, E_TRIBE.ELF, Def.E_ATTRIBUTE.WATER,
				E_MAIN_STAT.INT, E_ATTACK_TYPE.SUPPORT, REAR, Stats(8, 10, 14, 1400, 20, 42, 12, 18, 0, 2.0f), 450,
				SkillTables.SUMMONER_BOLT, SkillTables.SMITE, true, summoner: true),
			Card(SUMMONER_MORGAN, "Morgan", "A scholar of forbidden arts.", HERO, 0, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.DARK,
				E_MAIN_STAT.INT, E_ATTACK_TYPE.NECROMANCER, REAR, Stats(9, 8, 15, 1400, 20, 45, 12, 15, 0, 2.0f), 450,
				SkillTables.SUMMONER_BOLT, SkillTables.SMITE, true, summoner: true),

			// The player's unit cards.
			Card(SQUIRE, "Squire", "A young swordsman who holds the line.", NORMAL, 2, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.FIRE,
				E_MAIN_STAT.STR, E_ATTACK_TYPE.DEFENSE, FRONT, Stats(12, 6, 3, 300, 25, 0, 12, 5, 120, 1.2f), 40,
				SkillTables.MELEE_ATTACK, SkillTables.POWER_STRIKE, true),
			Card(ARCHER, "Archer", "An elven bowman who strikes from afar.", NORMAL, 3, E_TRIBE.ELF, Def.E_ATTRIBUTE.TREE,
				E_MAIN_STAT.AGI, E_ATTACK_TYPE.ATTACK, REAR, Stats(6, 12, 4, 180, 30, 0, 5, 5, 110, 1.5f), 350,
				SkillTables.ARROW_SHOT, SkillTables.PIERCING_SHOT, true),
			Card(SPEARMAN, "Spearman", "A soldier with a long reach.", RARE, 3, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.WATER,
				E_MAIN_STAT.STR, E_ATTACK_TYPE.ATTACK, FRONT, Stats(11, 9, 3, 260, 32, 0, 9, 5, 120, 1.2f), 60,
				SkillTables.MELEE_ATTACK, SkillTables.POWER_STRIKE, true),
			Card(WOLF, "Grey Wolf", "A swift hunter of the woods.", NORMAL, 2, E_TRIBE.NORMAL_BEAST, Def.E_ATTRIBUTE.TREE,
				E_MAIN_STAT.AGI, E_ATTACK_TYPE.ATTACK, CENTER, Stats(8, 12, 2, 200, 28, 0, 6, 4, 160, 1.0f), 40,
				SkillTables.MELEE_ATTACK, SkillTables.POWER_STRIKE, true),
			Card(FIRE_MAGE, "Fire Mage", "A student of flame.", RARE, 4, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.FIRE,
				E_MAIN_STAT.INT, E_ATTACK_TYPE.ATTACK, REAR, Stats(4, 6, 14, 160, 5, 40, 4, 10, 100, 1.8f), 300,
				SkillTables.MAGIC_BOLT, SkillTables.FIREBALL, true),
			Card(KNIGHT, "Knight", "A sworn defender in heavy armour.", HERO, 5, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.LIGHT,
				E_MAIN_STAT.STR, E_ATTACK_TYPE.DEFENSE, FRONT, Stats(15, 8, 5, 450, 35, 0, 18, 10, 110, 1.3f), 40,
				SkillTables.MELEE_ATTACK, SkillTables.POWER_STRIKE, true),
			Card(CLERIC, "Cleric", "A healer of the temple, summoned from her soul stones.", RARE, 3, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.LIGHT,
				E_MAIN_STAT.INT, E_ATTACK_TYPE.SUPPORT, REAR, Stats(5, 6, 13, 200, 5, 35, 6, 12, 100, 1.8f), 300,
				SkillTables.MAGIC_BOLT, SkillTables.PRAYER, true),
			Card(PALADIN, "Paladin", "A holy knight who shields the line.", HERO, 5, E_TRIBE.HUMAN, Def.E_ATTRIBUTE.LIGHT,
				E_MAIN_STAT.STR, E_ATTACK_TYPE.DEFENSE, FRONT, Stats(14, 7, 8, 420, 30, 10, 16, 14, 110, 1.3f), 40,
				SkillTables.MELEE_ATTACK, SkillTables.POWER_STRIKE, true, battleCry: SkillTables.HOLY_JUDGMENT),

			// Campaign monsters; the chief is the enemy summoner of the stages.
			Card(GOBLIN, "Goblin", "A greedy raider.", NORMAL, 2, E_TRIBE.GOBLIN, Def.E_ATTRIBUTE.TREE,
				E_MAIN_STAT.AGI, E_ATTACK_TYPE.ATTACK, FRONT, Stats(7, 9, 2, 180, 20, 0, 5, 3, 120, 1.3f), 40,
				SkillTables.MELEE_ATTACK, 0, false, GOLD_MOB),
			Card(GOBLIN_ARCHER, "Goblin Archer", "A goblin with a crude bow.", NORMAL, 3, E_TRIBE.GOBLIN, Def.E_ATTRIBUTE.TREE,
				E_MAIN_STAT.AGI, E_ATTACK_TYPE.ATTACK, REAR, Stats(5, 10, 2, 140, 24, 0, 3, 3, 110, 1.6f), 350,
				SkillTables.ARROW_SHOT, 0, false, GOLD_MOB),
			Card(SKELETON, "Skeleton", "Bones that will not rest.", NORMAL, 3, E_TRIBE.UNDEAD, Def.E_ATTRIBUTE.DARK,
				E_MAIN_STAT.STR, E_ATTACK_TYPE.DEFENSE, FRONT, Stats(10, 5, 1, 240, 22, 0, 10, 2, 100, 1.4f), 40,
				SkillTables.MELEE_ATTACK, 0, false, GOLD_MOB),
			Card(GOBLIN_CHIEF, "Goblin Chief", "The warlord of the goblin camp.", HERO, 0, E_TRIBE.GOBLIN, Def.E_ATTRIBUTE.TREE,
				E_MAIN_STAT.STR, E_ATTACK_TYPE.ATTACK, REAR, Stats(12, 8, 4, 1200, 30, 20, 12, 8, 0, 2.0f), 450,
				SkillTables.SUMMONER_BOLT, 0, false, GOLD_BOSS, summonerMonster: true)));

		// Extra STR/AGI/INT by card enhance level.
		Dictionary<int, Master_EnhanceAddStat> gradeAddStat = new Dictionary<int, Master_EnhanceAddStat>();
		for (int enhance = 0; enhance <= MAX_CARD_ENHANCE; enhance++)
		{
			Master_EnhanceAddStat add = new Master_EnhanceAddStat();
			SizeFixedArray<int> values = add;
			values[0] = values[1] = values[2] = enhance * 3;
			gradeAddStat.Add(enhance, add);
		}
		Tables.Save("GradeAddStat_Table", gradeAddStat);

		// The summoners a new user picks from, by their card PID.
		Tables.Save("Char_Summoner_Table", Tables.Dic(s => s.iCharPID,
			Tables.Row<Master_SummonerChar>(new { iCharPID = SUMMONER_ALDRIC, strDesc = StringTables.Text("SummonerDesc_1", "Aldric calls on the light to shield his cards.") }),
			Tables.Row<Master_SummonerChar>(new { iCharPID = SUMMONER_SELENE, strDesc = StringTables.Text("SummonerDesc_2", "Selene's tides wear down any foe.") }),
			Tables.Row<Master_SummonerChar>(new { iCharPID = SUMMONER_MORGAN, strDesc = StringTables.Text("SummonerDesc_3", "Morgan trades caution for raw power.") })));

		// Card levels up to the highest cap of Exp_User_Table (its last level's Max_Char_Level): level L takes 30 * L
		// experience; one more point reaches L + 1 (StandInData.CardLevel).
		Tables.Save("Exp_Char_Table", Levels<LevelData>(MaxCharLevel(USER_LEVELS), 30, null));

		// User levels: level L needs 20 * L experience; higher levels allow higher card levels and give stamina.
		Tables.Save("Exp_User_Table", Levels<UserLevelData>(USER_LEVELS, 20, (row, level) =>
		{
			Tables.Set(row, "Max_Char_Level", MaxCharLevel(level));
			Tables.Set(row, "LevelUp_Bonus_Stamina", 10);
			Tables.Set(row, "LevelUp_Guide", string.Empty);
		}));

		// The artifacts a card equips to enhance, one row of six by enhance step (StandInData.EnhanceRecipe).
		int[] step0 = { ItemTables.IRON_SWORD, ItemTables.LEATHER_ARMOR, ItemTables.WOODEN_SHIELD,
			ItemTables.BRONZE_RING, ItemTables.CLOTH_BOOTS, ItemTables.OLD_AMULET };
		int[] step1 = { ItemTables.STEEL_SWORD, ItemTables.LEATHER_ARMOR, ItemTables.WOODEN_SHIELD,
			ItemTables.BRONZE_RING, ItemTables.CLOTH_BOOTS, ItemTables.OLD_AMULET };
		Tables.Save("Enhance_Recipe_Table", new Dictionary<int, Info_Card_Reference.Master_Enhance_Recipe>
		{
			{ RECIPE_COMMON, Tables.Row<Info_Card_Reference.Master_Enhance_Recipe>(new
				{
					Source_Items = new[] { Tables.Row<Info_Card_Reference.Enhance_Source>(new { ItemPIDs = step0 }),
						Tables.Row<Info_Card_Reference.Enhance_Source>(new { ItemPIDs = step1 }) },
				}) },
		});

		// Gold to raise a unit skill, by skill level, for the four skill slots plus one.
		List<Info_SkillLevel.sSkillNeedGold> skillGold = new List<Info_SkillLevel.sSkillNeedGold>();
		for (int level = 0; level <= 10; level++)
		{
			skillGold.Add(new Info_SkillLevel.sSkillNeedGold
			{
				SkillLevel = level,
				NeedGold = new[] { 100 * level, 150 * level, 200 * level, 250 * level, 300 * level },
			});
		}
		Tables.Save("Char_Skill_LevelUp_Table", skillGold);
	}

	// User levels up to 50, the black market's level (Def.ECONTENTS_NEEDLEVEL.MARKET_BALCK).
	const int USER_LEVELS = 50;

	// The highest card level of a user level.
	static int MaxCharLevel(int userLevel)
	{
		return 10 + 2 * userLevel;
	}

	/// <summary>
	/// Levels 1..count in ascending order (the level lookups walk the rows in order): level L takes perLevel * L
	/// experience, and the next level starts at the first point past it. Rows are read as LevelData.FormatExpString
	/// shows them: a level above 1 counts its StartExp as its first point ("1 / need"), level 1 shows NeedExp - 1 as
	/// its need, so level 1 spans 0 .. perLevel (NeedExp perLevel + 1) and level L starts at the sum of the levels
	/// before it plus one. NeedExp is the span of a row, EndExp its last point.
	/// </summary>
	static Dictionary<int, T> Levels<T>(int count, int perLevel, System.Action<T, int> more) where T : LevelData, new()
	{
		Dictionary<int, T> dic = new Dictionary<int, T>();
		int start = 0;
		for (int level = 1; level <= count; level++)
		{
			int need = perLevel * level + (level == 1 ? 1 : 0);
			T row = Tables.Row<T>(new { Level = level, NeedExp = need, StartExp = start, EndExp = start + need - 1 });
			if (more != null)
				more(row, level);
			dic.Add(level, row);
			start += need;
		}
		return dic;
	}
}
