using System;
using Xunit;

// Helpers of the guide and story runs: the dialog box DialogManager shows (its normal box, under the UI anchor).
static class DialogRun
{
	public const string Box = HostSession.Anchor + "Dialog(Clone)/default_Dialog(Clone)";

	// Waits (up to about ten seconds) until the box shows text and returns what it shows.
	public static string WaitForLine(HostProcess host, string text)
	{
		string box = null;
		for (int i = 0; i < 60 && (box == null || !box.Contains(text)); i++)
		{
			Run.Wait(host, 10);
			box = Run.Dump(host, Box);
		}
		Run.Has(box, text);
		return box;
	}
}

// A brand-new user whom the game server does not let skip the tutorial (Rpy_Member_Check.bySkipTuto 0), up to the
// prologue; the facts of JobsTutorialTests go on from there.
public sealed class TutorialFixture : IDisposable
{
	public const string Nick = "TutorialUser";
	public readonly string Data = HostSession.NewDataFolder();
	public readonly HostProcess Host;

	public TutorialFixture()
	{
		byte skip = StandInData.SkipTutorial;
		StandInData.SkipTutorial = 0;
		try
		{
			Host = new HostProcess(Data);
			Host.WaitFor("[scene] SR_Prologue");
		}
		finally
		{
			// Member_Check has answered: the other users of the run skip the tutorial again.
			StandInData.SkipTutorial = skip;
		}
	}

	public void Dispose()
	{
		Host.Dispose();
		HostSession.Delete(Data);
	}
}

// The tutorial and the guides (37): the new user goes from the summoner select into the tutorial battle, whose guide
// speaks when it starts and moves on at a tap; its result panel ends the tutorial with the login, and the login's
// replies lead into the lobby. There (the server not skipping the guides) the first lobby guide speaks on the home
// screen, waits until the mailbox lists a mail, speaks there and is done.
[Collection("EngineHost")]
[TestCaseOrderer("ByNameOrderer", "Tests")]
public class JobsTutorialTests : IClassFixture<TutorialFixture>
{
	const string Nick = TutorialFixture.Nick;
	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsTutorialTests(ServersFixture fixture, TutorialFixture user)
	{
		servers = fixture.Servers;
		host = user.Host;
	}

	[Fact]
	public void A_ANewUserPlaysTheTutorialBattleWithItsGuideAndEndsItInTheLobby()
	{
		host.Send("click " + HostSession.Anchor + "Scene_Prologue/Button_Skip");
		host.WaitFor("[scene] SR_SummonerSelect");
		Run.Wait(host, 5);
		Run.Type(host, HostSession.Anchor + "UI_SummonerSelect/Input_NickName", Nick);
		host.Send("click " + HostSession.Anchor + "UI_SummonerSelect/Button_Create");
		host.WaitFor("[scene] SR_Game");

		// The user exists but has not logged in yet. The battle's guide speaks as it starts; a tap moves it on.
		StandInAccount a = Run.Account(servers, Nick);
		Assert.NotNull(a);
		Assert.Equal(0, a.LastLoginTime);
		DialogRun.WaitForLine(host, "Your first battle!");
		Run.Click(host, DialogRun.Box, 5);
		Run.Has(Run.Dump(host, DialogRun.Box), "Tap a card to summon it.");
		Run.Click(host, DialogRun.Box, 5);
		Run.Has(Run.Dump(host, DialogRun.Box), "is not active");

		// The battle runs to its result.
		host.Send("fast on");
		host.WaitFor("fast on");
		string result = null;
		for (int i = 0; i < 60 && result == null; i++)
		{
			Run.Wait(host, 60);
			string panel = Run.Dump(host, HostSession.Anchor + "ResultManager");
			if (panel.Contains("Panel_TutorialResult"))
				result = panel;
		}
		host.Send("fast off");
		host.WaitFor("fast off");
		Assert.NotNull(result);

		// The result's button ends the tutorial: the login (now made, not skipping the guides) and its replies lead
		// to the lobby's home.
		byte skip = StandInData.SkipNavigation;
		StandInData.SkipNavigation = 0;
		try
		{
			host.Send("click " + HostSession.Anchor + "ResultManager/Panel_TutorialResult/_Button_OK");
			host.WaitFor("[scene] SR_Lobby");
		}
		finally
		{
			StandInData.SkipNavigation = skip;
		}
		Assert.NotEqual(0, a.LastLoginTime);
		Run.Has(Run.Dump(host, HostSession.Anchor + "Panels"), "Panel_HOME");
	}

	[Fact]
	public void B_TheFirstLobbyGuideMovesOnWhenTheMailboxListsAMail()
	{
		DialogRun.WaitForLine(host, "tap the mail button.");
		Run.Click(host, DialogRun.Box, 5);
		Run.Has(Run.Dump(host, DialogRun.Box), "is not active");
		Assert.DoesNotContain(23, Run.Account(servers, Nick).NavigationComp);

		// Its next step waits for the mailbox with a mail in it; a tap ends the guide, and the server keeps it done.
		Run.Click(host, HostSession.Anchor + "Panels/Panel_HOME/Buttons/Button_MAIL", 20);
		Run.Has(Run.Dump(host, DialogRun.Box), "Open the mail and collect what it holds.");
		Run.Click(host, DialogRun.Box, 20);
		Run.Has(Run.Dump(host, DialogRun.Box), "is not active");
		Assert.Contains(23, Run.Account(servers, Nick).NavigationComp);
	}
}
