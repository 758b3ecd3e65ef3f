// Part of the stand-in servers (account, channel, login, game and chat servers): the servers' own data in one place.
// Every PID here must name a row of the tables the client loads (src/Resources/Tables/): unit cards and summoners
// in Char_Table / Char_Summoner_Table, items in Item_Table, spells in Spell_Table.
using System.Collections.Generic;

public static class StandInData
{
	// A new user's purse.
	public static int StartGold = 10000;
	public static int StartDia = 300;
	public static int StartStamina = 60;
	public static int StartSkillPoint = 10;
	public static int StartClearTicket = 5;
	public static int StartExp = 0;

	// The summoner card when User_Create names none (the client sends the one picked from Char_Summoner_Table).
	public static int DefaultSummonerPID = 1;

	// Unit cards a new user owns: enough for a deck.
	public static int[] StartCardPIDs = { 101, 102, 103, 104, 105, 106 };

	// Items a new user owns: PID, quantity (item PIDs start at 250; lower ones are currencies, Def.ENONE_ITEM_PID):
	// exp and stamina potions, a hero card selection ticket, the Squire's stones and enough Cleric stones to summon her,
	// the six artifacts of the first card enhance step (and an iron sword to craft a steel sword from), steel
	// fragments and artifact enhance stones.
	public static int[,] StartItems = { { 1001, 5 }, { 1002, 3 }, { 1003, 1 }, { 2001, 10 }, { 2002, 10 },
		{ 3001, 2 }, { 3002, 1 }, { 3003, 1 }, { 3004, 1 }, { 3005, 1 }, { 3006, 1 }, { 4001, 3 }, { 5001, 5 } };

	// The quest line a new user starts at (Quest_Table).
	public static int StartQuestPID = 1;

	// Spell cards a new user owns.
	public static int[] StartSpellPIDs = { 1, 2 };

	// Mail waiting for a new user: title, text, currency PID (Def.ENONE_ITEM_PID), quantity.
	public static string WelcomeMailTitle = "Welcome";
	public static string WelcomeMailText = "A gift for your first steps.";
	public static int WelcomeMailRewardPID = 2;
	public static int WelcomeMailRewardQty = 1000;

	// Battles: stamina a stage start costs, what a win gives besides the gold the client reports.
	public static int StageStaminaCost = 5;
	public static int StageClearUserExp = 10;
	public static int StageClearCardExp = 20;

	// Gold for one unit of any item sold, but for the items listed with their own price (Item_Table SellPrice): the
	// gold nugget of the shop's chests (EconomySocialTables).
	public static int ItemSellPrice = 10;
	public static Dictionary<int, int> ItemSellPrices = new Dictionary<int, int> { { 1101, 500 } };

	// Collection (the values of Item_Table, Enhance_Recipe_Table, ItemRecipe_Table, Exp_Char_Table and
	// Char_Skill_LevelUp_Table, and the evolution costs Info_Card_Reference holds).
	// Card exp an exp potion gives, by item PID.
	public static Dictionary<int, int> ItemCardExp = new Dictionary<int, int> { { 1001, 100 } };
	// Stamina a stamina potion gives, by item PID.
	public static Dictionary<int, int> ItemStamina = new Dictionary<int, int> { { 1002, 20 } };
	// The cards a selection ticket lets the user pick from, by item PID: the cards its row names (the hero ticket: every
	// user card of hero rarity, the three summoners, the Knight and the Paladin).
	public static Dictionary<int, int[]> SelectionCards = new Dictionary<int, int[]> { { 1003, new[] { 1, 2, 3, 106, 108 } } };
	// The card each summon stone summons and evolves.
	public static Dictionary<int, int> SummonStoneCards = new Dictionary<int, int> { { 2001, 101 }, { 2002, 107 } };
	// Stones and gold of each evolution step, from the summon (step 0) on.
	public static int[,] EvolutionCosts = { { 10, 1000 }, { 20, 35000 }, { 50, 120000 }, { 100, 300000 }, { 150, 800000 } };
	// The six artifacts every card equips for each enhance step (one recipe for all cards).
	public static int[][] EnhanceRecipe = { new[] { 3001, 3002, 3003, 3004, 3005, 3006 }, new[] { 3007, 3002, 3003, 3004, 3005, 3006 } };
	public static byte MaxCardEnhance = 11;
	// The enhance that opens each skill slot.
	public static byte[] SkillSlotNeedEnhance = { 0, 1, 3, 6 };
	// The artifact enhance stone and the enhance points one gives (enhance points are refunded in these).
	public static int ArtifactEnhanceStonePID = 5001;
	public static int ArtifactEnhanceStonePoint = 10;
	// Enhance points of each enhance material; the points of an artifact's top level (10 + 20 + 30, every
	// artifact is of normal rarity) and the gold a point costs.
	public static Dictionary<int, int> ArtifactEnhancePoints = new Dictionary<int, int> { { 5001, 10 } };
	public static int ArtifactEnhanceMaxPoint = 60;
	public static int ArtifactEnhanceGold = 10;

	// An item recipe: its gold and materials (PID, quantity).
	public class Recipe
	{
		public int Gold;
		public int[,] Sources;
	}

	public static Dictionary<int, Recipe> Recipes = new Dictionary<int, Recipe>
	{
		{ 3007, new Recipe { Gold = 500, Sources = new int[,] { { 3001, 1 }, { 4001, 3 } } } },
	};

	// Skill points refill one every SkillPointRefillSeconds up to MaxSkillPoint (VIP grade 0's, VIP_Table).
	public static int MaxSkillPoint = 10;
	public static int SkillPointRefillSeconds = 300;

	// Gold to raise a unit skill of a slot from a level.
	public static int SkillUpGold(int slot, int level)
	{
		return (100 + 50 * slot) * level;
	}

	// A card's level by its exp, as Exp_Char_Table has it: level L takes 30 * L exp, one more reaches L + 1.
	public static int CardLevel(int exp)
	{
		int level = 1;
		while (exp > 30 * level)
		{
			exp -= 30 * level;
			level++;
		}
		return level;
	}

	// 1 skips the tutorial battle after User_Create (Rpy_Member_Check.bySkipTuto), 1 skips the guides (the login
	// lists the guides of NavigationPIDs as done). The settings SRNET_SKIP_TUTORIAL and SRNET_SKIP_NAVIGATION
	// (environment variables, 0 or 1) replace them.
	public static byte SkipTutorial = Setting("SRNET_SKIP_TUTORIAL", 1);
	public static byte SkipNavigation = Setting("SRNET_SKIP_NAVIGATION", 1);
	// The guides of Navigation_Master_Table that follow the login (the client counts the tutorial's, 1, done itself).
	public static int[] NavigationPIDs = { 23 };

	static byte Setting(string name, byte value)
	{
		string s = System.Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(s) ? value : byte.Parse(s);
	}

	public static string CountryCode = "TW";
	public static string ChannelName = "Stand-in";
	// Channels the channel server lists after the first (ChannelName, open, GOOD), one row each: its use
	// (Info_Channel.EUSE_STATE) and state (UI_Server.ESERVER_STATE); channel n is named ChannelName + " " + n. With
	// any, the login shows the server picker instead of entering the only channel.
	public static byte[,] MoreChannels = new byte[0, 2];

	// The version check: an app version below MinAppVersion is asked to update (empty: every version passes); while
	// MaintenanceEndTime (Unix seconds) lies ahead the service is closed for maintenance.
	public static string MinAppVersion = string.Empty;
	public static long MaintenanceEndTime = 0;
	// Whether the reply headers carry the attendance alarms while the day's attendance is unclaimed, which open the
	// newcomer and monthly attendance panels when the lobby is entered (off: a session starts on the home screen; the
	// panels open from their buttons).
	public static bool AttendanceAlarms = true;

	public static short MaxUsers = 1000;
	public static int ChatChannelCount = 1;

	// Deck the user plays with (Rpy_Login.byDeckNo).
	public static byte DeckNo = 1;
}
