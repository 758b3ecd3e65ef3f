/*
 * One slot in the reward list. It shows a card or item image with a quantity label. Pressing the
 * slot shows the item info popup, and releasing it closes that popup.
 */
using UnityEngine;

public class UI_RewardInfo_RewardSlot : CachingMonoBehaviour
{
    [SerializeField]
    private SRCardObjectCreator _itemObject;

    [SerializeField]
    private UILabel Label_Qty;

    UI_RewardInfo_Popup.SRewardInfo sRewardInfo;

    protected override void OnDestroy()
    {
        _itemObject = null;
        Label_Qty = null;

        base.OnDestroy();
    }

    public void SetReward(UI_RewardInfo_Popup.SRewardInfo sReward)
    {
        SetActive(true);

        bool bUseCard = sReward.bIsCard;
        // A card reward is drawn as a character card, and anything else as an item.
        _itemObject.SetCardData((true == bUseCard ? SRCardObject.ECARD_TYPE.CHAR : SRCardObject.ECARD_TYPE.ITEM), sReward.iPID);

        this.sRewardInfo = sReward;

        // The quantity label is always shown for items. For cards it is shown only when the
        // quantity is above zero, so a card with quantity 0 has no label.
        bool bUseLabel = (false == bUseCard || 0 < sReward.iQty);
        Label_Qty.SetActive(bUseLabel);
        if (true == bUseLabel)
            Label_Qty.text = string.Format("X{0}", Util.ConvNumberToStringWithComma(sReward.iQty));
    }

    #region UI_CallBack

    public void OnPressItem()
    {
        UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
        popup.SetItemInfo(sRewardInfo.iPID);
        
        
        // The info popup is placed from the slot's world position with a fixed offset of (-200,
        // 150).
        popup.SetPosition_World(cachingTR.position, new Vector3(-200f, 150f));
    }

    public void OnReleaseItem()
    {
        UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;

        // Closes the popup only when it is currently shown.
        if (popup.activeSelf)
        {
            popup.ClosePopup();
        }
    }
    #endregion
}
