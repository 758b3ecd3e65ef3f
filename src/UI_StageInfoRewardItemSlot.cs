/*
 * One reward slot that shows the icon for an item PID and hides itself when the PID is not
 * positive or the item is unknown. While the slot is pressed it shows the item info popup beside
 * it, and release closes that popup.
 */
using UnityEngine;

public class UI_StageInfoRewardItemSlot : CachingMonoBehaviour
{
	[SerializeField] UITexture Tex_Item;
	[SerializeField] UITexture Tex_Frame;
	[SerializeField] UISprite Sprite_Type;
	
	[SerializeField] UILabel Label_PID;

	int _iItemPID;

	void Awake()
	{
		Label_PID.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Type = null;
		Label_PID = null;
		
		base.OnDestroy();
	}
	
	public void SetData(int pid)
	{
		_iItemPID = pid;

		Info_Item.Master_Item pItem;

		if (_iItemPID > 0 && Info_Manager.instance.Item.TryGetItem(_iItemPID, out pItem))
		{
			SetActive(true);
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, pItem, null, Sprite_Type);
		}
		else
		{
			SetActive(false);
		}
	}
	
	public void OnItemSlotPress()
	{
		UI_ItemInfoPopup itemPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		
		itemPopup.SetItemInfo(_iItemPID, true);

		// The popup is placed relative to this slot's world position with the given offset.
		itemPopup.SetPosition_World(cachingTR.position, new Vector3(200.0f, 150.0f));
	}

	public void OnItemSlotRelease()
	{
		UI_ItemInfoPopup itemPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		
		if (itemPopup.activeSelf)
		{
			itemPopup.ClosePopup();
		}
	}
}
