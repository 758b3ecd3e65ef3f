// The lobby shell's texts (String_Table): mail, missions, quests, attendance, events, roulette and the profile, with
// the messages of their requests' errors, and the profile's frames (rows added to Item_Table). The tables of these
// screens are in ProgressTables.cs and TextTables.cs.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using static Info_Item;

public static partial class Program
{
	// The profile frames (the game unlocks one by a mail reward of quantity -2, Info_User.Recv_Rpy_Mail_Take; the
	// stand-in keeps those held in StandInLobbyShellState.FrameIcons).
	const int FRAME_BRONZE = 9001, FRAME_SILVER = 9002;

	static Master_Item Frame(int pid, string name, string howToGet, EITEMSUB_USER_FRAME_TYPE kind)
	{
		return Tables.Row<Master_Item>(new
		{
			PID = pid,
			Name = StringTables.Text("ItemName_" + pid, name),
			IconName = "user_frame_" + pid,
			ItemType = EITEM_TYPE.USR_FRAME,
			Retention_limit = (int)kind,
			ItemRarityType = ERARITY_TYPE.NORMAL,
			iStatValues = new Info_Stat.ItemStat_Values(),
			Description_Item = StringTables.Text("ItemDesc_" + pid, name),
			Description_Stat = StringTables.Text("ItemStat_" + pid, howToGet),
			AppearPlace = EITEM_APPEARPLACE.REWARDBOX_NORMAL_ADV,
		});
	}

	// Adds the frames to the Item_Table that ItemTables wrote.
	static void AddFrames()
	{
		string path = Path.Combine(Tables.OutDir, "Item_Table.bytes");
		Dictionary<int, Master_Item> items;
		using (FileStream fs = File.OpenRead(path))
			items = (Dictionary<int, Master_Item>)new BinaryFormatter().Deserialize(fs);
		foreach (Master_Item frame in new[]
		{
			Frame(FRAME_BRONZE, "Bronze Frame", "A gift for the first adventurers.", EITEMSUB_USER_FRAME_TYPE.DEFAULT),
			Frame(FRAME_SILVER, "Silver Frame", "Reach the arena's top ranks to win it.", EITEMSUB_USER_FRAME_TYPE.ARENA_RAKING),
		})
			items[frame.PID] = frame;
		Tables.Save("Item_Table", items);
	}

	static partial void WriteLobbyShell()
	{
		AddFrames();
		string[] texts =
		{
			// Mail (UI_Mail, UI_Mail_Content).
			"Mail4", "Receive",
			"Mail5", "Confirm",
			// Missions (UI_Mission_Panel, UI_Mission_ListItem, UI_Mission_Reward_Popup, UI_RealTimeMission).
			"Mission1", "Achievement",
			"Mission4", "Complete",
			"Mission5", "Go",
			"Mission7", "Not yet",
			"Mission8", "Received",
			"Mission10", "Not purchased",
			"Popup57", "Buy",
			"TestTower10", "Reset",
			"Explore18", "in",
			// Quests (UI_Quest_Popup, Info_Quest).
			"Quest_Popup2", "Finish every quest to win {0}!",
			"Popup73", "required",
			"Toast87", "You have finished every quest.",
			// Attendance (UI_Attendance_Panel, UI_Attendance, UI_7DayAttend_*, NewbieButton, Info_Manager).
			"Attenance9", "Day {0} reward",
			"Attenance12", "Newcomer",
			"Attenance13", "Welcome, newcomer! A gift for each of your first seven days",
			"Attenance17", "Welcome back",
			"Attenance18", "Welcome back! A gift for each of the next seven days",
			"Popup15", "",
			"Cash40", "VIP",
			"Result19", "Received",
			"NetworkMsg336", "Today's reward has been received already.",
			"NetworkMsg430", "Come back tomorrow for the next day's gift.",
			"NetworkMsg431", "You have received all seven gifts.",
			// Time units of remaining times (TimeWork: Info14 day, Info15 hour, Info23 second).
			"Info14", " d",
			"Info15", " h",
			"Info23", " s",
			// Events (UI_Event_Contents, UI_Event_Contents_Step).
			"Event2", "In progress",
			"Event12", "Ended",
			"Event29", "Ends in",
			"Event30", "Starts in",
			"Deck14", "Received",
			"NetworkMsg359", "That reward cannot be received.",
			// Roulette (UI_Roulette_Panel, UI_RouletteResultPopup).
			"Roulette7", "You need a free play or more battle points.",
			"Popup42", "The gift has been sent to your mailbox.",
			"Popup107", "The gift has been applied.",
			// Profile (UI_User_IconSelect, UI_User_FrameSelect).
			"UserInfo8", "Basic portraits",
			"UserInfo9", "Portraits of your cards",
			"UserInfo10", "Frames you hold",
			"UserInfo11", "Frames to collect",
			"UserInfo15", "Special portraits",
			"NetworkMsg182", "That portrait cannot be used.",
			"NetworkMsg183", "That portrait is in use already.",
		};
		for (int i = 0; i < texts.Length; i += 2)
			StringTables.Text(texts[i], texts[i + 1]);
	}
}
