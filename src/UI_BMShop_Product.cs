/*
 * Fills one shop list cell from a BMShop_ProductData and keeps its timed parts up to date.
 * SetProduct is the only entry point: it drops the previous product's timer through Init, then
 * runs the Check and Set steps in a fixed order. The event and time steps link the product's
 * TimeWork to refreshTimeLabel, refreshCashEventTimeLabel and OnTimeWorkEnd, so those callbacks
 * later rewrite the labels without another SetProduct call. The cell keeps the product and the
 * owning UI_BMShop in fields, because OnTimeWorkEnd and OnButtonClickBuy run later and need them.
 */
using UnityEngine;
using System.Text;
using Global;

public class UI_BMShop_Product : UIScrollCell
{
	const string strSpecialBG = "piece_shop_inborder";
	const string strNormalBG = "piece_shop_inborder_dard";
	protected const string c_TimeColor = "[9b927b]";		// 9b927b

	[SerializeField]
	UISprite Sprite_BG;
	[SerializeField]
	GameObject productImageGO;
	[SerializeField]
	GameObject itemImageGO;
	[SerializeField]
	UITexture Tex_Product;
	[SerializeField]
	UITexture Tex_Item;
	[SerializeField]
	UITexture Tex_Frame;
	[SerializeField]
	UISprite Sprite_Piece;
	[SerializeField]
	UILabel Label_VIP;
	[SerializeField]
	GameObject vipGO;
	[SerializeField]
	GameObject _lockGO;
	[SerializeField]
	UILabel Label_Name;
	[SerializeField]
	UILabel Label_Des;
	[SerializeField]
	UILabel Label_Price;
	[SerializeField]
	UILabel Label_OrigPrice;
	[SerializeField]
	UISprite Sprite_CostType;
	[SerializeField]
	GameObject eventGO;
	[SerializeField]
	UISprite Sprite_Flag;
	[SerializeField]
	UILabel Label_Event;
	[SerializeField]
	GameObject timeGO;
	[SerializeField]
	UILabel Label_Time;
	[SerializeField]
	UISprite Sprite_SoldOut;
	[SerializeField]
	UIButton btnBuy;
	[SerializeField]
	GameObject freeItemFrameGO;

	[SerializeField]
	GameObject MileageGO;
	[SerializeField]
	UILabel Label_mileagePoint;

	[SerializeField]
	GameObject alpha_bg1;
	[SerializeField]
	GameObject alpha_bg2;
	[SerializeField]
	GameObject cashEventGo;
	[SerializeField]
	UILabel Label_CashEventTime;
	[SerializeField]
	UILabel Label_CashEventDes;

	GameObject			btnBuyTwTarget;
	UITextureColorScaled	itemTexColor;
	UITextureColorScaled	productTexColor;
	UI_BMShop.BMShop_ProductData	productData;
	UI_BMShop					BMShop;
	/// <summary>
	/// Prefix that refreshTimeLabel puts before the countdown. SetTimeLabel resets it on every
	/// SetProduct so a recycled cell does not keep the previous product's text.
	/// </summary>
	string						strTimeTextPrefix = string.Empty;

	protected override void OnDestroy()
	{
		Sprite_BG = null;
		Tex_Product = null;
		Label_VIP = null;
		vipGO = null;

		_lockGO = null;
		Label_Name = null;
		Label_Des = null;
		Label_Price = null;
		Label_OrigPrice = null;
		Sprite_CostType = null;
		eventGO = null;
		Sprite_Flag = null;
		Label_Event = null;
		timeGO = null;
		Label_Time = null;
		Sprite_SoldOut = null;
		btnBuy = null;
		btnBuyTwTarget = null;

		productTexColor = null;
		freeItemFrameGO = null;

		MileageGO = null;
		Label_mileagePoint = null;

		alpha_bg1 = null;
		alpha_bg2 = null;
		productData = null;
		BMShop = null;
		base.OnDestroy();
	}

	public void SetProduct(UI_BMShop.BMShop_ProductData data, UI_BMShop uiBMShop)
	{
		// Init must run before productData is replaced, because it breaks the old product's
		// TimeWork and stops its callbacks from writing into this cell.
		Init();

		BMShop = uiBMShop;
		productData = data;
		// The order matters: SetMileageLable must run before SetTimeLabel, which reads
		// MileageGO.activeSelf to lay out the background panels.
		bool bNeedVIP = CheckVIP(ref data);
		bool bSoldOut = CheckSoldOut(ref data);

		_lockGO.SetActive(bNeedVIP);
		SetProductName(ref data);
		SetProductDes(ref data);
		SetBtnState(!bNeedVIP && !bSoldOut);
		SetProductImage(ref data);
		SetEventState(ref data);
		SetMileageLable(ref data);
		SetTimeLabel(ref data);
		SetPrice(ref data);

	}

	void Init()
	{
		if (btnBuyTwTarget == null) {
			// The button's original tween target is stored once, since SetBtnState sets
			// btnBuy.tweenTarget to null while the button is disabled.
			btnBuyTwTarget = btnBuy.tweenTarget;
		}

		if (productTexColor == null) {
			productTexColor = new UITextureColorScaled(Tex_Product);
		}
		if (itemTexColor == null) {
			itemTexColor = new UITextureColorScaled(Tex_Item);
		}

		if (productData != null)
			productData.BreakTimeWork();

	}

	void SetProductName(ref UI_BMShop.BMShop_ProductData data)
	{
		Label_Name.text = data.GetProductName();
	}

	void SetProductDes(ref UI_BMShop.BMShop_ProductData data)
	{
		Label_Des.text = data.GetProductDes();
	}

	void SetProductImage(ref UI_BMShop.BMShop_ProductData data)
	{
		// && binds tighter than ||, so the item-icon side is used for every MILEAGE product, and
		// for a VIP product only when its max purchase count is not zero. Every other product
		// shows its own texture.
		bool bActiveImageItemSide = data.eShopType == SRNet.ESHOP_TYPE.MILEAGE 
			|| data.eShopType == SRNet.ESHOP_TYPE.VIP && data.GetMaxPurchaseCnt() != 0;

		itemImageGO.SetActive(bActiveImageItemSide);
		productImageGO.SetActive(bActiveImageItemSide == false);

		if(bActiveImageItemSide)
		{
			 // An iItemPID of 0 means no explicit item, so the icon falls back to the master
			 // item's PID.
			 if(data.iItemPID == 0)
				 IconUtil.SetItemIcon(Tex_Item, Tex_Frame, data.masterItemRef.PID, null, Sprite_Piece);
			 else
				 IconUtil.SetItemIcon(Tex_Item, Tex_Frame, data.iItemPID, null, Sprite_Piece);
		}
		else {
			data.SetImageTexture(Tex_Product);
		}
	}

	bool CheckVIP(ref UI_BMShop.BMShop_ProductData data)
	{
		int VIPGrade = 0;
		bool bNeedVIP = false;
		if (data != null)
		{
			VIPGrade = data.GetNeedVIP();
			bNeedVIP = VIPGrade > 0;
		}

		vipGO.SetActive(bNeedVIP);
		Label_VIP.text = bNeedVIP ? VIPGrade.ToString() : string.Empty;

		// The lock applies only when the required grade is above the user's grade. For example,
		// need 3 with user grade 2 locks the product. Need 0 can never lock it, because the user's
		// grade is a byte.
		return VIPGrade > Info_Manager.instance.User.sUser.byVIPGrade;
	}

	bool CheckSoldOut(ref UI_BMShop.BMShop_ProductData data)
	{
		bool bSoldOut = false;
		if (data != null) {
			bSoldOut = data.IsSoldOutProduct();
			// A product counts as sold out if either its normal stock or its cash-event stock is
			// gone.
			if(!bSoldOut) {
				bSoldOut = data.IsSoldOutCashEventProduct();
			}
			
			Info_Manager.instance.String.ConvertLanguageSprite(Sprite_SoldOut);
		}

		Sprite_SoldOut.cachedGameObject.SetActive(bSoldOut);

		return bSoldOut;
	}

	void SetBtnState(bool bActive)
	{
		// The stored target is put back before SetState so the Disabled or Normal colour is
		// applied to it. While disabled, the target is then cleared so the disabled look stays in
		// place.
		btnBuy.tweenTarget = btnBuyTwTarget;
		btnBuy.SetState(bActive ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
		btnBuy.tweenTarget = bActive ? btnBuyTwTarget : null;
	}









	void SetEventState(ref UI_BMShop.BMShop_ProductData data)
	{
		// FREE events are left out here, because SetPrice and SetTimeLabel show them as a free
		// price and a free-count line instead of an event badge.
		bool bEvent = data.IsOnEvent() && !(data.eShopEventType == SRNet.ESHOP_EVENT_TYPE.FREE);
		string strNotice = string.Empty;
		string strMarkIconName = string.Empty;

		eventGO.SetActive(bEvent || data.IsOnCashEvent());
		if(data.IsOnCashEvent()) {
			strNotice = data.GetCashEventNoticeString();
			strMarkIconName = data.GetCashEventMarkIconName();
		}
		
		// When both a cash event and a regular event are on, the regular event's notice and icon
		// win, but only where they are non-empty. Otherwise the cash-event values stay.
		if (bEvent) {
			if (data.GetEventString() != string.Empty) {
				strNotice = data.GetEventString();
			}

			if (data.GetEventMarkIconName() != string.Empty) {
				strMarkIconName = data.GetEventMarkIconName();
			}
		}

		Label_Event.text = strNotice;
		Label_Event.SetActive(strNotice != string.Empty);

		Sprite_Flag.spriteName = strMarkIconName;
		Sprite_Flag.SetActive(strMarkIconName != string.Empty);
	}

	
	void SetPrice(ref UI_BMShop.BMShop_ProductData data)
	{
		bool bEvent = false;
		// Only a FREE event starts the product's TimeWork here, and bEvent is true only while that
		// free event is running.
		switch(data.eShopEventType)
		{
		case SRNet.ESHOP_EVENT_TYPE.FREE:
			data.mTimeWork.PlayWork();
			bEvent = data.IsOnEvent();
			break;
		}

		string strPriceText = string.Empty;
		string orgPriceText = string.Empty;
		bool bActiveAssetIcon = false;

		switch (data.eShopType) 
		{
		case SRNet.ESHOP_TYPE.DIA:
		case SRNet.ESHOP_TYPE.PACKAGE:
			// Sold-out DIA or PACKAGE products clear bEvent, so the sold-out string replaces even
			// a free-price display.
			if (data.IsSoldOutProduct()) {
				bEvent = false;
				strPriceText = Info_Manager.instance.String.GetString("Shop28");
			} else if (!bEvent) {
				var strTemp = new StringBuilder();
				// Cash products are priced from the master cash table's USD value, with "$"
				// appended after the formatted number.
				strTemp.Append(Util.ConvNumberToStringWithComma(data.masterCashRef.fPrice_Cash_USD));
				strTemp.Append("$");

				strPriceText = strTemp.ToString();
			}
			break;

		default:
			if (!bEvent)
			{
				// A discount shows the original price wrapped in NGUI strike-through markup. For
				// example, origin 1200 with pay 1000 puts the struck 1200 in Label_OrigPrice and
				// 1000 in Label_Price.
				if (data.iPay_Price_Origin > data.iPay_Price) {
					string strPriceOrigin =Util.ConvNumberToStringWithComma(data.iPay_Price_Origin);
					orgPriceText = string.Format("[s]{0}[/s]", strPriceOrigin);
				}
				
				strPriceText = Util.ConvNumberToStringWithComma(data.iPay_Price);
			}
			bActiveAssetIcon = true;
			IconUtil.SetCoinIcon(data.ePay_NoneItemPID, Sprite_CostType);
			break;
		}

		Label_OrigPrice.text = orgPriceText;
		Sprite_CostType.enabled = bActiveAssetIcon;

		if (bEvent) {
			SetFreePriceText();
		} else {
			SetPriceText(strPriceText);
		}
	}

	void SetMileageLable(ref UI_BMShop.BMShop_ProductData data) {
		
		// Mileage is shown only for product PIDs 10100 to 10103 inclusive, and never while a free
		// event is on. The point value is the product's pay price.
		bool check = !data.IsOnFreeEvent() && data.iProductPID >= 10100 && data.iProductPID <= 10103; 

		MileageGO.SetActive( check );

		if( MileageGO.activeSelf ) {
			Label_mileagePoint.text = string.Format(Info_Manager.instance.String.GetString( "Shop43" ), Util.ConvNumberToStringWithComma(data.iPay_Price));
		}
	}
	
	void SetTimeLabel(ref UI_BMShop.BMShop_ProductData data)
	{
		bool		bEventTime = false;
		strTimeTextPrefix = string.Empty;
		switch(data.eShopEventType)
		{
		case SRNet.ESHOP_EVENT_TYPE.SALE:
			bEventTime = true;

			// The GetString keys here contain "+" and "\n". They are passed through as written,
			// and the returned text becomes the line above the countdown.
			strTimeTextPrefix = Info_Manager.instance.String.GetString("Shop6+Mission11+\n");
			break;

		case SRNet.ESHOP_EVENT_TYPE.LUCKY_UP:
			bEventTime = true;

			strTimeTextPrefix = Info_Manager.instance.String.GetString("Attenance3+Mission11+\n");
			break;

		case SRNet.ESHOP_EVENT_TYPE.FREE:
			bEventTime = true;

			string strFree = Info_Manager.instance.String.GetString("Chest7+Chest2");
			// The free line shows the label, the current free count and masterItemRef.Value2 as
			// "count/limit", followed by a line break.
			strTimeTextPrefix = string.Format("{0} {1}/{2}", strFree, data.GetFreeCount(),data.masterItemRef.Value2 );
			strTimeTextPrefix = string.Format("{0}\n", strTimeTextPrefix);
			break;
		default:
			bEventTime = false;
			break;
		}

		// 이벤트,sale 기간 UI 처리
		alpha_bg1.SetActive( false );
		alpha_bg2.SetActive( false );

		// 캐쉬쿠폰 이벤트 타입이면 
		cashEventGo.SetActive( data.IsOnCashEvent() );
		if( data.IsOnCashEvent() ) {
			alpha_bg2.SetActive( true );

			// A cash event draws its own countdown in Label_CashEventTime. The immediate call
			// fills the label before the first TimeWork tick.
			data.LinkTimeWork(refreshCashEventTimeLabel, OnTimeWorkEnd);
			refreshCashEventTimeLabel(data.mTimeWork);

			Label_CashEventDes.text = data.GetCashEventString();
		}
		
		timeGO.SetActive(bEventTime);

		if (bEventTime) {
			data.LinkTimeWork(refreshTimeLabel, OnTimeWorkEnd);
			refreshTimeLabel(data.mTimeWork);
		}

		// 이벤트 기간 없을때 timework 지우기
		if(!data.IsOnCashEvent() && !bEventTime) {
			data.BreakTimeWork();
		}

		// 두칸 다 사용되는지, 아닌지에 따른 처리
		if(MileageGO.activeSelf && timeGO.activeSelf ) {
			alpha_bg2.SetActive( true );
			timeGO.transform.localPosition = alpha_bg1.transform.localPosition + new Vector3( 0, 50, 0 );
		} else if( MileageGO.activeSelf || timeGO.activeSelf ) {
			alpha_bg1.SetActive( true );
			timeGO.transform.localPosition = alpha_bg1.transform.localPosition;
		}
	}

	void SetPriceText(string priceText, bool bFree = false)
	{
		Label_Price.text = priceText;

		// freeItemFrameGO is checked for null because the prefab may leave it unassigned. It is
		// shown only for the free-price text.
		if( freeItemFrameGO != null )
			freeItemFrameGO.SetActive(bFree);
	}

	void SetFreePriceText()
	{
		string FreeText =  Info_Manager.instance.String.GetString("Chest7");
		SetPriceText( FreeText, true );
	}

	void OnTimeWorkEnd(TimeWork tw)
	{
		// Runs when the linked TimeWork ends, using the cell's stored productData. A FREE product
		// that is still on its event keeps the free text, otherwise the normal price is rebuilt. A
		// SALE product hides the countdown.
		switch(productData.eShopEventType)
		{
		case SRNet.ESHOP_EVENT_TYPE.FREE:
			if(productData.IsOnEvent())
				SetFreePriceText();
			else
				SetPrice(ref productData);
			break;
		case SRNet.ESHOP_EVENT_TYPE.SALE:
			timeGO.SetActive(false);
			break;

		}
		// The finished timer is removed from the shop's local timers by the product's time key.
		BMShop.RemoveLocalTimeWork(productData.CreateTimeKey());
	}

	void refreshTimeLabel(TimeWork tw)
	{
		if (tw == null) {
			return;
		}

		StringBuilder strTimeString = new StringBuilder();
		strTimeString.Append(strTimeTextPrefix);
		if (!tw.IsEnd())
		{
			// The countdown is coloured with c_TimeColor. Nothing follows the prefix once the
			// timer has ended or reports zero or fewer seconds left.
			strTimeString.AppendFormat("{0}{1}", c_TimeColor, tw.GetTime().TotalSeconds <= 0 ? string.Empty : tw.GetTimeString (TimeWork.ETIME_FORMAT.HH_MM_SS));
		}
		Label_Time.text = strTimeString.ToString();
	}

	void refreshCashEventTimeLabel(TimeWork tw)
	{
		if (tw == null) {
			return;
		}

		StringBuilder sTimeString = new StringBuilder();
		sTimeString.Append(Info_Manager.instance.String.GetString("Shop50+\n"));
		if (!tw.IsEnd())
		{
			sTimeString.AppendFormat("{0}{1}", c_TimeColor, tw.GetTime().TotalSeconds <= 0 ? string.Empty : tw.GetTimeString (TimeWork.ETIME_FORMAT.HH_MM_SS));
		}
		Label_CashEventTime.text = sTimeString.ToString();
	}

	public void OnButtonClickBuy() {
		// Sold-out products ignore clicks. Cash-event sold-out is not checked here, so the payment
		// popup still gets the sold-out sprite state as a flag.
		if (productData.IsSoldOutProduct()) {
			return;
		}

		switch (productData.eShopType) {
		case SRNet.ESHOP_TYPE.PACKAGE:
			// Packages that grant by user level open the level-package popup instead of the
			// payment popup.
			if (productData.masterCashRef.ProvideType == Info_Market.EPRODUCT_TYPE.USER_LEVEL) {
				UI_PopupManager.instance.BMLvPackage_Popup.OpenBMLvPackage(productData.iProductPID, productData.GetSlotNum(), productData);
				return;
			}
			break;
		}

		// The payment popup gets three flags: whether the sold-out sprite is visible, whether the
		// buy button is disabled, and whether a FREE event is currently running.
		BMShop.mPaymentPopup.OpenPaymentPopup(ref productData, Sprite_SoldOut.isActiveAndEnabled ,btnBuy.state == UIButtonColor.State.Disabled  , productData.IsOnEvent() & productData.eShopEventType == SRNet.ESHOP_EVENT_TYPE.FREE);
	}
}
