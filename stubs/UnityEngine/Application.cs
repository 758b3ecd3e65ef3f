// Stand-in for UnityEngine.Application, RuntimePlatform and the related enums: settings taken from EngineHost,
// folders under EngineHost.DataPath, log callbacks raised by Debug, OpenURL logged and Quit ending the frame loop.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static bool s_IsDebugBuild = true;
		internal static bool s_LogToConsole = true;
		static LogCallback s_Registered;
		static int s_InLog;

		public static event LogCallback logMessageReceived;

		public static void RegisterLogCallback(LogCallback handler) { s_Registered = handler; }

		internal static bool HasLogHandlers { get { return s_Registered != null || logMessageReceived != null; } }

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			// A handler that logs again is not re-entered.
			if (s_InLog > 0) return;
			s_InLog++;
			try
			{
				if (s_Registered != null) s_Registered(condition, stackTrace, type);
				LogCallback e = logMessageReceived;
				if (e != null) e(condition, stackTrace, type);
			}
			catch (Exception ex)
			{
				if (s_LogToConsole) Console.Error.WriteLine("Exception in a log callback: " + ex);
			}
			finally
			{
				s_InLog--;
			}
		}

		internal static void ResetHandlers()
		{
			s_Registered = null;
			logMessageReceived = null;
		}

		public static RuntimePlatform platform { get { return EngineHost.Platform; } }
		public static bool isPlaying { get { return true; } }
		public static string version { get { return EngineHost.Version; } }
		public static string unityVersion { get { return "5.6.0f3"; } }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Always reports a local network here, whatever the real connection; Unity reports the
		/// device's actual reachability.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		static string Folder(string sub)
		{
			string root = EngineHost.DataPath ?? Path.Combine(AppContext.BaseDirectory, "UserData");
			string path = Path.Combine(root, sub).Replace('\\', '/');
			Directory.CreateDirectory(path);
			return path;
		}
		public static string dataPath { get { return Folder("Data"); } }
		public static string persistentDataPath { get { return Folder("Persistent"); } }
		public static string temporaryCachePath { get { return Folder("Cache"); } }
		public static string streamingAssetsPath { get { return Folder("Data/StreamingAssets"); } }

		/// <summary>
		/// Only logs the address here; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.s_QuitRequested = true;
		}
	}

	public enum SystemLanguage
	{
		Korean = 23,
		Unknown = 42
	}
}
