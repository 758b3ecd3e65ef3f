using System;
using System.Collections.Generic;
using Xunit;

// The start path through the host program's frame loop and typed commands: a new user passes title and login,
// skips the prologue, is refused an empty nickname, creates a summoner and reaches the lobby, whose top bar shows
// what the stand-in server holds; started again on the same device data, the app goes straight to the lobby.
// Each session is its own host process (the game keeps its state in statics, as an app does for its lifetime); the
// stand-in servers run here, so both sessions meet the same accounts. Not beside the other network tests: the
// servers take the fixed account and channel ports.
[Collection("EngineHost")]
public class StartPathTests
{
	const string Anchor = HostSession.Anchor;
	const string TopBar = Anchor + "Panels/Panel_MAIN_TOP/TopInfo/TopInfoRoot";
	readonly StandInServers servers;

	public StartPathTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	[Fact]
	public void NewUserReachesTheLobbyAndReturnsStraightToIt()
	{
		string data = HostSession.NewDataFolder();
		int before = servers.Accounts.Count;
		try
		{
			using (HostProcess host = new HostProcess(data))
			{
				host.WaitFor("[scene] SR_Prologue");
				host.Send("click " + Anchor + "Scene_Prologue/Button_Skip");
				host.WaitFor("clicked " + Anchor + "Scene_Prologue/Button_Skip");
				host.WaitFor("[scene] SR_SummonerSelect");
				host.Send("wait 5");
				host.WaitFor("waited 5 frames (SR_SummonerSelect)");

				// An empty nickname: a message box, and no user is made.
				host.Send("click " + Anchor + "UI_SummonerSelect/Button_Create");
				host.WaitFor("[message] UI_PopupManager/UI_MsgBox_BOX: ");
				host.Send("click UI_PopupManager/UI_MsgBox_BOX/Button_OK");
				host.WaitFor("clicked UI_PopupManager/UI_MsgBox_BOX/Button_OK");
				host.Send("wait 30");
				host.WaitFor("waited 30 frames (SR_SummonerSelect)");
				Assert.Equal(before, servers.Accounts.Count);

				host.Send("type " + Anchor + "UI_SummonerSelect/Input_NickName Tester1");
				host.WaitFor("typed \"Tester1\" into " + Anchor + "UI_SummonerSelect/Input_NickName");
				host.Send("click " + Anchor + "UI_SummonerSelect/Button_Create");
				host.WaitFor("[scene] SR_Lobby");
				string top = host.DumpAndQuit(TopBar);

				Assert.Equal(before + 1, servers.Accounts.Count);
				StandInAccount account = servers.Accounts.All().Find(a => a.NickName == "Tester1");
				Assert.Equal("Tester1", account.NickName);
				AssertTopBar(top, account);
			}

			using (HostProcess host = new HostProcess(data))
			{
				host.WaitFor("[scene] SR_Lobby");
				string top = host.DumpAndQuit(TopBar);
				Assert.DoesNotContain("[scene] SR_Prologue", host.Transcript);
				Assert.DoesNotContain("[scene] SR_SummonerSelect", host.Transcript);
				Assert.Equal(before + 1, servers.Accounts.Count);
				AssertTopBar(top, servers.Accounts.All().Find(a => a.NickName == "Tester1"));
			}
		}
		finally
		{
			HostSession.Delete(data);
		}
	}

	// Gold and diamonds with thousands separators, stamina over its maximum (an NGUI colour code between).
	static void AssertTopBar(string dump, StandInAccount account)
	{
		Assert.Contains("Label_Value  \"" + account.Gold.ToString("N0") + "\"", dump);
		Assert.Contains("Label_Value  \"" + account.Dia.ToString("N0") + "\"", dump);
		Assert.Contains("Label_Value  \"" + account.Stamina + "[BA8F5D]/", dump);
	}
}
