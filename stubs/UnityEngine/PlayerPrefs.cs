// Stand-in for UnityEngine.PlayerPrefs: key/value settings kept in the file PlayerPrefs.txt under EngineHost.DataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		static string FilePath
		{
			get
			{
				string root = EngineHost.DataPath ?? Path.Combine(AppContext.BaseDirectory, "UserData");
				return Path.Combine(root, "PlayerPrefs.txt");
			}
		}

		internal static void Unload() { s_Values = null; }

		// One line a key: type letter, key and value, tab separated and escaped.
		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				string path = FilePath;
				if (!File.Exists(path)) return s_Values;
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3) continue;
					string key = Uri.UnescapeDataString(parts[1]);
					string value = Uri.UnescapeDataString(parts[2]);
					switch (parts[0])
					{
						case "i": s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
						case "f": s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
						default: s_Values[key] = value; break;
					}
				}
				return s_Values;
			}
		}

		public static void Save()
		{
			// Unlike Unity, which also writes unsaved preferences when the application quits,
			// values reach the file only through this call, and when nothing was read or set since
			// start or Unload the file is left as it was.
			if (s_Values == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "i" : (kv.Value is float ? "f" : "s");
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
			}
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}
}
