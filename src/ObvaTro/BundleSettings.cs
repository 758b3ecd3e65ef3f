/*
 * Reads the bundle configuration from a JSON TextAsset in Resources named after the full type
 * name, "ObvaTro.BundleSettings". When that asset is missing, defaults are used, and a
 * preDownloadCapacity of 0 is treated as 1.
 */
using UnityEngine;
using LitJson;

namespace ObvaTro
{
	public class BundleSettings
	{
		public const string ASSETBUNDLES_FOLDER = "AssetBundles";
		public string	downloadBaseUrl		= null;
		public int		preDownloadCapacity;
		public bool		loadFromStreamingAssets = false;
		public bool		downloadUrlFromServer = false;
		

		public static BundleSettings Load()
		{
			TextAsset bundleSetting = Resources.Load<TextAsset>(typeof(BundleSettings).ToString());
			if (bundleSetting == null)
			{
				return new BundleSettings();
			}
			return JsonMapper.ToObject<BundleSettings>(bundleSetting.text);
		}
	}
}
