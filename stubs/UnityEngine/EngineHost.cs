// Stand-in only (no Unity counterpart): the frame loop that the host program and the tests drive in place of the engine.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Folder Resources.Load reads (default: "Resources" next to the running assembly).
		public static string ResourcesPath;
		// Folder for PlayerPrefs and Application's dataPath/persistentDataPath/temporaryCachePath (default: "UserData"
		// next to the running assembly).
		public static string DataPath;
		// What Application.platform and Application.version answer.
		public static RuntimePlatform Platform = RuntimePlatform.WindowsPlayer;
		public static string Version = "1.0.0";
		// Length of one frame in seconds (Time.unscaledDeltaTime).
		public static float FrameTime { get { return Time.s_FrameLength; } set { Time.s_FrameLength = value; } }
		// True to pace Step at FrameTime per frame of wall-clock time (for runs that talk to sockets or WWW);
		// false runs frames back to back.
		public static bool RealTime;
		// False to keep Debug output off the console (the log callbacks still run).
		public static bool LogToConsole { get { return Application.s_LogToConsole; } set { Application.s_LogToConsole = value; } }

		static long s_LastFrame;
		static readonly Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();

		// A scene by name and build index; build creates its GameObjects and components (Awake/OnEnable follow it).
		public static void RegisterScene(string name, int buildIndex, Action build)
		{
			Engine.RegisterScene(name, buildIndex, build);
		}

		// A prefab that Resources.Load(path) returns: build fills the blank template (named after the path's last part);
		// objects made with new GameObject inside build belong to the template, not to a scene. A path ending in "/*"
		// builds every path below that folder that has no builder of its own.
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			s_Prefabs[path] = build;
		}

		internal static GameObject BuildPrefab(string path, string name)
		{
			Engine.s_BuildingPrefab++;
			try
			{
				GameObject go = new GameObject(name);
				Action<GameObject> build;
				if (!s_Prefabs.TryGetValue(path, out build))
					foreach (KeyValuePair<string, Action<GameObject>> kv in s_Prefabs)
						if (kv.Key.EndsWith("/*", StringComparison.Ordinal) && path.StartsWith(kv.Key.Substring(0, kv.Key.Length - 1), StringComparison.Ordinal))
							build = kv.Value;
				if (build != null)
				{
					try { build(go); }
					catch (Exception ex) { Debug.LogException(ex); }
				}
				return go;
			}
			finally
			{
				Engine.s_BuildingPrefab--;
			}
		}

		// Loads the first scene now (its builder, then Awake/OnEnable) and starts the loop.
		public static void Start(string firstScene)
		{
			Engine.s_Running = true;
			Engine.s_QuitRequested = false;
			Engine.SceneEntry e = Engine.FindScene(firstScene);
			if (e == null)
			{
				Debug.LogError("Scene '" + firstScene + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.LoadSceneNow(e, false);
		}

		// Runs whole frames: Start, FixedUpdate, Update, coroutines, Invoke timers, LateUpdate, end-of-frame
		// coroutines, destroys, scene loads.
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames && IsRunning; i++)
			{
				if (RealTime)
				{
					long wait = s_LastFrame + (long)(FrameTime * Stopwatch.Frequency) - Stopwatch.GetTimestamp();
					if (wait > 0) Thread.Sleep((int)(wait * 1000 / Stopwatch.Frequency));
					s_LastFrame = Stopwatch.GetTimestamp();
				}
				Engine.Frame();
			}
			if (Engine.s_Running && Engine.s_QuitRequested) Engine.Shutdown();
		}

		public static bool IsRunning { get { return Engine.s_Running && !Engine.s_QuitRequested; } }

		// The root objects of the loaded scene and of DontDestroyOnLoad, in creation order (active or not).
		public static GameObject[] GetRootGameObjects() { return Engine.Roots(null).ToArray(); }

		// Sends OnApplicationPause(paused) and OnApplicationFocus(!paused) to the live scripts, as a device does.
		public static void Pause(bool paused)
		{
			Engine.SendToAll("OnApplicationPause", paused);
			Engine.SendToAll("OnApplicationFocus", !paused);
		}

		// A touch beginning or a key going down on the device: Input.anyKeyDown is true during the next frame.
		public static void KeyDown()
		{
			Input.KeyDown();
		}

		// A key released on the device (Escape is Android's back button): Input.GetKeyUp sees it during the next frame.
		public static void ReleaseKey(KeyCode key)
		{
			Input.ReleaseKey(key);
		}

		// Drops every object, scene, prefab, timer and log handler, and restarts the clocks (for tests).
		public static void Reset()
		{
			Engine.ResetState();
			Time.Reset();
			Input.Reset();
			Resources.Clear();
			PlayerPrefs.Unload();
			Application.ResetHandlers();
			s_Prefabs.Clear();
		}
	}
}
