using System;
using System.Collections.Generic;
using System.Linq;
using SRNet;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Helpers of the lobby shell's runs through the host program.
static class ShellRun
{
	public const string Anchor = HostSession.Anchor;
	public const string Panels = Anchor + "Panels/";
	public const string Home = Panels + "Panel_HOME/";
	public const string Popups = Anchor + "Popup_List/";

	public static bool IsShown(HostProcess host, string path)
	{
		string dump = Run.Dump(host, path);
		return !dump.Contains("is not active") && !dump.Contains("no object ");
	}

}


// One new user in the lobby, shared by the facts of JobsLobbyShellTests; each fact goes back to the home screen.
public sealed class LobbyShellFixture : IDisposable
{
	public const string Nick = "ShellUser";
	public readonly string Data = HostSession.NewDataFolder();
	public readonly HostProcess Host;

	public LobbyShellFixture()
	{
		Host = HostSession.NewUserInLobby(Data, Nick);
		Run.Wait(Host, 30);
	}

	public void Dispose()
	{
		Host.Dispose();
		HostSession.Delete(Data);
	}
}

// Jobs 11, 13, 15 and 61 to 66 on one user: the home screen and its panel stack, mail, missions and their toasts,
// the quest line, attendance, events, the roulette and help, each to the account the stand-in server keeps.
[Collection("EngineHost")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class JobsLobbyShellTests : IClassFixture<LobbyShellFixture>
{
	const string Nick = LobbyShellFixture.Nick;
	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsLobbyShellTests(ServersFixture fixture, LobbyShellFixture lobby)
	{
		servers = fixture.Servers;
		host = lobby.Host;
	}

	StandInAccount Account { get { return Run.Account(servers, Nick); } }

	// Job 11: the top bar shows the user; a panel drawn over home closes with back and leaves home as it was.
	[Fact]
	public void A_HomeAndTopBarWithABackKeyStack()
	{
		string top = Run.Dump(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo");
		Run.Has(top, "Label_Name  \"" + Nick + "\"");
		Run.Has(top, "Label_Value  \"" + Account.Gold.ToString("N0") + "\"");

		Run.Click(host, ShellRun.Home + "Buttons/Button_SUMMONER");
		Assert.True(ShellRun.IsShown(host, ShellRun.Panels + "Panel_SUMMONER"));
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
		Run.Back(host);
		Assert.False(ShellRun.IsShown(host, ShellRun.Panels + "Panel_SUMMONER"));
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));

		// A full panel replaces home; back brings home again.
		Run.Click(host, ShellRun.Home + "Buttons/Button_EVENT", 30);
		Assert.True(ShellRun.IsShown(host, ShellRun.Panels + "Panel_EVENT"));
		Assert.False(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
		Run.Back(host);
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
	}

	// Jobs 61 and 13: the welcome mail is listed (and the mail button has its red dot); its reward is claimed into
	// the account, the list empties and the dot goes out.
	[Fact]
	public void B_MailListsAndClaimsTheWelcomeReward()
	{
		int gold = Account.Gold;
		Run.Has(Run.Dump(host, ShellRun.Home + "Buttons/Button_MAIL"), "Sprite_Alram");
		Run.Click(host, ShellRun.Home + "Buttons/Button_MAIL", 20);
		const string mail = ShellRun.Panels + "Panel_MAIL/";
		string list = Run.Dump(host, mail + "MailList");
		Run.Has(list, "Label_MailName  \"" + StandInData.WelcomeMailTitle + "\"");
		Run.Has(list, "Label_Sender  \"" + StandInData.ChannelName + "\"");

		Run.Click(host, mail + "MailList/ScrollList/ScrollRoot/UIMail");
		string content = Run.Dump(host, mail + "MailContent");
		Run.Has(content, "Label_Mail  \"" + StandInData.WelcomeMailText + "\"");
		Run.Has(content, "Label  \"Receive\"");
		Run.Has(content, "Label_Qty  \"" + StandInData.WelcomeMailRewardQty.ToString("N0") + "\"");

		Run.Click(host, mail + "MailContent/Button_Recv", 20);
		Assert.Empty(Account.Mails);
		Assert.Equal(gold + StandInData.WelcomeMailRewardQty, Account.Gold);
		Run.Has(Run.Dump(host, mail + "MailList"), "Label  \"No mail.\"");
		Assert.False(ShellRun.IsShown(host, mail + "MailContent"));
		// The top bar counts up to the new total.
		Run.Wait(host, 60);
		Run.Has(Run.Dump(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo/TopInfoRoot"), "Label_Value  \"" + Account.Gold.ToString("N0") + "\"");

		Run.Back(host);
		Run.HasNot(Run.Dump(host, ShellRun.Home + "Buttons/Button_MAIL"), "Sprite_Alram");
	}

	// Jobs 62 and 13: a done achievement is claimed (diamonds into the account, the reward popup), and its chain's
	// next one takes its place; a mission not done yet has no claim button. The daily tab lists the daily missions.
	// The mission button's red dot is on while an achievement waits and out after the claim.
	[Fact]
	public void C_MissionsClaimADoneAchievement()
	{
		int dia = Account.Dia;
		Run.Has(Run.Dump(host, ShellRun.Home + "Buttons/Button_MISSION"), "Sprite_Alram");
		Run.Click(host, ShellRun.Home + "Buttons/Button_MISSION", 20);
		const string panel = ShellRun.Panels + "Panel_MISSION/";
		string list = Run.Dump(host, panel + "MissionList");
		Run.Has(list, "Label_Name  \"Gather Your Party\"");
		Run.Has(list, "Label_Count  \"Complete\"");
		Run.Has(list, "Label_Name  \"First Victory\"");
		Run.Has(list, "Label_Count  \"(0/1)\"");
		// Only the done mission has a button.
		Assert.Single(list.Split('\n').Where(l => l.Contains("Button_Active")));

		Run.Click(host, panel + "MissionList/ScrollRoot/MissionItem/Button_Active", 20);
		Assert.Equal(dia + 50, Account.Dia);
		Assert.Contains(1001, Account.Shell.MissionsClaimed);
		string popup = Run.Dump(host, panel + "RewardPopup");
		Run.Has(popup, "Label_Title  \"Achievement Complete\"");
		Run.Has(popup, "Label_MissionName  \"Gather Your Party\"");
		Run.Has(popup, "Label_Count  \"(7/10)\"");
		string after = Run.Dump(host, panel + "MissionList");
		Run.Has(after, "Label_Name  \"A Growing Army\"");
		Run.HasNot(after, "Gather Your Party");

		Run.Back(host);
		Assert.False(ShellRun.IsShown(host, panel + "RewardPopup"));
		Run.Click(host, panel + "Tab_Daily");
		string daily = Run.Dump(host, panel + "MissionList");
		Run.Has(daily, "Label_Name  \"Daily Check-In\"");
		Run.Has(daily, "Label_Name  \"Daily Battles\"");
		Run.Back(host);
		Assert.False(ShellRun.IsShown(host, panel));
		// No achievement is left to claim: the button's red dot is out.
		Run.HasNot(Run.Dump(host, ShellRun.Home + "Buttons/Button_MISSION"), "Sprite_Alram");
	}

	// Job 63: the claimed mission finished the first quest: the check popup shows its rewards (sent by mail), the
	// quest box moves on to the next quest (its arrow folds it, its reward button hides the quest line's progress), and
	// the quest button opens it. The reward's chest opens from the inventory.
	[Fact]
	public void D_QuestLineMovesOnAfterAMission()
	{
		Assert.Equal(2, Account.QuestPID);
		Assert.Contains(Account.Mails, m => m.strTitle == "Quest Complete" && m.lstAppendItem.Count == 3);
		string check = Run.Dump(host, ShellRun.Popups + "UI_QuestCheck_Popup");
		Run.Has(check, "Label_Qty  \"x500\"");
		Run.Has(check, "Label_Qty  \"x20\"");

		string quest = Run.Dump(host, ShellRun.Popups + "UI_Quest_Popup");
		Run.Has(quest, "Label_QuestName  \"Into the Woods\"");
		Run.Has(quest, "Label_Des  \"Clear stage 1 (1 time).\"");
		Run.Has(quest, "Label_Value  \"1/3\"");

		Run.Click(host, ShellRun.Popups + "UI_Quest_Popup/trans_Close");
		Assert.False(ShellRun.IsShown(host, ShellRun.Popups + "UI_Quest_Popup/cFullInfo"));
		Run.Click(host, ShellRun.Popups + "UI_Quest_Popup/trans_Close");
		Run.Click(host, ShellRun.Popups + "UI_Quest_Popup/Button_Reward");
		Assert.False(ShellRun.IsShown(host, ShellRun.Popups + "UI_Quest_Popup/questProgressGo"));
		Run.Click(host, ShellRun.Home + "Buttons/Button_QUEST", 20);
		Run.Has(Run.Dump(host, ShellRun.Popups + "UI_Quest_Popup"), "Label_QuestName  \"Into the Woods\"");
		Run.Click(host, ShellRun.Popups + "UI_Quest_Popup/trans_Close");

		// The quest's hero chest is taken from its mail into the inventory, where it opens as the shop's hero chest
		// does: the Cleric joins the cards.
		Run.Has(check, "texture=icon_item_" + StandInSocialData.HeroChest);
		Run.Click(host, ShellRun.Home + "Buttons/Button_MAIL", 20);
		Run.Click(host, ShellRun.Panels + "Panel_MAIL/MailList/ScrollList/ScrollRoot/UIMail");
		Run.Click(host, ShellRun.Panels + "Panel_MAIL/MailContent/Button_Recv", 20);
		Assert.Equal(1, Run.Qty(Account, StandInSocialData.HeroChest));
		Run.Back(host);
		Run.Click(host, ShellRun.Home + "Buttons/Button_INVENTORY", 20);
		Run.Click(host, CollectionRun.CellOf(host, CollectionRun.Inventory + "_itemScrollPanel/ScrollRoot", CollectionRun.Icon(StandInSocialData.HeroChest)));
		Run.Click(host, CollectionRun.Inventory + "_itemDesc/Button_Info", 30);
		Assert.Equal(0, Run.Qty(Account, StandInSocialData.HeroChest));
		Assert.Contains(Account.Cards, c => c.iChar_PID == CharTablesPIDs.Cleric);
		Run.Has(Run.Dump(host, ShellRun.Popups + "UIGetCard_Popup/_card"), "Label_Name  \"Cleric\"");
		Run.Click(host, ShellRun.Popups + "UIGetCard_Popup/Button_EventClose", 20);
		Run.HasNot(Run.Dump(host, CollectionRun.Inventory + "_itemScrollPanel"), CollectionRun.Icon(StandInSocialData.HeroChest));
		CollectionRun.BackHome(host);
	}

	// Jobs 64 and 13: today's monthly reward is claimed on opening (the daily check-in mission's toast follows) and
	// not again on reopening; the newcomer's first day is claimed from the top bar, once a day.
	[Fact]
	public void E_AttendanceClaimsOnceADay()
	{
		int dia = Account.Dia;
		Run.Click(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo/_IconBox/Button_Attendance", 60);
		const string panel = ShellRun.Panels + "Panel_ATTENDANCE/";
		Assert.Equal(1, Account.Shell.AttendCount);
		Assert.Equal(dia + 20, Account.Dia);
		string popup = Run.Dump(host, panel + "RewardPopup");
		Run.Has(popup, "Label_Name  \"Diamond\"");
		Run.Has(popup, "Label_Qty  \"X20\"");
		string toast = Run.Dump(host, ShellRun.Popups + "UI_RealTime_Alarm_Popup");
		Run.Has(toast, "Label_Name  \"Daily Check-In\"");
		Run.Has(toast, "Label_Count  \"(1/1)\"");
		Run.Back(host);
		// Leaving after a reward opens the events on the newcomers' login event.
		Run.Back(host, 60);
		Run.Has(Run.Dump(host, ShellRun.Panels + "Panel_EVENT/RewardContents"), "Label_Title  \"Newcomer Login Event");
		Run.Back(host);
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));

		Run.Click(host, ShellRun.Home + "Buttons/Button_ATTENDANCE", 60);
		Assert.True(ShellRun.IsShown(host, panel));
		Assert.False(ShellRun.IsShown(host, panel + "RewardPopup"));
		Assert.Equal(1, Account.Shell.AttendCount);
		Assert.Equal(dia + 20, Account.Dia);
		Run.Back(host);

		int gold = Account.Gold;
		Run.Click(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo/newbieBtn", 120);
		Assert.Equal(1, Account.Shell.NewbieDays);
		Assert.Equal(gold + 2000, Account.Gold);
		string week = Run.Dump(host, ShellRun.Panels + "Panel_ATTENDANCE_7DAY/Days");
		Run.Has(week, "_Label_State  \"Received\"");
		Run.Has(week, "_Label_rewardQty  \"x2,000\"");
		Run.Has(Run.Dump(host, ShellRun.Popups), "UIRewardInfo_Popup");
		Run.Back(host);
		Run.Back(host);

		Run.Click(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo/newbieBtn", 30);
		Assert.Equal(1, Account.Shell.NewbieDays);
		Assert.Equal(gold + 2000, Account.Gold);
		Run.Back(host);
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
	}

	// Job 65: the events are listed; the login event's reached step is received once, the next step waits.
	[Fact]
	public void F_EventsGiveAReachedStepOnce()
	{
		int dia = Account.Dia;
		Run.Click(host, ShellRun.Home + "Buttons/Button_EVENT", 30);
		const string panel = ShellRun.Panels + "Panel_EVENT/";
		string list = Run.Dump(host, panel + "EventList");
		Run.Has(list, "Label_Name  \"7-Day Login Event\"");
		Run.Has(list, "Label_Name  \"Double Gold Week\"");
		string contents = Run.Dump(host, panel + "RewardContents");
		Run.Has(contents, "Label_CurValue  \"1 day(s)\"");
		Run.Has(contents, "Label  \"[FFFFFFFF]Receive\"");

		Run.Click(host, panel + "RewardContents/Scroll/StepList/StepTemplate/Button_Recieve", 20);
		Assert.Contains(2 * 100 + 1, Account.Shell.EventStepsClaimed);
		Assert.Equal(dia + 30, Account.Dia);
		string after = Run.Dump(host, panel + "RewardContents");
		Run.Has(after, "Label  \"[FFFFFFFF]Received\"");
		Run.HasNot(after, "]Receive\"");

		// The second step is not reached: its button does nothing.
		Run.Click(host, panel + "RewardContents/Scroll/StepList/StepTemplate[1]/Button_Recieve", 20);
		Assert.Single(Account.Shell.EventStepsClaimed);
		Run.Back(host);
		Run.Back(host);
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
	}

	// Job 66: the two free plays each draw a gift (mailed, or applied at once); a third is refused with a toast.
	[Fact]
	public void G_RouletteSpendsItsFreePlays()
	{
		Run.Click(host, ShellRun.Home + "Buttons/Button_ROULETTE", 30);
		const string panel = ShellRun.Panels + "Panel_ROULETTE/";
		Run.Has(Run.Dump(host, panel), "Label_TimeBonusCount  \"[b]2[/b]/2\"");
		for (int play = 1; play <= 2; play++)
		{
			int mails = Account.Mails.Count, exp = Account.Exp;
			Run.Click(host, panel + "Button_TimeBonusRoulette", 240);
			Assert.Equal(2 - play, Account.Shell.RouletteCount);
			Assert.True(Account.Mails.Count == mails + 1 || Account.Exp == exp + 50);
			string result = Run.Dump(host, panel + "ResultList/ResultPopup");
			Assert.Matches("Label_Desc  \"The gift has been (sent to your mailbox|applied)\\.\"", result);
			Run.Has(Run.Dump(host, panel), "Label_TimeBonusCount  \"[b]" + (2 - play) + "[/b]/2\"");
			Run.Click(host, panel + "ResultList/ResultPopup/Button_Close");
		}
		Assert.True(Account.Shell.RouletteRefillAt > StandInServers.Now());

		host.Send("click " + panel + "Button_TimeBonusRoulette");
		Run.Has(host.WaitFor("[message] ").Last(), "You need a free play");
		Run.Wait(host, 60);
		Assert.Equal(0, Account.Shell.RouletteCount);
		Run.Back(host);
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
	}

	// Job 15: a panel's help button opens its help page; back closes it.
	[Fact]
	public void H_HelpShowsThePanelsPage()
	{
		Run.Click(host, ShellRun.Home + "Button_Help");
		string help = Run.Dump(host, ShellRun.Popups + "Popup_Help");
		Run.Has(help, "The Lobby");
		Run.Has(help, "Every part of the game starts here.");
		Run.Has(help, "Label_TipText  \"Tap the quest box to see where your journey leads next.\"");
		Run.Back(host);
		Assert.False(ShellRun.IsShown(host, ShellRun.Popups + "Popup_Help"));
		Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
	}
}

// Jobs 10, 12 and 14, each on its own user: the attendance and event panels that open on the first entry, and a
// returning user who lands on the home screen and changes the profile portrait and frame.
[Collection("EngineHost")]
public class JobsLobbyShellEntryTests
{
	readonly StandInServers servers;

	public JobsLobbyShellEntryTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	// Job 12: with attendance due, entering the lobby opens the newcomer's gifts, then the month's (claimed on its
	// own), then the events on the newcomers' login event; back after each brings the next, and home at the end. The
	// day's attendance claimed, the next entry that day lands on the home screen.
	[Fact]
	public void FirstEntryOpensAttendanceThenEvents()
	{
		// The server's day ends at its midnight: a run that would meet it waits until it has passed.
		double toMidnight = (DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
		if (toMidnight < 120)
			System.Threading.Thread.Sleep(TimeSpan.FromSeconds(toMidnight + 2));
		string data = HostSession.NewDataFolder();
		bool alarms = StandInData.AttendanceAlarms;
		StandInData.AttendanceAlarms = true;
		try
		{
			using (HostProcess host = HostSession.NewUserInLobby(data, "ShellEntry"))
			{
				Run.Wait(host, 120);
				Run.Has(Run.Dump(host, ShellRun.Panels + "Panel_ATTENDANCE_7DAY/Days/Day_1"), "_Label_State  \"Received\"");
				Run.Back(host);	// the reward popup
				Run.Back(host, 60);
				Assert.False(ShellRun.IsShown(host, ShellRun.Panels + "Panel_ATTENDANCE_7DAY"));
				Assert.True(ShellRun.IsShown(host, ShellRun.Panels + "Panel_ATTENDANCE/RewardPopup"));
				StandInAccount a = Run.Account(servers, "ShellEntry");
				Assert.Equal(1, a.Shell.NewbieDays);
				Assert.Equal(1, a.Shell.AttendCount);

				Run.Back(host);	// the reward popup
				Run.Back(host, 60);
				Run.Has(Run.Dump(host, ShellRun.Panels + "Panel_EVENT/RewardContents"), "Label_Title  \"Newcomer Login Event[23A41A](In progress)\"");
				Run.Back(host, 30);
				Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
				Assert.False(ShellRun.IsShown(host, ShellRun.Panels + "Panel_ATTENDANCE"));
				Assert.False(ShellRun.IsShown(host, ShellRun.Panels + "Panel_EVENT"));
			}
			using (HostProcess host = new HostProcess(data))
			{
				host.WaitFor("[scene] SR_Lobby");
				Run.Wait(host, 120);
				Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));
				Assert.False(ShellRun.IsShown(host, ShellRun.Panels + "Panel_ATTENDANCE_7DAY"));
				Assert.False(ShellRun.IsShown(host, ShellRun.Panels + "Panel_ATTENDANCE"));
			}
		}
		finally
		{
			StandInData.AttendanceAlarms = alarms;
			HostSession.Delete(data);
		}
	}

	// Jobs 10 and 14: started again, the app logs the user in straight to the home screen; the profile shows the
	// level and VIP grade, and the portrait of a card enhanced far enough (+6) can be taken, in the profile and the
	// top bar; portraits of other cards stay locked. Likewise a held frame is taken, one not held is refused.
	[Fact]
	public void ReturningUserLandsHomeAndChangesPortraitAndFrame()
	{
		string data = HostSession.NewDataFolder();
		const string nick = "ShellProfile";
		try
		{
			using (HostProcess host = HostSession.NewUserInLobby(data, nick))
				host.DumpAndQuit(ShellRun.Home);

			StandInAccount a = Run.Account(servers, nick);
			lock (servers.Accounts.SyncRoot)
			{
				int knight = a.Cards.FindIndex(c => c.iChar_PID == 106);
				SCard card = a.Cards[knight];
				card.byEnhance = 6;
				a.Cards[knight] = card;
				a.Shell.FrameIcons.Add(9001);
			}

			using (HostProcess host = new HostProcess(data))
			{
				host.WaitFor("[scene] SR_Lobby");
				Run.Wait(host, 30);
				Run.HasNot(host.Transcript, "[scene] SR_SummonerSelect");
				Assert.True(ShellRun.IsShown(host, ShellRun.Home + "Buttons"));

				Run.Click(host, ShellRun.Home + "Buttons/Button_SUMMONER");
				const string panel = ShellRun.Panels + "Panel_SUMMONER/";
				string profile = Run.Dump(host, panel);
				Run.Has(profile, "Label_ID  \"" + nick + "\"");
				Run.Has(profile, "Label_Level  \"1\"");
				Run.Has(profile, "Label_VIP_Level  \"0\"");
				Run.Has(profile + "\n", "Tex_Icon  texture=icon_char_1\n");

				// A locked portrait (the second) does nothing; the enhanced card's comes first and is taken.
				Run.Click(host, panel + "Button_IconChange");
				Run.Click(host, panel + "IconSelect/Scroll/IconGroup/Line_0/User_Icon_1", 20);
				Assert.Equal(a.SummonerPID, a.CharIconPID);
				Run.Click(host, panel + "IconSelect/Scroll/IconGroup/Line_0/User_Icon_0", 20);
				Assert.Equal(106, a.CharIconPID);
				Assert.False(ShellRun.IsShown(host, panel + "IconSelect"));
				Run.Has(Run.Dump(host, panel), "Tex_Icon  texture=icon_char_106");
				Run.Has(Run.Dump(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo/_uiSummoner"), "Tex_Icon  texture=icon_char_106");

				// Frames: the held one is listed first; one not held only tells how to get it, the held one is taken.
				Run.Click(host, panel + "Button_FrameChange");
				string frames = Run.Dump(host, panel + "FrameSelect/Scroll");
				Run.Has(frames, "Label_Title  \"Frames you hold\"");
				Run.Has(frames, "Label_Title  \"Frames to collect\"");
				Run.Has(Run.Dump(host, panel + "FrameSelect/Scroll/FrameGroup[1]/Frame_0"), "Label_Name  \"Silver Frame\"");
				host.Send("click " + panel + "FrameSelect/Scroll/FrameGroup[1]/Frame_0");
				Run.Has(host.WaitFor("[message] ").Last(), "Reach the arena's top ranks to win it.");
				Run.Wait(host, 20);
				Assert.Equal(0, a.Shell.FrameIconPID);
				Run.Has(Run.Dump(host, panel + "FrameSelect/Scroll/FrameGroup/Frame_0"), "Label_Name  \"Bronze Frame\"");
				Run.Click(host, panel + "FrameSelect/Scroll/FrameGroup/Frame_0", 20);
				Assert.Equal(9001, a.Shell.FrameIconPID);
				Assert.False(ShellRun.IsShown(host, panel + "FrameSelect"));
				Run.Has(Run.Dump(host, panel), "Tex_Frame  texture=user_frame_9001");
				Run.Has(Run.Dump(host, ShellRun.Panels + "Panel_MAIN_TOP/TopInfo/_uiSummoner"), "Tex_Frame  texture=user_frame_9001");
				host.DumpAndQuit(ShellRun.Home);
			}
		}
		finally
		{
			HostSession.Delete(data);
		}
	}
}

// The mail list's rules (Info_Mail): pages by their number, the newest first, a "more" row while pages remain.
public class LobbyShellRulesTests
{
	static SMail Mail(long uid, long sec)
	{
		return new SMail { lMail_UID = uid, lSec = sec, lstAppendItem = new List<SAppendItem>() };
	}

	[Fact]
	public void MailPagesShowNewestFirstWithAMoreRowUntilTheLastPage()
	{
		Info_Mail mail = new Info_Mail();
		mail.m_MaxPage = 2;
		mail.SetMailPage(0, new List<SMail> { Mail(1, 100), Mail(3, 300), Mail(2, 300) });

		List<SMail> shown = mail.GetMailPage(0, null);
		Assert.Equal(new long[] { 3, 2, 1, Info_Mail.MORE_MAIL_UID }, shown.Select(m => m.lMail_UID));

		// The next page joins the list in order and the "more" row goes with the last page.
		mail.SetMailPage(1, new List<SMail> { Mail(4, 50), Mail(5, 400) });
		shown = mail.GetMailPage(1, shown);
		Assert.Equal(new long[] { 5, 3, 2, 1, 4 }, shown.Select(m => m.lMail_UID));

		Assert.True(mail.ContainMail(4));
		mail.RemoveMail(4);
		Assert.False(mail.ContainMail(4));
		Assert.Equal(0, mail.FindMail(1, 4).lMail_UID);
		Assert.Equal(300, mail.FindMail(0, 3).lSec);
	}
}
