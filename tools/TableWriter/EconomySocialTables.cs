// Tables of the economy and social jobs (markets, cash shop, diamond refills, coupons, friends, guild, chat): the
// goods of the shop (rows added to Item_Table), the real-money products (Market_Cash_Table), the guild tables, and the
// text their screens and message boxes name. The PIDs, prices and limits are the stand-in game server's
// (stubs/Servers/StandInGameServer.EconomySocial.cs, StandInSocialData).
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using static Info_Item;

public static partial class Program
{
	/// <summary>
	/// This part supplies the body of the partial hook, so the job's economy and social tables are
	/// written whenever Program calls it; a partial void method that no part implements would have
	/// its calls dropped by the compiler.
	/// </summary>
	static partial void WriteEconomySocial()
	{
		// All the work happens in EconomySocialTables.Write; this hook only hands control over.
		EconomySocialTables.Write();
	}
}

/// <summary>
/// Adds rows to the item table already on disk, registers the economy and social screens' string
/// keys, and builds the cash product and guild rows through public methods that return them rather
/// than saving them.
/// </summary>
public static class EconomySocialTables
{
	/// <summary>
	/// Takes key and text in pairs: even indexes are string keys, odd ones their texts. The count
	/// must be even, because with an odd count the last key reads keyText[i + 1] past the end and
	/// throws IndexOutOfRangeException.
	/// </summary>
	static void Text(params string[] keyText)
	{
		// Steps by two so each pass registers one key with the text that follows it.
		for (int i = 0; i < keyText.Length; i += 2)
			StringTables.Text(keyText[i], keyText[i + 1]);
	}

	// The shop's goods (StandInSocialData): a gold nugget to sell, the chests, the pouch of gold.
	public const int GOLD_NUGGET = 1101, GOLD_CHEST = 10050, HERO_CHEST = 10100, HERO_CHEST_10 = 10102, GOLD_POUCH = 10200;
	// Real-money products: diamonds, and the two level packages (Info_Market.LVPackProductPID, LVPack2ProductPID).
	public const int CASH_DIA_300 = 2, CASH_DIA_1500 = 3, LV_PACKAGE = 19, LV_PACKAGE_2 = 29;
	// The special package of the lobby popup (StandInSocialData.SpecialPackagePID).
	public const int SPECIAL_PACKAGE = 36;

	/// <summary>
	/// Builds one shop item row. The name and description are registered under keys made from the
	/// PID, so GOLD_NUGGET gets ItemName_1101, ItemDesc_1101 and the icon icon_item_1101. subType
	/// is narrowed to sbyte to fit ItemSubType.
	/// </summary>
	static Master_Item Item(int pid, string name, string desc, EITEM_TYPE type, int subType, int value1, int value2, ERARITY_TYPE rarity, int sellPrice)
	{
		// Every item made here shares a holding limit of 999, empty item stats and the same appear
		// place; only type, subtype, values, rarity and sell price differ.
		return Tables.Row<Master_Item>(new
		{
			PID = pid,
			Name = StringTables.Text("ItemName_" + pid, name),
			IconName = "icon_item_" + pid,
			ItemType = type,
			ItemSubType = (sbyte)subType,
			Value1 = value1,
			Value2 = value2,
			Retention_limit = 999,
			ItemRarityType = rarity,
			iStatValues = new Info_Stat.ItemStat_Values(),
			SellPrice = sellPrice,
			Description_Item = StringTables.Text("ItemDesc_" + pid, desc),
			AppearPlace = EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV,
		});
	}

	// Adds the shop's goods to the Item_Table that ItemTables wrote.
	static void AddItems()
	{
		// Reads the file from Tables.OutDir, so ItemTables must already have saved Item_Table
		// there; without it File.OpenRead throws FileNotFoundException and nothing here is
		// written.
		string path = Path.Combine(Tables.OutDir, "Item_Table.bytes");
		Dictionary<int, Master_Item> items;
		// The stream is closed by the using block before the table is changed and saved again
		// under the same name.
		using (FileStream fs = File.OpenRead(path))
			items = (Dictionary<int, Master_Item>)new BinaryFormatter().Deserialize(fs);
		// CONSUMABLE and CHEST are local constants so the rows below stay short; CHEST holds the
		// subtype as an int because Item takes the subtype as an int.
		const EITEM_TYPE CONSUMABLE = EITEM_TYPE.CONSUMABLE;
		const int CHEST = (int)EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX;
		// Assigning through the indexer replaces a row whose PID is already present, where Add
		// would throw. Writing the table twice therefore leaves one row for each of these PIDs.
		foreach (Master_Item item in new[]
		{
			Item(GOLD_NUGGET, "Gold Nugget", "Sell it at the market for gold.", CONSUMABLE, (int)EITEMSUB_CONSUMABLE_TYPE.GOLD_NUGGET, 0, 0, ERARITY_TYPE.MAGIC, 500),
			// Value1: chests opened at once; Value2: free openings (1: once a day, 5: five a day).
			Item(GOLD_CHEST, "Gold Chest", "Holds gold nuggets and potions.", CONSUMABLE, CHEST, 1, 5, ERARITY_TYPE.NORMAL, 0),
			Item(HERO_CHEST, "Hero Chest", "Holds a hero card or its soul stones.", CONSUMABLE, CHEST, 1, 1, ERARITY_TYPE.RARE, 0),
			Item(HERO_CHEST_10, "Ten Hero Chests", "Ten hero chests at once, one hero certain.", CONSUMABLE, CHEST, 10, 0, ERARITY_TYPE.UNIQUE, 0),
			Item(GOLD_POUCH, "Pouch of Gold", "Exchange diamonds for {0} gold.", EITEM_TYPE.COIN, (int)EITEMSUB_COIN_TYPE.GOLD, 0, 0, ERARITY_TYPE.NORMAL, 0),
		})
			items[item.PID] = item;
		// Saves the merged dictionary back as Item_Table, keeping every row ItemTables wrote plus
		// these five.
		Tables.Save("Item_Table", items);
	}

	/// <summary>
	/// One step of a level package: the PID and quantity handed out when the user reaches the given
	/// level.
	/// </summary>
	static Info_Market.Cash_ProductItem Step(int level, int pid, int qty)
	{
		// The other arguments are passed straight to the Cash_ProductItem constructor in the order
		// given.
		return new Info_Market.Cash_ProductItem(level, pid, qty, string.Empty);
	}

	/// <summary>
	/// Builds one real-money product. qty is the number of diamonds given at once, and the packages
	/// pass 0 because their diamonds come through the steps. order sets the display order and is
	/// narrowed to byte, so it must stay within 0..255.
	/// </summary>
	static Info_Market.CashProduct_MasterData Cash(int pid, string name, string desc, SRNet.ESHOP_TYPE shop, int qty, float usd, int vipPoints,
		int order, Info_Market.EPRODUCT_TYPE provide, params Info_Market.Cash_ProductItem[] steps)
	{
		// The product PID is always diamonds. The Korean price is derived from the dollar price
		// times 1100, cut to an int, so a price of 10 gives 11000. Name, description and market
		// code are all made from the PID.
		return Tables.Row<Info_Market.CashProduct_MasterData>(new
		{
			iPID = pid,
			strName = StringTables.Text("CashName_" + pid, name),
			strIconName = "icon_cash_" + pid,
			iProductPID = (int)Def.ENONE_ITEM_PID.DIA,
			iProductQty = qty,
			iVipBns = vipPoints,
			iPrice_Cash_Korea = (int)(usd * 1100),
			fPrice_Cash_USD = usd,
			strDesc = StringTables.Text("CashDesc_" + pid, desc),
			strEvent = string.Empty,
			ShopType = shop,
			byOrderValue = (byte)order,
			strMarketCode = "cash_" + pid,
			eProvideType = provide,
			lstProductItem = new List<Info_Market.Cash_ProductItem>(steps),
		});
	}

	// What is sold for money (the stand-in lists them; billing answers unpaid, so none is ever bought).
	public static List<Info_Market.CashProduct_MasterData> CashProducts()
	{
		// The diamond PID, cast once so it can be reused in every package step.
		int dia = (int)Def.ENONE_ITEM_PID.DIA;
		// The two level packages list their steps in ascending level order; the three one-off
		// products (two diamond bundles and the special package) list none.
		return new List<Info_Market.CashProduct_MasterData>
		{
			Cash(CASH_DIA_300, "300 Diamonds", "A handful of diamonds.", SRNet.ESHOP_TYPE.DIA, 300, 4.99f, 300, 1, Info_Market.EPRODUCT_TYPE.IMMEDIATE),
			Cash(CASH_DIA_1500, "1,500 Diamonds", "A chest of diamonds.", SRNet.ESHOP_TYPE.DIA, 1500, 19.99f, 1500, 2, Info_Market.EPRODUCT_TYPE.IMMEDIATE),
			// Level packages: diamonds at each level reached (steps in ascending level).
			Cash(LV_PACKAGE, "Adventurer's Package", "Diamonds at levels 10, 20 and 30.", SRNet.ESHOP_TYPE.PACKAGE, 0, 9.99f, 500, 1,
				Info_Market.EPRODUCT_TYPE.USER_LEVEL, Step(10, dia, 300), Step(20, dia, 500), Step(30, dia, 800)),
			Cash(LV_PACKAGE_2, "Veteran's Package", "Diamonds at levels 35, 40 and 45.", SRNet.ESHOP_TYPE.PACKAGE, 0, 19.99f, 1000, 2,
				Info_Market.EPRODUCT_TYPE.USER_LEVEL, Step(35, dia, 600), Step(40, dia, 900), Step(45, dia, 1200)),
			Cash(SPECIAL_PACKAGE, "Special Package", "Diamonds and soul stones, for a short time.", SRNet.ESHOP_TYPE.BM_POPUP, 0, 4.99f, 300, 1,
				Info_Market.EPRODUCT_TYPE.IMMEDIATE),
		};
	}

	// ---- guild tables (StandInSocialGuilds) ----

	// Levels 1..5 by the guild points each needs and the members it holds; the row after the top level needs 0.
	public static Dictionary<int, Info_Guild.Master_GuildLevel> GuildLevels()
	{
		// Six entries make six rows, levels 1..6. Each level reads need[level - 1], and the last
		// row, which needs 0, comes after top level 5.
		int[] need = { 0, 100, 300, 600, 1000, 0 };
		Dictionary<int, Info_Guild.Master_GuildLevel> levels = new Dictionary<int, Info_Guild.Master_GuildLevel>();
		// Member caps grow by five a level: 20 at level 1, 40 at level 5 and 45 on the sixth row.
		for (int level = 1; level <= need.Length; level++)
			levels.Add(level, Tables.Row<Info_Guild.Master_GuildLevel>(new { iLevel = level, iNeedPoint = need[level - 1], iMaxMember = 15 + 5 * level }));
		return levels;
	}

	// The four donations: gold given, guild points got.
	public static Dictionary<int, Info_Guild.Master_GuildDonation> GuildDonations()
	{
		// Each row holds the gold given and the guild points it returns, always at one point per
		// 1,000 gold.
		int[,] rows = { { 10000, 10 }, { 50000, 50 }, { 100000, 100 }, { 500000, 500 } };
		Dictionary<int, Info_Guild.Master_GuildDonation> donations = new Dictionary<int, Info_Guild.Master_GuildDonation>();
		// Keys and byNum both run 1..4, in the order of the rows.
		for (int i = 0; i < rows.GetLength(0); i++)
			donations.Add(i + 1, Tables.Row<Info_Guild.Master_GuildDonation>(new { byNum = (byte)(i + 1), iDonationGold = rows[i, 0], iGivePoint = rows[i, 1] }));
		return donations;
	}

	// The guild points the n-th buff point costs (n up to Info_Guild.GUILD_BUFF_POINT_MAX).
	public static Dictionary<int, int> GuildBuffPointCosts()
	{
		// An integer division gives the cost in steps of ten. Points 1..10 cost 20 each, 11..20
		// cost 40 and point 21 costs 60. With a maximum below 1 the dictionary stays empty.
		Dictionary<int, int> costs = new Dictionary<int, int>();
		for (int n = 1; n <= Info_Guild.GUILD_BUFF_POINT_MAX; n++)
			costs.Add(n, 20 * ((n - 1) / 10 + 1));
		return costs;
	}

	/// <summary>
	/// One guild buff row. Like the items, its name and description keys and its icon are made from
	/// the PID. sub is narrowed to byte, so an attribute or subtype value must fit 0..255.
	/// </summary>
	static Info_Guild.Master_GuildBuff Buff(int pid, string name, string desc, Info_Guild.EGUILD_BUFF_TYPE type, int sub, int maxLevel, float perLevel)
	{
		return Tables.Row<Info_Guild.Master_GuildBuff>(new
		{
			iPID = pid,
			BuffName = StringTables.Text("GuildBuffName_" + pid, name),
			BuffDesc = StringTables.Text("GuildBuffDesc_" + pid, desc),
			BuffIconName = "icon_guildbuff_" + pid,
			BuffType = type,
			BuffTypeSub = (byte)sub,
			iMaxLevel = maxLevel,
			fAddValPerLevel = perLevel,
		});
	}

	// One attribute buff a element, then the explore and summoner's battle rewards.
	public static Dictionary<int, Info_Guild.Master_GuildBuff> GuildBuffs()
	{
		// ATTR buffs use an element as their subtype and ETC buffs an ETC subtype; the two short
		// names keep the calls below on one line each.
		const Info_Guild.EGUILD_BUFF_TYPE ATTR = Info_Guild.EGUILD_BUFF_TYPE.ATTR_ENHANCE, ETC = Info_Guild.EGUILD_BUFF_TYPE.ETC;
		// Rows are keyed by iPID, leaving a gap in the numbers between 5 and 11. Each of the five
		// attribute buffs runs to level 10 at 1 a level, and the two reward buffs run to level 5
		// at 2 a level.
		return Tables.Dic(b => b.iPID,
			Buff(1, "Blessing of Fire", "Fire cards hit {0}% harder.", ATTR, (int)Def.E_ATTRIBUTE.FIRE, 10, 1f),
			Buff(2, "Blessing of Water", "Water cards hit {0}% harder.", ATTR, (int)Def.E_ATTRIBUTE.WATER, 10, 1f),
			Buff(3, "Blessing of the Wood", "Tree cards hit {0}% harder.", ATTR, (int)Def.E_ATTRIBUTE.TREE, 10, 1f),
			Buff(4, "Blessing of Light", "Light cards hit {0}% harder.", ATTR, (int)Def.E_ATTRIBUTE.LIGHT, 10, 1f),
			Buff(5, "Blessing of Darkness", "Dark cards hit {0}% harder.", ATTR, (int)Def.E_ATTRIBUTE.DARK, 10, 1f),
			Buff(11, "Prospectors", "Explore rewards grow by {0}%.", ETC, (int)Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB.EXPLORE, 5, 2f),
			Buff(12, "War Chest", "Summoner's battle rewards grow by {0}%.", ETC, (int)Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB.SUMMONERS_BATTLE, 5, 2f));
	}

	/// <summary>
	/// Adds the items first, then registers the string keys. CashProducts and the guild methods are
	/// not called here and only return their rows.
	/// </summary>
	public static void Write()
	{
		// Must run after ItemTables has saved Item_Table, since AddItems reads that file from
		// disk.
		AddItems();

		// Currencies as the screens name them.
		Text("Item_Name1", "Diamonds",
			"Item_Name2", "Gold",
			"Item_Name3", "Arena Coins",
			"Item_Name4", "Proofs of Heroism",
			"Item_Name5", "Guild Coins",
			"Item_Name291", "Raid Coins");

		// Markets (UI_Market_Manager, UI_MarketItemInfo, UI_Market_QuickSell, UI_Market_Tab, UI_HomeButton).
		Text("Market8", "Restock in",
			"Market14", "The Black Market has opened its doors!",
			"Market16", "A Hidden Market has appeared!",
			"Popup58", "This is refresh number {0} today.",
			"Popup59", "It costs {0} x{1}. Refresh the offers?",
			"Popup103", "Buy this for {0} diamonds?",
			"Toast45", "Not enough coins to refresh.",
			"NetworkMsg92", "You do not have enough to pay for this.",
			"NetworkMsg94", "Some offers are no longer available.",
			"NetworkMsg105", "You have already bought this.",
			"NetworkMsg296", "This market is closed.");

		// Cash shop (UI_BMShop, UI_BMShop_Product, UI_BMShop_PaymentPopup, UI_ChestResultPopMain, NetManager_GS billing).
		Text("Market1", "Shop",
			"Shop2", "Package",
			"Chest2", "Chest",
			"Chest7", "Free",
			"Shop6", "Sale",
			"Shop28", "Sold out",
			"Shop41", "{0} ({1})",
			"Shop43", "+{0} mileage",
			"Shop50", "Event ends in",
			"Shop51", "Offer ends in",
			"Shop44", "Worth {0}",
			"Shop29", "Diamonds",
			"Cash4", "Monthly diamonds",
			"Cash32", "The package's rewards arrive at the levels shown.",
			"Cash36", "+{0} VIP points",
			"Cash39", "VIP",
			"Popup99", "Buy this?",
			"UserInfo21", "Mileage Shop",
			"NetworkMsg347", "The purchase could not be checked.",
			"NetworkMsg348", "has been added.",
			"NetworkMsg349", "The purchase is complete.",
			"NetworkMsg350", "The purchase was not paid.",
			"NetworkMsg360", "This offer has ended.",
			"NetworkMsg365", "Purchases with money are not available.",
			"NetworkMsg385", "The purchase could not be checked.",
			"NetworkMsg386", "The shop has changed. Please look again.",
			"NetworkMsg387", "received.",
			"NetworkMsg388", "You cannot hold any more of this.",
			"Popup95", "Check your inventory.");

		// Coupons (UI_CouponInputPopup, NetManager_GS.ErrorMessage_Coupon).
		Text("Popup87", "This coupon is not valid.",
			"Popup91", "The coupon's reward has been sent to your mailbox.",
			"Popup90", "This coupon has been used already.",
			"Popup102", "This coupon cannot be used again.");

		// Level packages (UI_BMLvPackage_Popup).
		Text("Market_Cash_Desc2", "x{0}");

		// Friends (UI_Friend_Panel, UI_Friend_Cell, Info_Manager, NetManager_GS.ErrorMessage_Friend).
		Text("Friend6", "Friends",
			"Friend12", "Enter a name",
			"Friend15", "Last seen",
			"Guild95", "Online",
			"Popup94", "Received {0} stamina.",
			"NetworkMsg187", "That cannot be done for this player.");

		// Guild (UI_Guild_*, Info_Guild, Info_Manager.ParseGuildLog, NetManager_GS.ErrorMessage_Guild).
		Text("Guild5", "On request",
			"Guild8", "Your request to join has been sent.",
			"Guild10", "Enter a guild name",
			"Guild12", "Enter a guild name",
			"Guild14", "This guild takes no new members.",
			"Guild15", "No guild has that name.",
			"Guild16", "Wait before making a guild:",
			"Guild17", "Wait before joining a guild:",
			"Guild18", "Guild level",
			"Guild19", "Members",
			"Guild34", "Today's points",
			"Guild35", "Guild points",
			"Guild45", "Requests",
			"Guild50", "reached",
			"Guild54", "Free to join",
			"Guild55", "Closed",
			"Guild56", "Master",
			"Guild57", "Member",
			"Guild87", "Buff points",
			"Guild90", "Reset {0}? {1} points come back.",
			"Guild91", "No buff points left.",
			"Guild93", "No more buff points can be bought.",
			"Guild97", "points",
			"Guild99", "Sub-master",
			"Guild102", "Hand the guild to {0}?",
			"Guild103", "Make {0} a sub-master?",
			"Guild104", "Dismiss {0} as sub-master?",
			"Guild105", "Send {0} away from the guild?",
			"Toast61", "Enter a name.",
			"Toast65", "The guild is at its top level.",
			"Toast66", "Up to {0} members.",
			"Toast77", "Leave the guild?",
			"Arena41", "Rank {0}",
			"Unit16", "Level",
			"Info29", "/",
			"Login7", "Last seen",
			"NetworkMsg250", "{0} handed the guild to {1}.",
			"NetworkMsg251", "{0} {1} sent {2} away.",
			"NetworkMsg252", "{0} {1} changed the notice.",
			"NetworkMsg253", "free to join",
			"NetworkMsg256", "{0} {1} made the guild {2}.",
			"NetworkMsg257", "{0} {1} set the joining level to {2}.",
			"NetworkMsg258", "{0} joined the guild.",
			"NetworkMsg259", "{0} left the guild.",
			"NetworkMsg260", "{0} {1} raised the guild to level {2}.",
			"NetworkMsg261", "That guild name cannot be used.",
			"NetworkMsg262", "There is no such guild.",
			"NetworkMsg263", "You are not in a guild.",
			"NetworkMsg264", "The guild is full.",
			"NetworkMsg265", "Not enough to do that.",
			"NetworkMsg267", "No donations left today.",
			"NetworkMsg268", "Your rank does not allow that.",
			"NetworkMsg269", "Only the master and sub-masters can do that.",
			"NetworkMsg272", "That member is not in the guild.",
			"NetworkMsg274", "No more can take that rank.",
			"NetworkMsg344", "Thank you for your donation!",
			"NetworkMsg345", "The guild has levelled up!",
			"NetworkMsg402", "{0} {1} bought {2} buff points.",
			"NetworkMsg403", "{0} {1} raised {2}.",
			"NetworkMsg404", "{0} {1} reset {2}.",
			"NetworkMsg424", "{0} made {1} a sub-master.",
			"NetworkMsg425", "{0} dismissed {1} as sub-master.",
			"NetworkMsg426", "{0} handed the sub-master rank to {1}.");

		// Chat (UI_ChatManager, UI_NormalChat, Info_Chat).
		Text("Login12", "Channel",
			"Explore33", "Join a guild to use guild chat.",
			"Toast22", "Choose a channel from {0} to {1}.",
			// What players got, as the chat notices tell it (Info_Chat.Recv_Ntf_CS_PlayerGet).
			"NetworkMsg317", "evolved!",
			"NetworkMsg318", "was enhanced!",
			"NetworkMsg372", "came out of a chest!");

		// Diamond refills and resets (UI_UseDiaPopup, UI_PopupManager.OpenBuy*, NetManager_GS.ErrorMessage_VIP).
		Text("Cash9", "Purchases left today:",
			"Cash11", "Refill your stamina with diamonds?",
			"Toast40", "Go to the shop?",
			"Toast56", "You have bought all the clear tickets you can today.",
			"Toast58", "Not enough stamina.",
			"NetworkMsg174", "Not enough stamina.",
			"NetworkMsg175", "Not enough skill points.",
			"NetworkMsg176", "You have used all of today's purchases.",
			"NetworkMsg177", "This purchase does not exist.",
			"NetworkMsg181", "Your VIP grade is too low.",
			"NetworkMsg305", "Not enough diamonds.");
	}
}
