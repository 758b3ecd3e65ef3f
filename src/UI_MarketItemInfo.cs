/*
 * Runs the detail popup for one market product. SetThisPopup stores the market type and product,
 * looks up the item master and shows the popup. It then fills in the icon and text, the held and
 * offered quantities, the price with its affordability flag, and a list of owned units that can
 * equip the item. The unit list is a scroll panel with this object as its data linker, so
 * SetCellData feeds each UI_MarketUnitIcon from lstUseUnit. OnClickBuy sends the purchase when the
 * product is affordable, asking for confirmation first for diamonds. When it is not affordable, it
 * opens a currency purchase or a message for the cost type. InitObject must run before the list is
 * used.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using static Def;
using SRNet;


public class UI_MarketItemInfo : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField] UITexture Tex_Item;
	[SerializeField] UITexture Tex_Frame;
	[SerializeField] UISprite Sprite_Type;
	[SerializeField] UILabel Label_BuyQty;
	[SerializeField] UILabel Label_HaveQty;
	[SerializeField] UILabel Label_Price;
	[SerializeField] UILabel Label_Name;
	[SerializeField] UILabel Label_StatDes;
	[SerializeField] UILabel Label_Description;
	[SerializeField] UISprite Sprite_Coin;

	[SerializeField] GameObject gUseUnitList;
	[SerializeField] UIScrollPanel UnitList;
	[SerializeField] Transform CloseButton_trans;
	/// <summary>
	/// Indexed by POS_CLOSEX values cast to int. Only indexes 0 and 1 exist.
	/// </summary>
	private float[] CloseButton_PosX = new float[2] { 210f, 350f };

	private byte byMarketType;
	/// <summary>
	/// Written by SetPrice and read by OnClickBuy to choose between sending the purchase and the
	/// shortfall handling.
	/// </summary>
	private bool bCanBuy;
	private SMarket_Product sProductInfo;

	private List<PlayerCharInfo> lstUseUnit = new List<PlayerCharInfo>();
	private Info_Item.Master_Item _itemMaterRef = null;

	/// <summary>
	/// Registers this object as UnitList's cell linker, then hides both the unit list and the popup
	/// until SetThisPopup.
	/// </summary>
	public void InitObject() {
		gUseUnitList.SetActive(false);
		UnitList.InitScrollPanel(this);
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Label_BuyQty = null;
		Label_HaveQty = null;
		Label_Price = null;
		Label_Name = null;
		Label_StatDes = null;
		Label_Description = null;
		Sprite_Coin = null;
		Sprite_Type = null;
		gUseUnitList = null;
		CloseButton_trans = null;
		CloseButton_PosX = null;
		UnitList = null;

		Util.ListDeleteAll(lstUseUnit);
		_itemMaterRef = null;

		base.OnDestroy();
	}


	public void SetThisPopup(byte typeMarket, ref SMarket_Product infoMarketItem)
	{
		byMarketType = typeMarket;
		sProductInfo = infoMarketItem;
		// SetProductInfo reads members of this lookup without a check, so the product PID must
		// resolve to an item master.
		_itemMaterRef = MonoSingleton<Info_Manager>.instance.Item.FindItem(sProductInfo.iProduct_PID);

		SetActive(true);
		// This also runs as the callback given to OpenBuyGold, so the popup can be refilled after
		// that step.
		UpdateThisPopup();
	}


	private void UpdateThisPopup()
	{
		SetProductInfo();
		SetQty(this.sProductInfo.iProduct_PID, this.sProductInfo.iProductQty);
		SetPrice(this.sProductInfo.byCostType, this.sProductInfo.GetProductCost());
		SetUseUnitList(this.sProductInfo.iProduct_PID);
	}



	private void SetProductInfo()
	{
		Info_String infoStr = MonoSingleton<Info_Manager>.instance.String;

		//Product Info
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _itemMaterRef, Label_Name, Sprite_Type);
		// SetItemIcon also receives Label_Name, and this line then sets the name label's text
		// through the string table.
		infoStr.SetLabel(Label_Name, _itemMaterRef.Name);
		this.Label_StatDes.text = _itemMaterRef.GetItemStateDesc();
		infoStr.SetLabel(Label_Description, _itemMaterRef.Description_Item);
	}


	//개수 정보
	private void SetQty(int iPID, int iBuyQty)
	{
		Info_Manager infoManager = MonoSingleton<Info_Manager>.instance;
		// One builder serves both labels. Remove(0, Length) empties it between them.
		StringBuilder builder = new StringBuilder();

		string strBuy = infoManager.String.GetString("Popup57");
		string strPiece = infoManager.String.GetString("Popup15");

		// With 12 held, the label reads "12" followed by the piece string. The buy label becomes
		// the buy string, a space, the quantity and the piece string.
		builder.AppendFormat("{0}{1}", infoManager.Item.GetHaveItemQty(iPID), strPiece);
		this.Label_HaveQty.text = builder.ToString();

		builder.Remove(0, builder.Length);
		builder.AppendFormat("{0} {1}{2}", strBuy, iBuyQty, strPiece);
		this.Label_BuyQty.text = builder.ToString();
	}


	//가격 정보
	private void SetPrice(byte typeCost, int iPrice)
	{
		// Starts true, so a cost type not handled below keeps the purchase allowed and leaves the
		// icon and price color as they were.
		bCanBuy = true;
		switch ((ENONE_ITEM_PID)typeCost) {
		case ENONE_ITEM_PID.DIA:
			Sprite_Coin.spriteName = "icon_common_diamond";
			// The diamond and gold icons are sized 33x30. The other currencies use 33x33.
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 30);
			// A price equal to the balance is affordable, because only a strictly greater price
			// clears bCanBuy.
			if (iPrice > MonoSingleton<Info_Manager>.instance.User.sUser.Dia) {
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else {
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case ENONE_ITEM_PID.GOLD:
			Sprite_Coin.spriteName = "icon_common_coin_gold";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 30);
			if (iPrice > MonoSingleton<Info_Manager>.instance.User.sUser.Gold) {
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else {
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case ENONE_ITEM_PID.ARENA_COIN:
			Sprite_Coin.spriteName = "icon_common_coin_arena";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
			if (iPrice > MonoSingleton<Info_Manager>.instance.User.sUser.Arena_Coin) {
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else {
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		case ENONE_ITEM_PID.SUMMONTRAINING_COIN:
			Sprite_Coin.spriteName = "icon_common_coin_summonerswar";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
			if (iPrice > MonoSingleton<Info_Manager>.instance.User.sUser.SummonTrainingCoin) {
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else {
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
            //Guild
        case ENONE_ITEM_PID.GUILD_COIN:
            Sprite_Coin.spriteName = "icon_common_coin_guild";
            Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
            // The guild balance comes from the guild info, not from sUser.
            if (iPrice > MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin())
            {
                bCanBuy = false;
                Label_Price.color = Color.red;
            }
            else
            {
                bCanBuy = true;
                Label_Price.color = Color.white;
            }
            break;
        case ENONE_ITEM_PID.RAID_COIN:
			Sprite_Coin.spriteName = "icon_common_coin_training";
			Sprite_Coin.GetComponent<UIWidget>().SetDimensions(33, 33);
			if (iPrice > MonoSingleton<Info_Manager>.instance.User.sUser.Raid_Coin) {
				bCanBuy = false;
				Label_Price.color = Color.red;
			}
			else {
				bCanBuy = true;
				Label_Price.color = Color.white;
			}
			break;
		}
		// The price text is set for every cost type, including unhandled ones.
		Util.SetLabelTextAsSortOfMoney(Label_Price, iPrice);
	}


	private void SetUseUnitList(int iPID)
	{
		// Replaces the list reference with a new query result each time the popup is filled.
		lstUseUnit = MonoSingleton<Info_Manager>.instance.Card.GetCanEquipItemCardList(iPID, true, true);
		int iUseUnitLength = lstUseUnit.Count;
		// With no usable units, the list is hidden and the close button moves to the NO_UNITLIST
		// x. Otherwise the list is shown and the panel is told how many cells to fill.
		if (iUseUnitLength == 0) {
			setCloseButtonPosAndUseUnitListActive((int)POS_CLOSEX.NO_UNITLIST, false);
		}
		else {
			setCloseButtonPosAndUseUnitListActive((int)POS_CLOSEX.ON_UNISLIST, true);
			this.UnitList.SetData(iUseUnitLength);
		}
	}


	private void setCloseButtonPosAndUseUnitListActive(int idxPosX, bool bListActive)
	{
		Vector3 v3LocalPos = CloseButton_trans.localPosition;
		// Only x changes. The button keeps its y and z.
		v3LocalPos.x = CloseButton_PosX[idxPosX];

		CloseButton_trans.localPosition = v3LocalPos;
		this.gUseUnitList.SetActive(bListActive);
	}


	private void Send_Req_Market_Buy()
	{
		Debug.Log(string.Format("UI_MarketItemInfo : OnClickBuy, byMarketType = {0}, bySlotNum = {1}, PID = {2}",
			this.byMarketType, sProductInfo.bySlotNum, sProductInfo.iProduct_PID));

		// Sends the market type, slot number and PID, then closes the popup at once without
		// waiting for a reply.
		Singleton<NetManager_GS>.instance.Send_Req_Market_Buy(this.byMarketType, this.sProductInfo.bySlotNum, this.sProductInfo.iProduct_PID);
		OnClickClose();
	}


	public void OnClickBuy()
	{
		ENONE_ITEM_PID costType = (ENONE_ITEM_PID)sProductInfo.byCostType;
		if (bCanBuy == true) {
			// Diamond purchases go through a confirmation box whose OK callback is
			// Send_Req_Market_Buy. Other currencies send right away.
			if (costType != ENONE_ITEM_PID.DIA) {
				Send_Req_Market_Buy();
			}
			else {
				string strMsg = MonoSingleton<Info_Manager>.instance.String.GetString("Popup103");
				// The fetched string is used as a format, with the comma-formatted product cost as
				// its argument.
				string strMsgDIA = string.Format(strMsg, Util.ConvNumberToStringWithComma(sProductInfo.GetProductCost()));
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_BUTTON_SHOP, strMsgDIA, Send_Req_Market_Buy, null);
			}
		}
		else {
			// Not affordable: gold and diamonds open their purchase popups, and only the gold one
			// refreshes this popup. The other currencies show a message by string key.
			switch (costType) {
			case ENONE_ITEM_PID.GOLD:
				MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UpdateThisPopup);
				break;
			case ENONE_ITEM_PID.DIA:
				MonoSingleton<UI_PopupManager>.instance.OpenBuyDia();
				break;
                //Guild
            case ENONE_ITEM_PID.GUILD_COIN:
                MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg412");
                break;
            case ENONE_ITEM_PID.SUMMONTRAINING_COIN:
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg100");
				break;
			case ENONE_ITEM_PID.ARENA_COIN:
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg99");
				break;
			case ENONE_ITEM_PID.RAID_COIN:
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("Raid_Aka1+Toast45");
				break;
			}
		}
	}


	public void OnClickClose()
	{
		SetActive(false);
	}


	/// <summary>
	/// Called by UnitList for each visible cell. Cells that are not UI_MarketUnitIcon, and indexes
	/// at or past the list count, are ignored.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		if (uiCell == null) {
			return;
		}
		UI_MarketUnitIcon card = uiCell as UI_MarketUnitIcon;
		if (card != null) {
			if (idxItem < lstUseUnit.Count) {
				card.SetCharIcon(lstUseUnit[idxItem]);
			}
		}
	}

}
