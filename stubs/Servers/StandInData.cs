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

	// Items a new user owns: PID, quantity (item PIDs start at 250; lower ones are currencies, Def.ENONE_ITEM_PID).
	public static int[,] StartItems = { { 1001, 5 }, { 1002, 3 }, { 2001, 10 } };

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

	// Gold for one unit of any item sold.
	public static int ItemSellPrice = 10;

	// 1 skips the tutorial battle after User_Create (Rpy_Member_Check.bySkipTuto), 1 skips the lobby guides.
	public static byte SkipTutorial = 1;
	public static byte SkipNavigation = 1;

	public static string CountryCode = "TW";
	public static string ChannelName = "Stand-in";
	public static short MaxUsers = 1000;
	public static int ChatChannelCount = 1;

	// Deck the user plays with (Rpy_Login.byDeckNo).
	public static byte DeckNo = 1;
}
