/*
 * Shows one reward as a card with a quantity label and, while the card is pressed, an item info
 * popup. SetRewardItem fills the card and remembers its id for OnPressItem, and OnReleaseItem
 * closes the popup.
 */
using UnityEngine;

public class UI_Event_Reward : CachingMonoBehaviour
{
    [SerializeField] private SRCardObjectCreator itemCard = null;
    [SerializeField] private UILabel Label_Qty = null;

    private int iItem_PID;

    // CView Life Cycle
    #region [Destroy]
    protected override void OnDestroy()
    {
        itemCard = null;
        Label_Qty = null;

        base.OnDestroy();
    }
    #endregion

    public void SetRewardItem(ref SRNet.SEvent_Reward_Value rewardData)
    {
        // An id of 0 means an empty reward slot, so the card is hidden.
        if(rewardData.iPID == 0)
        {
            SetActive(false);
            return;
        }

        // Item rewards get an ITEM card and a quantity label; every other type gets a CHAR card
        // and no quantity.
        bool isItem = rewardData.byObj_Type == (byte)SRNet.SEvent_Reward_Value.EREWARD_TYPE.ITEM;

        itemCard.SetCardData(isItem ? SRCardObject.ECARD_TYPE.ITEM : SRCardObject.ECARD_TYPE.CHAR, rewardData.iPID, 0L, true);
        Label_Qty.text = isItem ? string.Format("X{0}", Util.ConvNumberToStringWithComma(rewardData.iQty))
                                : string.Empty;

        iItem_PID = rewardData.iPID;

        Label_Qty.SetActive(isItem);
        SetActive(true);
    }

    public void OnPressItem()
    {
        UI_ItemInfoPopup info = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
        info.SetItemInfo(iItem_PID, false);
        // The popup is placed at the card's world position with a fixed offset.
        info.SetPosition_World(cachingTR.position, new Vector3(-200, 100));
    }

    public void OnReleaseItem()
    {
        UI_ItemInfoPopup info = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;

        // Closes only if the popup is still open.
        if (info.activeSelf)
            info.ClosePopup();
    }
}
