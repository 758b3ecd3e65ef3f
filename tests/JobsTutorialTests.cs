using Xunit;

// The tutorial (37): a brand-new user whom the game server does not let skip it (Rpy_Member_Check.bySkipTuto 0)
// goes from the summoner select into the tutorial battle; its result panel ends the tutorial with the login, and
// the login's replies lead into the lobby.
[Collection("EngineHost")]
public class JobsTutorialTests
{
	const string Nick = "TutorialUser";
	readonly StandInServers servers;

	public JobsTutorialTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	[Fact]
	public void ANewUserPlaysTheTutorialBattleAndEndsItInTheLobby()
	{
		string data = HostSession.NewDataFolder();
		byte skip = StandInData.SkipTutorial;
		StandInData.SkipTutorial = 0;
		HostProcess host = null;
		try
		{
			host = new HostProcess(data);
			host.WaitFor("[scene] SR_Prologue");
			// Member_Check has answered: the other users of the run skip the tutorial again.
			StandInData.SkipTutorial = skip;
			host.Send("click " + HostSession.Anchor + "Scene_Prologue/Button_Skip");
			host.WaitFor("[scene] SR_SummonerSelect");
			Run.Wait(host, 5);
			Run.Type(host, HostSession.Anchor + "UI_SummonerSelect/Input_NickName", Nick);
			host.Send("click " + HostSession.Anchor + "UI_SummonerSelect/Button_Create");
			host.WaitFor("[scene] SR_Game");

			// The user exists but has not logged in yet; the battle runs to its result.
			StandInAccount a = Run.Account(servers, Nick);
			Assert.NotNull(a);
			Assert.Equal(0, a.LastLoginTime);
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

			// The result's button ends the tutorial: the login (now made) and its replies lead to the lobby's home.
			host.Send("click " + HostSession.Anchor + "ResultManager/Panel_TutorialResult/_Button_OK");
			host.WaitFor("[scene] SR_Lobby");
			Run.Wait(host, 30);
			Assert.NotEqual(0, a.LastLoginTime);
			Run.Has(Run.Dump(host, HostSession.Anchor + "Panels"), "Panel_HOME");
		}
		finally
		{
			StandInData.SkipTutorial = skip;
			if (host != null)
				host.Dispose();
			HostSession.Delete(data);
		}
	}
}
