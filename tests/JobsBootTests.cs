using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// Helpers of the boot group's runs through the host program.
static class BootRun
{
	public const string Anchor = HostSession.Anchor;
	public const string Home = Anchor + "Panels/Panel_HOME/";
	public const string Setting = Anchor + "Popup_List/UI_Option_Popup/";
	public const string Quit = Anchor + "Popup_List/UI_GameQuit_Popup/";

	// The message box a "[message]" line names, and the texts it showed.
	public static string NextMessage(HostProcess host, out string box)
	{
		List<string> lines = host.WaitFor("[message] ");
		string line = lines[lines.Count - 1].Substring("[message] ".Length);
		box = line.Substring(0, line.IndexOf(':'));
		return line;
	}

	// The device's saved settings (PlayerPrefs.txt of the data folder).
	public static string Prefs(string data)
	{
		return File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt"));
	}

	public static bool Until(Func<bool> done, int ms)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (sw.ElapsedMilliseconds < ms)
		{
			if (done())
				return true;
			Thread.Sleep(100);
		}
		return done();
	}
}

// One new user in the lobby, shared by the facts of JobsBootLobbyTests; each fact leaves the home screen as it found it.
public sealed class BootLobbyFixture : IDisposable
{
	public readonly string Data = HostSession.NewDataFolder();
	public readonly HostProcess Host;

	public BootLobbyFixture()
	{
		Host = HostSession.NewUserInLobby(Data, "BootLobby");
		Run.Wait(Host, 30);
	}

	public void Dispose()
	{
		Host.Dispose();
		HostSession.Delete(Data);
	}
}

// Jobs 67, 69, 70, 71 and 73 from the lobby: settings, localized text, the back key's quit popup, server notices and a
// dropped link, and the platform's achievement and leaderboard icons.
[Collection("EngineHost")]
public class JobsBootLobbyTests : IClassFixture<BootLobbyFixture>
{
	readonly StandInServers servers;
	readonly BootLobbyFixture lobby;
	readonly HostProcess host;

	public JobsBootLobbyTests(ServersFixture fixture, BootLobbyFixture lobby)
	{
		servers = fixture.Servers;
		this.lobby = lobby;
		host = lobby.Host;
	}

	// Job 67: sound off and the low frame rate are taken, saved when the popup closes, and shown again on reopening.
	[Fact]
	public void SettingsChangeSoundAndFrameRateAndKeepThem()
	{
		const string sound = BootRun.Setting + "Tabs/Tab_Option/_uiSound/";
		Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
		string opened = Run.Dump(host, BootRun.Setting + "Tabs/Tab_Option");
		Assert.Contains("uiToggle  [x]  @ " + sound + "Main/uiToggle", opened);
		Assert.Contains("_uiFrameRate_HIGH  [x]", opened);
		Assert.DoesNotContain("DisableDetail", opened);

		Run.Click(host, sound + "Main/uiToggle", 5);
		Run.Click(host, BootRun.Setting + "Tabs/Tab_Option/_uiFrameRate_LOW", 5);
		string changed = Run.Dump(host, BootRun.Setting + "Tabs/Tab_Option");
		// Sound off greys out the channels below it.
		Assert.Contains("DisableDetail", changed);
		Assert.Contains("_uiFrameRate_HIGH  [ ]", changed);
		Run.Click(host, BootRun.Setting + "Button_Close", 5);

		string prefs = BootRun.Prefs(lobby.Data);
		Assert.Matches(@"\.Sound\t0", prefs);
		Assert.Matches(@"\.FrameRate\t15", prefs);

		Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
		string reopened = Run.Dump(host, BootRun.Setting + "Tabs/Tab_Option");
		Assert.Contains("uiToggle  [ ]  @ " + sound + "Main/uiToggle", reopened);
		Assert.Contains("_uiFrameRate_LOW  [x]", reopened);

		Run.Click(host, sound + "Main/uiToggle", 5);
		Run.Click(host, BootRun.Setting + "Tabs/Tab_Option/_uiFrameRate_HIGH", 5);
		Run.Click(host, BootRun.Setting + "Button_Close", 5);
		Assert.Matches(@"\.Sound\t1", BootRun.Prefs(lobby.Data));
	}

	// Job 67, push: with push off the push settings are locked; turned on they open, and each push kind is saved.
	[Fact]
	public void PushSettingsOpenOnlyWithPushOn()
	{
		const string tab = BootRun.Setting + "Tabs/Tab_Option/";
		const string push = BootRun.Setting + "SubPopups/SettingPush/";
		Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
		string off = Run.Dump(host, tab);
		Assert.Contains("_uiEnablePush  [ ]", off);
		Assert.Contains("_btnPushSetting  button(disabled)", off);

		Run.Click(host, tab + "_uiEnablePush", 5);
		Run.Click(host, tab + "_btnPushSetting", 5);
		string popup = Run.Dump(host, push);
		Assert.Contains("_uiEnableStaminaMaxPush  [x]", popup);
		Run.Click(host, push + "_uiEnableStaminaMaxPush", 5);
		Run.Click(host, push + "Button_OK", 5);
		Assert.Contains("is not active", Run.Dump(host, push));
		// Saved when the settings close.
		Run.Click(host, BootRun.Setting + "Button_Close", 5);
		Assert.Matches(@"(?m)^i\tPushEnable\t1", BootRun.Prefs(lobby.Data));
		Assert.Matches(@"(?m)^i\tStaminaMaxPushEnable\t0", BootRun.Prefs(lobby.Data));
		Assert.Matches(@"(?m)^i\tClearTicketPushEnable\t1", BootRun.Prefs(lobby.Data));

		Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
		Run.Click(host, tab + "_uiEnablePush", 5);
		Assert.Contains("_btnPushSetting  button(disabled)", Run.Dump(host, tab));
		Run.Click(host, BootRun.Setting + "Button_Close", 5);
		Assert.Matches(@"(?m)^i\tPushEnable\t0", BootRun.Prefs(lobby.Data));
	}

	// Job 69: fixed texts come from String_Table by key, tab names through their UILocalization.
	[Fact]
	public void SettingTextsComeFromTheStringTable()
	{
		Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
		string tabs = Run.Dump(host, BootRun.Setting + "TabButtons");
		Assert.Contains("Label  \"Options\"", tabs);
		Assert.Contains("Label  \"Game info\"", tabs);
		// The account and language tabs are dropped by the tab list.
		Assert.DoesNotContain("\"Account\"", tabs);
		Run.Click(host, BootRun.Setting + "TabButtons/TabButton[1]", 5);
		string info = Run.Dump(host, BootRun.Setting + "Tabs/Tab_GameInfo");
		Assert.Contains("Label  \"Log out\"", info);
		Assert.Contains("Label_Version  \"", info);
		Run.Click(host, BootRun.Setting + "Button_Close", 5);
	}

	// Job 70: the back key on the home screen asks before quitting; cancel and a second back close the question.
	[Fact]
	public void BackKeyOnHomeAsksToQuit()
	{
		host.Send("back");
		host.WaitFor("pressed back");
		Run.Wait(host, 3);
		string popup = Run.Dump(host, BootRun.Quit);
		Assert.Contains("Label_Desc  \"Quit the game?\"", popup);
		Assert.Contains("Label  \"Quit\"", popup);
		Run.Click(host, BootRun.Quit + "Button_Cancel", 5);
		Assert.Contains("is not active", Run.Dump(host, BootRun.Quit));

		host.Send("back");
		host.WaitFor("pressed back");
		Run.Wait(host, 3);
		Assert.Contains("Button_OK", Run.Dump(host, BootRun.Quit));
		host.Send("back");
		host.WaitFor("pressed back");
		Run.Wait(host, 3);
		Assert.Contains("is not active", Run.Dump(host, BootRun.Quit));
	}

	// Job 71: a server notice shows its message and the game goes on; a dropped link is taken up again by itself.
	[Fact]
	public void NoticeIsShownAndADroppedLinkReconnects()
	{
		servers.SendNotice(1, false);
		string box;
		string message = BootRun.NextMessage(host, out box);
		Assert.Contains("Notice from the server.", message);
		Run.Click(host, box + "/Button_OK", 5);
		Assert.Contains("is not active", Run.Dump(host, box));

		Assert.Equal(1, servers.DropGameClients());
		Assert.True(BootRun.Until(() => servers.GameClientCount == 0, 5000));
		// The client retries after 3 seconds and logs in again (a re-login, type 1).
		Assert.True(BootRun.Until(() => servers.GameClientCount == 1, 20000));
		Run.Wait(host, 60);
		// The lobby still answers.
		Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
		Assert.Contains("Tab_Option", Run.Dump(host, BootRun.Setting));
		Run.Click(host, BootRun.Setting + "Button_Close", 5);
	}

	// Job 73: the platform button opens the achievement and leaderboard icons; the stand-in platform, never
	// signed in, shows nothing for them; the button closes the list again.
	[Fact]
	public void PlatformIconsOpenAndCloseWhileThePlatformShowsNothing()
	{
		const string gpg = BootRun.Home + "GPGAndGameCenterInfo/";
		Assert.Contains("is not active", Run.Dump(host, gpg + "IconListGO"));
		Run.Click(host, gpg + "googlePlayGameIcon", 5);
		string list = Run.Dump(host, gpg + "IconListGO");
		Assert.Contains("Label  \"Achievements\"", list);
		Assert.Contains("Label  \"Leaderboards\"", list);
		Run.Click(host, gpg + "IconListGO/Button_Achievement", 5);
		Run.Click(host, gpg + "IconListGO/Button_LeaderBoard", 5);
		Assert.DoesNotContain("[message]", host.Transcript.Substring(host.Transcript.LastIndexOf("clicked " + gpg + "googlePlayGameIcon", StringComparison.Ordinal)));
		Run.Click(host, gpg + "googlePlayGameIcon", 60);
		Assert.Contains("is not active", Run.Dump(host, gpg + "IconListGO"));
	}
}

// Jobs 2, 3, 5, 68, 70, 71 and 72 in sessions of their own: the version check's refusals, a bundle download, the
// server picker, logging out, quitting, and a notice that closes the game.
[Collection("EngineHost")]
public class JobsBootSessionTests
{
	readonly StandInServers servers;

	public JobsBootSessionTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	// Job 2: during maintenance the version check says so and the game closes; an app older than the server asks
	// for an update and closes.
	[Fact]
	public void VersionCheckStopsForMaintenanceAndOldApps()
	{
		string data = HostSession.NewDataFolder();
		try
		{
			StandInData.MaintenanceEndTime = StandInServers.Now() + 3600;
			using (HostProcess host = new HostProcess(data))
			{
				string box;
				Assert.Contains("The server is under maintenance.", BootRun.NextMessage(host, out box));
				host.Send("click " + box + "/Button_OK");
				Assert.True(host.WaitForExit(20000), host.Transcript);
				Assert.DoesNotContain("[scene] SR_Prologue", host.Transcript);
			}
			StandInData.MaintenanceEndTime = 0;

			StandInData.MinAppVersion = "99.0";
			using (HostProcess host = new HostProcess(data))
			{
				string box;
				Assert.Contains("A new version of the game is available.", BootRun.NextMessage(host, out box));
				host.Send("click " + box + "/Button_No");
				Assert.True(host.WaitForExit(20000), host.Transcript);
			}
		}
		finally
		{
			StandInData.MaintenanceEndTime = 0;
			StandInData.MinAppVersion = string.Empty;
			HostSession.Delete(data);
		}
	}

	// Job 3: a bundle to download is announced with its size; accepted, it is fetched and the boot goes on; refused,
	// the game closes.
	[Fact]
	public void PatchAsksForTheDownloadSizeThenGoesOn()
	{
		string cdn = Path.Combine(Path.GetTempPath(), "boot-cdn-" + Guid.NewGuid().ToString("N"));
		string platform = Path.Combine(cdn, "Android");
		Directory.CreateDirectory(platform);
		File.WriteAllText(Path.Combine(platform, "Android"), "ui\t0123456789abcdef0123456789abcdef\t\n");
		File.WriteAllText(Path.Combine(platform, "ui"), string.Empty);
		File.WriteAllText(Path.Combine(platform, "BundleInfo.txt"), "{\"ui\":{\"bundleName\":\"ui\",\"isPreDownload\":true,\"fileSize\":204800}}");
		string before = servers.CdnPath;
		string data = HostSession.NewDataFolder();
		try
		{
			servers.CdnPath = new Uri(cdn).AbsoluteUri;
			using (HostProcess host = new HostProcess(data))
			{
				string box;
				string message = BootRun.NextMessage(host, out box);
				Assert.Contains("The download is 200", message);
				host.Send("click " + box + "/Button_Yes");
				host.WaitFor("[scene] SR_Prologue");
			}
			using (HostProcess host = new HostProcess(data))
			{
				string box;
				BootRun.NextMessage(host, out box);
				host.Send("click " + box + "/Button_No");
				Assert.Contains("The download was cancelled.", BootRun.NextMessage(host, out box));
				host.Send("click " + box + "/Button_OK");
				Assert.True(host.WaitForExit(20000), host.Transcript);
			}
		}
		finally
		{
			servers.CdnPath = before;
			HostSession.Delete(data);
			try { Directory.Delete(cdn, true); } catch (IOException) { }
		}
	}

	// Job 5: with more than one channel the login shows the server picker; a closed channel cannot be picked, an
	// event channel only says so, and the picked one is entered and remembered.
	[Fact]
	public void ServerPickerEntersTheChosenChannel()
	{
		const string server = BootRun.Anchor + "Scene_Login/Panel_Login/Server/";
		string data = HostSession.NewDataFolder();
		try
		{
			StandInData.MoreChannels = new byte[,] { { 1, (byte)UI_Server.ESERVER_STATE.NEW }, { 2, (byte)UI_Server.ESERVER_STATE.GOOD } };
			using (HostProcess host = new HostProcess(data))
			{
				host.WaitFor("[scene] SR_Login");
				host.Send("wait 200");
				host.WaitFor("waited 200 frames");
				string login = Run.Dump(host, server);
				Assert.Contains("Label_ServerName  \"" + StandInData.ChannelName + "\"", login);

				Run.Click(host, server + "Button_ServerSelect", 10);
				string list = Run.Dump(host, server + "ServerSelect/ServerListPanel/ServerList");
				Assert.Contains("\"3. " + StandInData.ChannelName + " 3\"", list);
				Assert.Contains("\"New\"", list);

				host.Send("click " + server + "ServerSelect/ServerListPanel/ServerList/UIServer_ServerList_Item[2]");
				string box;
				Assert.Contains("This server is reserved for an event.", BootRun.NextMessage(host, out box));
				Run.Click(host, server + "ServerSelect/ServerListPanel/ServerList/UIServer_ServerList_Item[1]", 5);
				Assert.Contains("Label_ServerName  \"" + StandInData.ChannelName + " 2\"", Run.Dump(host, server + "Button_ServerSelect"));

				Run.Click(host, server + "Button_GameStart", 5);
				host.WaitFor("[scene] SR_Prologue");
			}
			string saved = File.ReadAllText(Path.Combine(data, "Persistent", "SaveGameData", "ConnectServer", "ConnectServer.txt"));
			Assert.Contains("2," + StandInData.ChannelName + " 2", saved);
		}
		finally
		{
			StandInData.MoreChannels = new byte[0, 2];
			HostSession.Delete(data);
		}
	}

	// Jobs 68 and 70: logging out from the game-info tab goes back through the title to a new sign-in; the quit popup
	// ends the app. Job 72: the saved review request is asked on the next lobby entry. Job 71: a notice that closes
	// the service ends the app.
	[Fact]
	public void LogOutSignsInAgainAndQuitEndsTheApp()
	{
		string data = HostSession.NewDataFolder();
		try
		{
			using (HostProcess host = HostSession.NewUserInLobby(data, "BootLogout"))
			{
				Run.Wait(host, 30);
				Run.Click(host, BootRun.Home + "Buttons/Button_OPTION", 5);
				Run.Click(host, BootRun.Setting + "TabButtons/TabButton[1]", 5);
				host.Send("click " + BootRun.Setting + "Tabs/Tab_GameInfo/Button_LogOut");
				string box;
				Assert.Contains("Log out now?", BootRun.NextMessage(host, out box));
				host.Send("click " + box + "/Button_Yes");
				host.WaitFor("[scene] SR_Title");
				host.WaitFor("[scene] SR_Lobby");

				Run.Wait(host, 30);
				host.Send("back");
				host.WaitFor("pressed back");
				Run.Wait(host, 3);
				host.Send("click " + BootRun.Quit + "Button_OK");
				Assert.True(host.WaitForExit(20000), host.Transcript);
			}

			// Job 72: a first clear of stage 20 left the review request saved for this user; the lobby asks for a
			// rating once, and the answer clears the request.
			string guest = File.ReadAllText(Path.Combine(data, "Persistent", "teldetra_guest.txt")).Trim();
			File.AppendAllText(Path.Combine(data, "PlayerPrefs.txt"), "i\t" + guest + ".review\t1\n");
			using (HostProcess host = new HostProcess(data))
			{
				const string review = BootRun.Anchor + "Popup_List/Popup_Review/";
				host.WaitFor("[scene] SR_Lobby");
				Run.Wait(host, 30);
				Assert.Contains("Enjoying the game?", Run.Dump(host, review));
				Run.Click(host, review + "Button_Review", 5);
				Assert.Contains("is not active", Run.Dump(host, review));

				servers.SendNotice(15, true);
				string box;
				Assert.Contains("The server is under maintenance.", BootRun.NextMessage(host, out box));
				host.Send("click " + box + "/Button_OK");
				Assert.True(host.WaitForExit(20000), host.Transcript);
			}
			// Saved on quitting, as the device keeps it.
			Assert.Contains("\t" + guest + ".review\t0", BootRun.Prefs(data));
		}
		finally
		{
			HostSession.Delete(data);
		}
	}
}

// Job 4: every table the login loads is there and reads back into the game's own types.
[Collection("EngineHost")]
public class JobsBootTableTests
{
	[Fact]
	public void EveryTableTheLoginLoadsReadsBack()
	{
		EngineHost.Reset();
		EngineHost.LogToConsole = false;
		EngineHost.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		EngineHost.DataPath = HostSession.NewDataFolder();
		List<string> errors = new List<string>();
		Application.logMessageReceived += (text, stack, type) =>
		{
			if (type == LogType.Error || type == LogType.Exception)
				errors.Add(text);
		};
		EngineHost.RegisterScene("TableTest", 0, () => { new GameObject("InGameManager"); });
		EngineHost.Start("TableTest");
		try
		{
			Info_Manager im = MonoSingleton<Info_Manager>.instance;
			im.InitMgr();
			IList infos = (IList)typeof(Info_Manager).GetField("_InfoList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(im);
			Assert.True(infos.Count > 40);
			foreach (InfoType info in infos)
				info.Data_Init();

			Assert.Empty(errors);
			Assert.NotEmpty(im.Char.GetSummonerPIDs());
			Assert.Equal("Options", im.String.GetString("Setting1"));
			Assert.Equal("Options Game info", im.String.GetString("Setting1+Setting4"));
		}
		finally
		{
			EngineHost.Reset();
			HostSession.Delete(EngineHost.DataPath);
		}
	}
}

// The stand-in servers the host starts keep their accounts in the data folder, so that a returning user of a second
// host run goes straight to the lobby.
[Collection("EngineHost")]
public class JobsBootAccountFolderTests
{
	[Fact]
	public void AccountsInTheFolderOutliveTheServers()
	{
		string folder = HostSession.NewDataFolder();
		try
		{
			StandInServers first = StandInServers.Start(0, 0, 0, 0, 0, folder);
			first.Log = null;
			string user = first.Accounts.UserOf("member-1");
			StandInAccount made = first.Accounts.Create(user, "Keeper", 0);
			long lastUid = made.Mails.Max(m => m.lMail_UID);
			first.Stop();

			StandInServers second = StandInServers.Start(0, 0, 0, 0, 0, folder);
			second.Log = null;
			try
			{
				StandInAccount kept = second.Accounts.Find(second.Accounts.UserOf("member-1"));
				Assert.NotNull(kept);
				Assert.Equal("Keeper", kept.NickName);
				Assert.Equal(made.Cards.Select(c => c.iChar_PID), kept.Cards.Select(c => c.iChar_PID));
				Assert.Equal(made.Decks.Keys, kept.Decks.Keys);
				Assert.True(second.Accounts.NickNameTaken("Keeper"));
				// Unique ids go on from where they were.
				Assert.Equal(lastUid + 1, kept.NextUID());
			}
			finally
			{
				second.Stop();
			}
		}
		finally
		{
			HostSession.Delete(folder);
		}
	}
}
