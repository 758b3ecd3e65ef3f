using System;
using System.Text;
using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// PlayerPrefs whose values are stored masked: the text of the value is XORed with a stream
	/// derived from its key and saved as Base64.
	/// </summary>
	public static class EncryptPrefs
	{
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetString(key, mask(key, value.ToString()));
		}

		public static int GetInt(string key, int defaultValue)
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultValue;

			int value;
			string text = unmask(key, PlayerPrefs.GetString(key));
			return (text != null && int.TryParse(text, out value)) ? value : defaultValue;
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}

		private static string mask(string key, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			xorStream(key, bytes);
			return Convert.ToBase64String(bytes);
		}

		private static string unmask(string key, string stored)
		{
			byte[] bytes;
			try
			{
				bytes = Convert.FromBase64String(stored);
			}
			catch (FormatException)
			{
				return null;
			}
			xorStream(key, bytes);
			return Encoding.UTF8.GetString(bytes);
		}

		private static void xorStream(string key, byte[] bytes)
		{
			// FNV-1a of the key seeds an xorshift stream.
			uint x = 2166136261;
			foreach (char c in key)
			{
				x ^= c;
				x *= 16777619;
			}
			if (x == 0)
				x = 1;
			for (int i = 0; i < bytes.Length; i++)
			{
				x ^= x << 13;
				x ^= x >> 17;
				x ^= x << 5;
				bytes[i] ^= (byte)x;
			}
		}
	}
}
