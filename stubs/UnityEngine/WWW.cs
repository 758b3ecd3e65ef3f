// Stand-in for UnityEngine.WWW, AssetBundle, AssetBundleManifest, Hash128 and Caching. WWW fetches file:// paths and
// http(s) on the loopback host (127.0.0.1/localhost) in the background; any other host fails as unreachable.
// An AssetBundle here is the stand-in's own plain form: UTF-8 text, one bundle a line, "name<TAB>hash<TAB>dep,dep";
// its "AssetBundleManifest" asset lists those bundles; it holds no other assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly string m_Url;
		volatile bool m_Done;
		volatile bool m_Disposed;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		AssetBundle m_Bundle;

		public WWW(string url)
		{
			m_Url = url;
			Task.Run(() => Fetch(url));
		}

		/// <summary>
		/// The hash is ignored and nothing is stored, so each call downloads again. Unity's version
		/// keeps the bundle in its cache under that hash and loads it from there later.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url); }

		public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+"); }

		void Fetch(string url)
		{
			try
			{
				Uri uri;
				if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) throw new IOException("Malformed URL");
				if (uri.IsFile)
				{
					m_Bytes = File.ReadAllBytes(uri.LocalPath);
				}
				else if (uri.Scheme == "http" || uri.Scheme == "https")
				{
					if (!uri.IsLoopback) throw new IOException("Cannot resolve destination host");
					using (HttpResponseMessage r = s_Http.GetAsync(uri).GetAwaiter().GetResult())
					{
						m_Bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				else throw new IOException("Unsupported protocol");
			}
			catch (Exception ex)
			{
				m_Error = ex is FileNotFoundException || ex is DirectoryNotFoundException ? "Couldn't open file " + url : ex.Message;
				m_Bytes = new byte[0];
			}
			m_Done = true;
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_Done || m_Disposed; } }
		public float progress { get { return m_Done ? 1f : 0f; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
		public int size { get { return bytes.Length; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
				return Encoding.UTF8.GetString(b);
			}
		}
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}
		public AssetBundle assetBundle
		{
			get
			{
				if (!m_Done || m_Error != null) return null;
				if (m_Bundle == null) m_Bundle = AssetBundle.FromBytes(m_Bytes, m_Url);
				return m_Bundle;
			}
		}

		public void Dispose() { m_Disposed = true; }
	}

	public class AssetBundle : Object
	{
		internal AssetBundleManifest m_Manifest;

		internal static AssetBundle FromBytes(byte[] bytes, string url)
		{
			AssetBundle b = new AssetBundle();
			b.m_Name = url != null ? url.Substring(url.LastIndexOf('/') + 1) : "";
			b.m_Manifest = AssetBundleManifest.Parse(Encoding.UTF8.GetString(bytes));
			return b;
		}

		public Object LoadAsset(string name, Type type)
		{
			if (name == "AssetBundleManifest" && type.IsAssignableFrom(typeof(AssetBundleManifest))) return m_Manifest;
			return null;
		}
		public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return LoadAssetAsync(name, typeof(T)); }
		/// <summary>
		/// The request is already done when it returns, with its asset set and progress at 1.
		/// Unity's request finishes in a later frame.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			AssetBundleRequest r = new AssetBundleRequest();
			r.m_Asset = LoadAsset(name, type);
			r.m_Progress = 1f;
			r.m_IsDone = true;
			return r;
		}
		/// <summary>
		/// The argument is ignored and only this bundle is marked destroyed. In Unity, passing true
		/// also destroys the objects already loaded from the bundle, such as a manifest taken from
		/// it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}

	public class AssetBundleManifest : Object
	{
		readonly Dictionary<string, KeyValuePair<Hash128, string[]>> m_Bundles = new Dictionary<string, KeyValuePair<Hash128, string[]>>();
		readonly List<string> m_Order = new List<string>();

		internal static AssetBundleManifest Parse(string text)
		{
			AssetBundleManifest m = new AssetBundleManifest { m_Name = "AssetBundleManifest" };
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim('\r', ' ');
				if (line.Length == 0 || line[0] == '#') continue;
				string[] parts = line.Split('\t');
				Hash128 hash = parts.Length > 1 ? Hash128.Parse(parts[1]) : new Hash128();
				string[] deps = parts.Length > 2 && parts[2].Length > 0 ? parts[2].Split(',') : new string[0];
				if (!m.m_Bundles.ContainsKey(parts[0])) m.m_Order.Add(parts[0]);
				m.m_Bundles[parts[0]] = new KeyValuePair<Hash128, string[]>(hash, deps);
			}
			return m;
		}

		public string[] GetAllAssetBundles() { return m_Order.ToArray(); }
		public Hash128 GetAssetBundleHash(string assetBundleName)
		{
			KeyValuePair<Hash128, string[]> e;
			return m_Bundles.TryGetValue(assetBundleName, out e) ? e.Key : new Hash128();
		}
		public string[] GetDirectDependencies(string assetBundleName)
		{
			KeyValuePair<Hash128, string[]> e;
			return m_Bundles.TryGetValue(assetBundleName, out e) ? (string[])e.Value.Clone() : new string[0];
		}
		// Dependencies of dependencies too.
		public string[] GetAllDependencies(string assetBundleName)
		{
			List<string> result = new List<string>();
			Stack<string> todo = new Stack<string>(GetDirectDependencies(assetBundleName));
			while (todo.Count > 0)
			{
				string d = todo.Pop();
				if (d == assetBundleName || result.Contains(d)) continue;
				result.Add(d);
				foreach (string dd in GetDirectDependencies(d)) todo.Push(dd);
			}
			return result.ToArray();
		}
	}

	public struct Hash128
	{
		readonly string m_Text;

		Hash128(string text) { m_Text = text; }

		public static Hash128 Parse(string hashString) { return new Hash128(hashString); }
		public override string ToString() { return m_Text ?? "00000000000000000000000000000000"; }
		public override bool Equals(object obj) { return obj is Hash128 h && h.ToString() == ToString(); }
		public override int GetHashCode() { return ToString().GetHashCode(); }
		public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
		public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
	}

	// Nothing is cached on disk: every version counts as not cached.
	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, Hash128 hash) { return false; }
	}
}
