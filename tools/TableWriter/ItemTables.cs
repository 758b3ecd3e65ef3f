// Item tables: Item_Table (the currencies that rewards name, the items of a new user, the artifacts of the card
// enhance recipe and what crafts and enhances them), ItemRecipe_Table (the crafted artifacts) and the artifact
// enhance tables. The item PIDs of a new user, the recipes and the enhance stone's points are the stand-in
// servers' too (stubs/Servers/StandInData.cs).
using System.Collections.Generic;
using static Info_Item;
using ItemStat = Info_Stat.EITEM_STAT_TYPE;

public static class ItemTables
{
	// Items of a new user (StandInData.StartItems).
	public const int EXP_POTION = 1001, STAMINA_POTION = 1002, HERO_TICKET = 1003, SQUIRE_STONE = 2001, CLERIC_STONE = 2002;
	// Artifacts of the card enhance recipe (steel sword: crafted, for the second step), the fragment the sword is
	// crafted from, and the stone that enhances artifacts.
	public const int IRON_SWORD = 3001, LEATHER_ARMOR = 3002, WOODEN_SHIELD = 3003, BRONZE_RING = 3004, CLOTH_BOOTS = 3005, OLD_AMULET = 3006,
		STEEL_SWORD = 3007;
	public const int STEEL_FRAGMENT = 4001, ENHANCE_STONE = 5001;

	static Master_Item Item(int pid, string name, string desc, EITEM_TYPE type, int subType, int value1, ERARITY_TYPE rarity,
		int sellPrice, int retentionLimit = 999, int recipePID = 0, Info_Stat.ItemStat_Values stats = null, int enhancePoint = 0, int value2 = 0,
		string stat = null)
	{
		return Tables.Row<Master_Item>(new
		{
			PID = pid,
			Name = StringTables.Text("ItemName_" + pid, name),
			IconName = "icon_item_" + pid,
			ItemType = type,
			ItemSubType = (sbyte)subType,
			Value1 = value1,
			Value2 = value2,
			Retention_limit = retentionLimit,
			ItemRarityType = rarity,
			RecipePID = recipePID,
			iStatValues = stats ?? new Info_Stat.ItemStat_Values(),
			SellPrice = sellPrice,
			EnhancePoint = enhancePoint,
			Description_Item = StringTables.Text("ItemDesc_" + pid, desc),
			// The value line (Master_Item.GetItemStateDesc fills {0} with the item's value).
			Description_Stat = stat == null ? string.Empty : StringTables.Text("ItemStat_" + pid, stat),
			AppearPlace = EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV,
		});
	}

	static Info_Stat.ItemStat_Values Stat(ItemStat stat, int value)
	{
		Info_Stat.ItemStat_Values s = new Info_Stat.ItemStat_Values();
		s[(int)stat] = value;
		return s;
	}

	// The stat and its base value of each artifact.
	static readonly Dictionary<int, KeyValuePair<ItemStat, int>> ArtifactStats = new Dictionary<int, KeyValuePair<ItemStat, int>>();

	static Master_Item Artifact(int pid, string name, int slot, ItemStat stat, int value, bool crafted = false)
	{
		ArtifactStats[pid] = new KeyValuePair<ItemStat, int>(stat, value);
		return Item(pid, name, "Equip it on a card to enhance the card.", EITEM_TYPE.ARTEFACT, slot, 0, ERARITY_TYPE.NORMAL, 50,
			recipePID: crafted ? pid : 0, stats: Stat(stat, value));
	}

	public static void Write()
	{
		Tables.Save("Item_Table", Tables.Dic(i => i.PID,
			// Currencies by Def.ENONE_ITEM_PID.
			Item((int)Def.ENONE_ITEM_PID.DIA, "Diamond", "Buys anything in the shop.", EITEM_TYPE.COIN, (int)EITEMSUB_COIN_TYPE.DIA, 0, ERARITY_TYPE.RARE, 0),
			// Gold's holding limit, which the gold shop checks before it sells gold (UI_BMShop.Send_MainShop_Buy).
			Item((int)Def.ENONE_ITEM_PID.GOLD, "Gold", "Pays for enhancing and shopping.", EITEM_TYPE.COIN, (int)EITEMSUB_COIN_TYPE.GOLD, 0, ERARITY_TYPE.NORMAL, 0,
				retentionLimit: 999999999),
			Item((int)Def.ENONE_ITEM_PID.USER_EXP, "Experience", "Raises your level.", EITEM_TYPE.USER_EXP, 0, 0, ERARITY_TYPE.NORMAL, 0),
			Item((int)Def.ENONE_ITEM_PID.STAMINA, "Stamina", "Spent to enter a stage.", EITEM_TYPE.STAMINA, (int)EITEMSUB_STAMINA_TYPE.USER_STAMINA, 0, ERARITY_TYPE.NORMAL, 0),

			// Items of a new user.
			Item(EXP_POTION, "Small Experience Potion", "Gives a card experience.", EITEM_TYPE.CONSUMABLE, (int)EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP, 100, ERARITY_TYPE.NORMAL, 10,
				stat: "Experience +{0}"),
			Item(STAMINA_POTION, "Stamina Potion", "Restores stamina.", EITEM_TYPE.CONSUMABLE, (int)EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA, 20, ERARITY_TYPE.MAGIC, 10,
				stat: "Stamina +{0}"),
			// A ticket for a hero card of the user's choice (Value1: by rarity, Value2: the rarity).
			Item(HERO_TICKET, "Hero Card Ticket", "Pick a hero card.", EITEM_TYPE.CONSUMABLE, (int)EITEMSUB_CONSUMABLE_TYPE.CARD_SELECTION,
				(int)UI_Inventory_CharSelection.SELECT_CHAR_TYPE.RARITY, ERARITY_TYPE.UNIQUE, 10, value2: (int)Info_Char.E_RARITY_TYPE.HERO),
			Item(SQUIRE_STONE, "Squire Soul Stone", "Collect them to summon or evolve the Squire.", EITEM_TYPE.SUMMON_STONE, 0, CharTables.SQUIRE, ERARITY_TYPE.NORMAL, 10,
				retentionLimit: 999, recipePID: CharTables.SQUIRE),
			Item(CLERIC_STONE, "Cleric Soul Stone", "Collect them to summon or evolve the Cleric.", EITEM_TYPE.SUMMON_STONE, 0, CharTables.CLERIC, ERARITY_TYPE.NORMAL, 10,
				retentionLimit: 999, recipePID: CharTables.CLERIC),
			Item(STEEL_FRAGMENT, "Steel Fragment", "Crafts a Steel Sword with an Iron Sword.", EITEM_TYPE.PIECE, (int)EITEMSUB_PIECE_TYPE.EQUIP_PIECE, 0, ERARITY_TYPE.NORMAL, 5),
			Item(ENHANCE_STONE, "Enhance Stone", "Gives an equipped artifact enhance points.", EITEM_TYPE.CONSUMABLE, (int)EITEMSUB_CONSUMABLE_TYPE.ARTIFACT_ENHANCE, 0, ERARITY_TYPE.NORMAL, 10,
				enhancePoint: 10, stat: "Enhance points +{0}"),

			// The six artifacts of the card enhance recipe, one a slot.
			Artifact(IRON_SWORD, "Iron Sword", 0, ItemStat.ATK, 5),
			Artifact(LEATHER_ARMOR, "Leather Armour", 1, ItemStat.DEF, 4),
			Artifact(WOODEN_SHIELD, "Wooden Shield", 2, ItemStat.HP, 50),
			Artifact(BRONZE_RING, "Bronze Ring", 3, ItemStat.MAGIC_ATK, 5),
			Artifact(CLOTH_BOOTS, "Cloth Boots", 4, ItemStat.AVOID_RATE, 2),
			Artifact(OLD_AMULET, "Old Amulet", 5, ItemStat.MAGIC_DEF, 4),
			Artifact(STEEL_SWORD, "Steel Sword", 0, ItemStat.ATK, 12, crafted: true)));

		// Crafted artifacts by their PID (their RecipePID): gold and materials.
		Tables.Save("ItemRecipe_Table", new Dictionary<int, Master_ItemRecipe>
		{
			{ STEEL_SWORD, Tables.Row<Master_ItemRecipe>(new
				{
					iPID = STEEL_SWORD,
					iMake_Gold = 500,
					SourceList = new List<Item_Source> { new Item_Source(IRON_SWORD, 1), new Item_Source(STEEL_FRAGMENT, 3) },
				}) },
		});
		// What each enhance level adds to an artifact's stat (a fifth of its base), by artifact PID.
		Dictionary<int, Master_ArtifactEnhanceStat> enhanceStat = new Dictionary<int, Master_ArtifactEnhanceStat>();
		foreach (KeyValuePair<int, KeyValuePair<ItemStat, int>> kv in ArtifactStats)
		{
			Info_Stat.ArtifactEnhanceStat_Values values = new Info_Stat.ArtifactEnhanceStat_Values();
			SizeFixedArray<float> v = values;	// by index: the stat-named indexer only reads
			v[(int)kv.Value.Key] = kv.Value.Value / 5f;
			enhanceStat.Add(kv.Key, Tables.Row<Master_ArtifactEnhanceStat>(new { PID = kv.Key, fStatValues = values }));
		}
		Tables.Save("Artifact_Enhance_Stat_Table", enhanceStat);

		// Enhance points of each artifact enhance level and gold a point, by rarity (StandInData: ArtifactEnhance*).
		Tables.Save("Enhance_Artifact_Exp_Table", new Dictionary<ERARITY_TYPE, Info_Item_Reference.Master_EnhanceArtifact>
		{
			{ ERARITY_TYPE.NORMAL, Tables.Row<Info_Item_Reference.Master_EnhanceArtifact>(new
				{
					TypeName = "Normal",
					iNeedGold = 10,
					lstNeedEnhancePoint = new List<int> { 10, 20, 30 },
				}) },
		});
	}
}
