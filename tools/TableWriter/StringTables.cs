// Text tables: Taiwan/String_Table (key -> text; every table always reads the Taiwan folder), the dialog and event
// text tables, and the forbidden-word tables read at login. Keys are the ones the code names on the way from the
// boot to a campaign battle; names of cards, items, skills and stages are added by their tables through Text().
using System.Collections.Generic;

public static class StringTables
{
	static readonly Dictionary<string, string> s_Text = new Dictionary<string, string>();

	/// <summary>
	/// Records the English text of a key for String_Table and returns the key, so a row can name its text in place:
	/// Name = StringTables.Text("CharName_101", "Squire").
	/// </summary>
	public static string Text(string key, string text)
	{
		s_Text[key] = text;
		return key;
	}

	static void Add(params string[] keyText)
	{
		for (int i = 0; i < keyText.Length; i += 2)
			s_Text[keyText[i]] = keyText[i + 1];
	}

	/// <summary>
	/// Writes the text tables; runs after the other groups, which add their names.
	/// </summary>
	public static void Write()
	{
		// Buttons of the message boxes (UI_MsgBox: Popup4 left, Popup3 right; Popup3 alone on a one-button box).
		Add("Popup1", "Confirm",
			"Popup2", "Cancel",
			"Popup3", "OK",
			"Popup4", "Cancel",
			"Popup6", "Restart",
			"Popup7", "Retry",
			"Popup8", "Quit",
			"Popup24", "Retry");

		// Boot, patch and table loading (Scene_Login, UI_Panel_Update, NetManager_AS/GS).
		Add("Patch1", "The account server reported an error. The game will close.",
			"Patch2", "A new version of the game is available. Update now?",
			"Patch3", "Additional game data must be downloaded. Download it now?",
			"Patch4", "The download is {0}. Download it now?",
			"Patch5", "The download was cancelled. The game will close.",
			"Patch6", "Game data is needed to play. The game will close.",
			"Patch7", "Could not connect to the download server.",
			"Patch9", "Downloading data",
			"Patch10", "Loading game data",
			"Patch11", "Checking for updates",
			"Patch12", "The download was interrupted. Quit the game?",
			"Patch16", "Connecting to the account server...",
			"Patch17", "Logging in to the game server...",
			"Toast83", "The game data could not be downloaded. The game will close.",
			"NetworkMsg6", "The connection to the server was lost.",
			"NetworkMsg7", "Could not reach the server. Retry or restart the game.",
			"NetworkMsg407", "The game needs storage permission to run.");

		// Sign-in and server list (Scene_Login, UI_Panel_LogIn, UI_Server, NetManager_LS).
		Add("Login1", "Enter your ID",
			"Login2", "Enter your password",
			"Login9", "Good",
			"Login10", "Busy",
			"Login11", "New",
			"Login16", "Play as a guest? Guest progress is lost if the app is removed.",
			"Toast1", "This server is reserved for an event.",
			"NetworkMsg324", "The server list could not be read.",
			"NetworkMsg325", "The login server reported an error.");

		// Server replies on the login chain (NetManager_GS: notices, login, user create).
		Add("NetworkMsg8", "Notice from the server.",
			"NetworkMsg9", "The server is closing soon.",
			"NetworkMsg10", "The server will restart for maintenance.",
			"NetworkMsg11", "Maintenance starts in 30 minutes.",
			"NetworkMsg12", "Maintenance starts in 10 minutes.",
			"NetworkMsg13", "Maintenance starts in 5 minutes.",
			"NetworkMsg14", "Maintenance starts in 1 minute.",
			"NetworkMsg15", "Maintenance is starting now.",
			"NetworkMsg16", "Your account could not be verified.",
			"NetworkMsg24", "The name contains a word that cannot be used.",
			"NetworkMsg28", "This name format cannot be used.",
			"NetworkMsg29", "Login failed.",
			"NetworkMsg30", "A network error occurred.",
			"NetworkMsg169", "This account already exists or its data could not be removed.",
			"NetworkMsg326", "No account was found.",
			"NetworkMsg328", "This account is already logged in elsewhere.",
			"NetworkMsg330", "Loading your data...",
			"NetworkMsg331", "Server maintenance is scheduled.",
			"NetworkMsg334", "Mission data could not be checked.",
			"NetworkMsg367", "The server is under maintenance.",
			"NetworkMsg79", "Please log in first.",
			"NetworkMsg99", "Game data check failed. Please restart the game.",
			"NetworkMsg100", "Game data check failed. Please restart the game.",
			"Toast52", "Game data check failed.",
			"Toast57", "The server is busy. Please try again.",
			"Toast62", "This item is not for sale.",
			"Toast64", "Please check your internet connection.",
			"Toast90", "This cannot be purchased now.",
			"Popup11", "An unexpected error occurred.",
			"Popup12", "The request failed. Please try again.",
			"Popup49", "Access is restricted.",
			"Popup50", "Log out now?",
			"Popup81", "Switch to the linked account?");

		// Settings popup and its sub-popups, quit and review popups, platform icons (UI_SettingPopup, UI_SettingTab_*,
		// UI_AccountButton, UI_CouponInputPopup, UI_GameQuit_Popup, UI_ReviewPopup, UI_GPGAndGameCenterInfo).
		Add("Setting1", "Options",
			"Setting2", "Account",
			"Setting3", "Language",
			"Setting4", "Game info",
			"Setting5", "Log out",
			"Setting6", "Achievements",
			"Setting7", "Leaderboards",
			"UserInfo18", "Linked",
			"UserInfo19", "Link",
			"NetworkMsg383", "Only a guest account can be linked.",
			"Popup93", "The account is now linked.",
			"Popup88", "Enter the whole 16-character coupon code.",
			"Popup89", "Enter a coupon code.",
			"Popup51", "Quit the game?",
			"Popup52", "More games",
			"Popup53", "Enjoying the game? Please rate it in the store.",
			"Popup54", "Rate now");

		// Choosing a summoner and nickname (UI_SummonerSelect).
		Add("SummonerSelect4", "The nickname contains a word that cannot be used.",
			"SummonerSelect5", "Please enter another nickname.",
			"SummonerSelect7", "Enter a nickname",
			"SummonerSelect10", "Nicknames cannot hold spaces or symbols.");

		// Lobby: top bar, home buttons, shared popups (UI_Top_*, UI_HomeButton, UI_PopupManager).
		Add("Popup43", "Stamina purchases left",
			"Popup44", "Next stamina in",
			"Popup45", "Opens at level {0}.",
			"Popup104", "Spend {0} diamonds?",
			"Adventure13", "Buy more tries for {0} diamonds? ({1}/{2} left today)",
			"Info13", "Locked",
			"Info16", " min",
			"Info18", "Less than a minute",
			"Info19", "days",
			"Info20", "hours",
			"Info21", "minutes",
			"Toast8", "Not enough diamonds.",
			"Toast29", "Open the secret shop?",
			"Toast30", "Open the chaos shop?",
			"Toast80", "Raise your VIP grade to unlock this.",
			"Toast85", "Needs VIP {0}.",
			"NetworkMsg391", "The shop is not ready yet.",
			"HeavenlyIsland5", "Sky Island is closed",
			"HeavenlyIsland6", "Sky Island is open",
			"HeavenlyIsland9", "Sky Island cannot be entered yet.",
			"Mission2", "Daily missions",
			"Guild24", "Guild rewards reset",
			"DailyDungeon1", "Daily dungeons reset",
			"Friend23", "Friend gifts reset",
			"Mail31", "Mail expires",
			"Raid_Aka1", "Raid");

		// Campaign map and stage popup (UI_Adventure_Manager, UI_StageInfoPopup, UI_StageObject, UICommon).
		Add("Stage1", "Chapter ",
			"Toast3", "No more resets today.",
			"Toast14", "Clear the stage first.",
			"Toast26", "No tries left for this stage today.",
			"Toast86", "Only stages cleared with three stars can be swept.",
			"Toast89", "You have no clear tickets.",
			"NetworkMsg37", "Clear this stage in normal mode first.",
			"Info25", " tries",
			"Arena1", "Arena",
			"Arena7", "Arena defence",
			"Friend16", "Friend match",
			"Explore2", "Gold expedition",
			"Explore4", "Expedition",
			"Explore6", "Experience expedition",
			"Explore7", "Stamina expedition",
			"DailyDungeon21", "Easy",
			"DailyDungeon22", "Normal",
			"DailyDungeon23", "Hard",
			"HeavenlyIsland1", "Sky Island deck");

		// Deck screen (UI_DeckSetting, UI_Setting_Card, UI_Setting_Deck, UI_DeckList, NetManager_GS deck errors).
		Add("Deck2", "Defender",
			"Deck3", "Attacker",
			"Deck4", "Supporter",
			"Deck5", "Necromancer",
			"Deck7", "Battle",
			"Deck8", "Dead",
			"Deck13", "Depart",
			"Deck15", "In another battle",
			"Deck16", "Unavailable",
			"Deck27", "Cost limit",
			"Deck28", "Survive",
			"Deck29", "The deck cost is over the stage limit.",
			"Deck32", "The deck has no cards. Start anyway?",
			"Deck33", "Unlocks a deck slot.",
			"Deck34", "Adds starting mana.",
			"Deck35", "Raises the slot cost.",
			"Deck36", "Slot cost",
			"Deck37", "Starting mana",
			"Deck38", "Maximum mana",
			"Deck40", "Not enough mana.",
			"Info3", "Battle power",
			"NetworkMsg56", "Not enough stamina.",
			"NetworkMsg58", "This content is closed now.",
			"NetworkMsg97", "The deck holds too many cards or costs too much.",
			"NetworkMsg111", "A card of the deck was not found.",
			"NetworkMsg132", "The deck has no slots.",
			"NetworkMsg134", "Put at least one card in the deck.",
			"NetworkMsg135", "The deck holds the same card twice.",
			"NetworkMsg136", "The deck type is not valid.",
			"NetworkMsg137", "The deck has too many slots.",
			"NetworkMsg141", "The deck holds a card you do not own.",
			"NetworkMsg142", "The deck could not be saved.",
			"NetworkMsg419", "The deck information is not valid.",
			"NetworkMsg420", "The device time is not valid.");

		// Card text: attributes, tribes, stats (Info_String, info_stat); "A+B" keys join the two texts with a space.
		Add("Attr1", "attribute",
			"Attr2", "Dark",
			"Attr3", "Light",
			"Attr4", "Fire",
			"Attr5", "Water",
			"Attr6", "Nature",
			"Tribe1", "Beast",
			"Tribe2", "Holy beast",
			"Tribe3", "Demon beast",
			"Tribe4", "Human",
			"Tribe5", "Angel",
			"Tribe6", "Demon",
			"Tribe9", "Elf",
			"Tribe12", "Undead",
			"Tribe14", "Goblin",
			"Stat1", "STR",
			"Stat2", "AGI",
			"Stat3", "INT",
			"Stat4", "HP",
			"Stat5", "MP",
			"Stat6", "Physical",
			"Stat7", "Magic",
			"Stat8", "attack",
			"Stat9", "defence",
			"Stat10", "resistance",
			"Stat12", "critical",
			"Stat13", "penetration",
			"Stat14", "Hit rate",
			"Stat15", "recovery",
			"Stat16", "Life drain",
			"Stat17", "Evasion",
			"Stat18", "Healing",
			"Stat19", "Mana cost",
			"Stat20", "Debuff resistance",
			"Stat21", "Attack speed",
			"Stat22", "Attack delay",
			"Stat23", "Move speed",
			"Stat67", "Damage reduction",
			"Info7", "increase",
			"Info8", "decrease",
			"Info9", "increase",
			"Info24", "(%)");

		// Battle HUD, pause and result (UI_InGameUI_GuideTooltip, Panel_Pause, Panel_DefaultResult, ResultManager).
		Add("InGame2", "Not enough MP.",
			"InGame3", "Not enough mana.",
			"InGame19", "Cannot summon now.",
			"InGame20", "The skill cannot be used now.",
			"InGame21", "The spell cannot be used now.",
			"InGame5", "Tap to summon.",
			"InGame6", "Tap to use the skill.",
			"Result4", "Campaign",
			"Result20", "Leave the battle? It counts as a loss.",
			"Result21", "Leave the battle? Your progress on the island is kept.",
			"NetworkMsg129", "Time is up.",
			"Popup105", "{0} won against {1}!",
			"Popup106", "{0} lost to {1}.");

		Tables.Save("Taiwan/String_Table", new Dictionary<string, string>(s_Text));

		// Dialog text by number: speaker names and lines (Info_Dialog, Info_ChaosTower).
		Tables.Save("Taiwan/DialogString_Table", new Dictionary<int, string>
		{
			{ 1, "Guide" },
			{ 2, "Welcome, summoner. Your cards await." },
			{ 3, "Floor {0}: the guardian appears!" },
			{ 4, "Let us fight!" },
			// The tutorial's guides and the story of stage 2 (TextTables).
			{ 5, "Goblin Chief" },
			{ 10, "Your first battle! Defeat the enemy summoner on the right." },
			{ 11, "Mana fills over time: here is some to start. Tap a card to summon it." },
			{ 12, "Welcome to the lobby, summoner. A gift waits for you: tap the mail button." },
			{ 13, "Open the mail and collect what it holds." },
			{ 14, "Who dares to walk the Goblin Trail?" },
			{ 15, "We do. Stand aside, goblin!" },
		});

		// Event text by number (Info_Event.Event_NeedValue_Text).
		Tables.Save("Taiwan/Event_String_Table", new Dictionary<int, string>
		{
			{ 1, "Stages cleared" },
			{ 2, "Stages to clear" },
			{ 3, "Days logged in:" },
			{ 4, "{0} day(s)" },
		});

		// Forbidden words by word length: chat words match whole words, name words match anywhere in a name.
		Tables.Save("Forbidden_Words_Chat", new Dictionary<int, List<string>>
		{
			{ 4, new List<string> { "scam" } },
		});
		Tables.Save("Forbidden_Words_Char", new Dictionary<int, List<string>>
		{
			{ 2, new List<string> { "GM" } },
			{ 5, new List<string> { "admin" } },
		});

		// Unicode blocks that names may not use (inclusive code point ranges): symbols and pictographs.
		Tables.Save("Forbidden_UnicodeBlock", new List<Info_String.ForbiddenUnitCodeBlock>
		{
			Tables.Row<Info_String.ForbiddenUnitCodeBlock>(new { rangeMin = 0x2600, rangeMax = 0x27BF }),
			Tables.Row<Info_String.ForbiddenUnitCodeBlock>(new { rangeMin = 0x1F300, rangeMax = 0x1FAFF }),
		});
	}
}
