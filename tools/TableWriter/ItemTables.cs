// Item tables: Item_Table (the currencies that rewards name, the items of a new user and the artifacts of the card
// enhance recipe), and the recipe and artifact-enhance tables, written empty (no artifact is crafted or enhanced).
// The item PIDs of a new user are the stand-in servers' (stubs/Servers/StandInData.cs, StartItems).
using System.Collections.Generic;
using static Info_Item;
using ItemStat = Info_Stat.EITEM_STAT_TYPE;

public static class ItemTables
{
	// Items of a new user (StandInData.StartItems).
	public const int EXP_POTION = 1001, STAMINA_POTION = 1002, SQUIRE_STONE = 2001;
	// Artifacts of the card enhance recipe.
	public const int IRON_SWORD = 3001, LEATHER_ARMOR = 3002, WOODEN_SHIELD = 3003, BRONZE_RING = 3004, CLOTH_BOOTS = 3005, OLD_AMULET = 3006;

	static Master_Item Item(int pid, string name, string desc, EITEM_TYPE type, int subType, int value1, ERARITY_TYPE rarity,
		int sellPrice, int retentionLimit = 0, int recipePID = 0, Info_Stat.ItemStat_Values stats = null)
	{
		return Tables.Row<Master_Item>(new
		{
			PID = pid,
			Name = StringTables.Text("ItemName_" + pid, name),
			IconName = "icon_item_" + pid,
			ItemType = type,
			ItemSubType = (sbyte)subType,
			Value1 = value1,
			Retention_limit = retentionLimit,
			ItemRarityType = rarity,
			RecipePID = recipePID,
			iStatValues = stats ?? new Info_Stat.ItemStat_Values(),
			SellPrice = sellPrice,
			Description_Item = StringTables.Text("ItemDesc_" + pid, desc),
			AppearPlace = EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV,
		});
	}

	static Info_Stat.ItemStat_Values Stat(ItemStat stat, int value)
	{
		Info_Stat.ItemStat_Values s = new Info_Stat.ItemStat_Values();
		s[(int)stat] = value;
		return s;
	}

	static Master_Item Artifact(int pid, string name, int slot, ItemStat stat, int value)
	{
		return Item(pid, name, "Equip it on a card to enhance the card.", EITEM_TYPE.ARTEFACT, slot, 0, ERARITY_TYPE.NORMAL, 50,
			stats: Stat(stat, value));
	}

	public static void Write()
	{
		Tables.Save("Item_Table", Tables.Dic(i => i.PID,
			// Currencies by Def.ENONE_ITEM_PID.
			Item((int)Def.ENONE_ITEM_PID.DIA, "Diamond", "Buys anything in the shop.", EITEM_TYPE.COIN, (int)EITEMSUB_COIN_TYPE.DIA, 0, ERARITY_TYPE.RARE, 0),
			Item((int)Def.ENONE_ITEM_PID.GOLD, "Gold", "Pays for enhancing and shopping.", EITEM_TYPE.COIN, (int)EITEMSUB_COIN_TYPE.GOLD, 0, ERARITY_TYPE.NORMAL, 0),
			Item((int)Def.ENONE_ITEM_PID.USER_EXP, "Experience", "Raises your level.", EITEM_TYPE.USER_EXP, 0, 0, ERARITY_TYPE.NORMAL, 0),
			Item((int)Def.ENONE_ITEM_PID.STAMINA, "Stamina", "Spent to enter a stage.", EITEM_TYPE.STAMINA, (int)EITEMSUB_STAMINA_TYPE.USER_STAMINA, 0, ERARITY_TYPE.NORMAL, 0),

			// Items of a new user.
			Item(EXP_POTION, "Small Experience Potion", "Gives a card {0} experience.", EITEM_TYPE.CHAR_EXP, (int)EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP, 100, ERARITY_TYPE.NORMAL, 10),
			Item(STAMINA_POTION, "Stamina Potion", "Restores {0} stamina.", EITEM_TYPE.CONSUMABLE, (int)EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA, 20, ERARITY_TYPE.MAGIC, 10),
			Item(SQUIRE_STONE, "Squire Soul Stone", "Collect them to summon or evolve the Squire.", EITEM_TYPE.SUMMON_STONE, 0, CharTables.SQUIRE, ERARITY_TYPE.NORMAL, 10,
				retentionLimit: 999, recipePID: CharTables.SQUIRE),

			// The six artifacts of the card enhance recipe, one a slot.
			Artifact(IRON_SWORD, "Iron Sword", 0, ItemStat.ATK, 5),
			Artifact(LEATHER_ARMOR, "Leather Armour", 1, ItemStat.DEF, 4),
			Artifact(WOODEN_SHIELD, "Wooden Shield", 2, ItemStat.HP, 50),
			Artifact(BRONZE_RING, "Bronze Ring", 3, ItemStat.MAGIC_ATK, 5),
			Artifact(CLOTH_BOOTS, "Cloth Boots", 4, ItemStat.AVOID_RATE, 2),
			Artifact(OLD_AMULET, "Old Amulet", 5, ItemStat.MAGIC_DEF, 4)));

		Tables.Save("ItemRecipe_Table", new Dictionary<int, Master_ItemRecipe>());
		Tables.Save("Artifact_Enhance_Stat_Table", new Dictionary<int, Master_ArtifactEnhanceStat>());
		Tables.Save("Enhance_Artifact_Exp_Table", new Dictionary<ERARITY_TYPE, Info_Item_Reference.Master_EnhanceArtifact>());
	}
}
