/*
 * Fills one chest-result slot with an item reward. Init from the base class resets the card view
 * and cover first, and a negative item ID then hides the slot. Otherwise it shows at most one
 * highlight effect and writes the quantity and the localized item name. It then draws the card
 * object with evolution 0 and no summon-stone flag.
 */
using UnityEngine;
using System;
using BrisanixProtobuf;

public class UI_ChestResult_Item : UI_ChestResult_RewardBase
{
    [SerializeField]
    private UILabel Label_Name;
    [SerializeField]
    private UILabel Label_Qty;

    [SerializeField]
    private GameObject _efxRareItem;
    [SerializeField]
    private GameObject _efxCardItem;

    protected override void OnDestroy()
    {
        Label_Qty = null;
        Label_Name = null;

        _efxRareItem = null;
        _efxCardItem = null;

        base.OnDestroy();
    }

    public void SetRewardItem(int iPID, int iQty, bool bRareItem, bool bFromCard, string strColorBB)
    {
        Init();
        bool bActive2 = iPID >= 0;
        this.SetActive(bActive2);
        if (!bActive2) return;

        // When bRareItem and bFromCard are both true, only the rare effect is shown.
        bool bActive0 = false;
        bool bActive1 = false;
        if (bRareItem)
        {
            bActive0 = bRareItem;
        }
        else if (bFromCard)
        {
            bActive1 = bFromCard;
        }

        _efxRareItem.SetActive(bActive0);
        _efxCardItem.SetActive(bActive1);

        Label_Qty.text = string.Format("{0}{1}[FFFFFF]{2}", strColorBB, iQty, MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));

        // An item ID that is not found clears the name label, so no old name is left in it.
        string sName = string.Empty;
        Info_Item.Master_Item kMItem = null;
        if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iPID, out kMItem))
        {
            sName = MonoSingleton<Info_Manager>.instance.String.GetString(kMItem.Name);
        }
        Label_Name.text = sName;
        this.SetCardObject(iPID, 0, false);
    }
}
