/*
 * Single persistent entry point for in-app billing that forwards every call to one
 * InAppBillingBase backend. Init must run first. It creates the backend, loads its product list
 * and sets the static isInitialized flag, so later Init calls do not replace the backend.
 * Purchases and prices are addressed either by slot index, which is the position in the backend's
 * product list, or by PID, which is searched for in that list. The string-taking callback methods
 * receive results from native code and pass them straight to the backend, whose InAppRequest is
 * what marks the shop as ready.
 */
using UnityEngine;
using System.Collections.Generic;

namespace IXROREL.InAppBilling
{
    public class IABManager : MonoSingleton<IABManager>
    {
        public static bool isInitialized = false;
        private InAppBillingBase _IABBase;
        #region Update Cache Info

        private Dictionary<int, string> productInfo;
        #endregion

        #region Initializaiton/Destruction Functions

        public override void Init()
        {
            Debug.Log("[IABManager] +Init Start");

            // Keeps the object across scene loads even when the backend already exists.
            DontDestroyOnLoad(this);
            if (isInitialized == false)
            {
                // The backend created here is always the editor implementation, whatever the
                // platform.
                _IABBase = new IABUnityEditor();
                _IABBase.Init();
                isInitialized = true;
            }

            Debug.Log("[IABManager] -Init End");
        }
        /// <summary>
        /// Clears the PID-to-ID cache and the static flag, so a later Init builds a fresh backend
        /// and GetProductName rebuilds its cache.
        /// </summary>
        protected override void OnDestroy()
        {
            if( productInfo != null )
            {
                productInfo.Clear();
                productInfo = null;
            }

            isInitialized = false;
        }

        #endregion Initializaiton/Destruction Functions

        #region Billing SDK Functions
        private List<MarketProduct> GetProduct()
        {
            return _IABBase.GetProduct();
        }

        // PID 존재 유무 판단
        public bool IsExistProduct(int iPID)
        {
            return _IABBase.IsExistProduct(iPID);
        }

        public void RequestProductInfo()
        {
            _IABBase.RequestProductInfo();
        }

        public void PurchaseProduct( int slotIndex, string payload)
        {
            // slotIndex must be below the product count, otherwise the list indexer throws.
            string productID = GetProduct()[slotIndex].ID;

            Debug.LogFormat("[IABManager] GetPriceInfo:: productID:'{0}'", productID);
            _IABBase.PurchaseProduct( productID, payload );
        }
 
        public void PurchaseProduct_PID(int iPID, string payload)
        {
            // Goes through TaiwanSDKManager with only the PID; payload is not forwarded.
            TaiwanSDKManager.instance.TeldeTraPay(iPID);
        }

        public string GetPriceInfo( int slotIndex )
        {
            List<MarketProduct> products = GetProduct();
            // Out-of-range slots give an empty string; for example, slot 3 with three products
            // returns "".
            if (products == null || products.Count == 0 || slotIndex >= products.Count)
                return string.Empty;

            string productID = products[slotIndex].ID;
            Debug.LogFormat("[IABManager] GetPriceInfo:: productID:'{0}'", productID);

            return _IABBase.GetPriceInfo( productID );
        }
        public string GetPriceInfo_PID(int iPID)
        {   
            List<MarketProduct> products = GetProduct();
            if (products == null || products.Count == 0)
                return string.Empty;

            // Finds the first product with this PID; for example, PID 1002 in the list [1001,
            // 1002] gives index 1, and that entry's ID is then priced.
            int index = products.FindIndex((item) => { return item.PID == iPID; });
            if (index == -1)
                return string.Empty;

            string productID = products[index].ID;
            Debug.LogFormat("[IABManager] GetPriceInfo:: productID:'{0}'", productID);

            return _IABBase.GetPriceInfo(productID);
        }
        public bool GetShopReady()
        {
            return _IABBase.IsShopReady;
        }
        public void ConsumeProduct(int pid)
        {
            _IABBase.ConsumeProduct( GetProductName(pid) );
        }
        public string GetProductName(int pid)
        {
            string name = string.Empty;

            // The cache is built once from the product list as it stands at the first call, so
            // later changes to that list are not seen. A duplicate PID makes Add throw.
            if( productInfo == null )
            {
                productInfo = new Dictionary<int, string>();

                int iSize = _IABBase.GetProduct().Count;
                for( int i = 0 ; i < iSize ; ++i )
                {
                    productInfo.Add( _IABBase.GetProduct()[i].PID, _IABBase.GetProduct()[i].ID );
                }
            }

            // Unknown PIDs return an empty name, which ConsumeProduct passes to the backend as it
            // is.
            if (productInfo.ContainsKey(pid))
            {
                name = productInfo[pid];
            }

            return name;
        }

        #endregion Billing SDK Functions

        #region Native Callback

        public void InitComplete( string result )
        {
            _IABBase.InitComplete(result);
        }
        public void InAppRequest( string result )
        {
            _IABBase.InAppRequest(result);
        }
        public void InAppComplete( string result )
        {
            _IABBase.InAppComplete(result);
        }
        public void InAppRestore( string result )
        {
            _IABBase.InAppRestore(result);
        }
        public void InAppFailed( string result )
        {
            _IABBase.InAppFailed(result);
        }

        public void NativeLog( string msg )
        {
            Debug.Log( msg );
        }

        public void SendBillingStepLog( string result )
        {
            _IABBase.SendBillingStepLog(result);
        }
        #endregion Native Callback
    }
}
