/*
 * Renders one market product as a scroll cell and forwards purchase clicks. Init copies the
 * product record and market type, then sets the alarm badge, the currency icon, the price label, a
 * struck-through original price, the item icon, the quantity and the sold-out overlay. The price
 * turns red when the balance for its currency is below the product cost. OnClick_Buy needs Init to
 * have run first, because it passes the stored market type and product to the market panel.
 */
using UnityEngine;
using static Def;
using SRNet;



public class UI_Market : UIScrollCell
{

	private byte byMarkettype; //상점 종류
	private byte bySlotIndex;
	private int iItemPID;
	private ENONE_ITEM_PID _eCostType;

	[SerializeField] UITexture Tex_Item;
	[SerializeField] UITexture Tex_Frame;
	[SerializeField] UISprite Sprite_Type;

	[SerializeField] UILabel Label_Qty;
	[SerializeField] UILabel Label_Name;
	[SerializeField] UILabel Label_PID;
	[SerializeField] UILabel Label_Money;
	[SerializeField] UILabel Label_OrgPrice;

	[SerializeField] UISprite Sprite_Pay;
	[SerializeField] UISprite Sprite_SoldOut;
	[SerializeField] UI_Alarm script_Alarm;

	SMarket_Product sMarketItemInfo;


	void Awake()
	{
		// The PID label starts hidden; nothing in this class turns it back on.
		Label_PID.cachedGameObject.SetActive(false);
	}



	void OnDestroy()
	{
		Tex_Item = null;
		Tex_Frame = null;
		Sprite_Type = null;
		Sprite_Pay = null;

		Label_Qty = null;
		Label_Name = null;
		Label_Money = null;
		Sprite_SoldOut = null;

		Label_PID = null;
		script_Alarm = null;
	}


	/// <summary>
	/// Must run before OnClick_Buy, which relies on byMarkettype and sMarketItemInfo being set
	/// here.
	/// </summary>
	public void Init(SMarket_Product infoMarketItem, byte typeMarket)
	{
		sMarketItemInfo = infoMarketItem;
		byMarkettype = typeMarket;
		bySlotIndex = sMarketItemInfo.bySlotNum;
		iItemPID = sMarketItemInfo.iProduct_PID;

		//구매한 상품이면 느낌표 뜨지 않도록 설정
		if (sMarketItemInfo.byIsBuy == (byte)1) {
			// Bought products show no alarm: the arguments 0, 0 and false are passed.
			script_Alarm.SetAlarmPrefab(0,0, false);
		}
		else {
			// For products not yet bought, the alarm is shown only if CanEquipItem finds an owned
			// card that can use this item.
			Info_Item.Master_Item itemmaster = MonoSingleton<Info_Manager>.instance.Item.FindItem(sMarketItemInfo.iProduct_PID);
			bool bCanEquipUnit = CanEquipItem(itemmaster);
			script_Alarm.SetAlarmPrefab(50,50, bCanEquipUnit);
		}

		// A cost type outside the six cases below leaves the pay sprite unchanged and llHaveMoney
		// at 0, so any positive cost is drawn red.
		_eCostType = (ENONE_ITEM_PID)sMarketItemInfo.byCostType;
		long llHaveMoney = 0;
		// GetProductCost gives the shown and compared price, while iCost is only used for the
		// struck-through original price below.
		int iProductCost = sMarketItemInfo.GetProductCost();
		switch (_eCostType) {
		case ENONE_ITEM_PID.DIA:
			Sprite_Pay.spriteName = "icon_common_diamond";
			llHaveMoney = MonoSingleton<Info_Manager>.instance.User.sUser.Dia;
			break;
		case ENONE_ITEM_PID.GOLD:
			Sprite_Pay.spriteName = "icon_common_coin_gold";
			llHaveMoney = MonoSingleton<Info_Manager>.instance.User.sUser.Gold;
			break;
		case ENONE_ITEM_PID.ARENA_COIN:
			Sprite_Pay.spriteName = "icon_common_coin_arena";
			llHaveMoney = MonoSingleton<Info_Manager>.instance.User.sUser.Arena_Coin;
			break;
		case ENONE_ITEM_PID.SUMMONTRAINING_COIN:
			Sprite_Pay.spriteName = "icon_common_coin_summonerswar";
			llHaveMoney = MonoSingleton<Info_Manager>.instance.User.sUser.SummonTrainingCoin;
			break;
            //Guild
        case ENONE_ITEM_PID.GUILD_COIN:
            Sprite_Pay.spriteName = "icon_common_coin_guild";
            // Guild coin is read from the guild info rather than from sUser like the other
            // currencies.
            llHaveMoney = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin();
            break;
        case ENONE_ITEM_PID.RAID_COIN:
			Sprite_Pay.spriteName = "icon_common_coin_training";
			llHaveMoney = MonoSingleton<Info_Manager>.instance.User.sUser.Raid_Coin;
			break;
		}
		// The test is strict: a cost of 500 with 300 gold is red, and a cost of 500 with exactly
		// 500 gold stays white.
		SetPriceRedLight(iProductCost, llHaveMoney);
		Util.SetLabelTextAsSortOfMoney(Label_Money, iProductCost);

		// The original price is visible only when IsSale reports a sale, but its text is filled in
		// either way.
		Label_OrgPrice.enabled = sMarketItemInfo.IsSale();
		string pay = Util.ConvNumberToStringWithComma(sMarketItemInfo.iCost);
		Label_OrgPrice.text = string.Format("[s]{0}[/s]", pay);

		// With a PID of 0 or less, the icon, quantity and sold-out overlay keep whatever an
		// earlier Init left on them.
		if (sMarketItemInfo.iProduct_PID > 0) { //상품이 없는 경우를 방어
			//상품 설명정보
			Info_Item.Master_Item itemmaster = MonoSingleton<Info_Manager>.instance.Item.FindItem(sMarketItemInfo.iProduct_PID);

			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemmaster, Label_Name, Sprite_Type);

			//개수가 0이면 표시하지 않음
			if (sMarketItemInfo.iProductQty != 0)
				Label_Qty.text = string.Format("{0}", sMarketItemInfo.iProductQty);
			else
				Label_Qty.text = string.Empty;

			//이미 구매한 상품이면 품절 스프라이트 표출, 알람 비활성화
			bool bActiveSoldOutSprite = (sMarketItemInfo.byIsBuy != 0) ? true : false;
			// Any nonzero byIsBuy counts as sold out here, while the alarm branch above tests for
			// exactly 1.
			SetSellState(bActiveSoldOutSprite);
		}
		// This runs for every product, including ones skipped by the PID check.
		MonoSingleton<Info_Manager>.instance.String.ConvertLanguageSprite(Sprite_SoldOut);
	}


	//상품 구매
	public void OnClick_Buy()
	{
		// The sold-out overlay is the only purchase guard, and it is set only through
		// SetSellState.
		if (Sprite_SoldOut.cachedGameObject.activeSelf == true) {
			return;
		}

		UI_Market_Manager market = MonoSingleton<PanelManager>.instance.Market;
		// The product is passed by reference, so any write the market panel makes lands in this
		// cell's field.
		market.OnClick_Buy(this.byMarkettype, ref this.sMarketItemInfo);
		Debug.Log(string.Format("UI_Market : OnClick_Buy, byMarketType = {0}, bySlotNum = {1}, PID = {2}",
			byMarkettype, sMarketItemInfo.bySlotNum, sMarketItemInfo.iProduct_PID));
	}



	//상품 판매 완료 상태 설정
	private void SetSellState(bool bActive)
	{
		// Turning the overlay off leaves the alarm as Init set it; only turning it on also clears
		// the alarm.
		if (bActive) {
			script_Alarm.SetAlarmPrefab(0,0, false);
		}
		Sprite_SoldOut.gameObject.SetActive(bActive);
	}



	//가격의 빨간 경고
	private void SetPriceRedLight(int iCost, long iMyValue)
	{
		// The int cost is widened to long before it is compared with the balance.
		bool bNotEnough = iCost > iMyValue;
		Label_Money.color = bNotEnough ? Color.red : Color.white;
	}


	//보유 유닛 중에 해당 장비를 사용할 수 있는 유닛이 있는지 체크
	private bool CanEquipItem(Info_Item.Master_Item itemInfo)
	{
		Info_Card infoCard = MonoSingleton<Info_Manager>.instance.Card;
		return infoCard.IsAnyCardCanEquipItem(itemInfo, true, true);
	}
}
