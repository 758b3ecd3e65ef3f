using System.Collections.Generic;
using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// Loads assets out of the downloaded bundles once BundleManager is initialized. An asset
	/// path "Dir/Sub/Name.ext" is looked up in the bundle named after its folder in lower case
	/// ("dir/sub"); with no such bundle LoadAsset returns null and the caller falls back to
	/// Resources. Each loaded asset is held as a ManagedAsset, so the current MemoryScope can
	/// unload it and release its bundle.
	/// </summary>
	public static class AssetManager
	{
		public enum STATUS
		{
			NONE,
			INITIALIZED,
			ERROR,
		}

		/// <summary>
		/// A loaded asset and the bundle reference it keeps; releasing it gives the reference back.
		/// </summary>
		public class ManagedAsset : MemObject
		{
			private static int s_count = 0;

			/// <summary>Assets held right now.</summary>
			public static int Count { get { return s_count; } }

			private string m_bundleName;

			public ManagedAsset(string bundleName)
			{
				m_bundleName = bundleName;
			}

			public Object asset { get { return memoryObject; } }

			public void SetAsset(Object loadedAsset)
			{
				if (loadedAsset == null || objectInstanceID != 0)
					return;
				SetMemoryObject(loadedAsset);
				s_count++;
			}

			public override void Release()
			{
				s_count--;
				BundleManager.UnloadBundle(m_bundleName);
			}
		}

		private static STATUS								s_status		= STATUS.NONE;
		private static string								s_error			= string.Empty;
		private static Dictionary<string, ManagedAsset>	s_dictAsset		= new Dictionary<string, ManagedAsset>();

		public static STATUS	currentStatus	{ get { return s_status; } }
		public static string	error			{ get { return s_error; } }
		public static bool		isInitialized	{ get { return s_status == STATUS.INITIALIZED; } }
		public static bool		isError			{ get { return s_status == STATUS.ERROR; } }

		/// <summary>
		/// Needs BundleManager initialized first; otherwise the manager goes to ERROR.
		/// </summary>
		public static void InitManager()
		{
			if (s_status != STATUS.NONE)
				return;

			if (!BundleManager.isInitialized)
			{
				s_error = "AssetManager.InitManager() is failed. BundleManager is not initialized.";
				s_status = STATUS.ERROR;
				return;
			}
			s_error = string.Empty;
			s_status = STATUS.INITIALIZED;
		}

		/// <summary>
		/// Unloads every held asset and returns to NONE.
		/// </summary>
		public static void ClearManager()
		{
			foreach (ManagedAsset managed in s_dictAsset.Values)
				managed.Unload();
			s_dictAsset.Clear();
			s_error = string.Empty;
			s_status = STATUS.NONE;
		}

		public static T LoadAsset<T>(string assetPath) where T : Object
		{
			if (!isInitialized || string.IsNullOrEmpty(assetPath))
				return null;

			ManagedAsset managed;
			if (s_dictAsset.TryGetValue(assetPath, out managed) && managed.objectInstanceID != 0)
				return managed.asset as T;

			string bundleName = GetBundleName(assetPath);
			if (BundleManager.ManagedBundle.GetManagedBundle(bundleName) == null)
				return null;

			AssetBundle bundle = BundleManager.LoadBundle(bundleName);
			if (bundle == null)
				return null;

			T asset = bundle.LoadAssetAsync<T>(assetPath).asset as T;
			if (asset == null)
			{
				BundleManager.UnloadBundle(bundleName);
				return null;
			}

			if (managed == null)
			{
				managed = new ManagedAsset(bundleName);
				s_dictAsset[assetPath] = managed;
			}
			managed.SetAsset(asset);
			return asset;
		}

		private static string GetBundleName(string assetPath)
		{
			int idxSlash = assetPath.LastIndexOf('/');
			return (idxSlash > 0 ? assetPath.Substring(0, idxSlash) : assetPath).ToLowerInvariant();
		}
	}
}
