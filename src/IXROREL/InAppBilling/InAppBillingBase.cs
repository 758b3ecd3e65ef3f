/*
 * Shared state and logic for billing backends. LoadIABSetting builds the product list from the
 * game's cash market data and keeps its order, so the slot indices callers use are positions in
 * that data. Price data arrives later as a JSON object through InAppRequest, which also marks the
 * shop ready. GetPriceInfo then reads a product's entry by its store ID. Subclasses supply
 * initialization, purchase and the remaining native callbacks, and the JsonConvert helpers turn
 * missing keys into empty strings or zero.
 */
using UnityEngine;
using System.Collections.Generic;

using LitJson;

namespace IXROREL.InAppBilling
{
    public abstract class InAppBillingBase
    {
        #region Member Fields

        protected List<MarketProduct> _ProductList;
        protected MarketInfo _MarketInfo;

        /// <summary>
        /// Parsed result of the last InAppRequest, keyed by store product ID; it is null until one
        /// arrives.
        /// </summary>
        protected JsonData _ProductInfo;

        protected bool _shopReady;
        public bool IsShopReady { get { return _shopReady; } }

        #endregion Member Fields

        #region Initializaiton/Destruction Functions

        public abstract void Init();

        #endregion Initializaiton/Destruction Functions

        #region Main SDK Functions

        public abstract void RequestProductInfo();
        /// <summary>
        /// The shop counts as ready once any parse result is non-null; this class only ever sets
        /// the flag to true.
        /// </summary>
        public virtual void InAppRequest(string result)
        {
            Debug.LogFormat("[IABManager::InAppRequest] result:'{0}'", result);
            _ProductInfo = JsonMapper.ToObject(result);
            if( _ProductInfo != null )
            {
                _shopReady = true;
            }
        }

        public abstract void PurchaseProduct(string productID, string payload);

        public virtual void ConsumeProduct(string productID)
        {
            Debug.Log("[IABManager] ConsumeProudct Called.");
        }

        /// <summary>
        /// Reverse of GetProductName: returns the PID of the first product whose store ID equals
        /// sku, or -1 when none does. LoadIABSetting must have run first, since the list is null
        /// before that.
        /// </summary>
        public virtual int GetProductPID(string sku)
        {
            Debug.Log("[IABManager] GetProductPID Called.");
            MarketProduct product = _ProductList.Find(x => x.ID == sku);

            return product != null ? product.PID : -1;
        }

        #endregion Main SDK Functions

        #region Destruction Functions

        /// <summary>
        /// Empties the list in place, so anything still holding the reference returned by
        /// GetProduct sees an empty list.
        /// </summary>
        public virtual void OnDestroy()
        {
            if (_ProductList != null)
                _ProductList.Clear();

            _MarketInfo = null;
            _ProductInfo = null;
        }
        #endregion Destruction Functions

        #region Load Settings

        protected virtual void LoadIABSetting()
        {
            Debug.Log("[IABManasger] +LoadIABSettings");

            // _MarketInfo gets only its default values; nothing in this method fills it further.
            _MarketInfo = new MarketInfo();
            _ProductList = new List<MarketProduct>();

            int iSize = Info_Manager.instance.Market.lstCashMarketData.Count;
            for( int i = 0 ; i < iSize ; ++i )
            {
                MarketProduct product   = new MarketProduct();
                // PID and store ID come from the same market entry, so each pair stays matched.
                product.PID             = Info_Manager.instance.Market.lstCashMarketData[i].iPID;
                product.ID              = Info_Manager.instance.Market.lstCashMarketData[i].strMarketCode;

                _ProductList.Add( product );
            }

            Debug.Log("[IABManasger] -LoadIABSettings");
        }
        
        #endregion

        #region Utility

        /// <summary>
        /// Produces a JSON array of store IDs in list order; for example, two products give
        /// ["a","b"].
        /// </summary>
        protected virtual string GetProductListToJson()
        {
            JsonData JsonProductList = new JsonData();

            // Product List Json
            if( _ProductList != null )
            {
                Debug.LogFormat("RequestProductInfo:: productlist count:'{0}'", _ProductList.Count);
                for (int i = 0; i < _ProductList.Count; ++i)
                {
                    Debug.LogFormat("RequestProductInfo:: productlist Id:'{0}'", _ProductList[i].ID);
                    JsonProductList.Add(_ProductList[i].ID);
                }
            }

            return JsonProductList.ToJson();
        }

        public virtual List<MarketProduct> GetProduct()
        {
            return _ProductList;
        }
                // PID 존재 유무 판단
        public bool IsExistProduct(int productPID)
        {
            // True when any product has this PID; the list must already be loaded.
            return _ProductList.FindIndex((item) => { return item.PID == productPID; }) == -1 ? false : true;
        }

        public virtual string GetPriceInfo(string productID)
        {
            return JsonConvertToString(_ProductInfo, productID);
        }

        protected string JsonConvertToString(JsonData jsondata, string key)
        {
            if (jsondata == null)
                return string.Empty;

            // A missing key gives an empty string; for example, key "x" in {"y":1} returns "".
            return jsondata.Keys.Contains(key) ? jsondata[key].ToString() : string.Empty;
        }
        protected long JsonConvertToLong(JsonData jsondata, string key)
        {
            if (jsondata == null)
                return 0;

            string strVal = JsonConvertToString(jsondata, key);
            // Empty text maps to 0; for example, "42" gives 42, while non-numeric text makes
            // Convert.ToInt64 throw a FormatException.
            return string.IsNullOrEmpty(strVal) ? 0 : System.Convert.ToInt64(strVal);
        }
        protected int JsonConvertToInt(JsonData jsondata, string key)
        {
            if (jsondata == null)
                return 0;

            string strVal = JsonConvertToString(jsondata, key);
            // Same as JsonConvertToLong but 32-bit, so a value above Int32.MaxValue makes the
            // conversion throw an OverflowException.
            return string.IsNullOrEmpty(strVal) ? 0 : System.Convert.ToInt32(strVal);
        }
        #endregion Utility

        #region Native Callback Implement
        public abstract void InitComplete(string result);
        public abstract void InAppComplete(string result);
        public abstract void InAppRestore(string result);
        public abstract void InAppFailed(string result);
        public abstract void SendBillingStepLog(string result);
        #endregion Native Callback Implement

        protected readonly string ProductID    = "ProductID";
        protected readonly string BILLING_STEP = "BillingStep";
        protected readonly string ERROR_CODE   = "ErrorCode";

    }
}
