// The engine's part of a run: points the Unity stand-in at the game's Resources and a data folder, starts the
// stand-in servers on 127.0.0.1 with a local CDN folder, installs the sign-in SDK stand-in, registers the scenes and
// prefabs, loads SR_Start and runs frames; it also carries out the typed commands (click, type, dump, wait, back, quit).
// The game keeps state in statics (GameManager counts its instances), so a process runs one session, as on a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public sealed class GameHost : IDisposable
{
	// The account server port DefAddr.SetAddr() names and the channel port the client always uses.
	// SRNET_ACCOUNT_PORT / SRNET_CHANNEL_PORT, when set, move both (DefAddr reads the same settings).
	public static int AccountPort { get { return Port("SRNET_ACCOUNT_PORT", 21452); } }
	public static int ChannelPort { get { return Port("SRNET_CHANNEL_PORT", 6310); } }

	static int Port(string name, int port)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? port : int.Parse(value);
	}

	readonly bool m_OwnServers;
	// "fast on": battle frames run back to back instead of at the clock's pace (see Step).
	bool m_FastBattle;
	string m_LastScene;
	readonly HashSet<UI_MsgBox> m_ShownBoxes = new HashSet<UI_MsgBox>();

	public string DataPath { get; private set; }
	public StandInServers Servers { get; private set; }

	// Where scene changes and opened message boxes are reported (null: nowhere).
	public TextWriter Notices { get; set; }

	// servers: stand-in servers already running in this process (kept running on Dispose); null starts new ones on the
	// fixed ports, unless startServers is false (servers another process runs are used).
	public GameHost(string dataPath, StandInServers servers = null, bool startServers = true)
	{
		DataPath = Path.GetFullPath(dataPath);
		Servers = servers;
		m_OwnServers = servers == null && startServers;
	}

	public string SceneName { get { return SceneManager.GetActiveScene().name; } }
	public bool IsRunning { get { return EngineHost.IsRunning; } }

	// Sets up the engine and the servers and loads SR_Start.
	public void Start()
	{
		EngineHost.Reset();
		EngineHost.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		EngineHost.DataPath = DataPath;
		EngineHost.Platform = RuntimePlatform.Android;
		// Frames keep pace with the clock, so network and download waits measure real time.
		EngineHost.RealTime = true;
		Directory.CreateDirectory(DataPath);

		// The client's setting for local runs: every server address is 127.0.0.1.
		Environment.SetEnvironmentVariable("SRNET_SERVER_ADDR", "127.0.0.1");

		string cdn = MakeCdn();
		if (Servers == null && m_OwnServers)
			Servers = StandInServers.Start(AccountPort, ChannelPort, 0, 0, 0, Path.Combine(DataPath, "servers"));
		if (Servers != null)
			Servers.CdnPath = cdn;

		TeldeTraApi.Install();
		Scenes.Register();
		Prefabs.Register();

		m_LastScene = null;
		m_ShownBoxes.Clear();
		EngineHost.Start("SR_Start");
		Report();
	}

	// The CDN the account server names: per platform an empty bundle manifest and an empty bundle list.
	string MakeCdn()
	{
		string root = Path.Combine(DataPath, "cdn");
		foreach (string platform in new string[] { "Android", "iOS", "Standalones", "WebPlayer" })
		{
			string dir = Path.Combine(root, platform);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, platform), string.Empty);
			File.WriteAllText(Path.Combine(dir, "BundleInfo.txt"), "{}");
		}
		return new Uri(root).AbsoluteUri;
	}

	public void Step(int frames = 1)
	{
		for (int i = 0; i < frames && EngineHost.IsRunning; i++)
		{
			// A battle needs no clock: its frames run back to back, except while a request to the game server
			// waits for its reply (the loading indicator is on), so network waits still measure real time.
			GameManager gm = m_FastBattle ? UnityEngine.Object.FindObjectOfType<GameManager>() : null;
			EngineHost.RealTime = !(gm != null && SceneName == "SR_Game" && !gm.GetIndicatorState());
			EngineHost.Step(1);
			Report();
		}
	}

	// Steps until done() holds (true) or maxFrames pass (false).
	public bool StepUntil(Func<bool> done, int maxFrames)
	{
		for (int i = 0; i < maxFrames && EngineHost.IsRunning; i++)
		{
			if (done())
				return true;
			Step(1);
		}
		return done();
	}

	// Scene changes and newly shown message boxes, for a person following the run.
	void Report()
	{
		if (Notices == null)
			return;
		string scene = SceneName;
		if (scene != m_LastScene)
		{
			m_LastScene = scene;
			Notices.WriteLine("[scene] " + scene);
		}
		foreach (UI_MsgBox box in UnityEngine.Object.FindObjectsOfType<UI_MsgBox>())
		{
			if (m_ShownBoxes.Contains(box))
				continue;
			m_ShownBoxes.Add(box);
			Notices.WriteLine("[message] " + PathOf(box.gameObject) + ": " + Texts(box.gameObject));
		}
		m_ShownBoxes.RemoveWhere(b => b == null || !b.gameObject.activeInHierarchy);
	}

	static string Texts(GameObject go)
	{
		List<string> texts = new List<string>();
		foreach (UILabel l in go.GetComponentsInChildren<UILabel>())
			if (!string.IsNullOrEmpty(l.text))
				texts.Add("\"" + l.text + "\"");
		return string.Join(" ", texts.ToArray());
	}

	// ---- objects by path ----

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.name + "/" + path;
		return path;
	}

	// "Root/Child/..." from the roots of the loaded scene and of DontDestroyOnLoad; the first match of an active
	// object wins, then an inactive one.
	public static GameObject Find(string path)
	{
		if (string.IsNullOrEmpty(path))
			return null;
		string[] parts = path.Trim('/').Split('/');
		GameObject inactive = null;
		foreach (GameObject root in EngineHost.GetRootGameObjects())
		{
			if (root == null || root.name != parts[0])
				continue;
			GameObject found = Walk(root, parts, 1);
			if (found == null)
				continue;
			if (found.activeInHierarchy)
				return found;
			if (inactive == null)
				inactive = found;
		}
		return inactive;
	}

	static GameObject Walk(GameObject go, string[] parts, int index)
	{
		if (index == parts.Length)
			return go;
		// "name[n]": the n-th active child (from 0) of that name, as dump lists them, for cells that share one name.
		string part = parts[index];
		int nth = -1, n, open = part.LastIndexOf('[');
		if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out n))
		{
			part = part.Substring(0, open);
			nth = n;
		}
		GameObject inactive = null;
		foreach (Transform child in go.transform)
		{
			if (child.name != part || (nth >= 0 && (!child.gameObject.activeSelf || nth-- != 0)))
				continue;
			GameObject found = Walk(child.gameObject, parts, index + 1);
			if (found == null)
				continue;
			if (found.activeInHierarchy)
				return found;
			if (inactive == null)
				inactive = found;
		}
		return inactive;
	}

	// The active objects under path (or under every root), one a line, indented, with what they show.
	public static string Dump(string path)
	{
		StringBuilder sb = new StringBuilder();
		if (string.IsNullOrEmpty(path))
		{
			foreach (GameObject root in EngineHost.GetRootGameObjects())
				if (root != null && root.activeInHierarchy)
					DumpTree(sb, root, 0);
		}
		else
		{
			GameObject go = Find(path);
			if (go == null)
				return "no object " + path + "\n";
			if (!go.activeInHierarchy)
				return path + " is not active\n";
			DumpTree(sb, go, 0);
		}
		return sb.ToString();
	}

	static void DumpTree(StringBuilder sb, GameObject go, int depth)
	{
		sb.Append(' ', depth * 2).Append(go.name);
		string shown = NGUIHost.Describe(go);
		if (shown != null)
			sb.Append("  ").Append(shown);
		UIEventListener listener = go.GetComponent<UIEventListener>();
		bool listens = listener != null && listener.onClick != null;
		if (listens && go.GetComponent<UIButton>() == null)
			sb.Append("  clickable");
		UIEventTrigger trigger = go.GetComponent<UIEventTrigger>();
		bool holds = trigger != null && (trigger.onPress.Count > 0 || trigger.onRelease.Count > 0);
		if (holds)
			sb.Append("  holdable");
		// Where to click, hold or type: the full path of buttons, listeners, triggers, inputs and toggles.
		if (listens || holds || go.GetComponent<UIButton>() != null || go.GetComponent<UIInput>() != null || go.GetComponent<UIToggle>() != null)
			sb.Append("  @ ").Append(PathOf(go));
		sb.Append('\n');
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf)
				DumpTree(sb, child.gameObject, depth + 1);
	}

	// ---- typed commands ----

	public const string Help =
		"commands: click <path> | press <path> | release <path> | type <path> <text> | dump [path] | wait <frames> | back | scene | fast on|off | quit\n" +
		"  paths are GameObject paths from a root, e.g. UIRoot/Camera/Anchor/...; dump lists the active objects;\n" +
		"  name[n] is the n-th active child of that name\n";

	// Carries out one command line; returns what to show, followed by what was reported meanwhile.
	public string Command(string line)
	{
		TextWriter notices = Notices;
		StringWriter during = new StringWriter();
		if (notices != null)
			Notices = during;
		try
		{
			string result = Run(line);
			// A wait reports what happened before saying it is over; other commands answer first.
			return line.TrimStart().StartsWith("wait", StringComparison.Ordinal) ? during + result : result + during;
		}
		finally
		{
			Notices = notices;
		}
	}

	string Run(string line)
	{
		line = (line ?? "").Trim();
		if (line.Length == 0)
			return "";
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (verb)
		{
		case "click":
		case "press":
		case "release":
			{
				// A tap, or a finger held down on the object or lifted from it.
				GameObject go = Find(rest);
				if (go == null)
					return "no object " + rest + "\n";
				if (!go.activeInHierarchy)
					return rest + " is not active\n";
				if (verb != "release")
				{
					// The finger goes down: Input.anyKeyDown holds for one frame (a tooltip open since an earlier frame
					// closes), then the object gets the touch (a tooltip it opens watches from the next frame).
					EngineHost.KeyDown();
					Step(1);
				}
				bool acted = verb == "click" ? NGUIHost.Click(go) : NGUIHost.Press(go, verb == "press");
				Step(1);
				string done = (verb == "click" ? "clicked " : verb == "press" ? "pressed " : "released ") + rest;
				return acted ? done + "\n" : done + (verb == "click" ? ": nothing handled the click\n" : ": nothing handled it\n");
			}
		case "type":
			{
				// The path ends at the first space; the text is the rest.
				int sp = rest.IndexOf(' ');
				string path = sp < 0 ? rest : rest.Substring(0, sp);
				string text = sp < 0 ? "" : rest.Substring(sp + 1);
				GameObject go = Find(path);
				if (go == null)
					return "no object " + path + "\n";
				if (!NGUIHost.Type(go, text))
					return "no active input at " + path + "\n";
				Step(1);
				return "typed \"" + text + "\" into " + path + "\n";
			}
		case "dump":
			return Dump(rest);
		case "wait":
			{
				int frames;
				if (!int.TryParse(rest, out frames) || frames < 0)
					return "wait <frames>\n";
				Step(frames);
				return "waited " + frames + " frames (" + SceneName + ")\n";
			}
		case "back":
			// The device's back button (the Escape key).
			EngineHost.KeyDown();
			EngineHost.ReleaseKey(KeyCode.Escape);
			Step(2);
			return "pressed back (" + SceneName + ")\n";
		case "scene":
			return SceneName + "\n";
		case "fast":
			if (rest != "on" && rest != "off")
				return "fast on|off\n";
			m_FastBattle = rest == "on";
			return "fast " + rest + "\n";
		case "quit":
			Application.Quit();
			EngineHost.Step(1);
			return "bye\n";
		case "help":
			return Help;
		}
		return "unknown command '" + verb + "'\n" + Help;
	}

	public void Dispose()
	{
		if (EngineHost.IsRunning)
			Application.Quit();
		// Also ends a quit the game asked for during a command (OnApplicationQuit, PlayerPrefs saved).
		EngineHost.Step(0);
		if (m_OwnServers && Servers != null)
			Servers.Stop();
		EngineHost.Reset();
	}
}
