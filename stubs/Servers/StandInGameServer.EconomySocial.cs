// Stand-in for the game server (GS), economy and social part: the markets (normal, hidden, black and the coin
// markets), diamond refills and resets (VIP), the cash shop's main shop (summon chests, gold, VIP goods), the level
// packages and specials (nothing paid is ever granted: billing answers unpaid), friends and guilds.
// Prices and limits mirror the rows of the client's tables (tools/TableWriter: ProgressTables VIP_Table and
// VIP_Cost_Table, EconomySocialTables) so that the client shows what the stand-in charges.
using System;
using System.Collections.Generic;
using SRNet;

// What the economy and social jobs keep in an account.
public class StandInSocialState
{
	// Market offers by market type (Info_Market.EMARKET_TYPE), the restock period they belong to, refreshes bought.
	public Dictionary<byte, List<SMarket_Product>> Markets = new Dictionary<byte, List<SMarket_Product>>();
	public Dictionary<byte, long> MarketPeriods = new Dictionary<byte, long>();
	public Dictionary<byte, int> MarketRefreshes = new Dictionary<byte, int>();
	// Diamond purchases today (Info_VIP.EVIP_TYPE counts).
	public int BuyStaminaCount;
	public int BuySkillPointCount;
	public int ResetArenaTryCount;
	public int ResetArenaWaitCount;
	public int BuyClearTicketCount;
	public int ResetRaidCount;
	// Hero-trial resets by stage PID.
	public Dictionary<int, int> ResetHeroCounts = new Dictionary<int, int>();
	// 1: the hidden / black market was opened with diamonds and stays open.
	public byte HiddenShowType;
	public byte BlackShowType;
	// Main shop: purchases by product PID; free summons used and when the next comes back (Unix seconds).
	public Dictionary<int, int> ShopBuys = new Dictionary<int, int>();
	public int FreeChestsUsed;
	public long FreeChestNextTime;
	public long FreeCardChestNextTime;
	// Guild: the guild joined (0: none), the member rank (Info_Guild.EGUILD_MEMBER_TYPE), coins and donations.
	public long GuildNo;
	public byte GuildMemberType;
	public int GuildCoin;
	public long GuildDonate;
	public int GuildDonateTries;
	// The guild this account made (kept here, so it outlives a restart of the servers).
	public StandInGuild OwnGuild;
	// Friends by user number, the proposals sent and received, the stamina gifts of today.
	public List<long> Friends = new List<long>();
	public List<long> ProposalsSent = new List<long>();
	public List<long> ProposalsReceived = new List<long>();
	public List<long> StaminaSentTo = new List<long>();
	public List<long> StaminaReceivedFrom = new List<long>();
	// Whether the made-up proposer has asked this account to be friends.
	public bool AskedByMadeUp;
	// The coupon codes this account has used.
	public List<string> CouponsUsed = new List<string>();
}

// The stand-in's own data of the economy and social jobs.
public static class StandInSocialData
{
	// Offers of a market list (UI_Market_Manager shows six), drawn in turn from the market's pool: item PID,
	// quantity, cost currency (Def.ENONE_ITEM_PID), cost. Any six in turn of the normal pool hold a gold and a diamond offer.
	public const int MarketSlots = 6;
	public static readonly Dictionary<byte, int[,]> MarketPools = new Dictionary<byte, int[,]>
	{
		{ (byte)Info_Market.EMARKET_TYPE.NORMAL, new int[,] {
			{ 1001, 5, 2, 500 }, { 1002, 1, 2, 800 }, { 2001, 5, 2, 1200 }, { 3004, 1, 1, 30 }, { 3002, 1, 2, 1500 },
			{ 3003, 1, 2, 1500 }, { 3001, 1, 2, 1500 }, { 3005, 1, 2, 1500 }, { 3006, 1, 1, 30 } } },
		{ (byte)Info_Market.EMARKET_TYPE.HIDDEN, new int[,] {
			{ 2001, 10, 1, 60 }, { 1002, 3, 1, 40 }, { 3001, 1, 2, 900 }, { 3002, 1, 2, 900 }, { 1001, 10, 2, 800 },
			{ 3006, 1, 1, 20 }, { 3003, 1, 2, 900 } } },
		{ (byte)Info_Market.EMARKET_TYPE.BLACK, new int[,] {
			{ 2001, 20, 1, 100 }, { 1002, 5, 1, 60 }, { 3004, 1, 1, 25 }, { 3005, 1, 1, 25 }, { 1001, 20, 1, 50 },
			{ 3006, 1, 1, 25 }, { 3001, 1, 1, 25 } } },
		{ (byte)Info_Market.EMARKET_TYPE.ARENA, new int[,] {
			{ 2001, 5, 3, 50 }, { 1002, 1, 3, 30 }, { 1001, 5, 3, 20 }, { 3001, 1, 3, 40 }, { 3002, 1, 3, 40 }, { 3003, 1, 3, 40 } } },
		{ (byte)Info_Market.EMARKET_TYPE.SUMMON_TRAINING, new int[,] {
			{ 2001, 5, 4, 50 }, { 1002, 1, 4, 30 }, { 1001, 5, 4, 20 }, { 3004, 1, 4, 40 }, { 3005, 1, 4, 40 }, { 3006, 1, 4, 40 } } },
		{ (byte)Info_Market.EMARKET_TYPE.GUILD, new int[,] {
			{ 2001, 5, 5, 50 }, { 1002, 1, 5, 30 }, { 1001, 5, 5, 20 }, { 3001, 1, 5, 40 }, { 3004, 1, 5, 40 }, { 3006, 1, 5, 40 } } },
		{ (byte)Info_Market.EMARKET_TYPE.RAID, new int[,] {
			{ 2001, 5, 9, 50 }, { 1002, 1, 9, 30 }, { 1001, 5, 9, 20 }, { 3002, 1, 9, 40 }, { 3003, 1, 9, 40 }, { 3005, 1, 9, 40 } } },
	};
	// A market restocks on its own every so many seconds.
	public const int MarketRestockSeconds = 3 * 3600;
	// A refresh bought costs this times the refreshes bought before plus one (diamonds, or the market's coin).
	public const int MarketRefreshCost = 20;
	// Diamonds to open the hidden and the black market.
	public const int OpenHiddenMarketDia = 100;
	public const int OpenBlackMarketDia = 200;

	// What a diamond refill gives (Info_VIP.EVIP_VALUE) and the raid tries a reset gives back.
	public const int AddStamina = 120;
	public const int AddSkillPoint = 10;
	public const int AddClearTicket = 10;
	public const int RaidTries = 3;
	// VIP_Table by grade: purchases a day of stamina, skill points, arena and hero resets (ProgressTables).
	public static readonly int[,] VipLimits = { { 3, 3, 1, 1 }, { 5, 5, 1, 1 }, { 8, 8, 1, 1 } };
	// VIP_Table: the bought diamonds each grade needs.
	public static readonly int[] VipNeedDia = { 0, 100, 500 };
	// VIP_Cost_Table: the diamond price of the n-th purchase of a day (n = 1..8) is n times this.
	public const int CostStamina = 50, CostHeroReset = 50, CostSkillPoint = 20, CostArenaReset = 50, CostClearTicket = 10, CostRaidReset = 50;
	public const int VipCostRows = 8;
	// Resetting the arena wait.
	public const int CostArenaWait = 30;

	// The main shop (Item_Table rows of EconomySocialTables): chests, gold, VIP goods and mileage goods.
	public const int GoldChest = 10050, HeroChest = 10100, HeroChest10 = 10102, GoldPouch = 10200, GoldNugget = 1101;
	public const int VipStaminaPack = 20001, VipStonePack = 20002, MileageStones = 30001;
	// Main shop rows: product PID, shop type (ESHOP_TYPE), item PID, quantity, currency (Def.ENONE_ITEM_PID), price,
	// VIP grade needed, purchases a day (0: no limit), order.
	public static readonly int[,] ShopProducts =
	{
		{ GoldChest, 3, GoldChest, 1, 2, 5000, 0, 0, 1 },
		{ HeroChest, 3, HeroChest, 1, 1, 280, 0, 0, 2 },
		{ HeroChest10, 3, HeroChest10, 10, 1, 2500, 0, 0, 3 },
		{ GoldPouch, 4, GoldPouch, 20000, 1, 100, 0, 0, 1 },
		{ VipStaminaPack, 5, 1002, 5, 1, 100, 0, 1, 1 },
		{ VipStonePack, 5, 2001, 30, 1, 300, 1, 1, 2 },
		{ MileageStones, 6, 2001, 10, 14, 500, 0, 0, 1 },
	};
	// Free chests: gold chests a day and the wait after each, the hero chest once a day.
	public const int FreeGoldChests = 5;
	public const int FreeGoldChestWait = 600;
	public const int FreeHeroChestWait = 24 * 3600;
	// What the chests hold: the gold chest a gold nugget and potions; the hero chest the Cleric (her soul stones
	// once owned); ten hero chests the Cleric (or stones) and nine goods in turn.
	public const int ChestCard = 107, ChestCardStone = 2002, ChestCardStones = 10;
	public static readonly int[,] GoldChestGoods = { { GoldNugget, 1 }, { 1001, 2 }, { 1002, 1 } };
	public static readonly int[,] HeroChestGoods = { { 2001, 5 }, { 1001, 5 }, { 1002, 2 }, { GoldNugget, 2 } };

	// Market_Cash_Table's products (EconomySocialTables): diamonds, and the two level packages.
	public static readonly int[] CashProducts = { 2, 3, 19, 29 };

	// The special package on offer (TBM_Product): it is sold for money only, so it can never be bought here. While one
	// is offered the client opens it on entering the lobby (off: a session starts on the home screen). Its event, cash
	// product (Market_Cash_Table), prices, the seconds the offer has left, and the goods it holds (item PID, quantity).
	public static bool SpecialPackageOnOffer = true;
	public const long SpecialEventUID = 1;
	public const int SpecialPackagePID = 36;
	public const float SpecialPackageDollars = 4.99f;
	public const int SpecialPackageWon = 5500;
	public const long SpecialPackageSeconds = 7 * 24 * 3600;
	public static readonly int[,] SpecialPackageGoods = { { (int)Def.ENONE_ITEM_PID.DIA, 300 }, { 2001, 20 } };

	// Coupon codes (16 characters, as the coupon popup asks for) and the reward each sends by mail once to a user:
	// item PID (Def.ENONE_ITEM_PID for currencies), quantity.
	public static readonly Dictionary<string, int[]> Coupons = new Dictionary<string, int[]>
	{
		{ "SUMMONERGIFT0001", new[] { (int)Def.ENONE_ITEM_PID.DIA, 100 } },
		{ "SUMMONERGIFT0002", new[] { 1001, 5 } },
	};
}

internal partial class StandInGameServer
{
	partial void RegisterEconomySocial()
	{
		On<Req_MarketList, Rpy_MarketList>("P_Req_MarketList", MarketList);
		On<Req_Market_Buy, Rpy_Market_Buy>("P_Req_Market_Buy", MarketBuy);
		On<Req_Market_Refresh, Rpy_Market_Refresh>("P_Req_Market_Refresh", MarketRefresh);
		On<Req_VIP, Rpy_VIP>("P_Req_VIP", Vip);
		On<Req_MainShop_List, Rpy_MainShop_List>("P_Req_MainShop_List", MainShopList);
		On<Req_MainShop_Buy, Rpy_MainShop_Buy>("P_Req_MainShop_Buy", MainShopBuy);
		On<Req_BM_Product_List, Rpy_BM_Product_List>("P_Req_BM_Product_List", SpecialPackages);
		On<Req_UserCash_Package_Info, Rpy_UserCash_Package_Info>("P_Req_UserCash_Package_Info", (Session s, Req_UserCash_Package_Info req, ref Rpy_UserCash_Package_Info rpy) => rpy.lst_UserCash_Package = new List<TUserCash_Package>());
		On<Req_UserCash_LevelUp_Package_Recv, Rpy_UserCash_LevelUp_Package_Recv>("P_Req_UserCash_LevelUp_Package_Recv", LevelPackageReward);
		On<Req_Guild_List, Rpy_Guild_List>("P_Req_Guild_List", GuildList);
		On<Req_Guild_Search, Rpy_Guild_Search>("P_Req_Guild_Search", GuildSearch);
		On<Req_Guild_Create, Rpy_Guild_Create>("P_Req_Guild_Create", GuildCreate);
		On<Req_Guild_Join, Rpy_Guild_Join>("P_Req_Guild_Join", GuildJoin);
		On<Req_Guild_Quit, Rpy_Guild_Quit>("P_Req_Guild_Quit", GuildQuit);
		On<Req_Guild_My_Guild_Info, Rpy_Guild_My_Guild_Info>("P_Req_Guild_My_Guild_Info", MyGuildInfo);
		On<Req_Guild_Manage, Rpy_Guild_Manage>("P_Req_Guild_Manage", GuildManage);
		On<Req_Guild_Donate, Rpy_Guild_Donate>("P_Req_Guild_Donate", GuildDonate);
		On<Req_Guild_Levelup, Rpy_Guild_Levelup>("P_Req_Guild_Levelup", GuildLevelup);
		On<Req_Guild_Log, Rpy_Guild_Log>("P_Req_Guild_Log", GuildLogList);
		On<Req_Guild_Activity_List, Rpy_Guild_Activity_List>("P_Req_Guild_Activity_List", GuildActivity);
		On<Req_Friend_My_List, Rpy_Friend_My_List>("P_Req_Friend_My_List", FriendList);
		On<Req_Friend_Popup_List, Rpy_Friend_Popup_List>("P_Req_Friend_Popup_List", FriendPopupList);
		On<Req_Friend_Find, Rpy_Friend_Find>("P_Req_Friend_Find", FriendFind);
		On<Req_Friend_Management, Rpy_Friend_Management>("P_Req_Friend_Management", FriendManagement);
		On<Req_Friend_Stamina_Send, Rpy_Friend_Stamina_Send>("P_Req_Friend_Stamina_Send", FriendStaminaSend);
		On<Req_Friend_Stamina_Recv, Rpy_Friend_Stamina_Recv>("P_Req_Friend_Stamina_Recv", FriendStaminaRecv);
	}

	// The login carries the day's diamond purchases, the opened markets and the guild of the account.
	partial void EconomySocialReplying(Session s, string name, object rpy)
	{
		if (s.Account != null && name != "P_Req_Login" && rpy != null)
		{
			GuildBuffsInto(s, rpy);
			Announce(s.Account, rpy);
		}
		Rpy_Login login = rpy as Rpy_Login;
		if (name != "P_Req_Login" || login == null || s.Account == null || login.byRet != (byte)ERROR_LOGIN.REF_ERROR_LOGIN_OK)
			return;
		StandInSocialState st = Social(s);
		TVIP_USER vip = login.tVip;
		vip.byVIP_Grade = (byte)VipGrade(s.Account);
		vip.iOverlapped_Dia = s.Account.PurchaseDia;
		vip.iBuyStaminaCnt = st.BuyStaminaCount;
		vip.iBuySkillPointCnt = st.BuySkillPointCount;
		vip.iReset_ArenaTryCnt = st.ResetArenaTryCount;
		vip.iBuyClearTicketCnt = st.BuyClearTicketCount;
		vip.iReset_Raid_Cnt = st.ResetRaidCount;
		vip.byHiddenShowType = st.HiddenShowType;
		vip.byBlackShowType = st.BlackShowType;
		login.tVip = vip;
		LoginGuild(s, login);
	}

	private static StandInSocialState Social(Session s)
	{
		if (s.Account.Social == null)
			s.Account.Social = new StandInSocialState();
		return s.Account.Social;
	}

	// ---- markets ----

	// The restock period of now: a market list is drawn again when it changes.
	private static long MarketPeriod()
	{
		return StandInServers.Now() / StandInSocialData.MarketRestockSeconds;
	}

	// The market's offers, drawn again when its restock period has passed; null for a market the stand-in has none of.
	private static List<SMarket_Product> MarketOf(StandInSocialState st, byte type)
	{
		int[,] pool;
		if (!StandInSocialData.MarketPools.TryGetValue(type, out pool))
			return null;
		long period = MarketPeriod();
		List<SMarket_Product> list;
		long was;
		if (!st.Markets.TryGetValue(type, out list) || !st.MarketPeriods.TryGetValue(type, out was) || was != period)
		{
			int refreshes;
			st.MarketRefreshes.TryGetValue(type, out refreshes);
			list = DrawMarket(pool, (int)(period % pool.GetLength(0)) + refreshes);
			st.Markets[type] = list;
			st.MarketPeriods[type] = period;
		}
		return list;
	}

	// Six offers from the pool, starting at row first (and on round it).
	private static List<SMarket_Product> DrawMarket(int[,] pool, int first)
	{
		List<SMarket_Product> list = new List<SMarket_Product>();
		int rows = pool.GetLength(0);
		for (int i = 0; i < StandInSocialData.MarketSlots && i < rows; i++)
		{
			int r = (first + i) % rows;
			SMarket_Product p = new SMarket_Product();
			p.bySlotNum = (byte)(i + 1);
			p.iProduct_PID = pool[r, 0];
			p.iProductQty = pool[r, 1];
			p.byCostType = (byte)pool[r, 2];
			p.iCost = pool[r, 3];
			list.Add(p);
		}
		return list;
	}

	private static int RefreshCost(StandInSocialState st, byte type)
	{
		int refreshes;
		st.MarketRefreshes.TryGetValue(type, out refreshes);
		return StandInSocialData.MarketRefreshCost * (refreshes + 1);
	}

	// Seconds until the market restocks on its own.
	private static int RestockIn()
	{
		return (int)((MarketPeriod() + 1) * StandInSocialData.MarketRestockSeconds - StandInServers.Now());
	}

	// The balance of a currency the markets take (Def.ENONE_ITEM_PID); the guild coin is the guild member's.
	private static long Balance(StandInAccount a, int currency)
	{
		if (currency == (int)Def.ENONE_ITEM_PID.GUILD_COIN)
			return a.Social.GuildCoin;
		return a.CurrencyTotal(currency);
	}

	private static void Pay(StandInAccount a, int currency, int amount)
	{
		if (currency == (int)Def.ENONE_ITEM_PID.GUILD_COIN)
			a.Social.GuildCoin -= amount;
		else
			a.AddCurrency(currency, -amount);
	}

	// The currency a market's refresh takes: diamonds for the normal, hidden and black markets, else the market's coin.
	private static int RefreshCurrency(byte type)
	{
		switch ((Info_Market.EMARKET_TYPE)type)
		{
		case Info_Market.EMARKET_TYPE.ARENA: return (int)Def.ENONE_ITEM_PID.ARENA_COIN;
		case Info_Market.EMARKET_TYPE.SUMMON_TRAINING: return (int)Def.ENONE_ITEM_PID.SUMMONTRAINING_COIN;
		case Info_Market.EMARKET_TYPE.GUILD: return (int)Def.ENONE_ITEM_PID.GUILD_COIN;
		case Info_Market.EMARKET_TYPE.RAID: return (int)Def.ENONE_ITEM_PID.RAID_COIN;
		}
		return (int)Def.ENONE_ITEM_PID.DIA;
	}

	// A closed hidden or black market (not opened with diamonds) has no list: code 53.
	private static bool MarketClosed(StandInSocialState st, byte type)
	{
		return type == (byte)Info_Market.EMARKET_TYPE.HIDDEN && st.HiddenShowType == 0
			|| type == (byte)Info_Market.EMARKET_TYPE.BLACK && st.BlackShowType == 0;
	}

	private void MarketList(Session s, Req_MarketList req, ref Rpy_MarketList rpy)
	{
		StandInSocialState st = Social(s);
		rpy.byMarketType = req.byMarketType;
		if (req.byMarketType == (byte)Info_Market.EMARKET_TYPE.CASH)
		{
			// The real-money products of Market_Cash_Table, one a slot, none bought (billing answers unpaid).
			rpy.lstMarket_Product = new List<SMarket_Product>();
			for (int i = 0; i < StandInSocialData.CashProducts.Length; i++)
			{
				SMarket_Product p = new SMarket_Product();
				p.bySlotNum = (byte)(i + 1);
				p.iProduct_PID = StandInSocialData.CashProducts[i];
				p.byCostType = (byte)Def.ENONE_ITEM_PID.CASH;
				rpy.lstMarket_Product.Add(p);
			}
			return;
		}
		List<SMarket_Product> list = MarketOf(st, req.byMarketType);
		if (list == null)
		{
			rpy.lstMarket_Product = new List<SMarket_Product>();
			return;
		}
		if (MarketClosed(st, req.byMarketType))
		{
			rpy.byRet = 53;
			return;
		}
		int refreshes;
		st.MarketRefreshes.TryGetValue(req.byMarketType, out refreshes);
		rpy.iRefresh_Cnt = refreshes;
		rpy.iNext_Refresh_Cost = RefreshCost(st, req.byMarketType);
		rpy.iNextFreshTime = RestockIn();
		rpy.lstMarket_Product = new List<SMarket_Product>(list);
	}

	// Buys one offer: refused when it is gone or bought (67), or the currency is short (2).
	private void MarketBuy(Session s, Req_Market_Buy req, ref Rpy_Market_Buy rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = Social(s);
		rpy.lstItem = new List<SItem>();
		rpy.lstCard = new List<SCard>();
		List<SMarket_Product> list = MarketOf(st, req.byMarketType);
		int index = list == null ? -1 : list.FindIndex(p => p.bySlotNum == req.bySlotNum && p.iProduct_PID == req.iProduct_PID);
		if (index < 0 || MarketClosed(st, req.byMarketType))
		{
			rpy.byRet = 0;
			return;
		}
		SMarket_Product offer = list[index];
		if (offer.byIsBuy != 0)
		{
			rpy.byRet = 67;
			return;
		}
		int cost = offer.GetProductCost();
		if (Balance(a, offer.byCostType) < cost)
		{
			rpy.byRet = 2;
			return;
		}
		Pay(a, offer.byCostType, cost);
		offer.byIsBuy = 1;
		list[index] = offer;
		if (!a.AddCurrency(offer.iProduct_PID, offer.iProductQty))
			rpy.lstItem.Add(a.AddItem(offer.iProduct_PID, offer.iProductQty));
		rpy.sMarket_Value.byCostType = offer.byCostType;
		rpy.sMarket_Value.iValue = (int)Balance(a, offer.byCostType);
		rpy.iMileage = a.Mileage;
	}

	// A new draw of the market for the refresh price: refused when the currency is short (2).
	private void MarketRefresh(Session s, Req_Market_Refresh req, ref Rpy_Market_Refresh rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = Social(s);
		rpy.byMarketType = req.byMarketType;
		int[,] pool;
		if (!StandInSocialData.MarketPools.TryGetValue(req.byMarketType, out pool) || MarketClosed(st, req.byMarketType))
		{
			rpy.byRet = 0;
			return;
		}
		int currency = RefreshCurrency(req.byMarketType);
		int cost = RefreshCost(st, req.byMarketType);
		if (Balance(a, currency) < cost)
		{
			rpy.byRet = 2;
			return;
		}
		Pay(a, currency, cost);
		int refreshes;
		st.MarketRefreshes.TryGetValue(req.byMarketType, out refreshes);
		st.MarketRefreshes[req.byMarketType] = ++refreshes;
		long period = MarketPeriod();
		st.Markets[req.byMarketType] = DrawMarket(pool, (int)(period % pool.GetLength(0)) + refreshes);
		st.MarketPeriods[req.byMarketType] = period;
		rpy.iRefresh_Cnt = refreshes;
		rpy.iNext_Refresh_Cost = RefreshCost(st, req.byMarketType);
		rpy.iNextFreshTime = RestockIn();
		rpy.iValue = (int)Balance(a, currency);
		rpy.lstMarket_Product = new List<SMarket_Product>(st.Markets[req.byMarketType]);
	}

	// ---- diamond refills and resets (Req_VIP) ----

	// The VIP grade of an account: the highest whose diamonds it bought with money.
	private static int VipGrade(StandInAccount a)
	{
		int grade = 0;
		while (grade + 1 < StandInSocialData.VipNeedDia.Length && a.PurchaseDia >= StandInSocialData.VipNeedDia[grade + 1])
			grade++;
		return grade;
	}

	// The diamond price of the next purchase after count of them today (VIP_Cost_Table row count + 1, at most the last).
	private static int VipPrice(int unit, int count)
	{
		return unit * Math.Min(count + 1, StandInSocialData.VipCostRows);
	}

	// Spends diamonds for a refill or reset of the type (SRRmi.VIP). Refused when the day's purchases are used up or
	// the diamonds are short; the reply carries the new values the client's Info_User reads for that type.
	private void Vip(Session s, Req_VIP req, ref Rpy_VIP rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = Social(s);
		int grade = VipGrade(a);
		rpy.byVIPType = req.byVIPType;
		int price;
		switch ((SRRmi.VIP)req.byVIPType)
		{
		case SRRmi.VIP.BUY_STAMINA:
			if (st.BuyStaminaCount >= StandInSocialData.VipLimits[grade, 0])
			{
				rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.REJECT_BUY_STAMINA_DAY;
				return;
			}
			price = VipPrice(StandInSocialData.CostStamina, st.BuyStaminaCount);
			if (!SpendDia(a, price, ref rpy))
				return;
			a.Stamina += StandInSocialData.AddStamina;
			rpy.iUse_Count = ++st.BuyStaminaCount;
			rpy.iValue1 = a.Dia;
			rpy.iValue2 = a.Stamina;
			break;
		case SRRmi.VIP.BUY_SKILLPOINT_UP:
			if (st.BuySkillPointCount >= StandInSocialData.VipLimits[grade, 1])
			{
				rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VALUE;
				return;
			}
			price = VipPrice(StandInSocialData.CostSkillPoint, st.BuySkillPointCount);
			if (!SpendDia(a, price, ref rpy))
				return;
			a.SkillPoint += StandInSocialData.AddSkillPoint;
			rpy.iUse_Count = ++st.BuySkillPointCount;
			rpy.iValue1 = a.Dia;
			rpy.iValue2 = a.SkillPoint;
			break;
		case SRRmi.VIP.RESET_ARENAMODE_TRY:
			if (st.ResetArenaTryCount >= StandInSocialData.VipLimits[grade, 2])
			{
				rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VALUE;
				return;
			}
			price = VipPrice(StandInSocialData.CostArenaReset, st.ResetArenaTryCount);
			if (!SpendDia(a, price, ref rpy))
				return;
			a.Modes.ArenaTries = StandInModeData.ArenaMaxTries;
			a.Modes.ArenaNextTime = 0;
			rpy.iUse_Count = ++st.ResetArenaTryCount;
			rpy.iValue1 = a.Dia;
			rpy.iValue2 = a.Modes.ArenaTries;
			break;
		case SRRmi.VIP.RESET_ARENA_WAIT:
			if (!SpendDia(a, StandInSocialData.CostArenaWait, ref rpy))
				return;
			rpy.iUse_Count = ++st.ResetArenaWaitCount;
			rpy.iValue1 = a.Dia;
			break;
		case SRRmi.VIP.RESET_HEROMODE_TRY:
			{
				int resets;
				st.ResetHeroCounts.TryGetValue(req.iValue, out resets);
				if (resets >= StandInSocialData.VipLimits[grade, 3])
				{
					rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VALUE;
					return;
				}
				price = VipPrice(StandInSocialData.CostHeroReset, resets);
				if (!SpendDia(a, price, ref rpy))
					return;
				st.ResetHeroCounts[req.iValue] = ++resets;
				rpy.iUse_Count = resets;
				rpy.iValue1 = a.Dia;
				rpy.iValue2 = req.iValue;
			}
			break;
		case SRRmi.VIP.BUY_CLEARTICKET:
			if (st.BuyClearTicketCount >= StandInSocialData.VipCostRows)
			{
				rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.REJECT_BUY_CLEARTICKET_DAY;
				return;
			}
			price = VipPrice(StandInSocialData.CostClearTicket, st.BuyClearTicketCount);
			if (!SpendDia(a, price, ref rpy))
				return;
			a.ClearTicket += StandInSocialData.AddClearTicket;
			rpy.iUse_Count = ++st.BuyClearTicketCount;
			rpy.iValue1 = a.Dia;
			rpy.iValue2 = a.ClearTicket;
			break;
		case SRRmi.VIP.RESET_RAID_TRY:
			if (st.ResetRaidCount >= StandInSocialData.VipCostRows)
			{
				rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VALUE;
				return;
			}
			price = VipPrice(StandInSocialData.CostRaidReset, st.ResetRaidCount);
			if (!SpendDia(a, price, ref rpy))
				return;
			rpy.iUse_Count = ++st.ResetRaidCount;
			rpy.iValue1 = StandInSocialData.RaidTries;
			rpy.iValue2 = a.Dia;
			break;
		case SRRmi.VIP.OPEN_MARKET_HIDDEN:
		case SRRmi.VIP.OPEN_MARKETR_BLACK:
			{
				bool hidden = req.byVIPType == (byte)SRRmi.VIP.OPEN_MARKET_HIDDEN;
				if (!SpendDia(a, hidden ? StandInSocialData.OpenHiddenMarketDia : StandInSocialData.OpenBlackMarketDia, ref rpy))
					return;
				if (hidden)
					st.HiddenShowType = 1;
				else
					st.BlackShowType = 1;
				rpy.iValue1 = 1;
				rpy.iValue2 = a.Dia;
			}
			break;
		default:
			rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.WRONG_VIP_TYPE;
			break;
		}
	}

	private static bool SpendDia(StandInAccount a, int price, ref Rpy_VIP rpy)
	{
		if (a.Dia < price)
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_DIA;
			return false;
		}
		a.Dia -= price;
		return true;
	}
}

internal partial class StandInGameServer
{
	// ---- the main shop: chests, gold, VIP goods, mileage goods ----

	private static int ShopRow(int productPID)
	{
		for (int i = 0; i < StandInSocialData.ShopProducts.GetLength(0); i++)
			if (StandInSocialData.ShopProducts[i, 0] == productPID)
				return i;
		return -1;
	}

	// Free chests left of the gold chest today, and when the next one may be opened (0: now).
	private static void FreeChests(StandInSocialState st, out int goldLeft, out long goldNext, out long heroNext)
	{
		long now = StandInServers.Now();
		goldLeft = Math.Max(0, StandInSocialData.FreeGoldChests - st.FreeChestsUsed);
		goldNext = st.FreeChestNextTime > now ? st.FreeChestNextTime : 0;
		heroNext = st.FreeCardChestNextTime > now ? st.FreeCardChestNextTime : 0;
	}

	private void MainShopList(Session s, Req_MainShop_List req, ref Rpy_MainShop_List rpy)
	{
		StandInSocialState st = Social(s);
		int goldLeft;
		long goldNext, heroNext;
		FreeChests(st, out goldLeft, out goldNext, out heroNext);
		rpy.lstShop_Product = new List<SProduct>();
		int[,] rows = StandInSocialData.ShopProducts;
		for (int i = 0; i < rows.GetLength(0); i++)
		{
			SProduct p = new SProduct();
			p.iProduct_PID = rows[i, 0];
			p.byShopType = (byte)rows[i, 1];
			p.iItemPID = rows[i, 2];
			p.iItem_Qty = rows[i, 3];
			p.byPay_NoneItemPID = (byte)rows[i, 4];
			p.iPay_Price = rows[i, 5];
			p.iPay_Price_Origin = rows[i, 5];
			p.byVIPGrade = (byte)rows[i, 6];
			p.byMax_PurchaseCnt = (byte)rows[i, 7];
			p.byProductOrder = (byte)rows[i, 8];
			int bought;
			st.ShopBuys.TryGetValue(p.iProduct_PID, out bought);
			p.byCur_PurchaseCnt = (byte)Math.Min(bought, byte.MaxValue);
			// A chest with free openings: the count left (in the quantity) and when the next is free.
			if (p.iProduct_PID == StandInSocialData.GoldChest)
			{
				p.byShopEventType = (byte)ESHOP_EVENT_TYPE.FREE;
				p.iItem_Qty = goldLeft;
				p.lRemainTimeSec = goldNext;
			}
			else if (p.iProduct_PID == StandInSocialData.HeroChest)
			{
				p.byShopEventType = (byte)ESHOP_EVENT_TYPE.FREE;
				p.iItem_Qty = heroNext == 0 ? 1 : 0;
				p.lRemainTimeSec = heroNext;
			}
			rpy.lstShop_Product.Add(p);
		}
	}

	// Buys a main shop product: a free chest when one is due, else for its price. Refused when the product is
	// unknown (NotExistProduct), sold out for today (SoldOutProduct), locked by VIP grade (NOT_ENOUGH_VIP_LEVEL) or
	// the currency is short (2).
	private void MainShopBuy(Session s, Req_MainShop_Buy req, ref Rpy_MainShop_Buy rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = Social(s);
		rpy.lstItem = new List<SItem>();
		rpy.lstCard = new List<SCard>();
		int row = ShopRow(req.iProduct_PID);
		if (row < 0)
		{
			rpy.byRet = (byte)EN_Network_Result.NotExistProduct;
			return;
		}
		int[,] rows = StandInSocialData.ShopProducts;
		int pid = rows[row, 0], itemPID = rows[row, 2], qty = rows[row, 3], currency = rows[row, 4], price = rows[row, 5];
		int bought;
		st.ShopBuys.TryGetValue(pid, out bought);
		if (rows[row, 7] > 0 && bought >= rows[row, 7])
		{
			rpy.byRet = (byte)EN_Network_Result.SoldOutProduct;
			return;
		}
		if (rows[row, 6] > VipGrade(a))
		{
			rpy.byRet = (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VIP_LEVEL;
			return;
		}
		int goldLeft;
		long goldNext, heroNext;
		FreeChests(st, out goldLeft, out goldNext, out heroNext);
		long now = StandInServers.Now();
		bool free = pid == StandInSocialData.GoldChest && goldLeft > 0 && goldNext == 0
			|| pid == StandInSocialData.HeroChest && heroNext == 0;
		if (!free)
		{
			if (Balance(a, currency) < price)
			{
				rpy.byRet = 2;
				return;
			}
			Pay(a, currency, price);
		}
		else if (pid == StandInSocialData.GoldChest)
		{
			st.FreeChestsUsed++;
			st.FreeChestNextTime = now + StandInSocialData.FreeGoldChestWait;
		}
		else
		{
			st.FreeCardChestNextTime = now + StandInSocialData.FreeHeroChestWait;
		}
		st.ShopBuys[pid] = bought + 1;

		switch (pid)
		{
		case StandInSocialData.GoldChest:
			OpenChest(a, pid, st.ShopBuys[pid] - 1, rpy.lstItem, rpy.lstCard);
			break;
		case StandInSocialData.HeroChest:
		case StandInSocialData.HeroChest10:
			OpenChest(a, pid, 0, rpy.lstItem, rpy.lstCard);
			// Diamonds spent on hero chests count as mileage.
			if (!free)
				a.Mileage += price;
			break;
		case StandInSocialData.GoldPouch:
			a.Gold += qty;
			SItem gold = new SItem();
			gold.iPID = (int)Def.ENONE_ITEM_PID.GOLD;
			gold.iQty = qty;
			gold.iDeltaQty = qty;
			rpy.lstItem.Add(gold);
			break;
		default:
			rpy.lstItem.Add(a.AddItem(itemPID, qty));
			break;
		}
		FreeChests(st, out goldLeft, out goldNext, out heroNext);
		rpy.byNormal_Chest_Count = (byte)goldLeft;
		rpy.lChestNormal_NextTime = goldNext;
		rpy.lChestCard_NextTime = heroNext;
		rpy.sMarket_Value.byCostType = (byte)currency;
		rpy.sMarket_Value.iValue = (int)Balance(a, currency);
		rpy.iMileage = a.Mileage;
	}

	// count goods of the table, in turn from row first; each is a new stack of the item.
	private static void GiveGoods(StandInAccount a, int[,] goods, int first, int count, List<SItem> items)
	{
		for (int i = 0; i < count; i++)
		{
			int r = (first + i) % goods.GetLength(0);
			items.Add(a.AddItem(goods[r, 0], goods[r, 1]));
		}
	}

	// Gives what a chest holds (bought in the shop or used from the inventory), false for an item that is no chest:
	// the gold chest one of its goods in turn from row first, a hero chest its card and the goods of the rest of its
	// chests (the quantity of its shop row).
	private static bool OpenChest(StandInAccount a, int pid, int first, List<SItem> items, List<SCard> cards)
	{
		switch (pid)
		{
		case StandInSocialData.GoldChest:
			GiveGoods(a, StandInSocialData.GoldChestGoods, first, 1, items);
			return true;
		case StandInSocialData.HeroChest:
		case StandInSocialData.HeroChest10:
			ChestCard(a, items, cards);
			GiveGoods(a, StandInSocialData.HeroChestGoods, first, StandInSocialData.ShopProducts[ShopRow(pid), 3] - 1, items);
			return true;
		}
		return false;
	}

	// The chest's card: the Cleric while she is not owned, else her soul stones, marked as the card turned into stones
	// (SItem.byGetCard: the result popups show them as the card).
	private static void ChestCard(StandInAccount a, List<SItem> items, List<SCard> cards)
	{
		if (a.Cards.Exists(c => c.iChar_PID == StandInSocialData.ChestCard))
		{
			SItem stones = a.AddItem(StandInSocialData.ChestCardStone, StandInSocialData.ChestCardStones);
			stones.byGetCard = 1;
			items.Add(stones);
		}
		else
			cards.Add(a.AddCard(StandInSocialData.ChestCard));
	}

	// ---- packages bought with money: shown, never granted ----

	// Market_Cash_Table's products (EconomySocialTables): diamonds, and the two level packages.
	public static readonly int[] CashProducts = { 2, 3, 19, 29 };

	// The special package on offer, not bought (it is sold for money only).
	private void SpecialPackages(Session s, Req_BM_Product_List req, ref Rpy_BM_Product_List rpy)
	{
		TBM_Product product = new TBM_Product();
		product.lst_BM_Product = new List<TBM_Reward>();
		rpy.tBM_ProductInfo = product;
		if (!StandInSocialData.SpecialPackageOnOffer)
			return;
		product.lBMEventUID = StandInSocialData.SpecialEventUID;
		product.lRemainTime = StandInSocialData.SpecialPackageSeconds;
		TBM_Reward reward = new TBM_Reward();
		reward.iBM_PID = StandInSocialData.SpecialPackagePID;
		reward.fValueCost_Dollar = StandInSocialData.SpecialPackageDollars;
		reward.iValueCost_Won = StandInSocialData.SpecialPackageWon;
		reward.lst_Reward = new List<SReward_Value>();
		for (int i = 0; i < StandInSocialData.SpecialPackageGoods.GetLength(0); i++)
		{
			SReward_Value good = new SReward_Value();
			good.iItemPID = StandInSocialData.SpecialPackageGoods[i, 0];
			good.iQty = StandInSocialData.SpecialPackageGoods[i, 1];
			reward.lst_Reward.Add(good);
		}
		product.lst_BM_Product.Add(reward);
		rpy.tBM_ProductInfo = product;
	}

	// What every player in chat hears of (Ntf_CS_PlayerGet): a card evolved (its new grade) or enhanced (its new
	// enhance), and a card summoned from a chest (its grade).
	private void Announce(StandInAccount a, object rpy)
	{
		if (rpy is Rpy_Card_Evolution evolution && evolution.byRet == (byte)RESULT_ITEM.SUCCESS)
			m_owner.Chat.PlayerGet(ENoticeType.eNoticeType_Card_Evolution, evolution.byEvolution, evolution.iCard_PID, a.NickName);
		else if (rpy is Rpy_Card_Enhance enhance && enhance.byRet == (byte)RESULT_ITEM.SUCCESS)
			m_owner.Chat.PlayerGet(ENoticeType.eNoticeType_Card_Enhance, enhance.byEnhance, enhance.iCard_PID, a.NickName);
		else if (rpy is Rpy_MainShop_Buy buy && buy.byRet == (byte)RESULT_ITEM.SUCCESS && buy.lstCard != null)
			foreach (SCard card in buy.lstCard)
				m_owner.Chat.PlayerGet(ENoticeType.eNoticeType_Card_Chest, card.byEvolution, card.iChar_PID, a.NickName);
	}

	// A level package's reward goes only to a buyer of the package, and none is ever bought (billing answers unpaid).
	private void LevelPackageReward(Session s, Req_UserCash_LevelUp_Package_Recv req, ref Rpy_UserCash_LevelUp_Package_Recv rpy)
	{
		rpy.byRet = 0;
		rpy.iDia = s.Account.Dia;
		rpy.lst_UserCash_Package = new List<TUserCash_Package>();
	}
}

// A guild the stand-in keeps: the made-up ones and those its players make (its journey: StandInGameServer.GuildJourney.cs).
public partial class StandInGuild
{
	public long GuildNo;
	public string Name;
	// Join type (E_GUILD_REQUIRE: 0 free, 1 on request, 2 closed) and the least level to join.
	public byte JoinType;
	public byte JoinLimitLevel = 25;
	public string Notice = string.Empty;
	public byte Level = 1;
	// Guild points from donations (spent on levels and buff points), today's, buff points bought and left.
	public long Donate;
	public long DonateToday;
	public int BuffPointsBought;
	public int BuffPoints;
	// Buff PID -> level (Guild_Buff_Table).
	public Dictionary<int, int> Buffs = new Dictionary<int, int>();
	public List<StandInGuildMember> Members = new List<StandInGuildMember>();
	public List<SGuildLog> Logs = new List<SGuildLog>();
}

public class StandInGuildMember
{
	public long UserNo;
	public string Name;
	public byte Level;
	public int CharIcon;
	// E_GUILD_MEMEBER_TYPE: 0 member, 1 master, 2 asked to join, 4 sub-master.
	public byte MemberType;
	public long Donate;
	public int DonateTries;
	public long JoinTime;
	public long LogoutTime;
}

// The stand-in's own guild and friend data: made-up guilds and players, the guild rules.
public static class StandInSocialGuilds
{
	// Made-up guilds: number, name, join type, level, notice, master, members (names).
	public static readonly object[,] Guilds =
	{
		{ 1L, "Iron Wolves", (byte)0, (byte)3, "Everyone is welcome. Donate daily!", "Brannoc", new[] { "Ysolde", "Tarquin" } },
		{ 2L, "Silver Dawn", (byte)1, (byte)2, "Ask to join and we will answer.", "Mireille", new[] { "Osric" } },
		{ 3L, "Closed Circle", (byte)2, (byte)1, "Members by invitation only.", "Liesel", new string[0] },
	};
	// Made-up players' numbers start here (no real account gets one).
	public const long MadeUpUserBase = 990000;
	// A player's own guild is numbered from here by the player's user number.
	public const long PlayerGuildBase = 1000;
	// Who asks to join a guild a player makes.
	public const string Applicant = "Wanderer";
	public const int GuildListPage = 10;
	// Guild creation: diamonds and gold (Info_Guild.EGUILD_CREATECOST).
	public const int CreateDia = 200, CreateGold = 100000;
	public const int NameMaxLength = 14;
	// Donations a member may make a day.
	public const int DonateTries = 3;
	// Guild_GoldDonate_Table by donation type (1..4): gold, guild points.
	public static readonly int[,] Donations = { { 10000, 10 }, { 50000, 50 }, { 100000, 100 }, { 500000, 500 } };
	// Guild_Level_Table: points a level needs (index: level - 1; the last level is the top one) and members.
	public static readonly int[] LevelPoints = { 0, 100, 300, 600, 1000 };
	public static int MaxMembers(int level) { return 15 + 5 * level; }
	// GuildBuff_Point_Table: the n-th buff point costs this many guild points.
	public static int BuffPointCost(int n) { return 20 * ((n - 1) / 10 + 1); }
	// Guild_Buff_Table: buff PIDs and their top levels; the last two are the summoner's battle and explore buffs.
	public static readonly int[] BuffPIDs = { 1, 2, 3, 4, 5, 11, 12 };
	public static readonly int[] BuffMaxLevels = { 10, 10, 10, 10, 10, 5, 5 };
	public const int ExploreBuffPID = 11, SummonersBattleBuffPID = 12;
	// The most sub-masters a guild has.
	public const int MaxSubMasters = 2;

	// Made-up players a user meets as friend candidates: name, level, char icon.
	public static readonly object[,] Players =
	{
		{ "Rowan", 22, 1 }, { "Isolde", 31, 2 }, { "Garrick", 18, 3 }, { "Elowen", 27, 1 }, { "Thane", 35, 2 }, { "Maren", 12, 3 },
	};
	// The made-up player who asks every new player to be friends.
	public const string Proposer = "Rowan";
	public const int MaxFriends = 30;
	// Stamina a friend's gift gives.
	public const int GiftStamina = 2;
}

internal partial class StandInGameServer
{
	// Guilds by number: the made-up ones, then those players made (kept on the maker's account).
	private Dictionary<long, StandInGuild> m_guilds;

	private Dictionary<long, StandInGuild> Guilds()
	{
		if (m_guilds != null)
			return m_guilds;
		m_guilds = new Dictionary<long, StandInGuild>();
		long now = StandInServers.Now();
		object[,] g = StandInSocialGuilds.Guilds;
		long madeUp = StandInSocialGuilds.MadeUpUserBase + 100;
		for (int i = 0; i < g.GetLength(0); i++)
		{
			StandInGuild guild = NewGuild((long)g[i, 0], (string)g[i, 1]);
			guild.JoinType = (byte)g[i, 2];
			guild.Level = (byte)g[i, 3];
			guild.Notice = (string)g[i, 4];
			guild.Donate = 50 * guild.Level;
			guild.Members.Add(MadeUpMember(++madeUp, (string)g[i, 5], 1, now));
			foreach (string name in (string[])g[i, 6])
				guild.Members.Add(MadeUpMember(++madeUp, name, 0, now));
			m_guilds[guild.GuildNo] = guild;
		}
		foreach (StandInAccount a in m_accounts.All())
			if (a.Social != null && a.Social.OwnGuild != null)
				m_guilds[a.Social.OwnGuild.GuildNo] = a.Social.OwnGuild;
		return m_guilds;
	}

	private static StandInGuild NewGuild(long no, string name)
	{
		StandInGuild guild = new StandInGuild();
		guild.GuildNo = no;
		guild.Name = name;
		foreach (int pid in StandInSocialGuilds.BuffPIDs)
			guild.Buffs[pid] = 0;
		return guild;
	}

	private static StandInGuildMember MadeUpMember(long userNo, string name, byte type, long now)
	{
		StandInGuildMember m = new StandInGuildMember();
		m.UserNo = userNo;
		m.Name = name;
		m.Level = (byte)(20 + name.Length);
		m.CharIcon = 1 + (int)(userNo % 3);
		m.MemberType = type;
		m.JoinTime = now - 86400;
		m.LogoutTime = now - 3600;
		return m;
	}

	private StandInGuild GuildOf(StandInAccount a)
	{
		StandInGuild guild;
		return a.Social.GuildNo != 0 && Guilds().TryGetValue(a.Social.GuildNo, out guild) ? guild : null;
	}

	private static StandInGuildMember MemberOf(StandInGuild guild, long userNo)
	{
		return guild == null ? null : guild.Members.Find(m => m.UserNo == userNo);
	}

	// A member of the guild (not one who only asked to join).
	private static bool IsMember(StandInGuildMember m)
	{
		return m != null && m.MemberType != 2;
	}

	private static bool CanManage(StandInGuildMember m)
	{
		return m != null && (m.MemberType == 1 || m.MemberType == 4);
	}

	private static int UserLevel(StandInAccount a)
	{
		return UserLevel(a.Exp);
	}

	// A real account's member entry follows the account (name, level, icon, online).
	private void RefreshMember(StandInGuildMember m)
	{
		foreach (StandInAccount a in m_accounts.All())
		{
			if (a.UserNo != m.UserNo)
				continue;
			m.Name = a.NickName;
			m.Level = (byte)Math.Min(UserLevel(a), byte.MaxValue);
			m.CharIcon = a.CharIconPID;
			m.LogoutTime = a.LastLoginTime;
			return;
		}
	}

	private List<SGuild_Buff> BuffList(StandInGuild guild)
	{
		List<SGuild_Buff> list = new List<SGuild_Buff>();
		foreach (KeyValuePair<int, int> b in guild.Buffs)
		{
			SGuild_Buff buff = new SGuild_Buff();
			buff.iBuffPID = b.Key;
			buff.iLevel = b.Value;
			list.Add(buff);
		}
		return list;
	}

	private SGuild GuildInfo(StandInGuild guild)
	{
		SGuild g = new SGuild();
		g.lGuildNo = guild.GuildNo;
		g.strGuildName = guild.Name;
		g.byJoinType = guild.JoinType;
		g.byJoinLimit_Level = guild.JoinLimitLevel;
		g.strGuildNotice = guild.Notice;
		g.byLobby_Level = guild.Level;
		g.byCurMemberCnt = (byte)guild.Members.FindAll(IsMember).Count;
		StandInGuildMember master = guild.Members.Find(m => m.MemberType == 1);
		if (master != null)
		{
			RefreshMember(master);
			g.strGuildMasterName = master.Name;
			g.iMaster_PID_CharIcon = master.CharIcon;
		}
		else
			g.strGuildMasterName = string.Empty;
		List<StandInGuild> ranked = RankedGuilds();
		g.lRank = ranked.IndexOf(guild) + 1;
		g.lst_GuildBuff = BuffList(guild);
		return g;
	}

	private List<StandInGuild> RankedGuilds()
	{
		List<StandInGuild> list = new List<StandInGuild>(Guilds().Values);
		list.Sort((x, y) => x.Level != y.Level ? y.Level.CompareTo(x.Level) : x.Donate != y.Donate ? y.Donate.CompareTo(x.Donate) : x.GuildNo.CompareTo(y.GuildNo));
		return list;
	}

	private SMyGuild MyGuild(StandInAccount a, StandInGuild guild)
	{
		SMyGuild my = new SMyGuild();
		my.sGuild = GuildInfo(guild);
		my.lGuildDonate = guild.Donate;
		my.lGuildDonate_Today = guild.DonateToday;
		my.bySkillRoom_Level = guild.Level;
		my.byShop_Level = guild.Level;
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		if (me != null)
		{
			my.byMemberType = me.MemberType;
			my.lJoin_Time = me.JoinTime;
			my.byDonate_TryCnt = (byte)me.DonateTries;
			my.lSum_MyDonate = me.Donate;
		}
		my.iBuffSkillPoint = guild.BuffPoints;
		my.iBuffSkillPoint_Used = guild.BuffPointsBought;
		return my;
	}

	private List<SGuildMember> MemberList(StandInGuild guild)
	{
		long now = StandInServers.Now();
		List<SGuildMember> list = new List<SGuildMember>();
		foreach (StandInGuildMember m in guild.Members)
		{
			RefreshMember(m);
			SGuildMember sm = new SGuildMember();
			sm.lUserNo = m.UserNo;
			sm.strUserName = m.Name ?? string.Empty;
			sm.byUserLevel = m.Level;
			sm.iPID_CharIcon = m.CharIcon;
			sm.byMemberType = m.MemberType;
			sm.lLogout_Time = m.LogoutTime;
			sm.lSum_MyDonate = m.Donate;
			sm.iTotal_Donate_TryCnt = m.DonateTries;
			sm.byIsLogin = (byte)(IsOnline(m.UserNo) ? 1 : 0);
			list.Add(sm);
		}
		return list;
	}

	private bool IsOnline(long userNo)
	{
		foreach (Session other in m_sessions.Values)
			if (other.Account != null && other.Account.UserNo == userNo)
				return true;
		return false;
	}

	private static void GuildLog(StandInGuild guild, byte type, StandInGuildMember by, string reserve = null, int value = 0)
	{
		SGuildLog log = new SGuildLog();
		log.byManageType = type;
		log.byMemberType = by != null ? by.MemberType : (byte)0;
		log.strUserName = by != null ? by.Name ?? string.Empty : string.Empty;
		log.lLogDate = StandInServers.Now();
		log.strReserve = reserve ?? string.Empty;
		log.iReserve = value;
		guild.Logs.Add(log);
	}

	// The login carries the guild (number, rank, notice, the member's coins and the guild's buffs).
	private void LoginGuild(Session s, Rpy_Login login)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = GuildOf(a);
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		if (me == null)
		{
			a.Social.GuildNo = 0;
			login.lst_GuildBuff = new List<SGuild_Buff>();
			return;
		}
		login.lGuildNo = guild.GuildNo;
		login.byGuildMemberType = me.MemberType;
		login.strGuildNotice = guild.Notice;
		login.lMyDonate = a.Social.GuildCoin;
		login.lst_GuildBuff = IsMember(me) ? BuffList(guild) : new List<SGuild_Buff>();
	}

	// Battle starts and the summoner's battle and explore screens carry the guild's buffs of a member.
	private void GuildBuffsInto(Session s, object rpy)
	{
		StandInGuild guild = GuildOf(s.Account);
		if (!IsMember(MemberOf(guild, s.Account.UserNo)))
			return;
		StandInReplies.SetField(rpy, "lst_MyGuildBattleBuff", BuffList(guild));
		foreach (string field in new[] { "tGuild_SummonTrainingBuff", "sGuildExploreBuff" })
		{
			SGuild_Buff buff = new SGuild_Buff();
			buff.iBuffPID = field == "sGuildExploreBuff" ? StandInSocialGuilds.ExploreBuffPID : StandInSocialGuilds.SummonersBattleBuffPID;
			buff.iLevel = guild.Buffs[buff.iBuffPID];
			StandInReplies.SetField(rpy, field, buff);
		}
	}

	// ---- guild: browse, search, create, join, quit ----

	private void GuildList(Session s, Req_Guild_List req, ref Rpy_Guild_List rpy)
	{
		List<StandInGuild> ranked = RankedGuilds();
		rpy.iPage = Math.Max(0, req.iPage);
		rpy.lstGuild = new List<SGuild>();
		for (int i = rpy.iPage * StandInSocialGuilds.GuildListPage; i < ranked.Count && rpy.lstGuild.Count < StandInSocialGuilds.GuildListPage; i++)
			rpy.lstGuild.Add(GuildInfo(ranked[i]));
		rpy.lEnd_Time = 0;
	}

	private void GuildSearch(Session s, Req_Guild_Search req, ref Rpy_Guild_Search rpy)
	{
		string term = (req.strGuildName ?? string.Empty).Trim();
		rpy.lstGuild = new List<SGuild>();
		if (term.Length == 0)
			return;
		foreach (StandInGuild guild in RankedGuilds())
			if (guild.Name.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)
				rpy.lstGuild.Add(GuildInfo(guild));
	}

	// Makes a guild for 200 diamonds and 100,000 gold; refused for a member of a guild (AlreadyJoinGuild), a bad or
	// taken name (InvalidGuildName) or a short purse (LackOfGuildActivityPoint).
	private void GuildCreate(Session s, Req_Guild_Create req, ref Rpy_Guild_Create rpy)
	{
		StandInAccount a = s.Account;
		string name = (req.strGuildName ?? string.Empty).Trim();
		rpy.iDia = a.Dia;
		rpy.iGold = a.Gold;
		if (IsMember(MemberOf(GuildOf(a), a.UserNo)))
		{
			rpy.byRet = (byte)EN_Network_Result.AlreadyJoinGuild;
			return;
		}
		bool taken = false;
		foreach (StandInGuild g in Guilds().Values)
			taken |= string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase);
		if (name.Length == 0 || name.Length > StandInSocialGuilds.NameMaxLength || taken)
		{
			rpy.byRet = (byte)EN_Network_Result.InvalidGuildName;
			return;
		}
		if (a.Dia < StandInSocialGuilds.CreateDia || a.Gold < StandInSocialGuilds.CreateGold)
		{
			rpy.byRet = (byte)EN_Network_Result.LackOfGuildActivityPoint;
			return;
		}
		LeaveRequests(a);
		a.Dia -= StandInSocialGuilds.CreateDia;
		a.Gold -= StandInSocialGuilds.CreateGold;
		long now = StandInServers.Now();
		StandInGuild guild = NewGuild(StandInSocialGuilds.PlayerGuildBase + a.UserNo, name);
		StandInGuildMember master = new StandInGuildMember();
		master.UserNo = a.UserNo;
		master.MemberType = 1;
		master.JoinTime = now;
		guild.Members.Add(master);
		RefreshMember(master);
		// Someone asks to join the new guild at once.
		guild.Members.Add(MadeUpMember(StandInSocialGuilds.MadeUpUserBase + 1, StandInSocialGuilds.Applicant, 2, now));
		GuildLog(guild, 100, master);
		Guilds()[guild.GuildNo] = guild;
		a.Social.OwnGuild = guild;
		a.Social.GuildNo = guild.GuildNo;
		a.Social.GuildMemberType = 1;
		rpy.iDia = a.Dia;
		rpy.iGold = a.Gold;
		rpy.lMyDonate = a.Social.GuildCoin;
		rpy.sMyGuild = MyGuild(a, guild);
	}

	// Drops the account's open requests to join guilds.
	private void LeaveRequests(StandInAccount a)
	{
		foreach (StandInGuild g in Guilds().Values)
			g.Members.RemoveAll(m => m.UserNo == a.UserNo && m.MemberType == 2);
	}

	// Joins a free guild at once, asks to join one on request; a closed guild takes nobody. Refused for a member of a
	// guild (AlreadyJoinGuild), an unknown guild (NotExistGuild), a level below the guild's (NotHave_Guild_AuthorityLevel)
	// or a full guild (Guild_Finite_Capacity).
	private void GuildJoin(Session s, Req_Guild_Join req, ref Rpy_Guild_Join rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild;
		if (IsMember(MemberOf(GuildOf(a), a.UserNo)))
		{
			rpy.byRet = (byte)EN_Network_Result.AlreadyJoinGuild;
			return;
		}
		if (!Guilds().TryGetValue(req.lGuildNo, out guild))
		{
			rpy.byRet = (byte)EN_Network_Result.NotExistGuild;
			return;
		}
		if (UserLevel(a) < guild.JoinLimitLevel)
		{
			rpy.byRet = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			return;
		}
		if (guild.Members.FindAll(IsMember).Count >= StandInSocialGuilds.MaxMembers(guild.Level))
		{
			rpy.byRet = (byte)EN_Network_Result.Guild_Finite_Capacity;
			return;
		}
		rpy.sMyGuild = MyGuild(a, guild);
		rpy.lMyDonate = a.Social.GuildCoin;
		if (guild.JoinType == 2)
			return;
		LeaveRequests(a);
		StandInGuildMember me = new StandInGuildMember();
		me.UserNo = a.UserNo;
		me.MemberType = (byte)(guild.JoinType == 0 ? 0 : 2);
		me.JoinTime = StandInServers.Now();
		guild.Members.Add(me);
		RefreshMember(me);
		a.Social.GuildNo = guild.GuildNo;
		a.Social.GuildMemberType = me.MemberType;
		if (me.MemberType == 0)
			GuildLog(guild, 100, me);
		rpy.sMyGuild = MyGuild(a, guild);
	}

	// Leaves the guild (the master must hand the guild on or break it up first: NotHave_Guild_AuthorityLevel).
	private void GuildQuit(Session s, Req_Guild_Quit req, ref Rpy_Guild_Quit rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = GuildOf(a);
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		if (me == null)
		{
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
			return;
		}
		if (me.MemberType == 1)
		{
			rpy.byRet = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			return;
		}
		guild.Members.Remove(me);
		if (me.MemberType != 2)
			GuildLog(guild, 101, me);
		a.Social.GuildNo = 0;
		a.Social.GuildMemberType = 0;
	}

	private void MyGuildInfo(Session s, Req_Guild_My_Guild_Info req, ref Rpy_Guild_My_Guild_Info rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = GuildOf(a);
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		if (me == null)
		{
			a.Social.GuildNo = 0;
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
			return;
		}
		rpy.lMyDonate = a.Social.GuildCoin;
		rpy.sMyGuild = MyGuild(a, guild);
		rpy.byGuildDonateTryCnt = (byte)me.DonateTries;
		rpy.lstGuildMember = MemberList(guild);
	}

	// ---- guild: members and management ----

	// One manage request (the manage types of the client's EGUILD_MANAGE_TYPE): refused for someone not in the guild
	// (NotJoinGuild), without the rank the action needs (NotHave_Guild_AuthorityLevel), on an unknown member
	// (NotMatch_GuildMemberData) or short of points (LackOfGuildActivityPoint).
	private void GuildManage(Session s, Req_Guild_Manage req, ref Rpy_Guild_Manage rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = GuildOf(a);
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		rpy.byManageType = req.byManageType;
		rpy.lUserNo = req.lUserNo;
		if (!IsMember(me) || guild.GuildNo != req.lGuildNo)
		{
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
			return;
		}
		StandInGuildMember target = MemberOf(guild, req.lUserNo);
		byte ret = 1;
		switch (req.byManageType)
		{
		case 0: // hand the guild to a member
			if (me.MemberType != 1)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else if (!IsMember(target) || target == me)
				ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
			else
			{
				target.MemberType = 1;
				me.MemberType = 0;
				GuildLog(guild, 0, me, target.Name);
			}
			break;
		case 1: // send a member away
			if (!CanManage(me))
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else if (!IsMember(target) || target.MemberType == 1 || (me.MemberType == 4 && target.MemberType == 4))
				ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
			else
			{
				guild.Members.Remove(target);
				GuildLog(guild, 1, me, target.Name);
				LeftGuild(target.UserNo);
			}
			break;
		case 2: // break the guild up
			if (me.MemberType != 1)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else
			{
				Guilds().Remove(guild.GuildNo);
				foreach (StandInGuildMember m in guild.Members)
					LeftGuild(m.UserNo);
				if (a.Social.OwnGuild == guild)
					a.Social.OwnGuild = null;
				rpy.sGuild = new SGuild();
				rpy.sGuild.lst_GuildBuff = new List<SGuild_Buff>();
				return;
			}
			break;
		case 3: // the notice
			if (!CanManage(me))
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else
			{
				guild.Notice = req.strGuildNotice ?? string.Empty;
				GuildLog(guild, 3, me);
			}
			break;
		case 4: // the join type
			if (!CanManage(me) || req.iManageVal < 0 || req.iManageVal > 2)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else
			{
				guild.JoinType = (byte)req.iManageVal;
				GuildLog(guild, 4, me, null, req.iManageVal);
			}
			break;
		case 5: // the least level to join
			if (!CanManage(me) || req.iManageVal < 1 || req.iManageVal > byte.MaxValue)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else
			{
				guild.JoinLimitLevel = (byte)req.iManageVal;
				GuildLog(guild, 5, me, null, req.iManageVal);
			}
			break;
		case 6: // answer a request to join (iManageVal 1 accept, 0 refuse)
			if (!CanManage(me))
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else if (target == null || target.MemberType != 2)
				ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
			else if (req.iManageVal == 1 && guild.Members.FindAll(IsMember).Count >= StandInSocialGuilds.MaxMembers(guild.Level))
				ret = (byte)EN_Network_Result.Exceed_Guild_MaxLimitMember_Count;
			else if (req.iManageVal == 1)
			{
				target.MemberType = 0;
				target.JoinTime = StandInServers.Now();
				GuildLog(guild, 100, target);
				SetMemberType(target.UserNo, 0);
				rpy.tMember = MemberList(guild).Find(m => m.lUserNo == target.UserNo);
			}
			else
			{
				guild.Members.Remove(target);
				LeftGuild(target.UserNo);
			}
			break;
		case 7: // buy buff points with guild points
			{
				int qty = Math.Max(1, req.iManageVal2);
				int cost = 0;
				for (int i = 1; i <= qty; i++)
					cost += StandInSocialGuilds.BuffPointCost(guild.BuffPointsBought + i);
				if (!CanManage(me))
					ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
				else if (guild.BuffPointsBought + qty > Info_Guild.GUILD_BUFF_POINT_MAX || guild.Donate < cost)
					ret = (byte)EN_Network_Result.LackOfGuildActivityPoint;
				else
				{
					guild.Donate -= cost;
					guild.BuffPointsBought += qty;
					guild.BuffPoints += qty;
					GuildLog(guild, 7, me, qty.ToString());
				}
			}
			break;
		case 8: // raise a buff a level for a buff point
			{
				int level, max = BuffMaxLevel(req.iManageVal);
				if (!CanManage(me))
					ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
				else if (!guild.Buffs.TryGetValue(req.iManageVal, out level) || level >= max || guild.BuffPoints < 1)
					ret = (byte)EN_Network_Result.LackOfGuildActivityPoint;
				else
				{
					guild.Buffs[req.iManageVal] = level + 1;
					guild.BuffPoints--;
					GuildLog(guild, 8, me, null, req.iManageVal);
				}
			}
			break;
		case 9: // reset a buff: half its levels come back as points
			{
				int level;
				if (!CanManage(me))
					ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
				else if (!guild.Buffs.TryGetValue(req.iManageVal, out level) || level == 0)
					ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
				else
				{
					guild.Buffs[req.iManageVal] = 0;
					guild.BuffPoints += level >> 1;
					GuildLog(guild, 9, me, null, req.iManageVal);
				}
			}
			break;
		case 10: // a sub-master hands the rank to a member
			if (me.MemberType != 4)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else if (!IsMember(target) || target.MemberType != 0)
				ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
			else
			{
				target.MemberType = 4;
				me.MemberType = 0;
				GuildLog(guild, 10, me, target.Name);
			}
			break;
		case 11: // dismiss a sub-master
			if (me.MemberType != 1)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else if (target == null || target.MemberType != 4)
				ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
			else
			{
				target.MemberType = 0;
				GuildLog(guild, 11, me, target.Name);
			}
			break;
		case 12: // appoint a sub-master
			if (me.MemberType != 1)
				ret = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			else if (target == null || target.MemberType != 0)
				ret = (byte)EN_Network_Result.NotMatch_GuildMemberData;
			else if (guild.Members.FindAll(m => m.MemberType == 4).Count >= StandInSocialGuilds.MaxSubMasters)
				ret = (byte)EN_Network_Result.Exceed_Guild_MaxLimitMember_Count;
			else
			{
				target.MemberType = 4;
				GuildLog(guild, 12, me, target.Name);
			}
			break;
		default:
			ret = (byte)EN_Network_Result.Not_Exist_GuildData;
			break;
		}
		a.Social.GuildMemberType = me.MemberType;
		if (target != null)
			SetMemberType(target.UserNo, target.MemberType);
		rpy.byRet = ret;
		rpy.sGuild = GuildInfo(guild);
		rpy.iGuild_BuffPoint = guild.BuffPoints;
		rpy.iGuild_Used_BuffPoint = guild.BuffPointsBought;
		rpy.lGuildDonate = guild.Donate;
	}

	private static int BuffMaxLevel(int pid)
	{
		int i = Array.IndexOf(StandInSocialGuilds.BuffPIDs, pid);
		return i < 0 ? 0 : StandInSocialGuilds.BuffMaxLevels[i];
	}

	// A real account that left (or was sent from) its guild.
	private void LeftGuild(long userNo)
	{
		foreach (StandInAccount other in m_accounts.All())
		{
			if (other.UserNo != userNo || other.Social == null)
				continue;
			other.Social.GuildNo = 0;
			other.Social.GuildMemberType = 0;
		}
	}

	private void SetMemberType(long userNo, byte type)
	{
		foreach (StandInAccount other in m_accounts.All())
			if (other.UserNo == userNo && other.Social != null)
				other.Social.GuildMemberType = type;
	}

	// ---- guild: donate, level up, log, activity ----

	// A donation of gold for guild points (Guild_GoldDonate_Table), three a day; refused when tried out
	// (LackOfGuildActivityPoint_Donation) or short of gold (GuildWarehouse_NO_Remain).
	private void GuildDonate(Session s, Req_Guild_Donate req, ref Rpy_Guild_Donate rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = GuildOf(a);
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		rpy.lGuildNo = req.lGuildNo;
		rpy.iGold = a.Gold;
		if (!IsMember(me) || guild.GuildNo != req.lGuildNo)
		{
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
			return;
		}
		int type = req.byDonateType - 1;
		if (type < 0 || type >= StandInSocialGuilds.Donations.GetLength(0))
		{
			rpy.byRet = (byte)EN_Network_Result.Not_Exist_GuildData;
			return;
		}
		if (me.DonateTries >= StandInSocialGuilds.DonateTries)
		{
			rpy.byRet = (byte)EN_Network_Result.LackOfGuildActivityPoint_Donation;
			return;
		}
		int gold = StandInSocialGuilds.Donations[type, 0], points = StandInSocialGuilds.Donations[type, 1];
		if (a.Gold < gold)
		{
			rpy.byRet = (byte)EN_Network_Result.GuildWarehouse_NO_Remain;
			return;
		}
		a.Gold -= gold;
		guild.Donate += points;
		guild.DonateToday += points;
		me.Donate += points;
		me.DonateTries++;
		a.Social.GuildCoin += points;
		a.Social.GuildDonate += points;
		rpy.lGuildDonate = guild.Donate;
		rpy.lGuildTodayDonate = guild.DonateToday;
		rpy.lMemberSumDonate = me.Donate;
		rpy.iGold = a.Gold;
		rpy.lMyDonate = a.Social.GuildCoin;
		rpy.byDonateTryCnt = (byte)me.DonateTries;
		rpy.iTotal_DonateTryCnt = me.DonateTries;
	}

	// The next guild level for its points (Guild_Level_Table): refused at the top level or short of points
	// (LackOfGuildActivityPoint), or without the rank (NotHave_Guild_AuthorityLevel).
	private void GuildLevelup(Session s, Req_Guild_Levelup req, ref Rpy_Guild_Levelup rpy)
	{
		StandInAccount a = s.Account;
		StandInGuild guild = GuildOf(a);
		StandInGuildMember me = MemberOf(guild, a.UserNo);
		if (!IsMember(me))
		{
			rpy.byRet = (byte)EN_Network_Result.NotJoinGuild;
			return;
		}
		rpy.lMyDonate = a.Social.GuildCoin;
		rpy.sMyGuild = MyGuild(a, guild);
		if (!CanManage(me))
		{
			rpy.byRet = (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel;
			return;
		}
		int[] need = StandInSocialGuilds.LevelPoints;
		if (guild.Level >= need.Length || guild.Donate < need[guild.Level])
		{
			rpy.byRet = (byte)EN_Network_Result.LackOfGuildActivityPoint;
			return;
		}
		guild.Donate -= need[guild.Level];
		guild.Level++;
		GuildLog(guild, 105, me, null, guild.Level);
		rpy.sMyGuild = MyGuild(a, guild);
	}

	private void GuildLogList(Session s, Req_Guild_Log req, ref Rpy_Guild_Log rpy)
	{
		StandInGuild guild = GuildOf(s.Account);
		rpy.iPageCurCnt = 0;
		rpy.iPageMaxCnt = 1;
		rpy.lstGuildLog = guild != null ? new List<SGuildLog>(guild.Logs) : new List<SGuildLog>();
	}

	private void GuildActivity(Session s, Req_Guild_Activity_List req, ref Rpy_Guild_Activity_List rpy)
	{
		StandInGuild guild = GuildOf(s.Account);
		rpy.lstGuildLog = new List<SMemberActivity>();
		if (guild == null)
			return;
		foreach (StandInGuildMember m in guild.Members)
		{
			if (!IsMember(m))
				continue;
			SMemberActivity act = new SMemberActivity();
			act.lUserNo = m.UserNo;
			act.lDonate = m.Donate;
			rpy.lstGuildLog.Add(act);
		}
	}
}

internal partial class StandInGameServer
{
	// ---- friends: real accounts and the made-up players ----

	private static long MadeUpPlayerNo(int index)
	{
		return StandInSocialGuilds.MadeUpUserBase + 10 + index;
	}

	private static int MadeUpPlayer(long userNo)
	{
		long i = userNo - StandInSocialGuilds.MadeUpUserBase - 10;
		return i >= 0 && i < StandInSocialGuilds.Players.GetLength(0) ? (int)i : -1;
	}

	private StandInAccount AccountOf(long userNo)
	{
		foreach (StandInAccount a in m_accounts.All())
			if (a.UserNo == userNo)
				return a;
		return null;
	}

	// A player as a friend list shows them, or null for nobody of that number.
	private SFriend? FriendInfo(long userNo)
	{
		SFriend f = new SFriend();
		f.lUserNo = userNo;
		int madeUp = MadeUpPlayer(userNo);
		if (madeUp >= 0)
		{
			object[,] p = StandInSocialGuilds.Players;
			f.strUserName = (string)p[madeUp, 0];
			f.iUserLevel = (int)p[madeUp, 1];
			f.iPID_CharIcon = (int)p[madeUp, 2];
			f.lLastLogoutTime = StandInServers.Now() - 7200;
			return f;
		}
		StandInAccount a = AccountOf(userNo);
		if (a == null)
			return null;
		f.strUserName = a.NickName;
		f.iUserLevel = UserLevel(a);
		f.iPID_CharIcon = a.CharIconPID;
		f.lLastLogoutTime = a.LastLoginTime;
		f.byIsLogin = (byte)(IsOnline(userNo) ? 1 : 0);
		return f;
	}

	private long UserNoOf(string name)
	{
		object[,] p = StandInSocialGuilds.Players;
		for (int i = 0; i < p.GetLength(0); i++)
			if (string.Equals((string)p[i, 0], name, StringComparison.OrdinalIgnoreCase))
				return MadeUpPlayerNo(i);
		foreach (StandInAccount a in m_accounts.All())
			if (string.Equals(a.NickName, name, StringComparison.OrdinalIgnoreCase))
				return a.UserNo;
		return 0;
	}

	// What the made-up players do between two looks at the friend lists: one asks every new player to be friends
	// (once), and those a player asked say yes.
	private void MadeUpFriendsAnswer(StandInAccount a)
	{
		StandInSocialState st = a.Social;
		long proposer = UserNoOf(StandInSocialGuilds.Proposer);
		if (!st.AskedByMadeUp && !st.Friends.Contains(proposer) && !st.ProposalsReceived.Contains(proposer) && !st.ProposalsSent.Contains(proposer))
			st.ProposalsReceived.Add(proposer);
		st.AskedByMadeUp = true;
		foreach (long no in st.ProposalsSent.ToArray())
		{
			if (MadeUpPlayer(no) < 0 || st.Friends.Count >= StandInSocialGuilds.MaxFriends)
				continue;
			st.ProposalsSent.Remove(no);
			st.Friends.Add(no);
		}
	}

	private SMyFriend MyFriend(StandInAccount a, long no)
	{
		SMyFriend mf = new SMyFriend();
		mf.sFriend = FriendInfo(no) ?? new SFriend();
		// 1: a gift may be sent today / a gift waits to be taken. Made-up friends give one a day; a real friend's
		// gift waits when they sent one.
		mf.byLastSendTime = (byte)(a.Social.StaminaSentTo.Contains(no) ? 0 : 1);
		StandInAccount other = AccountOf(no);
		bool gift = MadeUpPlayer(no) >= 0 || other != null && other.Social != null && other.Social.StaminaSentTo.Contains(a.UserNo);
		mf.byLastRecvTime = (byte)(gift && !a.Social.StaminaReceivedFrom.Contains(no) ? 1 : 0);
		return mf;
	}

	private void FriendList(Session s, Req_Friend_My_List req, ref Rpy_Friend_My_List rpy)
	{
		StandInAccount a = s.Account;
		MadeUpFriendsAnswer(a);
		rpy.byRefresh = req.byRefresh;
		rpy.iPageCurCnt = 0;
		rpy.iPageMaxCnt = 1;
		rpy.lstMyFriend = new List<SMyFriend>();
		foreach (long no in a.Social.Friends)
			rpy.lstMyFriend.Add(MyFriend(a, no));
	}

	// Requests received (0), sent (1), or recommended players (2): the made-up players and other accounts, not yet
	// friends.
	private void FriendPopupList(Session s, Req_Friend_Popup_List req, ref Rpy_Friend_Popup_List rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = a.Social;
		MadeUpFriendsAnswer(a);
		rpy.byReqType = req.byReqType;
		rpy.iPageCurCnt = 0;
		rpy.iPageMaxCnt = 1;
		rpy.lstFriend = new List<SFriend>();
		List<long> numbers = new List<long>();
		switch (req.byReqType)
		{
		case 0: numbers.AddRange(st.ProposalsReceived); break;
		case 1: numbers.AddRange(st.ProposalsSent); break;
		case 2:
			for (int i = 0; i < StandInSocialGuilds.Players.GetLength(0); i++)
				numbers.Add(MadeUpPlayerNo(i));
			foreach (StandInAccount other in m_accounts.All())
				numbers.Add(other.UserNo);
			numbers.RemoveAll(no => no == a.UserNo || st.Friends.Contains(no) || st.ProposalsSent.Contains(no) || st.ProposalsReceived.Contains(no));
			break;
		}
		foreach (long no in numbers)
		{
			SFriend? f = FriendInfo(no);
			if (f.HasValue)
				rpy.lstFriend.Add(f.Value);
		}
	}

	private void FriendFind(Session s, Req_Friend_Find req, ref Rpy_Friend_Find rpy)
	{
		rpy.lstFriend = new List<SFriend>();
		long no = UserNoOf((req.strUserName ?? string.Empty).Trim());
		SFriend? f = no != 0 && no != s.Account.UserNo ? FriendInfo(no) : null;
		if (f.HasValue)
			rpy.lstFriend.Add(f.Value);
		else
			rpy.byRet = 0;
	}

	// Propose (0), take back a proposal (1), accept (2), refuse (3), remove (4), by name. Refused (0) for an unknown
	// name, oneself, a full friend list or a proposal that is not there.
	private void FriendManagement(Session s, Req_Friend_Management req, ref Rpy_Friend_Management rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = a.Social;
		rpy.byManagementType = req.byManagementType;
		rpy.strUserName = req.strUserName ?? string.Empty;
		long no = UserNoOf(rpy.strUserName);
		StandInAccount other = AccountOf(no);
		StandInSocialState ost = other != null ? other.Social : null;
		bool ok;
		switch (req.byManagementType)
		{
		case 0:
			ok = no != 0 && no != a.UserNo && !st.Friends.Contains(no) && !st.ProposalsSent.Contains(no)
				&& st.Friends.Count < StandInSocialGuilds.MaxFriends;
			if (ok)
			{
				st.ProposalsSent.Add(no);
				if (ost != null && !ost.ProposalsReceived.Contains(a.UserNo))
					ost.ProposalsReceived.Add(a.UserNo);
			}
			break;
		case 1:
			ok = st.ProposalsSent.Remove(no);
			if (ost != null)
				ost.ProposalsReceived.Remove(a.UserNo);
			break;
		case 2:
			ok = st.ProposalsReceived.Contains(no) && st.Friends.Count < StandInSocialGuilds.MaxFriends;
			if (ok)
			{
				st.ProposalsReceived.Remove(no);
				st.ProposalsSent.Remove(no);
				st.Friends.Add(no);
				if (ost != null)
				{
					ost.ProposalsSent.Remove(a.UserNo);
					ost.ProposalsReceived.Remove(a.UserNo);
					if (!ost.Friends.Contains(a.UserNo))
						ost.Friends.Add(a.UserNo);
				}
			}
			break;
		case 3:
			ok = st.ProposalsReceived.Remove(no);
			if (ost != null)
				ost.ProposalsSent.Remove(a.UserNo);
			break;
		case 4:
			ok = st.Friends.Remove(no);
			if (ost != null)
				ost.Friends.Remove(a.UserNo);
			break;
		default:
			ok = false;
			break;
		}
		if (!ok)
		{
			rpy.byRet = 0;
			return;
		}
		rpy.sMyFriend = MyFriend(a, no);
	}

	// Sends today's stamina gift to a friend (-1: to every friend not yet sent to).
	private void FriendStaminaSend(Session s, Req_Friend_Stamina_Send req, ref Rpy_Friend_Stamina_Send rpy)
	{
		StandInSocialState st = s.Account.Social;
		rpy.lstFriendStamina = new List<SFriendStamina>();
		foreach (long no in st.Friends)
		{
			if ((req.lUserNo != -1 && req.lUserNo != no) || st.StaminaSentTo.Contains(no))
				continue;
			st.StaminaSentTo.Add(no);
			SFriendStamina gift = new SFriendStamina();
			gift.byTimeType = 0;
			gift.lUserNo = no;
			gift.lLastTime = StandInServers.Now();
			rpy.lstFriendStamina.Add(gift);
		}
		if (rpy.lstFriendStamina.Count == 0)
			rpy.byRet = 0;
	}

	// Takes the stamina gifts waiting from a friend (-1: from every friend), two stamina each.
	private void FriendStaminaRecv(Session s, Req_Friend_Stamina_Recv req, ref Rpy_Friend_Stamina_Recv rpy)
	{
		StandInAccount a = s.Account;
		StandInSocialState st = a.Social;
		rpy.lstFriendStamina = new List<SFriendStamina>();
		foreach (long no in st.Friends)
		{
			if ((req.lUserNo != -1 && req.lUserNo != no) || MyFriend(a, no).byLastRecvTime != 1)
				continue;
			st.StaminaReceivedFrom.Add(no);
			a.Stamina += StandInSocialGuilds.GiftStamina;
			SFriendStamina gift = new SFriendStamina();
			gift.byTimeType = 1;
			gift.lUserNo = no;
			gift.lLastTime = StandInServers.Now();
			rpy.lstFriendStamina.Add(gift);
		}
		if (rpy.lstFriendStamina.Count == 0)
			rpy.byRet = 0;
		rpy.iStamina = a.Stamina;
	}
}
