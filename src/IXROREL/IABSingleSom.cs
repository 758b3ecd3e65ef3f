/*
 * Describes store products and per-store settings, and saves or loads any object as a JSON text
 * file through LitJson. A MarketProduct pairs a numeric PID with the store's string ID. MarketInfo
 * holds one settings object per store; each is created with its default identifiers, while its
 * ProductList stays null until something fills it. SaveJsonFile and LoadJsonToObject are
 * independent static helpers, so a file written by one can be read back by the other with the same
 * type.
 */
using System.Collections.Generic;
using LitJson;
using System.IO;
using UnityEngine;

namespace IXROREL
{
    /// <summary>
    /// One purchasable item: PID is the numeric key used inside the game, and ID is the string key
    /// the store knows it by.
    /// </summary>
    public class MarketProduct
    {
        public int         PID;
        public string       ID;
    }

    public class GooglePlayMarket
    {
        public List<MarketProduct> ProductList;
        public string BundleIdentifier      = "com.velrovo.rush";
        public string GoogleAPIPublicKey    = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    }
    public class AppStoreMarket
    {
        public List<MarketProduct> ProductList;
        public string BundleIdentifier = "com.zenvotor.sr";
        public string AppleID     = "123456789";
    }

    public class MarketInfo
    {
        public GooglePlayMarket     GoogleMarketInfo;
        public AppStoreMarket       AppStoreMarketInfo;

        /// <summary>
        /// Both store sections are created here, so their fields can be set without null checks;
        /// their product lists are not created.
        /// </summary>
        public MarketInfo()
        {
            GoogleMarketInfo = new GooglePlayMarket();
            AppStoreMarketInfo = new AppStoreMarket();
        }

        ~MarketInfo()
        {
            GoogleMarketInfo = null;
            AppStoreMarketInfo = null;
        }
    }

    public static class IABUtil
    {
        public const string IAB_SETTING_SAVE_PATH       = "Assets/Resources/IABSettings.txt";
        public const string IAB_SETTING_TW_SAVE_PATH    = "Assets/Resources/IABSettings_Taiwan.txt";

        /// <summary>
        /// Creates or overwrites the file at savePath; with prettyPrint false the JSON is written
        /// without indentation.
        /// </summary>
        public static void SaveJsonFile<T>(T data, string savePath, bool prettyPrint = true)
        {
            // serialize setting to string
            using (TextWriter writer = new StreamWriter(savePath))
            {
                JsonWriter jsonWriter = new JsonWriter(writer);
                jsonWriter.PrettyPrint = prettyPrint;
                JsonMapper.ToJson(data, jsonWriter);

                writer.Flush();
                writer.Close();
            }

            Debug.Log("SaveJsonFile - " + savePath);
        }

        /// <summary>
        /// Returns default(T) instead of throwing when the file is missing or unreadable or the
        /// JSON does not map to T, so reference-type results must be checked for null.
        /// </summary>
        public static T LoadJsonToObject<T>(string loadPath)
        {
            try
            {
                using (TextReader reader = new StreamReader(loadPath))
                {
                    T data = JsonMapper.ToObject<T>(reader);

                    // When the parser yields null the error is logged, but for reference types
                    // default(T) is still null.
                    if( data == null )
                    {
                        Debug.LogError("UtilFile.LoadObject( " + loadPath + " ) - failed read json data");
                        data = default(T); // set default
                    }

                    reader.Close();

                    return data;
                }
            }
            catch (System.Exception)
            {
                return default(T);
            }
        }
        
    }
}
