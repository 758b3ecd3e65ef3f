// The chaos tower's tables: its fifteen floors (rows of mode CHAOS_TOWER added to Map/Stage_Table), the reward boxes
// they drop (added to Reward_Box_Table) with the chaos shard, an item found only there (added to Item_Table), the
// floors' bosses (ChaosTower_Boss_Table), the daily tries of each VIP grade (VIP_Table iMaxCnt_Tower_Try) and the
// tower's texts. The stand-in game server keeps the same values (StandInChaosTowerData).
using System.Collections.Generic;
using static Info_Map;

public static class ChaosTowerTables
{
	// The floors (UI_ChaosTower treats floor 15 as the top) and the tries of a day.
	public const int FLOORS = 15, TRIES = 3;
	// The chaos shard, and the reward boxes of the lower floors (1..5: a shard) and of the upper ones (an enhance stone).
	public const int CHAOS_SHARD = 4101, BOX_LOWER = 101, BOX_UPPER = 102, LOWER_FLOORS = 5;

	// The random monster cards the enemy commander brings on a floor (StandInChaosTowerData.CardCount).
	public static int CardCount(int floor)
	{
		return 1 + floor / 5;
	}

	// A floor: the Goblin Chief commands random monster cards (the server picks them at the start); the title takes
	// the floor as its argument (UICommon.GetDeckName formats it with the chapter index, the inventory's row with
	// the PID, so both are the floor).
	static Master_Stage Floor(int floor)
	{
		return new Master_Stage
		{
			GameMode = Def.EGAME_MODE_TYPE.CHAOS_TOWER,
			iPID = floor,
			iChapterIndex = floor,
			iStageIndex = floor - 1,
			StageNameKey = "ChaosTowerFloor",
			StageDescKey = "ChaosTowerDesc",
			StagePrefabName = "Stage_Forest",
			StageMode = Def.ESTAGE_MODE.Normal,
			byRequire_Level = 1,
			iUse_Stemina = 0,
			iStart_Point_No = 0,
			iMapStartPosX = new[] { 0 },
			Monster = new Master_StageMonster
			{
				iLevel = floor,
				byEnhance = (byte)(floor / 5),
				byEvolution = (byte)(1 + floor / 6),
				SpawnMonsters = new[] { new Master_SpawnMonster { iPID = CharTables.GOBLIN_CHIEF, isSummoner = true } },
				iBossPID = CharTables.GOBLIN_CHIEF,
				iBossHaveCost = 10,
				fBossScale = 1.2f,
				SummonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE,
				SummonPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME,
				ChaosTowerMonster = new Master_ChaosTowerMonster { iCardCount = CardCount(floor) },
			},
			Reward = new Master_StageReward
			{
				iUser_Exp = 0,
				iRewardBox_PIDs = new[] { floor <= LOWER_FLOORS ? BOX_LOWER : BOX_UPPER },
			},
		};
	}

	static Info_ChaosTower.TowerBossData Boss(int bossPID, int startFloor, int endFloor)
	{
		return Tables.Row<Info_ChaosTower.TowerBossData>(new
		{
			iBossPID = bossPID,
			iStartFloor = startFloor,
			iEndFloor = endFloor,
			iProb_StartFloor = startFloor,
			iProb_EndFloor = endFloor,
			// The guide speaks the boss's lines (DialogChar_Table 1; DialogString_Table 3 and 4).
			DialogCharID = 1,
			AppearDialogID = 3,
			BattleDialogID = 4,
		});
	}

	public static void Write()
	{
		List<Master_Stage> stages = Tables.Load<List<Master_Stage>>("Map/Stage_Table");
		for (int floor = 1; floor <= FLOORS; floor++)
			stages.Add(Floor(floor));
		Tables.Save("Map/Stage_Table", stages);

		Dictionary<int, Info_Reward.SRewardBox> boxes = Tables.Load<Dictionary<int, Info_Reward.SRewardBox>>("Reward_Box_Table");
		boxes[BOX_LOWER] = new Info_Reward.SRewardBox { iBoxPID = BOX_LOWER, sListItemBox = new List<Info_Reward.SItemBox>
			{ new Info_Reward.SItemBox { iPID = CHAOS_SHARD, fPer = 1f, iCount = 1 } } };
		boxes[BOX_UPPER] = new Info_Reward.SRewardBox { iBoxPID = BOX_UPPER, sListItemBox = new List<Info_Reward.SItemBox>
			{ new Info_Reward.SItemBox { iPID = ItemTables.ENHANCE_STONE, fPer = 1f, iCount = 1 } } };
		Tables.Save("Reward_Box_Table", boxes);

		Dictionary<int, Info_Item.Master_Item> items = Tables.Load<Dictionary<int, Info_Item.Master_Item>>("Item_Table");
		items[CHAOS_SHARD] = Tables.Row<Info_Item.Master_Item>(new
		{
			PID = CHAOS_SHARD,
			Name = StringTables.Text("ItemName_" + CHAOS_SHARD, "Chaos Shard"),
			IconName = "icon_item_" + CHAOS_SHARD,
			ItemType = Info_Item.EITEM_TYPE.PIECE,
			ItemSubType = (sbyte)Info_Item.EITEMSUB_PIECE_TYPE.EQUIP_PIECE,
			Retention_limit = 999,
			ItemRarityType = Info_Item.ERARITY_TYPE.MAGIC,
			iStatValues = new Info_Stat.ItemStat_Values(),
			SellPrice = 20,
			Description_Item = StringTables.Text("ItemDesc_" + CHAOS_SHARD, "A splinter of the chaos tower's walls."),
			AppearPlace = Info_Item.EITEM_APPEARPLACE.REWARDBOX_TESTTOWER,
		});
		Tables.Save("Item_Table", items);

		// A boss for each five floors (shown on a boss event's floor).
		Tables.Save("ChaosTower_Boss_Table", new List<Info_ChaosTower.TowerBossData>
		{
			Boss(CharTables.GOBLIN_CHIEF, 1, 5),
			Boss(CharTables.SKELETON, 6, 10),
			Boss(CharTables.GOBLIN_ARCHER, 11, 15),
		});

		Dictionary<int, Info_VIP.Master_VIP> vip = Tables.Load<Dictionary<int, Info_VIP.Master_VIP>>("Taiwan/VIP_Table");
		foreach (Info_VIP.Master_VIP grade in vip.Values)
			Tables.Set(grade, "iMaxCnt_Tower_Try", TRIES);
		Tables.Save("Taiwan/VIP_Table", vip);

		StringTables.Text("ChaosTowerFloor", "Chaos Tower {0}F");
		StringTables.Text("ChaosTowerDesc", "Random monsters guard each floor. Every card costs 1.");
		StringTables.Text("Toast93", "Clear this floor of the chaos tower first.");
		StringTables.Text("TestTower8", "A boss guards floor {0}!");
		StringTables.Text("TestTower9", "Climb the tower: each floor cleared opens the next.");
		StringTables.Text("TestTower12", "Boss leaves in");
		StringTables.Text("Popup101", "Tower reward");
		StringTables.Text("Cash27", "Chaos tower tries a day: {0}");
	}
}
