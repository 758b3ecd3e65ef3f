/*
 * Draws one row of the payment popup's item list. SetItem fills it from a ProductItem.
 * Month-product rows use the icon of cash product 1 and a fixed name string. Other rows are looked
 * up in the item master data. The stored PID drives the item info popup on press and release.
 */
using UnityEngine;

using System.Text;

public class UI_BMShop_Item : CachingMonoBehaviour {

	[SerializeField]
	private UITexture Tex_Item;
	[SerializeField]
	private UITexture Tex_Frame;
	[SerializeField]
	private UISprite Sprite_Piece;
	[SerializeField]
	private UILabel Label_Name;
	[SerializeField]
	private UILabel Label_Qty;
	[SerializeField]
	private GameObject bonusGO;

	private int iItemPID;

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Piece = null;
		Label_Name = null;
		Label_Qty = null;
		bonusGO = null;
		
		base.OnDestroy();
	}
	
	public void SetItem(UI_BMShop_PaymentPopup.ProductItem data)
	{
		cachingGO.SetActive(true);
		// The bonus marker follows the row's bIsBonus flag.
		bonusGO.SetActive(data.bIsBonus);
		
		if(data.eItemType == UI_BMShop_PaymentPopup.EBMSHOP_ITEMTYPE.EMONTH_PRODUCT)
		{
			Info_Market.CashProduct_MasterData productData = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(1);
			IconUtil.SetProductImage(Tex_Item, productData.strIconName);
			Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString("Cash4");
			Tex_Frame.SetActive(false);
			Sprite_Piece.SetActive(false);

		}
		else
		{
			Info_Item.Master_Item itemData = null;
			
			// If TryGetItem fails, the icon, frame, piece and name keep whatever the template
			// already showed.
			if(MonoSingleton<Info_Manager>.instance.Item.TryGetItem(data.iItemPID, out itemData))
			{
				Tex_Frame.SetActive(true);
				Sprite_Piece.SetActive(true);
				
				IconUtil.SetItemName(Label_Name, itemData, Info_Item.EITEM_TYPE.USR_FRAME);
				IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemData, null, Sprite_Piece);
			}

		}


		// Kept so that OnPressItem can open info for this row's item.
		iItemPID = data.iItemPID;

		
		StringBuilder strSb = new StringBuilder();
		// The quantity is shown with thousands commas, followed by the text of string key
		// "Popup15".
		strSb.Append(Util.ConvNumberToStringWithComma(data.iItemQty));
		strSb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));
		Label_Qty.text = strSb.ToString();

	}

	/// <summary>
	/// Reparents the row under the grid with zero offset and unit scale, so the grid alone decides
	/// where it sits.
	/// </summary>
	public void SetParent(Transform parent)
	{
		cachingTR.parent = parent;
		cachingTR.localPosition = Vector3.zero;
		cachingTR.localScale = Vector3.one;	
	}
	
	public void OnPressItem()
	{
		UI_ItemInfoPopup itemPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		itemPopup.SetItemInfo(iItemPID, false);
		itemPopup.SetPosition_World(cachingTR.position, new Vector3(-200, 150));
	}
	
	public void OnReleaseItem()
	{
		UI_ItemInfoPopup itemPopup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		
		if(itemPopup.activeSelf)
			itemPopup.ClosePopup();
	}
}
