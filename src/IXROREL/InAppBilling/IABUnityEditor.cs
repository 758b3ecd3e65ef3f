/*
 * Billing backend whose only work is loading the product list: Init fills it from the game's
 * market data, and every request, purchase and native callback does nothing. Because InAppRequest
 * is overridden to do nothing, IsShopReady stays false and GetPriceInfo returns empty strings.
 */
using UnityEngine;

namespace IXROREL.InAppBilling
{
    //------------------------------------------------------------------------------------------
    public class IABUnityEditor : InAppBillingBase
    {
        #region Initializaiton/Destruction Functions
        /// <summary>
        /// This is the only step with an effect; it gives GetProduct and IsExistProduct their data.
        /// </summary>
        public override void Init()
        {
            LoadIABSetting();
        }
        #endregion Initializaiton/Destruction Functions
        public override void RequestProductInfo()
        {
        }
        public override void PurchaseProduct(string productID, string payload)
        {
            // Nothing - Not Implement
        }
        public override void InitComplete(string result)
        {
            // Nothing - Not Implement
        }
        public override void InAppRequest(string result)
        {
            // Nothing - Not Implement   
        }

        public override void InAppComplete(string result)
        {
            // Nothing - Not Implement
        }
        public override void InAppRestore(string result)
        {
            // Nothing - Not Implement
        }
        public override void InAppFailed(string result)
        {
            // Nothing - Not Implement
        }

        public override void SendBillingStepLog(string result)
        {
            // Nothing - Not Implement
        }
    }
}
