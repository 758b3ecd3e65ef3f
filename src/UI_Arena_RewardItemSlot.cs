/*
 * Shows one reward item's icon and quantity and remembers its PID. Press opens the shared item
 * info popup for that PID, and release closes it, so holding the slot previews the item.
 */
using UnityEngine;

public class UI_Arena_RewardItemSlot : CachingMonoBehaviour
{
	[SerializeField] private UITexture Texture_Item;
	[SerializeField] private UILabel Label_Count;
	
	/// <summary>
	/// Set by SetRewardItemSlot and read by OnPressItem; it stays 0 until a reward is assigned.
	/// </summary>
	private int iItemPID = 0;

    #region DEFAULT METHOD.

    protected override void OnDestroy()
    {
        Texture_Item = null;
        Label_Count = null;

        base.OnDestroy();
    }

    #endregion

    /// <summary>
    /// 지급아이템 Slot UI 갱신.
    /// </summary>
    public void SetRewardItemSlot(int _iItemPID, int iDeltaQty)
	{
        SetActive(true);

		iItemPID = _iItemPID;
		IconUtil.SetItemIcon(Texture_Item, null, iItemPID);
		Util.SetLabelTextAsSortOfMoney(Label_Count, iDeltaQty);
    }

    #region CALLBACK METHOD.

    // 자세한 아이템 정보는, [롱터치]에 표시토록 합니다.
    public void OnPressItem()
	{
		UI_ItemInfoPopup itemInfo = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		itemInfo.SetItemInfo(iItemPID, false);
		// The popup is placed at this slot's world position shifted by a fixed offset.
		itemInfo.SetPosition_World(this.cachingTR.position, new Vector3(-200f, 150f));
	}

	public void OnReleaseItem()
	{
		UI_ItemInfoPopup itemInfo = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		// Release closes the popup only while it is showing.
		if( itemInfo.activeSelf )
		{
			itemInfo.ClosePopup();
		}
	}


    #endregion
}
