// Stand-in for UnityEngine.Resources and TextAsset: assets come from the folder EngineHost.ResourcesPath. Text assets
// are files (.bytes, .txt, .json, .csv); a prefab is built by the builder EngineHost.RegisterPrefab registered for its
// path, else it is a blank template GameObject; textures, sounds and the like are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public string text
		{
			get
			{
				// A UTF-8 byte order mark is not part of the text.
				if (m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF)
					return Encoding.UTF8.GetString(m_Bytes, 3, m_Bytes.Length - 3);
				return Encoding.UTF8.GetString(m_Bytes);
			}
		}
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] s_TextExtensions = { ".bytes", ".txt", ".json", ".csv", ".xml" };
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		internal static string Root { get { return EngineHost.ResourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static void Clear() { s_Cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached != null) return cached;
			Object result = LoadNew(path, type);
			if (result != null) s_Cache[key] = result;
			return result;
		}

		static Object LoadNew(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindTextFile(path);
				if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
				if (type == typeof(TextAsset)) return null;
			}
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = EngineHost.BuildPrefab(path, name);
				if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
				return prefab.GetComponent(type);
			}
			if (typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			// Art and sound are not here: a blank object of the asked type stands in.
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = name;
			return placeholder;
		}

		// Resource names match regardless of case, as in the engine.
		static string FindTextFile(string path)
		{
			string basePath = Path.Combine(Root, path);
			foreach (string ext in s_TextExtensions)
				if (File.Exists(basePath + ext)) return basePath + ext;
			string dir = Root;
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length - 1; i++)
			{
				if (!Directory.Exists(dir)) return null;
				string next = null;
				foreach (string d in Directory.GetDirectories(dir))
					if (string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) { next = d; break; }
				if (next == null) return null;
				dir = next;
			}
			if (!Directory.Exists(dir)) return null;
			string name = parts[parts.Length - 1];
			foreach (string ext in s_TextExtensions)
				foreach (string f in Directory.GetFiles(dir))
					if (string.Equals(Path.GetFileName(f), name + ext, StringComparison.OrdinalIgnoreCase)) return f;
			return null;
		}

		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all = LoadAll(path, typeof(T));
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
			return result;
		}
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return list.ToArray();
			List<string> names = new List<string>();
			foreach (string f in Directory.GetFiles(dir))
			{
				string n = Path.GetFileNameWithoutExtension(f);
				if (!names.Contains(n)) names.Add(n);
			}
			names.Sort(StringComparer.Ordinal);
			foreach (string n in names)
			{
				Object o = Load(path.TrimEnd('/') + "/" + n, systemTypeInstance);
				if (o != null && systemTypeInstance.IsInstanceOfType(o)) list.Add(o);
			}
			return list.ToArray();
		}

		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest();
			// The load is done before this returns, so isDone is already true, unlike Unity, where
			// the request completes on a later frame.
			r.m_Asset = Load(path, type);
			r.m_Progress = 1f;
			r.m_IsDone = true;
			return r;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Nothing is unloaded; the operation is finished at once.
			AsyncOperation op = new AsyncOperation();
			op.m_Progress = 1f;
			op.m_IsDone = true;
			return op;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			// Only the cache entry is dropped and the object itself stays usable, whereas Unity
			// frees the asset's memory.
			foreach (KeyValuePair<string, Object> kv in new List<KeyValuePair<string, Object>>(s_Cache))
				if (ReferenceEquals(kv.Value, assetToUnload)) s_Cache.Remove(kv.Key);
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> list = new List<Object>(Engine.FindObjects(type, true, false));
			foreach (Object o in s_Cache.Values)
				if (o != null && type.IsInstanceOfType(o) && !list.Contains(o)) list.Add(o);
			return list.ToArray();
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}
}
