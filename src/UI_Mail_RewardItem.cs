/*
 * One reward slot in a mail. SetRewardIcon positions it horizontally, chooses the icon by the
 * quantity field's marker values and fills the quantity label. Pressing the slot opens the item
 * info popup for the stored item ID, and releasing closes it. Width reports the frame texture's
 * width, and the reward list reads it from the prefab to space slots.
 */
using UnityEngine;
using AssetBundles;
using SRNet;

public class UI_Mail_RewardItem : CachingMonoBehaviour 
{

///////////////////////////////////////////////////////////////////////////////////////////////////
// private - [UnityEngine] 

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UISprite Sprite_Type;

	[SerializeField]
	private UITexture Tex_Item;

	[SerializeField]
	private UILabel Label_Qty;
	
///////////////////////////////////////////////////////////////////////////////////////////////////
// private - [int]

	private int iItemPID;



///////////////////////////////////////////////////////////////////////////////////////////////////
// private - [public] 
	public int Width {get { return (Tex_Frame == null) ? 0 : Tex_Frame.width; }}



////////////////////////////////////////////////////////////////////////////////////////////
#region [UnityEngine]
	
	protected override void OnDestroy()
	{

		Tex_Frame = null;
		Sprite_Type = null;
		Tex_Item = null;

		Label_Qty = null;
		
		base.OnDestroy();
	}
	
#endregion ============================================================================= [UnityEngine]

////////////////////////////////////////////////////////////////////////////////////////////
#region [public (void)] 
	
	public void SetRewardIcon(SRNet.SAppendItem itemData, int posX)
	{		
		SetActive(true);
		SetPositionX(posX);
		
		// iQty stays 0 unless a known item is found, so character and part rewards never show a
		// quantity.
		int iQty = 0;
		bool bType = false;
		
		iItemPID = itemData.iAdd_PID;
		
		// A quantity of -1 draws a character icon from the ID and -2 an item icon without a frame;
		// only other values are looked up in the item table.
		if(itemData.iAdd_Qty == -1)//캐릭터 ID
		{
			IconUtil.SetCharIcon(Tex_Item, itemData.iAdd_PID, false);
		}
		else if(itemData.iAdd_Qty == -2)//파츠
		{
			IconUtil.SetItemIcon(Tex_Item, null, itemData.iAdd_PID, null, Sprite_Type);
		}
		else
		{
			//아이템
			Info_Item.Master_Item tItem;
			
			// An ID missing from the item table hides the icon, frame and type sprite, and the
			// quantity label ends up empty.
			if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(itemData.iAdd_PID, out tItem) == false)
			{
				//아이템 정보가 없음
				
				Tex_Item.enabled = false;
				Tex_Frame.enabled = false;
				Sprite_Type.enabled = false;
			}
			else
			{
				Tex_Item.enabled = true;
				Tex_Frame.enabled = true;
				Sprite_Type.enabled = true;
				
				IconUtil.SetItemIcon(Tex_Item, Tex_Frame, tItem, null, Sprite_Type);
				
				//개수	
				iQty = itemData.iAdd_Qty;
				// Coin items get money-style formatting through Util.SetLabelTextAsSortOfMoney;
				// other items show the raw number, for example "1500".
				bType = (tItem.ItemType == Info_Item.EITEM_TYPE.COIN);
			}
		}
		
		
		// Zero or negative quantities, including the -1 and -2 markers, clear the label.
		if(iQty > 0)
		{
			if(bType) { Util.SetLabelTextAsSortOfMoney( Label_Qty, iQty ); }
			else { Label_Qty.text = itemData.iAdd_Qty.ToString(); }
		}
		else
		{
			Label_Qty.text = string.Empty;
		}
	}

	public void OnPressItem()
	{
		UI_ItemInfoPopup popUp = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;

		popUp.SetItemInfo(iItemPID, false);
		// Anchors the popup at this slot's world position with an offset of (-200, 150).
		popUp.SetPosition_World(cachingTR.position, new Vector3(-200,150));
	}

	public void OnReleaseItem()
	{
		UI_ItemInfoPopup popUp = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;

		// Closes only if the popup is active, so a release without a matching press does nothing.
		if(popUp.activeSelf)
			popUp.ClosePopup();
	}
#endregion ============================================================================= [public (void)]
}
