/*
 * Shows one special package in the shop. SetProduct copies the product PID, rewards, bought flag
 * and costs from the reward entry and looks up the cash product data. It then fills up to six
 * reward card slots, the price labels and the summon point label. Press and release of a reward
 * slot open and close the item info popup. OnClickBuy stores the product in static fields on
 * Info_User and sends a billing check request.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;

using static Info_Market;
using static Info_Item;
using static Info_User;
using static Info_Map;

using static Def;
using Shared.Util;
using SRNet;


public class UI_SpecialPakage_ProductSlot : CachingMonoBehaviour
{
    [SerializeField]
    private List<SRCardObjectCreator> lstItemCard_Slot    = null;

    [SerializeField]
    private UILabel Label_SummonPoint		    = null;
	
	[SerializeField]
	private UILabel Label_Price                 = null;

    [SerializeField]
    private UILabel Label_RealPrice             = null;

    [SerializeField]
    private GameObject btnConfirmGO     = null;

    private int iProductPID = 0;

    private bool isBuy          = false;
    
    private int iValueCost_Won  = 0;

    private float fValueCost_Dollar = 0;

    private List<SReward_Value> _lstReward = null;

    private CashProduct_MasterData productData      = null;

	protected override void OnDestroy()
	{
        Util.ListDeleteAll(lstItemCard_Slot);

        Util.ListDeleteAll(_lstReward);

        Label_SummonPoint = null;

        Label_Price         = null;
        Label_RealPrice     = null;
        btnConfirmGO    = null;

        productData = null;

        base.OnDestroy();
    }

    public void SetProduct(TBM_Reward productInfo)
    {
        iProductPID = productInfo.iBM_PID;

        _lstReward = productInfo.lst_Reward;

        isBuy               = productInfo.byIsBuy == 1;
        iValueCost_Won      = productInfo.iValueCost_Won;
        fValueCost_Dollar   = productInfo.fValueCost_Dollar;

        // productData is later used without a null check, so iProductPID must exist in the
        // market's cash product data.
        productData = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(iProductPID);

        SetItemList();
        SetPrice();

        Label_SummonPoint.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash36"), Util.ConvNumberToStringWithComma(productData.iVipBns));
    }

    private void SetItemList()
    {
        // Exactly six slots are handled, so lstItemCard_Slot needs at least six entries. A slot is
        // shown only when a reward exists at its index and that reward's PID is not 0. For
        // example, with four rewards where the third has PID 0, slots 0, 1 and 3 are shown.
        for (int i = 0; i < 6; ++i)
        {
            bool IsActive = _lstReward.Count > i;
            if (IsActive)
            {
                lstItemCard_Slot[i].SetCardData
                (
                    SRCardObject.ECARD_TYPE.ITEM
                    , _lstReward[i].iItemPID
                    , 0
                    , true
                );

                Transform trSocket = lstItemCard_Slot[i].transform;
                // Each slot is expected to have a child named "Label_Qty".
                UILabel Label_Qty = trSocket.FindChild("Label_Qty").GetComponent<UILabel>();
                Label_Qty.text = string.Format("x{0}", Util.ConvNumberToStringWithComma(_lstReward[i].iQty));

                IsActive = _lstReward[i].iItemPID != 0;
            }

            lstItemCard_Slot[i].SetActive(IsActive);
        }
    }

    private void SetPrice()
    {
        string strPrice = string.Empty;
        string strPrice_Won = string.Empty;

        //달러값
        var sb_CashPrice = new System.Text.StringBuilder();
        sb_CashPrice.Append(Util.ConvNumberToStringWithComma(productData.fPrice_Cash_USD));
        sb_CashPrice.Append("$");

        // The real-price label uses the dollar cost from the reward entry, formatted with commas
        // and a "$" suffix.
        strPrice_Won = Util.ConvNumberToStringWithComma(fValueCost_Dollar) + "$";

        string UnityIAPPriceString = MonoSingleton<IXROREL.InAppBilling.IABManager>.instance.GetPriceInfo_PID(productData.iPID);

        sb_CashPrice.Remove(0, sb_CashPrice.Length);
        // Falls back to the literal "Buy" when the billing manager returns no price string for
        // this PID.
        if (string.IsNullOrEmpty(UnityIAPPriceString))
        {
            sb_CashPrice.Append("Buy");
        }
        else
        {
            sb_CashPrice.Append(UnityIAPPriceString);
        }

        // A bought package hides the buy button and shows the Shop28 text in place of a price.
        if (isBuy)
        {
            btnConfirmGO.SetActive(false);
            strPrice = MonoSingleton<Info_Manager>.instance.String.GetString("Shop28");
        }
        else
        {
            btnConfirmGO.SetActive(true);
            strPrice = sb_CashPrice.ToString();
        }

        Label_Price.text = strPrice;
        Label_RealPrice.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop44"), strPrice_Won);
    }

    /// <summary>
    /// The button's visual state and isEnabled are set together, so it looks disabled exactly when
    /// it cannot be clicked.
    /// </summary>
    public void SetButtonState(bool enable)
    {
        var buttonCom = btnConfirmGO.GetComponent<UIButton>();

        if (enable)
        {
            buttonCom.SetState(UIButtonColor.State.Normal, true);
        }
        else
        {
            buttonCom.SetState(UIButtonColor.State.Disabled, true);
        }

        buttonCom.isEnabled = enable;
    }

    public void OnItemSlotPress(GameObject go)
    {
        // The slot index is read from the last character of the name and is one-based: a slot
        // named "...3" shows reward index 2.
        int idx = int.Parse(go.name.Substring(go.name.Length - 1));

        var popup_Manager = MonoSingleton<UI_PopupManager>.instance;
        var itemInfoPopup = popup_Manager.Popup_ItemInfo;

        itemInfoPopup.SetItemInfo(_lstReward[idx - 1].iItemPID, false);
        itemInfoPopup.SetPosition_World(go.transform.position, new Vector3(-200, 150, 0));
    }

    public void OnItemSlotRelease()
    {
        var popup_Manager = MonoSingleton<UI_PopupManager>.instance;
        var itemInfoPopup = popup_Manager.Popup_ItemInfo;

        // Closed only when it is active, so a release without an earlier press does nothing.
        if (itemInfoPopup.activeSelf)
        {
            itemInfoPopup.ClosePopup();
        }
    }

    public void OnClickBuy()
    {
        // The product PID goes into a static field and the slot index is reset to 0 before the
        // billing check is sent.
        Info_User.BuyCashPID = iProductPID;
        Info_User.SlotIndex = 0;

        Singleton<NetManager_GS>.instance.Send_Req_Billing_Check
        (
            iProductPID,
            MonoSingleton<Info_Manager>.instance.Market.lBMEventUID
        );
    }
}
