using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using SRNet;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// Test helpers for the runs through the host program. Every test that runs the stand-in servers or the engine is in
// the "EngineHost" collection, which runs one test at a time and starts the servers once.
[CollectionDefinition("EngineHost")]
public class EngineHostCollection : ICollectionFixture<ServersFixture>
{
}

public sealed class ServersFixture : IDisposable
{
	public StandInServers Servers { get; private set; }

	public ServersFixture()
	{
		// Free ports, handed to the host programs (and DefAddr) through the settings, so that test runs side by side
		// do not meet.
		Servers = StandInServers.Start(0, 0, 0, 0, 0);
		Servers.Log = null;
		// The runs start on the home screen: no attendance or special package opens on entering the lobby (the tests
		// of that entry turn them on).
		StandInData.AttendanceAlarms = false;
		StandInSocialData.SpecialPackageOnOffer = false;
		Environment.SetEnvironmentVariable("SRNET_ACCOUNT_PORT", Servers.AccountPort.ToString());
		Environment.SetEnvironmentVariable("SRNET_CHANNEL_PORT", Servers.ChannelPort.ToString());
	}

	public void Dispose()
	{
		Servers.Stop();
	}
}

public static class HostSession
{
	public const string Anchor = "UIRoot/Camera/Anchor/";
	public static readonly TimeSpan Limit = TimeSpan.FromSeconds(90);

	// A new data folder (a new device); removed again by Delete.
	public static string NewDataFolder()
	{
		return Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));
	}

	public static void Delete(string data)
	{
		try { Directory.Delete(data, true); } catch (IOException) { }
	}

	// Starts the host on a new data folder and takes a new user, named nick, through the prologue (skipped) and the
	// summoner select into the lobby.
	public static HostProcess NewUserInLobby(string data, string nick)
	{
		HostProcess host = new HostProcess(data);
		host.WaitFor("[scene] SR_Prologue");
		host.Send("click " + Anchor + "Scene_Prologue/Button_Skip");
		host.WaitFor("[scene] SR_SummonerSelect");
		host.Send("wait 5");
		host.WaitFor("waited 5 frames");
		host.Send("type " + Anchor + "UI_SummonerSelect/Input_NickName " + nick);
		host.WaitFor("typed ");
		host.Send("click " + Anchor + "UI_SummonerSelect/Button_Create");
		host.WaitFor("[scene] SR_Lobby");
		return host;
	}
}

// The typed commands of the runs through the host program, and what the tests read back.
public static class Run
{
	// What dump prints for path (the lines up to the answer to the scene command that follows it).
	public static string Dump(HostProcess host, string path)
	{
		host.Send("dump " + path);
		host.Send("scene");
		return string.Join("\n", host.WaitFor("SR_"));
	}

	// Clicks and waits some frames; returns what the host printed meanwhile (message boxes shown, ...).
	public static string Click(HostProcess host, string path, int frames = 10)
	{
		host.Send("click " + path);
		List<string> lines = host.WaitFor("clicked " + path);
		lines.AddRange(Wait(host, frames));
		return string.Join("\n", lines);
	}

	// Holds (press) or lets go of (release) an object and waits some frames; returns what the host printed.
	public static string Press(HostProcess host, string verb, string path, int frames = 5)
	{
		host.Send(verb + " " + path);
		List<string> lines = host.WaitFor((verb == "press" ? "pressed " : "released ") + path);
		lines.AddRange(Wait(host, frames));
		return string.Join("\n", lines);
	}

	public static void Type(HostProcess host, string path, string text)
	{
		host.Send("type " + path + " " + text);
		host.WaitFor("typed ");
		Wait(host, 10);
	}

	public static List<string> Wait(HostProcess host, int frames)
	{
		host.Send("wait " + frames);
		return host.WaitFor("waited " + frames + " frames");
	}

	public static void Back(HostProcess host, int frames = 10)
	{
		host.Send("back");
		host.WaitFor("pressed back");
		Wait(host, frames);
	}

	// The text is (or is not) in what a dump showed; a failure shows the whole dump.
	public static void Has(string dump, string text)
	{
		Assert.True(dump.Contains(text), "no \"" + text + "\" in:\n" + dump);
	}

	public static void HasNot(string dump, string text)
	{
		Assert.False(dump.Contains(text), "\"" + text + "\" in:\n" + dump);
	}

	public static StandInAccount Account(StandInServers servers, string nick)
	{
		return servers.Accounts.All().Find(a => a.NickName == nick);
	}

	public static int Qty(StandInAccount a, int pid)
	{
		int i = a.ItemIndexByPID(pid);
		return i < 0 ? 0 : a.Items[i].iQty;
	}
}

// Runs the facts of a class in the order of their names (they share one user, whose account each fact moves on).
public sealed class ByNameOrderer : ITestCaseOrderer
{
	public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
	{
		return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
	}
}

// The host program on a data folder, using the servers of this process; commands go to its standard input and
// what it prints is collected line by line.
public sealed class HostProcess : IDisposable
{
	readonly Process m_Process;
	readonly BlockingCollection<string> m_Lines = new BlockingCollection<string>();
	readonly StringBuilder m_Transcript = new StringBuilder();

	public HostProcess(string data)
	{
		ProcessStartInfo psi = new ProcessStartInfo("dotnet");
		psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		psi.ArgumentList.Add("--data");
		psi.ArgumentList.Add(data);
		psi.ArgumentList.Add("--attach");
		psi.RedirectStandardInput = true;
		psi.RedirectStandardOutput = true;
		psi.RedirectStandardError = true;
		psi.UseShellExecute = false;
		m_Process = Process.Start(psi);
		m_Process.OutputDataReceived += (s, e) => { if (e.Data != null) m_Lines.Add(e.Data); };
		m_Process.ErrorDataReceived += (s, e) => { };
		m_Process.BeginOutputReadLine();
		m_Process.BeginErrorReadLine();
	}

	public string Transcript { get { return m_Transcript.ToString(); } }

	public void Send(string command)
	{
		m_Transcript.AppendLine("> " + command);
		m_Process.StandardInput.WriteLine(command);
		m_Process.StandardInput.Flush();
	}

	// Reads until a line starting with start; returns the lines read.
	public List<string> WaitFor(string start)
	{
		List<string> read = new List<string>();
		Stopwatch sw = Stopwatch.StartNew();
		while (sw.Elapsed < HostSession.Limit)
		{
			string line;
			if (!m_Lines.TryTake(out line, 500))
			{
				if (m_Process.HasExited && m_Lines.Count == 0)
					break;
				continue;
			}
			m_Transcript.AppendLine(line);
			read.Add(line);
			if (line.StartsWith(start, StringComparison.Ordinal))
				return read;
		}
		Assert.Fail("no \"" + start + "\" from the host:\n" + Transcript);
		return read;
	}

	// Waits a moment in the lobby, dumps path and quits; returns the dump.
	public string DumpAndQuit(string path)
	{
		Send("wait 60");
		WaitFor("waited 60 frames");
		Send("dump " + path);
		Send("quit");
		List<string> lines = WaitFor("bye");
		Assert.True(m_Process.WaitForExit(30000));
		return string.Join("\n", lines);
	}

	// True when the program ends by itself within ms (the app quit).
	public bool WaitForExit(int ms)
	{
		return m_Process.WaitForExit(ms);
	}

	public void Dispose()
	{
		if (!m_Process.HasExited)
			m_Process.Kill();
		m_Process.Dispose();
	}
}
