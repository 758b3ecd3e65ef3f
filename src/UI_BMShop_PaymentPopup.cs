/*
 * Shows the confirmation popup for buying one shop product. OpenPaymentPopup stores the product
 * and its sold-out, VIP-required and free flags. It fills the texts, and for DIA and PACKAGE
 * products it works out VIP points and whether the purchase would raise the user's VIP grade. It
 * then sets the price, builds a ProductItem list and creates one UI_BMShop_Item row per entry
 * under scrollGrid. OnButtonClickBuy reads the stored flags and productData: DIA and PACKAGE go to
 * the store billing check, and the other types go to BMShop.Send_MainShop_Buy. Closing destroys
 * the rows it created.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Text;

public class UI_BMShop_PaymentPopup : CachingMonoBehaviour {


	[SerializeField]
	private UI_BMShop BMShop;

	/// <summary>
	/// EMONTH_PRODUCT rows are drawn from cash product 1 instead of from item master data.
	/// </summary>
	public enum EBMSHOP_ITEMTYPE : byte
	{
		EITEM = 0, 
		EMONTH_PRODUCT,
	}
	/// <summary>
	/// Describes one read-only row of the item list, built by MakeItemList and shown by
	/// UI_BMShop_Item.SetItem.
	/// </summary>
	public class ProductItem
	{
		public readonly int iItemPID;
		public readonly int iItemQty;
		public readonly bool bIsBonus;
		public readonly SRNet.ESHOP_TYPE eShopType;
		public readonly EBMSHOP_ITEMTYPE eItemType;
		
		public ProductItem(SRNet.ESHOP_TYPE type, EBMSHOP_ITEMTYPE itemType, int itemPID, int iQty, bool isBonus)
		{
			eShopType = type;
			eItemType = itemType;
			iItemPID = itemPID;
			iItemQty = iQty;
			bIsBonus = isBonus;
		}
	}
	
	[SerializeField]
	private GameObject agreeMentKor;

	[SerializeField]
	private UIScrollView scrollView;
	[SerializeField]
	private UIGrid scrollGrid;

	[SerializeField]
	private UILabel Label_ShopName;
	[SerializeField]
	private UILabel Label_Price;
	[SerializeField]
	private UILabel Label_Des;
	[SerializeField]
	private UILabel Label_question;

	//다이아 전용
	[SerializeField]
	private UILabel Label_SummonPoint;
	[SerializeField]
	private GameObject SummonLevelUp;
	[SerializeField]
	private UILabel Label_SummonLevel;

	[SerializeField]
	private UISprite Sprite_Cost;

	[SerializeField]
	private UI_BMShop_Item orderItem;

	[SerializeField]
	private Color normalColor;
	[SerializeField]
	private Color failColor;

	/// <summary>
	/// Rows created by this popup. They are destroyed before each rebuild and on close.
	/// </summary>
	private List<UI_BMShop_Item> lstItemObjectList = new List<UI_BMShop_Item>();

	private UI_BMShop.BMShop_ProductData productData;

	/// <summary>
	/// These three flags are set on every open and are read later by the buy button and SetPrice.
	/// </summary>
	private bool bSoldOut = false;
	private bool bNeedVIP = false;
	private bool bFree = false; 

	protected override void OnDestroy()
	{
		scrollView = null;
		scrollGrid = null;
		Label_Des = null;

		Label_question = null;
		Label_ShopName = null;
		Label_Price = null;
		Label_SummonPoint = null;
		SummonLevelUp = null;
		Label_SummonLevel = null;
		orderItem = null;
		lstItemObjectList = null;

		BMShop = null;

		agreeMentKor = null;
		
		base.OnDestroy();
	}	
	
	public void OpenPaymentPopup(ref UI_BMShop.BMShop_ProductData data, bool soldOut, bool needVIP, bool free)
	{		
		bSoldOut = soldOut;
		bNeedVIP = needVIP;
		bFree = free;
		productData = data;
		Label_ShopName.text = data.GetProductName();
		// Literal backslash-n sequences in the description are replaced by spaces.
		Label_Des.text = data.GetProductDes().Replace("\\n", " ");

		bool dia = data.eShopType == SRNet.ESHOP_TYPE.DIA || data.eShopType == SRNet.ESHOP_TYPE.PACKAGE;
		Label_SummonPoint.SetActive(dia);
		SummonLevelUp.SetActive(dia);

		if(dia)
		{	
			// VIP points are the product's base bonus plus any event extra of type EADD_VIPPOINT.
			// For example, 100 plus 50 gives 150.
			int addPoint = data.masterCashRef.iVipBns;
			if(data.IsOnCashEvent() && data.GetCashEventType() == SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_VIPPOINT)
			{
				addPoint += data.GetAddSummonPoint();
			}
			Label_SummonPoint.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash36"),Util.ConvNumberToStringWithComma(addPoint));
			Info_VIP.Master_VIP nextVipInfo;
			// The level-up marker is shown when purchased diamonds plus the new points reach the
			// next grade. For example, 900 + 150 = 1050 against a requirement of 1000 shows the
			// grade for 1050. When there is no next grade, the marker is hidden.
			if(MonoSingleton<Info_Manager>.instance.VIP.TryGetNextVIPInfo(out nextVipInfo))
			{
				int value = MonoSingleton<Info_Manager>.instance.User.sUser.iPurchaseDia + addPoint;
				SummonLevelUp.SetActive(value >= nextVipInfo.iNeed_Dia);
				if(SummonLevelUp.activeSelf)
				{
					int grade = MonoSingleton<Info_Manager>.instance.VIP.GetVIPGrade(value);
					Label_SummonLevel.text = MonoSingleton<Info_Manager>.instance.VIP.ConvShortSummonLevelToString(grade);
				}

			}
			else
			{
				SummonLevelUp.SetActive(false);
			}


		}


		SetActive(true);

		SetPrice(ref productData);
		SetAgreement();
		
		// The list is built, then its rows are created, and only then is the grid laid out.
		List<ProductItem> lstItem = MakeItemList(ref data);
		MakeItemListObject(ref lstItem);
		SetPosition();
	}
	
	public void ClosePaymentPopup()
	{
		ClearItemObjectList();
		SetActive(false);
	}
	
	public void OnButtonClickBuy()
	{
		// A sold-out product ignores the buy button.
		if(bSoldOut)
			return;
		

		// The VIP requirement is checked before the product type, so a product that needs VIP only
		// opens the grade notice.
		if(bNeedVIP)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(productData.GetNeedVIP(), null);
		}
		else
		{
			switch (productData.eShopType)
			{
			case SRNet.ESHOP_TYPE.DIA:
			case SRNet.ESHOP_TYPE.PACKAGE:
				Debug.Log("UI_Market_Cash::OnClick_Button()-> " + productData.iProductPID);
				// The product PID and slot are kept in static fields on Info_User before the
				// billing check request is sent.
				Info_User.BuyCashPID = productData.iProductPID;
				Info_User.SlotIndex = productData.GetSlotNum();
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Billing_Check(productData.iProductPID, 0L);
			
				break;
			case SRNet.ESHOP_TYPE.VIP:
				
				// A VIP-shop item the user already holds at its maximum quantity shows a toast and
				// sends no request. A null result means the item is not held, and the buy goes
				// ahead.
				Info_Item.HaveItemInfo haveItemInfo = MonoSingleton<Info_Manager>.instance.Item.TryGetHaveItem(productData.iItemPID);
				if(haveItemInfo != null && haveItemInfo.QtyMax <= haveItemInfo.Qty)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg388",0.5f);
					return;
				}
				else
				{	
					BMShop.Send_MainShop_Buy(productData, bFree);
				}
				break;
			default:
				BMShop.Send_MainShop_Buy(productData, bFree);
				break;
			}
		}
	}
	
	public void OnMorePaymentAgreement()
	{
		Application.OpenURL("http://www.shop-terms.example/refundkr.html");
	}


	/// <summary>
	/// Builds the rows that show what a product gives. Product types not listed here give an empty
	/// list.
	/// </summary>
	private List<ProductItem> MakeItemList(ref UI_BMShop.BMShop_ProductData data)
	{
		List<ProductItem> lstItem = new List<ProductItem>();

		switch (data.eShopType)
		{
		case SRNet.ESHOP_TYPE.DIA:
			int productPID = data.masterCashRef.iProductPID;
			// A product that includes the monthly plan gets a month-product row first.
			if(data.masterCashRef.bMonthly_Plan_Inc)
			{
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EMONTH_PRODUCT, 1,
				                            1, false));
			}

			//제품 기본
			if(data.masterCashRef.iProductPID > 0 && data.masterCashRef.iProductQty > 0)
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
				                            productPID, data.masterCashRef.iProductQty, false));
			//보너스
			//최초구매일경우 판별 하고 아닐 경우 카드에 있는 보너스를 받음. 없으면 0
			if(data.GetCurPurchaseCnt() <= 0 && data.masterCashRef.iFstBuyBns > 0)
			{
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
				                            productPID, data.masterCashRef.iFstBuyBns, true));
			}
			else lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
			                                 productPID, data.masterCashRef.iEventBns, true));

			// An active EADD_DIA event adds its extra diamonds as a further bonus row on the
			// product's own PID.
			if(data.IsOnCashEvent() && data.GetCashEventType() == SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA)
			{
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
				                            productPID, data.GetAddDia(), true));
			}

			
			break;
		case SRNet.ESHOP_TYPE.PACKAGE:

			if(data.masterCashRef.bMonthly_Plan_Inc)
			{
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EMONTH_PRODUCT, 1,
				                            1, false));
			}

			if(data.masterCashRef.iProductPID > 0 && data.masterCashRef.iProductQty > 0)
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
				                            data.masterCashRef.iProductPID, data.masterCashRef.iProductQty, false));

			// Each item in the package's item list becomes its own non-bonus row.
			List<Info_Market.Cash_ProductItem>.Enumerator itrItem = data.masterCashRef.itr_ProductItem;
			while(itrItem.MoveNext())
			{
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
				                            itrItem.Current.iItemPID, itrItem.Current.iQty, false));
			}

			if(data.IsOnCashEvent() && data.GetCashEventType() == SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA)
			{
				// In packages the event extra row uses PID 1 literally, not the product PID.
				lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
				                            1, data.GetAddDia(), true));
			}
			
			break;
		case SRNet.ESHOP_TYPE.GOLD:
			// Gold exchange shows a single row with PID 2 and the exchange amount.
			lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
			                           2, data.GetExchangeGold(), false));
			
			break;
		case SRNet.ESHOP_TYPE.TREASURE_BOX:
			lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
			                                     data.iProductPID, 1, false));
			
			break;
		case SRNet.ESHOP_TYPE.VIP:
		case SRNet.ESHOP_TYPE.MILEAGE:
			// The quantity falls back to 1 when iItem_Qty is zero or less.
			lstItem.Add(new ProductItem(data.eShopType, EBMSHOP_ITEMTYPE.EITEM,
			                                     data.masterItemRef.PID, (data.iItem_Qty > 0 ? data.iItem_Qty : 1), false));
			
			break;
		}
		
		

		return lstItem;
	}
	
	private void MakeItemListObject(ref List<ProductItem> lstItem)
	{
		// Earlier rows are destroyed first, so opening the popup again does not stack rows.
		ClearItemObjectList();
		
		
		lstItemObjectList = new List<UI_BMShop_Item>();
		
		foreach (ProductItem itemData in lstItem)
		{
			UI_BMShop_Item obj = MakeItemObject(itemData);
			obj.SetItem(itemData);
			lstItemObjectList.Add(obj);
		}
	}
	
	private UI_BMShop_Item MakeItemObject(ProductItem itemData)
	{
		// Each row is a clone of the orderItem template.
		UI_BMShop_Item item = GameObject.Instantiate<UI_BMShop_Item>(orderItem);
		item.SetParent(scrollGrid.cachedTransform);
		
		return item;
	}
	
	private void ClearItemObjectList()
	{
		// The list is null after OnDestroy, so clearing does nothing then.
		if(null == lstItemObjectList)
			return;
		
		foreach (UI_BMShop_Item itemObj in lstItemObjectList)
		{
			GameObject.Destroy(itemObj.gameObject);
		}
		
		lstItemObjectList.Clear();
	}
	
	void SetPosition()
	{
		scrollView.ResetPosition();
		scrollGrid.Reposition();
	}	

	void SetAgreement()
	{
		// The agreement panel is always hidden.
		agreeMentKor.SetActive(false);

	}
	

	/// <summary>
	/// DIA and PACKAGE show the store's price text for iPID, or "Buy" when the store returns
	/// nothing, with the cost icon hidden. Their question text is "Popup99" when
	/// iPricePerUnit_Koeran is 0, otherwise "Shop41" filled with coloured unit and price text.
	/// Other types show the currency icon plus either the "Chest7" text for free items or the price
	/// in a colour that depends on the balance.
	/// </summary>
	void SetPrice(ref UI_BMShop.BMShop_ProductData data)
	{
		switch (data.eShopType)
		{
		case SRNet.ESHOP_TYPE.DIA:
		case SRNet.ESHOP_TYPE.PACKAGE:

			StringBuilder strUSB = new StringBuilder();
			StringBuilder strKorB = new StringBuilder();
			
			strUSB.Append(Util.ConvNumberToStringWithComma(data.masterCashRef.fPrice_Cash_USD));
			strUSB.Append("$");
			
			strKorB.Append(Util.ConvNumberToStringWithComma(data.masterCashRef.fPricePerUnit_Dollar));
			strKorB.Append("$");

			strUSB.Remove(0, strUSB.Length);
			
			string localPriceTxt = MonoSingleton<IXROREL.InAppBilling.IABManager>.instance.GetPriceInfo_PID(data.masterCashRef.iPID);
			
			if(string.IsNullOrEmpty(localPriceTxt))
			{
				strUSB.Append("Buy");
			}
			else
			{
				strUSB.Append(localPriceTxt);
			}


			if(data.masterCashRef.iPricePerUnit_Koeran == 0)
				Label_question.text = MonoSingleton<Info_Manager>.instance.String.GetString("Popup99");
			else
				Label_question.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop41"), Util.ApplyBBCodeToString("[F9EE0B]", strKorB.ToString()), Util.ApplyBBCodeToString("[F9EE0B]", strUSB.ToString()));
            
			
			Label_Price.color = normalColor;
			Label_Price.text = strUSB.ToString();
			
			Sprite_Cost.enabled = false;
			break;
		default:
			Sprite_Cost.enabled = true;
			
			
			IconUtil.SetCoinIcon(data.ePay_NoneItemPID, Sprite_Cost);


			if(bFree)
			{
				Label_Price.color = normalColor;
				Label_Price.text = MonoSingleton<Info_Manager>.instance.String.GetString("Chest7");
			}
			else
			{
				int curValue = 0;

				// Balance is read only for DIA, GOLD and MILEAGE. Any other currency leaves 0, so
				// any positive price shows in failColor.
				switch (data.ePay_NoneItemPID)
				{
				case Def.ENONE_ITEM_PID.DIA:
					curValue = MonoSingleton<Info_Manager>.instance.User.sUser.Dia;
					break;
				case Def.ENONE_ITEM_PID.GOLD:
					curValue = MonoSingleton<Info_Manager>.instance.User.sUser.Gold;
					break;
				case Def.ENONE_ITEM_PID.MILEAGE:
					curValue = MonoSingleton<Info_Manager>.instance.User.sUser.Mileage;
					break;
				}
			

				// The price turns failColor when the balance is short. For example, 500 gold
				// against a price of 800 is short.
				Label_Price.color = curValue >= data.iPay_Price ? normalColor : failColor;
				Label_Price.text = Util.ConvNumberToStringWithComma(data.iPay_Price);
			}
			
			Label_question.text = MonoSingleton<Info_Manager>.instance.String.GetString("Popup99");
			break;
		}
	}

}
