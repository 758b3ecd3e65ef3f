// Stand-in for UnityEngine's device and settings classes (Input, Screen, SystemInfo, QualitySettings, Profiler...):
// plain values; no buttons are pressed, and a key goes down or is released only when the host says so (EngineHost.KeyDown,
// EngineHost.ReleaseKey).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool anyKeyDown { get { return s_AnyKeyDown; } }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

		// Keys released since the last frame; GetKeyUp sees them during one frame.
		static readonly List<KeyCode> s_KeysReleased = new List<KeyCode>();
		static readonly List<KeyCode> s_KeysUp = new List<KeyCode>();
		// A touch began or a key went down since the last frame; anyKeyDown sees it during one frame.
		static bool s_KeyWentDown, s_AnyKeyDown;

		internal static void KeyDown()
		{
			lock (s_KeysReleased) s_KeyWentDown = true;
		}

		internal static void ReleaseKey(KeyCode key)
		{
			lock (s_KeysReleased) s_KeysReleased.Add(key);
		}

		internal static void BeginFrame()
		{
			s_KeysUp.Clear();
			lock (s_KeysReleased)
			{
				s_KeysUp.AddRange(s_KeysReleased);
				s_KeysReleased.Clear();
				s_AnyKeyDown = s_KeyWentDown;
				s_KeyWentDown = false;
			}
		}

		internal static void Reset()
		{
			s_KeysUp.Clear();
			s_AnyKeyDown = s_KeyWentDown = false;
			lock (s_KeysReleased) s_KeysReleased.Clear();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Device"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Profiler
	{
		// Textures report their pixel storage; other objects a small fixed size.
		public static int GetRuntimeMemorySize(Object o)
		{
			Texture t = o as Texture;
			if (t != null) return Math.Max(0, t.width * t.height * 4);
			return o != null ? 64 : 0;
		}
	}
}
