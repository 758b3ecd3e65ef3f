/*
 * Runs the main shop panel. Products come from two sources: server product list replies fill the
 * VIP, gold, treasure box and mileage shops, and cash market data fills the dia and package shops.
 * Each product is wrapped in a BMShop_ProductData subclass, stored per shop type in dicShopData,
 * and the selected tab's list is handed to the scroll panel through SetCellData. Products register
 * countdowns in the panel's LocalRefeatingTimeWork through the static current reference set in
 * Awake, so they must be built while a panel instance exists. Purchases go through
 * Send_MainShop_Buy, which checks balances and blocks further sends until a buy reply or failure
 * clears bWaitBuyPacket; the reply updates the stored product, refreshes the view and passes
 * rewards to the result popup. Tab changes go through SetBMShop, which also updates the VIP bar,
 * mileage label and event alarms.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public partial class UI_BMShop : PanelBase, IScrollCellDataLinker
{
	/// <summary>
	/// Base product record: the SProduct constructor serves server-listed shops and the cash
	/// constructor serves dia and package products; virtual members return neutral defaults (0,
	/// empty string, false) that subclasses override per shop type.
	/// </summary>
	public class BMShop_ProductData
	{
		/// <summary>
		/// Filled by the SProduct constructor's TryGetItem lookup; the cash constructor leaves it
		/// unset and fills masterCashRef instead.
		/// </summary>
		public readonly Info_Item.Master_Item masterItemRef;
		public readonly Info_Market.CashProduct_MasterData masterCashRef;

		public readonly int iProductPID;
		public readonly ESHOP_TYPE eShopType;
		public readonly int iItemPID;
		public readonly int iItem_Qty;
		public readonly Def.ENONE_ITEM_PID ePay_NoneItemPID;
		public readonly int iPay_Price;
		public readonly int iPay_Price_Origin;
		public readonly ESHOP_EVENT_TYPE eShopEventType;
		public readonly EPRODUCT_MARK eProductMark;
		public readonly int iEventCommonValue;

		/// <summary>
		/// Countdown built by SetRemainTimeWork or LinkTimeWork; it stays null when the event type
		/// and payment call for no timer, and then IsOnEvent and IsOnFreeEvent return false.
		/// </summary>
		private TimeWork _timeWork;


		public BMShop_ProductData(ref SProduct data)
		{
			iProductPID = data.iProduct_PID;
			eShopType = (ESHOP_TYPE)data.byShopType;
			iItemPID = data.iItemPID;
			iItem_Qty = data.iItem_Qty;
			ePay_NoneItemPID = (Def.ENONE_ITEM_PID)data.byPay_NoneItemPID;
			iPay_Price = data.iPay_Price;
			iPay_Price_Origin = data.iPay_Price_Origin;
			eShopEventType = (ESHOP_EVENT_TYPE)data.byShopEventType;
			eProductMark = (EPRODUCT_MARK)data.byProductMark;
			iEventCommonValue = data.iEventCommonValue;
			// SetRemainTime runs after eShopType, iProductPID, eShopEventType and ePay_NoneItemPID
			// are assigned, because SetRemainTimeWork reads them to build the time key and choose
			// the timer mode.
			SetRemainTime(data.lRemainTimeSec);

			// Products with no item PID look up the item master by their own product PID, e.g.
			// iItemPID 0 with iProductPID 42 looks up 42.
			int pid = (data.iItemPID == 0) ? iProductPID : data.iItemPID;
			MonoSingleton<Info_Manager>.instance.Item.TryGetItem(pid, out masterItemRef);
		}

		public BMShop_ProductData(ref Info_Market.CashProduct_MasterData cashdata, byte bySlotNum)
		{
			masterCashRef = cashdata;
			iProductPID = cashdata.iPID;
			eShopType = cashdata.ShopType;
			// Cash products pay in CASH and carry no in-game price, so the branch below is taken
			// for every instance built here.
			ePay_NoneItemPID = Def.ENONE_ITEM_PID.CASH;
			iPay_Price = 0;
			iPay_Price_Origin = 0;
			eShopEventType = ESHOP_EVENT_TYPE.NONE;
			lRemainTimeSec = 0;

			if(ePay_NoneItemPID == Def.ENONE_ITEM_PID.CASH)
			{
				// The starting remaining time comes from the HEAVENLY_ISLAND time key;
				// BMShop_ProductCash then calls SetRemainTime again with its event time, which
				// replaces this value.
				lRemainTimeSec = (long)MonoSingleton<TimeManager>.instance.GetTime(TimeWork.ETIME_KEY.HEAVENLY_ISLAND).TotalSeconds;
				SetRemainTime(lRemainTimeSec);
			}
		}

		public long lRemainTimeSec
		{
			get;
			protected set;
		}

		public bool isRemainTimeExist
		{
			get
			{
				return lRemainTimeSec > 0;
			}
		}

		public string strProductName
		{
			get;
			protected set;
		}

		/// <summary>
		/// Maps a shop type to its localized tab title; any type without a case returns an empty
		/// string.
		/// </summary>
		public static string GetShopName(ESHOP_TYPE type)
		{
			switch(type)
			{
			case ESHOP_TYPE.DIA:
				return MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name1+Market1");
			case ESHOP_TYPE.GOLD:
				return MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name2+Market1");
			case ESHOP_TYPE.PACKAGE:
				return MonoSingleton<Info_Manager>.instance.String.GetString("Shop2+Market1");
			case ESHOP_TYPE.TREASURE_BOX:
				return MonoSingleton<Info_Manager>.instance.String.GetString("Chest2+Market1");
			case ESHOP_TYPE.VIP:
				return MonoSingleton<Info_Manager>.instance.String.GetString("Cash40+Market1");
			case ESHOP_TYPE.MILEAGE:
				return MonoSingleton<Info_Manager>.instance.String.GetString("UserInfo21");
			default:
				return string.Empty;
			}
		}

		public virtual void BuyVIPProduct(){}
		public virtual byte GetNeedVIP()
		{
			return 0;
		}
		public virtual byte GetMaxPurchaseCnt()
		{
			return 0;
		}
		public virtual byte GetCurPurchaseCnt()
		{
			return 0;
		}
		/// <summary>
		/// A maximum of 0 means no purchase limit, so the product is never sold out; otherwise it
		/// is sold out once the current count reaches the maximum, e.g. 3 of 3.
		/// </summary>
		public virtual bool IsSoldOutProduct()
		{
			if(GetMaxPurchaseCnt() == 0)			
				return false;
			return GetCurPurchaseCnt() >= GetMaxPurchaseCnt();
		}
		public virtual int GetExchangeGold()
		{
			return 0;
		}

		public virtual void SetFreeCount(int cnt){}
		public virtual int GetFreeCount()
		{
			return 0;
		}
		/// <summary>
		/// LUCKY_UP products show the event icon looked up by iEventCommonValue cast to byte, which
		/// keeps only its low 8 bits; if no event data matches, the texture is left untouched.
		/// Other products show the item master icon.
		/// </summary>
		public virtual void SetImageTexture(UITexture tex)
		{
			if(eShopEventType == ESHOP_EVENT_TYPE.LUCKY_UP)
			{
				Info_Market.BMMarket_EventData data;
				
				if(MonoSingleton<Info_Manager>.instance.Market.TryGetBMMarketEventData((byte)iEventCommonValue, out data))
				{
					IconUtil.SetItemTex(tex, Info_Item.EITEM_TYPE.END, data.strEventIcon);
				}
			}
			else
			{
				IconUtil.SetItemIcon(tex, null, masterItemRef);
			}
		}
		public virtual string GetProductName()
		{
			return string.Empty;
		}
		public virtual string GetProductDes()
		{
			return string.Empty;
		}
		public virtual byte GetSlotNum()
		{
			return 0;
		}
		/// <summary>
		/// Only LUCKY_UP returns text, the localized description of the event found by
		/// iEventCommonValue; SALE, other types and a failed lookup return an empty string.
		/// </summary>
		public virtual string GetEventString()
		{
			string retStr = string.Empty;

			switch(eShopEventType)
			{
			case ESHOP_EVENT_TYPE.LUCKY_UP:
				Info_Market.BMMarket_EventData data;
				if(MonoSingleton<Info_Manager>.instance.Market.TryGetBMMarketEventData((byte)iEventCommonValue, out data))
				{
					return MonoSingleton<Info_Manager>.instance.String.GetString(data.strEventDes);
				}
				break;
				
			case ESHOP_EVENT_TYPE.SALE:
				break;

			default:
				break;
			}

			return retStr;
		}

		/// <summary>
		/// Only the NEW, HOT, SALE and RATEUP marks get an icon, named by the mark's numeric value,
		/// e.g. a mark whose byte value is 3 gives piece_shop_itemnotice_3; any other mark returns
		/// empty.
		/// </summary>
		public string GetEventMarkIconName()
		{
			string retStr = "piece_shop_itemnotice_{0}";
			switch(eProductMark)
			{
			case EPRODUCT_MARK.EMARK_NEW:
			case EPRODUCT_MARK.EMARK_HOT:
			case EPRODUCT_MARK.EMARK_SALE:
			case EPRODUCT_MARK.EMARK_RATEUP:
				{
					return string.Format(retStr, (byte)eProductMark);
				}

			default:
				return string.Empty;
			}
		}

		public virtual SRNet.EEVENT_SUBTYPE_CASH_PRODUCT GetCashEventType()
		{
			return SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EEVENT_CASH_PRODUCT_NONE;
		}
		public virtual bool IsOnCashEvent()
		{
			return false;
		}
		public virtual string GetCashEventString()
		{
			return string.Empty;
		}
		public virtual string GetCashEventNoticeString()
		{
			return string.Empty;
		}
		public virtual string GetCashEventMarkIconName()
		{
			return string.Empty;
		}
		public virtual int GetAddDia()
		{
			return 0;
		}
		public virtual int GetAddSummonPoint()
		{
			return 0;
		}
		public virtual bool IsSoldOutCashEventProduct()
		{
			return false;
		}
		public TimeWork mTimeWork
		{
			get
			{
				return _timeWork;
			}
		}
		/// <summary>
		/// Enum formatting writes the shop type's name, so GOLD with PID 20 gives GOLD20. This key
		/// identifies the product's countdown in the panel's local time work, and two products with
		/// the same type and PID share one key.
		/// </summary>
		public string CreateTimeKey()
		{
			return string.Format("{0}{1}", eShopType, iProductPID);
		}

		/// <summary>
		/// Stores the time and rebuilds the countdown, unlike RefreshRemainTime, which changes only
		/// the stored seconds.
		/// </summary>
		public void SetRemainTime(long time)
		{
			lRemainTimeSec = time;

			SetRemainTimeWork();
		}

		/// <summary>
		/// FREE events count toward an end time and SALE and LUCKY_UP count remaining time. Other
		/// event types get a remaining-time countdown only when paid in CASH; otherwise their key
		/// is removed from the panel. The work is registered through the static current panel with
		/// no repeat callback, even when lRemainTimeSec is 0.
		/// </summary>
		public void SetRemainTimeWork()
		{
			string strKey = CreateTimeKey();

			bool bUsable = false;
			TimeWork.ETIME_FLOW etimeMode = TimeWork.ETIME_FLOW.END_TIME;
			
			switch(eShopEventType)
			{
			case ESHOP_EVENT_TYPE.FREE:
				bUsable = true;
				break;

			case ESHOP_EVENT_TYPE.SALE:
			case ESHOP_EVENT_TYPE.LUCKY_UP:
				etimeMode = TimeWork.ETIME_FLOW.REMAIN_TIME;
				bUsable = true;
				break;

			default:
				if(ePay_NoneItemPID == Def.ENONE_ITEM_PID.CASH)
				{
					bUsable = true;
					etimeMode = TimeWork.ETIME_FLOW.REMAIN_TIME;
				}
				break;
			}

			if(bUsable)
			{	
				_timeWork = TimeWork.Create(etimeMode, lRemainTimeSec, null);
				current.AddLocalTimeWork(strKey, null, _timeWork);
				// The key matches the TREASURE_BOX product with PID 10100; for it, the countdown's
				// total seconds are also passed to SendFreeSummonCreatureLocalPush.
				if(strKey == "TREASURE_BOX10100")
					MonoSingleton<IGAW_Manager>.instance.SendFreeSummonCreatureLocalPush(_timeWork.GetTime().TotalSeconds);
			}
			else
			{
				current.RemoveLocalTimeWork(strKey);
			}
		}

		/// <summary>
		/// Updates only the stored seconds; _timeWork is not rebuilt here.
		/// </summary>
		public void RefreshRemainTime(long time)
		{
			lRemainTimeSec = time;
		}

		/// <summary>
		/// A product with no countdown is never on an event. For FREE events the event is on once
		/// the countdown has ended and free uses remain, e.g. an ended timer with 1 free use gives
		/// true. For other types the event is on while the countdown is still running.
		/// </summary>
		public virtual bool IsOnEvent()
		{
			if(_timeWork == null)
				return false;

			bool finishTimeWork = _timeWork.IsEnd();
			if(eShopEventType == ESHOP_EVENT_TYPE.FREE)
			{
				return (finishTimeWork && GetFreeCount() > 0);
			}
			else
			{
				return (!finishTimeWork);
			}
		}

		/// <summary>
		/// Same test as the FREE branch of IsOnEvent, but false for every other event type.
		/// </summary>
		public virtual bool IsOnFreeEvent()
		{
			if(_timeWork == null)
				return false;

			bool finishTimeWork = _timeWork.IsEnd();
			return (eShopEventType == ESHOP_EVENT_TYPE.FREE && finishTimeWork && GetFreeCount() > 0);
		}

		/// <summary>
		/// Rebuilds the countdown from the current lRemainTimeSec with the given end callback and
		/// registers it with the repeat callback, so a caller can react to ticks and expiry. It
		/// does nothing when no time remains or no countdown exists yet. FREE events use END_TIME
		/// and all others use REMAIN_TIME.
		/// </summary>
		public void LinkTimeWork(TimeWork.AtTimeMethod refeatMethod, TimeWork.AtTimeMethod endMethod)
		{
			if(lRemainTimeSec > 0 && _timeWork != null)
			{
				string strKey = CreateTimeKey();
				TimeWork.ETIME_FLOW etimeMode = 
					(eShopEventType == ESHOP_EVENT_TYPE.FREE) ? TimeWork.ETIME_FLOW.END_TIME : TimeWork.ETIME_FLOW.REMAIN_TIME; 

				_timeWork = TimeWork.Create(etimeMode, lRemainTimeSec, endMethod);
				current.AddLocalTimeWork(strKey, refeatMethod, _timeWork);
			}
		}

		/// <summary>
		/// Registers the current countdown again under the same key, this time with a null repeat
		/// callback; it has the same preconditions as LinkTimeWork.
		/// </summary>
		public void BreakTimeWork()
		{
			if(lRemainTimeSec > 0 && _timeWork != null)
			{
				string strKey = CreateTimeKey();
				current.AddLocalTimeWork(strKey, null, _timeWork);
			}
		}
	}

	/// <summary>
	/// Gold exchange product. The quantity received is the SProduct item quantity, which
	/// GetProductDes inserts comma-grouped into the item description, e.g. 10000 becomes 10,000.
	/// </summary>
	public class BMShop_ProductGold : BMShop_ProductData
	{
		public readonly int iExchangeGoldQty;
		public BMShop_ProductGold(ref SProduct data):base(ref data)
		{
			iExchangeGoldQty = data.iItem_Qty;
		}

		public override int GetExchangeGold()
		{
			return iExchangeGoldQty;
		}

		public override string GetProductName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Name);
		}
		public override string GetProductDes()
		{
			string value = Util.ConvNumberToStringWithComma(iExchangeGoldQty);
			return string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Description_Item), value);
		}
	}

	public class BMShop_ProductMileage : BMShop_ProductData
	{
		public BMShop_ProductMileage(ref SProduct data):base(ref data)
		{
		}
		
		public override string GetProductName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Name);
		}
		
		public override string GetProductDes()
		{
			// Mileage descriptions are formatted with the constant 1 as their only argument.
			return string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Description_Item), 1);
		}
	}

	/// <summary>
	/// VIP-market product with a purchase limit and a required VIP grade taken from the SProduct.
	/// The current count is tracked locally and raised by BuyVIPProduct after a successful buy
	/// reply.
	/// </summary>
	public class BMShop_ProductVIP : BMShop_ProductData
	{
		public BMShop_ProductVIP(ref SProduct data):base(ref data)
		{
			byCur_PurchaseCnt = data.byCur_PurchaseCnt;
			byMax_PurchaseCnt = data.byMax_PurchaseCnt;
			byNeedVIP = data.byVIPGrade;
		}

		public byte byCur_PurchaseCnt
		{
			get;
			protected set;
		}

		public readonly byte byMax_PurchaseCnt;
		public byte byNeedVIP = 0;
		public override void BuyVIPProduct()
		{
			// The byte cast wraps, so a count of 255 would become 0.
			byCur_PurchaseCnt = (byte)(byCur_PurchaseCnt+1);
		}
		public override byte GetNeedVIP()
		{
			return byNeedVIP;
		}
		public override byte GetCurPurchaseCnt()
		{
			return byCur_PurchaseCnt;
		}
		public override byte GetMaxPurchaseCnt()
		{
			return byMax_PurchaseCnt;
		}
		public override string GetProductName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Name);
		}
		public override string GetProductDes()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Description_Item);
		}
	}

	/// <summary>
	/// Dia or package product built from market data. bySlot and byIsBuy come from the market
	/// entry, and byIsBuy also serves as the purchase count. eEventType and its two values describe
	/// a timed cash event whose duration drives the countdown.
	/// </summary>
	public class BMShop_ProductCash : BMShop_ProductData
	{
		public readonly byte bySlot;
		public readonly byte byIsBuy;

		public readonly SRNet.EEVENT_SUBTYPE_CASH_PRODUCT eEventType;
		public readonly int iEventValue1;
		public readonly int iEventValue2;

		public BMShop_ProductCash(ref Info_Market.CashProduct_MasterData cashdata, byte bySlotNum, byte IsBuy, 
		                          byte eventType, int eventRemainTime, int eventValue1, int eventValue2):base(ref cashdata, bySlotNum)
		{
			bySlot = bySlotNum;
			byIsBuy = IsBuy;

			this.eEventType = (SRNet.EEVENT_SUBTYPE_CASH_PRODUCT)eventType;
			this.iEventValue1 = eventValue1;
			this.iEventValue2 = eventValue2;

			// Replaces the remaining time set by the base constructor with the event's own time,
			// so IsOnCashEvent follows the event countdown.
			SetRemainTime(eventRemainTime);
		}

		public override void SetImageTexture(UITexture tex)
		{
			IconUtil.SetProductImage(tex, masterCashRef.strIconName);
		}
		public override string GetProductName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterCashRef.strName);
		}
		/// <summary>
		/// During an EADD_DIA event both bonuses grow by GetAddDia. Descriptions keyed
		/// Market_Cash_Desc1 take the event bonus and the constant 90. Others take the product
		/// quantity, a bonus and their total, using the first-buy bonus until the product is
		/// bought. Example: iProductQty 300 and iFstBuyBns 300 with byIsBuy 0 give 300, 300 and
		/// 600.
		/// </summary>
		public override string GetProductDes()
		{
			int iProductValue = masterCashRef.iFstBuyBns;
			int iEvenValue = masterCashRef.iEventBns;

			if(IsOnCashEvent() && GetCashEventType() == SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA)
			{
				iProductValue = masterCashRef.iFstBuyBns + GetAddDia();
				iEvenValue = masterCashRef.iEventBns + GetAddDia();
			}

			string firstDia = Util.ConvNumberToStringWithComma(iProductValue);
			string eventDia = Util.ConvNumberToStringWithComma(iEvenValue);

			if(masterCashRef.strDesc.Equals("Market_Cash_Desc1"))
			{
				return string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(masterCashRef.strDesc), eventDia, 90);
			}

			string productDia = Util.ConvNumberToStringWithComma(masterCashRef.iProductQty);

			string eventValue;
			if(byIsBuy == 0)
			{
				eventValue = Util.ConvNumberToStringWithComma(masterCashRef.iProductQty + iProductValue);
				return string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(masterCashRef.strDesc), productDia, firstDia, eventValue);
			}
			else
			{
				eventValue = Util.ConvNumberToStringWithComma(masterCashRef.iProductQty + iEvenValue);
				return string.Format(MonoSingleton<Info_Manager>.instance.String.GetString(masterCashRef.strDesc), productDia, eventDia, eventValue);
			}
		}

		public override byte GetSlotNum()
		{
			return bySlot;
		}

		public override byte GetCurPurchaseCnt()
		{
			return byIsBuy;
		}

		/// <summary>
		/// One-off products are sold out after any purchase. Otherwise the base check compares
		/// byIsBuy with GetMaxPurchaseCnt, which this class leaves at 0, so that check returns
		/// false.
		/// </summary>
		public override bool IsSoldOutProduct()
		{
			if(masterCashRef.bOne_off_product && byIsBuy > 0)
				return true;

			return base.IsSoldOutProduct();
		}

		/// <summary>
		/// Product PID 1 never shows the event; otherwise the event shows for unbought dia products
		/// and for unbought one-off packages.
		/// </summary>
		public override bool IsOnEvent()
		{
			if(masterCashRef.iPID == 1) return false;
			//dia
			return (eShopType == ESHOP_TYPE.DIA && byIsBuy == 0) ||
				(eShopType == ESHOP_TYPE.PACKAGE && masterCashRef.bOne_off_product && byIsBuy == 0);
		}

		public override string GetEventString()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterCashRef.strEvent);
		}

		public override SRNet.EEVENT_SUBTYPE_CASH_PRODUCT GetCashEventType()
		{
			return eEventType;
		}



		/// <summary>
		/// PlayWork runs before the check. mTimeWork exists here because the base constructor's
		/// CASH path builds a countdown. The event is on while its type is not NOT_EVENT and its
		/// countdown has not ended.
		/// </summary>
		public override bool IsOnCashEvent()
		{
			mTimeWork.PlayWork();
			return eEventType != SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.NOT_EVENT &&
					!mTimeWork.IsEnd();
		}

		/// <summary>
		/// Builds the badge text for each event type. ELIMIT_BUY_COUNT adds a second line with
		/// iEventValue2 over iEventValue1, e.g. 2/5, and unlisted types return empty.
		/// </summary>
		public override string GetCashEventString()
		{
			string strEventText = string.Empty;
			switch(eEventType)
			{
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.NOT_EVENT:
				strEventText = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop57"));
				break;
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA:
				strEventText = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop45"), GetAddDia());
				break;
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.ELIMIT_BUY_COUNT:
				strEventText = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop46"), iEventValue1) +
							   string.Format("\n{0}/{1}", iEventValue2, iEventValue1);
				break;
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_VIPPOINT:
				strEventText = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop48"), GetAddSummonPoint());
				break;
			}

			return strEventText;
		}

		/// <summary>
		/// EADD_DIA and EADD_VIPPOINT notices show iEventValue1 as it is, the value that GetAddDia
		/// and GetAddSummonPoint treat as a percentage.
		/// </summary>
		public override string GetCashEventNoticeString()
		{
			string stR = string.Empty;
			switch(eEventType)
			{
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.NOT_EVENT:
				stR = MonoSingleton<Info_Manager>.instance.String.GetString("Shop52");
				break;
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA:
				stR = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop58"), iEventValue1);
				break;
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_VIPPOINT:
				stR = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop49"), iEventValue1);
				break;
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.ELIMIT_BUY_COUNT:
				stR = MonoSingleton<Info_Manager>.instance.String.GetString("Shop47");
				break;
			}
			
			return stR;
		}

		/// <summary>
		/// Unlisted event types get no icon name.
		/// </summary>
		public override string GetCashEventMarkIconName()
		{
			string str = string.Empty;
			switch(eEventType)
			{
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.NOT_EVENT:
				str = "piece_shop_itemnotice_1";
				break;
				
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA:
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.EADD_VIPPOINT:
				str = "piece_shop_itemnotice_5";
				break;
				
			case SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.ELIMIT_BUY_COUNT:
				str = "piece_shop_itemnotice_6";
				break;
			}

			return str;
		}

		/// <summary>
		/// Takes iEventValue1 as a percentage of the product quantity and rounds up: 10 percent of
		/// 55 is 5.5, which gives 6.
		/// </summary>
		public override int GetAddDia()
		{
			float fValue = iEventValue1 * 0.01f;
			float percentBns = masterCashRef.iProductQty * fValue;
			return Mathf.CeilToInt(percentBns);
		}

		/// <summary>
		/// Same rounding as GetAddDia, applied to the VIP bonus iVipBns.
		/// </summary>
		public override int GetAddSummonPoint()
		{
			float fValue = iEventValue1 * 0.01f;
			float percentBns = masterCashRef.iVipBns * fValue;
			return Mathf.CeilToInt(percentBns);
		}
		
		/// <summary>
		/// A buy-count event is sold out when the count iEventValue2 equals the limit iEventValue1,
		/// e.g. 5 and 5.
		/// </summary>
		public override bool IsSoldOutCashEventProduct()
		{
			bool ret = false;
			if(IsOnCashEvent() && GetCashEventType() == SRNet.EEVENT_SUBTYPE_CASH_PRODUCT.ELIMIT_BUY_COUNT)
			{
				ret = iEventValue1 == iEventValue2;
			}
			return ret;
		}
	}

	/// <summary>
	/// Treasure box product whose SProduct item quantity sets the starting remaining free-use
	/// count; Recv_Rpy_MainShop_Buy updates it through SetFreeCount.
	/// </summary>
	public class BMShop_ProductSummon : BMShop_ProductData
	{
		public BMShop_ProductSummon(ref SProduct data):base(ref data)
		{
			iRemainFreeCnt = data.iItem_Qty;
		}

		public int iRemainFreeCnt
		{
			get;
			private set;
		}

		public override void SetFreeCount(int cnt)
		{
			iRemainFreeCnt = cnt;
		}
		
		public override int GetFreeCount()
		{
			return iRemainFreeCnt;
		}

		public override string GetProductName()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Name);
		}
		public override string GetProductDes()
		{
			return MonoSingleton<Info_Manager>.instance.String.GetString(masterItemRef.Description_Item);
		}
	}

	/// <summary>
	/// Last panel instance to run Awake, cleared in OnDestroy; product countdowns and
	/// OpenBMShop_AtVIPBenefit reach the panel through it.
	/// </summary>
	static UI_BMShop current;

	/// <summary>
	/// Product lists per shop type, each holding a PID at most once when filled through
	/// InsertShopData or AddNModify. lstShowData usually refers to one of these lists directly, not
	/// to a copy.
	/// </summary>
	Dictionary<ESHOP_TYPE, List<BMShop_ProductData>> dicShopData = new Dictionary<ESHOP_TYPE, List<BMShop_ProductData>>();
	/// <summary>
	/// Static, so the last selected tab survives closing and reopening the panel; ePrevShop records
	/// the tab that was current before each change.
	/// </summary>
	static ESHOP_TYPE eCurrentShop = ESHOP_TYPE.DIA;
	static ESHOP_TYPE ePrevShop = ESHOP_TYPE.DIA;
	List<BMShop_ProductData> lstShowData;

	/// <summary>
	/// Drops the shown list and empties every shop list except DIA and PACKAGE, whose cash products
	/// stay for the next open. Keys remain in the dictionary, so IsHaveShopData still reports them.
	/// </summary>
	void ClearData()
	{
		lstShowData = null;
		Dictionary<ESHOP_TYPE, List<BMShop_ProductData>>.Enumerator enumer = dicShopData.GetEnumerator();
		while (enumer.MoveNext())
		{
			if(enumer.Current.Key == ESHOP_TYPE.DIA)
				continue;
			if(enumer.Current.Key == ESHOP_TYPE.PACKAGE)
				continue;
			enumer.Current.Value.Clear();
		}
	}	
	
	void ClearData(ESHOP_TYPE type)
	{
		if(dicShopData.ContainsKey(type))
			dicShopData[type].Clear();
	}
	
	/// <summary>
	/// Upserts by product PID: a new PID is appended at the end, and an existing one is replaced in
	/// place so it keeps its position. AddNModify below follows the same steps.
	/// </summary>
	void InsertShopData(ESHOP_TYPE type, BMShop_ProductData data)
	{
		if(!dicShopData.ContainsKey(type))
			dicShopData.Add(type, new List<BMShop_ProductData>());
		
		int idx = dicShopData[type].FindIndex(item => item.iProductPID == data.iProductPID);
		
		if(idx == -1)
		{
			dicShopData[type].Add(data);
		}
		else
		{
			dicShopData[type][idx] = data;
		}
	}
	void AddNModify(ESHOP_TYPE type, BMShop_ProductData data)
	{
		if(!dicShopData.ContainsKey(type))
			dicShopData.Add(type, new List<BMShop_ProductData>());
		
		int idx = dicShopData[type].FindIndex(item => item.iProductPID == data.iProductPID);
		
		if(idx == -1)
		{
			dicShopData[type].Add(data);
		}
		else
		{
			dicShopData[type][idx] = data;
		}
	}

	void ModifyShopData(BMShop_ProductData data)
	{
		AddNModify(data.eShopType, data);
	}
	/// <summary>
	/// An unknown type gets a fresh empty list that is not stored in dicShopData.
	/// </summary>
	void SetShopDataList(ESHOP_TYPE type)
	{
		if(dicShopData.ContainsKey(type))
		{
			lstShowData = dicShopData[type];
		}
		else
		{
			lstShowData = new List<BMShop_ProductData>();
		}
	}

	/// <summary>
	/// Builds a cash product for every market entry that has master data, skipping entries without
	/// it, and files each under its master's shop type. A second call replaces entries that share a
	/// PID. Both cash lists are then sorted for display.
	/// </summary>
	void SetCashProductData()
	{
		List<SRNet.SMarket_Product> lstMarket = MonoSingleton<Info_Manager>.instance.Market.GetMarketProductList(Info_Market.EMARKET_TYPE.CASH);
		List<int> lstTemp = new List<int>();
		foreach(SRNet.SMarket_Product market in lstMarket)
		{
			Info_Market.CashProduct_MasterData info = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(market.iProduct_PID);
			if(info == null)
				continue;
			
			InsertShopData(info.ShopType, new BMShop_ProductCash(ref info, market.bySlotNum, market.byIsBuy, 
			                                                     market.byEventType, market.iEventRemainTime, market.iEventValue1, market.iEventValue2));
		}

		SortCashProduct(ESHOP_TYPE.DIA);
		SortCashProduct(ESHOP_TYPE.PACKAGE);
	}

	/// <summary>
	/// Sold-out entries go last and the rest are ordered by byOrderValue; equal order values
	/// compare as 0 and have no stable order.
	/// </summary>
	void SortCashProduct(ESHOP_TYPE type)
	{
		switch(type)
		{
		case ESHOP_TYPE.DIA:
		case ESHOP_TYPE.PACKAGE:
			if(!dicShopData.ContainsKey(type))
			{
				return;
			}
			
			// The comparator reads masterCashRef, which only the cash constructor sets, so these
			// lists must hold cash products.
			dicShopData[type].Sort(delegate(BMShop_ProductData front, BMShop_ProductData back) {
				bool bFrontSoldOut = (front.masterCashRef.bOne_off_product && front.GetCurPurchaseCnt() > 0) || front.IsSoldOutCashEventProduct();
				bool bBackSoldOut = (back.masterCashRef.bOne_off_product && back.GetCurPurchaseCnt() > 0) || back.IsSoldOutCashEventProduct();
				if(bFrontSoldOut && !bBackSoldOut)
					return 1;
				if(bBackSoldOut && !bFrontSoldOut)
					return -1;
	            return front.masterCashRef.byOrderValue.CompareTo(back.masterCashRef.byOrderValue);
			});
			break;
		}
	}
	/// <summary>
	/// Sorting by byProductOrder first makes new products append in display order. Each element is
	/// copied to a local because a foreach variable cannot be passed by ref. Only VIP, GOLD,
	/// TREASURE_BOX and MILEAGE entries are stored, and other shop types in the reply are ignored.
	/// The panel is then shown and Refresh redraws the current tab.
	/// </summary>
	public void Recv_Rpy_MainShop_List_Info(SRNet.Rpy_MainShop_List rpy)
	{
		rpy.lstShop_Product.Sort(delegate(SRNet.SProduct front, SRNet.SProduct back) {
			return front.byProductOrder.CompareTo(back.byProductOrder);
		});
		foreach (SRNet.SProduct product in rpy.lstShop_Product)
		{
			SRNet.SProduct market = product;
			switch ((ESHOP_TYPE)market.byShopType)
			{
			case ESHOP_TYPE.VIP:
				InsertShopData((ESHOP_TYPE)market.byShopType, new BMShop_ProductVIP(ref market));
				break;
			case ESHOP_TYPE.GOLD:
				InsertShopData((ESHOP_TYPE)market.byShopType, new BMShop_ProductGold(ref market));
				break;
			case ESHOP_TYPE.TREASURE_BOX:
				InsertShopData((ESHOP_TYPE)market.byShopType, new BMShop_ProductSummon(ref market));
				break;
			case ESHOP_TYPE.MILEAGE:
				InsertShopData((ESHOP_TYPE)market.byShopType, new BMShop_ProductMileage(ref market));
				break;
			}
		}
		
		SetActive(true);
		Refresh();
	}

	/// <summary>
	/// Rebuilds the cash lists and redraws the current tab with bRefresh false, so SetProductList
	/// shows the data instead of requesting it again and then checks for a pending product to open.
	/// </summary>
	public void Recv_Rpy_CashProductList()
	{
		SetCashProductData();
		SetBMShop(eCurrentShop, false);
	}

	bool IsHaveShopData(ESHOP_TYPE type)
	{
		return dicShopData.ContainsKey(type);
	}

	public UI_ChestResultPopMain mResultPopup
	{
		get
		{
			return resultPopup;
		}
	}

	public UI_BMShop_PaymentPopup mPaymentPopup
	{
		get
		{
			return paymentPopup;
		}
	}

	public UI_BMShop_Benefit mBenefitPopup
	{
		get
		{
			return benefitPopup;
		}
	}

	#region unity
	[SerializeField] UI_ChestResultPopMain resultPopup;
	[SerializeField] UI_BMShop_PaymentPopup paymentPopup;
	[SerializeField] UI_BMShop_Benefit benefitPopup;

	[SerializeField] UIScrollPanel productScroll;

	[SerializeField] List<BMShopTab> lstToggle;

	[SerializeField] GameObject rootContentGO;

	[SerializeField] GameObject vipInfoGO;
	[SerializeField] UILabel Label_VIPPoint;
	[SerializeField] UILabel Label_nowVIP;
	[SerializeField] UILabel Label_NextVIP;
	[SerializeField] UIProgressBar vipBar;

	[SerializeField] GameObject cbtTabGO;
	[SerializeField] GameObject liveTabGO;
	[SerializeField] GameObject mileagePointGO;
	[SerializeField] UILabel Label_MileagePoint;
	/// <summary>
	/// current must be set before any product is built, since product constructors register
	/// countdowns through it; localTimeWork is created before the scroll panel starts asking for
	/// cells.
	/// </summary>
	protected override void Awake ()
	{
		current = this;
		mResultPopup.Init();
		localTimeWork = new LocalRefeatingTimeWork(this);
		productScroll.InitScrollPanel(this);
		base.Awake();
	}
	protected override void OnDestroy ()
	{
		current = null;
		resultPopup = null;
		paymentPopup = null;
		benefitPopup = null;

		localTimeWork.Dispose();

		resultPopup = null;

		productScroll = null;

		rootContentGO = null;
		Label_nowVIP = null;
		Label_NextVIP = null;
		Label_VIPPoint = null;
		vipInfoGO = null;
		vipBar = null;
		cbtTabGO = null;
		liveTabGO = null;
		mileagePointGO = null;
		Label_MileagePoint = null;

		List<BMShopTab>.Enumerator enumer = lstToggle.GetEnumerator();
		while(enumer.MoveNext())
		{
			enumer.Current.Dispose();
		}

		base.OnDestroy();
	}

	LocalRefeatingTimeWork localTimeWork;
	/// <summary>
	/// Countdowns repeat only while the panel is active.
	/// </summary>
	protected override void ActiveEvent ()
	{
		base.ActiveEvent ();

		localTimeWork.OnRefeating();
	}

	/// <summary>
	/// Closing stops and clears every registered countdown, drops any pending product to open and
	/// empties the non-cash lists, so the next open rebuilds them from a new server list.
	/// </summary>
	protected override void CloseEvent()
	{
		iAtProductPID = -1;

		localTimeWork.OffRefeating();
		localTimeWork.ClearAllWork();
		base.CloseEvent ();
		productScroll.OnClosePanel();

		ClearData();
	}
	/// <summary>
	/// Escape closes the innermost layer first: nothing happens while the result animation plays,
	/// then the result popup closes, then the payment popup, then the benefit popup, and last the
	/// panel itself.
	/// </summary>
	public override void ESCCloseEvent ()
	{
		if(mResultPopup.IsResultAniPlay()) return;

		if(mResultPopup.ESCCloseEvent())
		{
			rootContentGO.SetActive(true);
		}
		else if(mPaymentPopup.activeSelf)
		{
			mPaymentPopup.ClosePaymentPopup();
		}
		else if(mBenefitPopup.activeSelf)
		{
			mBenefitPopup.ClosePopup();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}
	#endregion

	/// <summary>
	/// Product to open a popup for after the dia or package list is shown; -1 means none.
	/// CheckAtProductPID consumes it and CloseEvent resets it.
	/// </summary>
	static int iAtProductPID = -1;
	/// <summary>
	/// A blocked billing tab shows a toast and leaves the current tab unchanged. An existing panel
	/// first closes its payment and result popups. If the panel is inactive it is opened and the
	/// main shop list is requested; otherwise it switches tabs only when the target differs from
	/// the tab current before the call.
	/// </summary>
	public static void OpenBMShop(ESHOP_TYPE shop)
	{
		if(!CheckBillingShop(shop))
		{
			return;
		}
		ePrevShop = eCurrentShop;
		eCurrentShop = shop;

		PanelManager pMang = MonoSingleton<PanelManager>.instance;
		UI_BMShop obj = pMang.BMShop;

		if(obj != null)
		{
			if(obj.mPaymentPopup.IsActive())
			{
				pMang.BMShop.mPaymentPopup.ClosePaymentPopup();
			}
			if( obj.mResultPopup.IsActive() )
			{
				obj.CloseResultPopup();
			}

			if(!obj.IsActive())
			{
				pMang.OpenPanel(PanelManager.EPANEL.BM_SHOP, false);
				Singleton<NetManager_GS>.instance.Send_MainShopList_Info();
			}
			else if(eCurrentShop != ePrevShop)
			{
				obj.SetBMShop(eCurrentShop, false);
			}
		}
		else
		{
			pMang.OpenPanel(PanelManager.EPANEL.BM_SHOP, false);
			Singleton<NetManager_GS>.instance.Send_MainShopList_Info();
		}
	}

	public static void OpenBMShop_AtProduct(ESHOP_TYPE shop, int iProductPID)
	{
		iAtProductPID = iProductPID;
		OpenBMShop(shop);
	}
	
	/// <summary>
	/// Relies on current being set; the benefit popup opens right after the VIP tab is requested,
	/// even while the panel still waits for its list.
	/// </summary>
	public static void OpenBMShop_AtVIPBenefit()
	{
		OpenBMShop(ESHOP_TYPE.VIP);
		current.OpenBeneftPopup();
	}

	/// <summary>
	/// Dia and package tabs are unavailable when the user is flagged bIsCBT; those requests show
	/// toast Toast90 for half a second and return false.
	/// </summary>
	static bool CheckBillingShop(ESHOP_TYPE shop)
	{
		if(shop == ESHOP_TYPE.DIA || shop == ESHOP_TYPE.PACKAGE)
		{
			if(MonoSingleton<Info_Manager>.instance.User.bIsCBT)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast90", 0.5f);
				return false;
			}
		}

		return true;
	}

	#region public interface
	public override void OpenPanel (bool _bOnReturn= false)
	{
		rootContentGO.SetActive(true);

		base.OpenPanel (_bOnReturn);
	}

	public override void Refresh()
	{
		SetBMShop(eCurrentShop, true);

		base.Refresh();
	}

	void CloseResultPopup()
	{
		rootContentGO.SetActive(true);
		mResultPopup.ClosePopup();
	}

	/// <summary>
	/// Shows either the CBT tab group or the live one, falls back to TREASURE_BOX when the
	/// requested tab is blocked, and records the previous tab. If no visible tab matches, it
	/// returns after eCurrentShop has changed, leaving the list, bar and alarms as they were.
	/// Otherwise it turns that tab on, then refreshes alarms, products, the VIP bar and the mileage
	/// label in that order.
	/// </summary>
	public void SetBMShop(ESHOP_TYPE shop, bool bRefresh)
	{
		cbtTabGO.SetActive(MonoSingleton<Info_Manager>.instance.User.bIsCBT);
		liveTabGO.SetActive(!cbtTabGO.activeSelf);

		if(!CheckBillingShop(shop))
		{
			shop = ESHOP_TYPE.TREASURE_BOX;
		}

		ePrevShop = eCurrentShop;
		
		eCurrentShop = shop;


		int idx = lstToggle.FindIndex(item => item.bActive && item.mShopType == eCurrentShop);
		if(idx == -1)
			return;

		lstToggle[idx].SetToggle(true);

		SetEventAlarm();

		SetProductList(bRefresh);

		SetVIPBar();
		SetMileageUI();
	}

	/// <summary>
	/// MILEAGE, and any other tab type without a case, keeps its alarm object unchanged.
	/// </summary>
	void SetEventAlarm()
	{
		for(int i = 0; i < lstToggle.Count;i++)
		{
			if(lstToggle[i].eventGO != null)
			{
				switch(lstToggle[i].mShopType)
				{
				case ESHOP_TYPE.PACKAGE:
					lstToggle[i].eventGO.SetActive(MonoSingleton<Info_Manager>.instance.Event.TryGetEventAlarmType(EEVENT_ALARM.EMAINSHOP_PACKAGE));
					break;

				case ESHOP_TYPE.DIA:
					lstToggle[i].eventGO.SetActive(MonoSingleton<Info_Manager>.instance.Event.TryGetEventAlarmType(EEVENT_ALARM.EMAINSHOP_DIA));
					break;

				case ESHOP_TYPE.TREASURE_BOX:
					lstToggle[i].eventGO.SetActive(MonoSingleton<Info_Manager>.instance.Event.TryGetEventAlarmType(EEVENT_ALARM.EMAINSHOP_SUMMON));
					break;

				case ESHOP_TYPE.GOLD:
					lstToggle[i].eventGO.SetActive(MonoSingleton<Info_Manager>.instance.Event.TryGetEventAlarmType(EEVENT_ALARM.EMAINSHOP_GOLD));
					break;

				case ESHOP_TYPE.VIP:
					lstToggle[i].eventGO.SetActive(MonoSingleton<Info_Manager>.instance.Event.TryGetEventAlarmType(EEVENT_ALARM.EMAINSHOP_VIP));
					break;
				}
			}
		}
	}
	/// <summary>
	/// The bar shows purchased dia against the next grade's requirement, e.g. 500 of 2000 gives
	/// 0.25 and the label 500/2,000; at the top grade the bar is full and reads MAX.
	/// </summary>
	void SetVIPBar()
	{
		vipInfoGO.SetActive(eCurrentShop == ESHOP_TYPE.VIP);
		if(!vipInfoGO.activeSelf)
			return;

		Info_VIP.Master_VIP nowVip = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo();
		Info_VIP.Master_VIP NextVip = null;
		Label_nowVIP.text = MonoSingleton<Info_Manager>.instance.VIP.ConvShortSummonLevelToString(MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade);
		Label_NextVIP.text = MonoSingleton<Info_Manager>.instance.VIP.ConvShortSummonLevelToString(MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade + 1);

		float fvalue = 0f;
		string strVipPoint = string.Empty;

		if(MonoSingleton<Info_Manager>.instance.VIP.TryGetNextVIPInfo(out NextVip))
		{
			int iCurVipPoint = MonoSingleton<Info_Manager>.instance.User.sUser.iPurchaseDia;

			fvalue = (float)iCurVipPoint / (float)NextVip.iNeed_Dia;
			strVipPoint = string.Format("{0}/{1}", Util.ConvNumberToStringWithComma(iCurVipPoint), Util.ConvNumberToStringWithComma(NextVip.iNeed_Dia));
		}
		else
		{
			fvalue = 1f;
			strVipPoint = "MAX";
		}

		Label_VIPPoint.text = strVipPoint;
		vipBar.value = fvalue;
	}

	void SetMileageUI()
	{
		mileagePointGO.SetActive(eCurrentShop == ESHOP_TYPE.MILEAGE);
		if(!mileagePointGO.activeSelf)
			return;

		Label_MileagePoint.text = Util.ConvNumberToStringWithComma(MonoSingleton<Info_Manager>.instance.User.sUser.Mileage);
	}

	/// <summary>
	/// With bRefreshData, the dia and package tabs clear the scroll and request the market list,
	/// showing nothing until the cash lists are redrawn. Without it, they build the cash lists if
	/// missing, show them and open any pending product.
	/// </summary>
	public void SetProductList(bool bRefreshData)
	{
		SetShopDataList(eCurrentShop);
		switch(eCurrentShop)
		{

		case ESHOP_TYPE.DIA:
		case ESHOP_TYPE.PACKAGE:
			if(bRefreshData)
			{
				productScroll.SetData(0);
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_MarketList(1);
			}
			else
			{
				if(!IsHaveShopData(eCurrentShop))
				{
					SetCashProductData();
					SetShopDataList(eCurrentShop);
				}

				productScroll.SetData(lstShowData.Count, bRefreshData ? -1 : 0);
				CheckAtProductPID();
			}
			break;

		case ESHOP_TYPE.TREASURE_BOX:
		case ESHOP_TYPE.GOLD:
		case ESHOP_TYPE.VIP:
		case ESHOP_TYPE.MILEAGE:
			// For the other tabs, when lobby navigation is waiting on FREE_SUMMON_ABLE or
			// FREE_GOLD_SUMMON_ABLE, the index of product 10100 or 10050 in the shown treasure box
			// list is reported to it.
			productScroll.SetData(lstShowData.Count, bRefreshData ? -1 : 0);
			if(LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.FREE_SUMMON_ABLE))
			{
				if(eCurrentShop == ESHOP_TYPE.TREASURE_BOX)
				{
					for(int i = 0; i < lstShowData.Count; ++i)
					{
						if(lstShowData[i].iProductPID == 10100)
						{
							LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.FREE_SUMMON_ABLE, i);
						}
					}
				}
			}

			if(LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.FREE_GOLD_SUMMON_ABLE))
			{
				if(eCurrentShop == ESHOP_TYPE.TREASURE_BOX)
				{
					for(int i = 0; i < lstShowData.Count; ++i)
					{
						if(lstShowData[i].iProductPID == 10050)
						{
							LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.FREE_GOLD_SUMMON_ABLE, i);
						}
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Opens the pending product once: a package provided by user level opens the level package
	/// popup with its slot, and anything else opens the payment popup. The PID is cleared even when
	/// no product matches.
	/// </summary>
	void CheckAtProductPID()
	{
		if(iAtProductPID != -1)
		{
			BMShop_ProductData data = lstShowData.Find(item => item.iProductPID == iAtProductPID);

			if(data != null)
			{
				if(eCurrentShop == ESHOP_TYPE.PACKAGE && data.masterCashRef.ProvideType == Info_Market.EPRODUCT_TYPE.USER_LEVEL)
				{
					MonoSingleton<UI_PopupManager>.instance.BMLvPackage_Popup.OpenBMLvPackage(iAtProductPID, data.GetSlotNum(), data);
				}
				else
				{
					mPaymentPopup.OpenPaymentPopup(ref data, false, false, false);
				}
			}

			iAtProductPID = -1;
		}
	}

	public void OnPackageShop()
	{
		SetBMShop(ESHOP_TYPE.PACKAGE, true);
	}

	public void OnDiaShop()
	{
		SetBMShop(ESHOP_TYPE.DIA, true);
	}

	public void OnSummonShop()
	{
		SetBMShop(ESHOP_TYPE.TREASURE_BOX, false);
	}

	public void OnGoldShop()
	{
		SetBMShop(ESHOP_TYPE.GOLD, false);
	}

	public void OnVIPShop()
	{
		SetBMShop(ESHOP_TYPE.VIP, false);
	}

	public void OnMileageShop()
	{
		SetBMShop(ESHOP_TYPE.MILEAGE, false);
	}

	public void OpenBeneftPopup()
	{
		mBenefitPopup.OpenVipBenefit();
	}

	/// <summary>
	/// The scroll asks for cells by index; indices past the end of the shown list are ignored, and
	/// each cell is cast to UI_BMShop_Product.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_BMShop_Product cell = uiCell as UI_BMShop_Product;

		if(lstShowData.Count > idxItem)
		{
			cell.SetProduct(lstShowData[idxItem], this);
		}
	}

	public void AddLocalTimeWork(string strKey, TimeWork.AtTimeMethod refeatMethod, TimeWork work)
	{
		localTimeWork.InsertWork(strKey, refeatMethod, work);
	}

	public void RemoveLocalTimeWork(string strKey)
	{
		localTimeWork.StopWork(strKey);
	}

	public bool IsContainTimeWork(string strKey)
	{
		return localTimeWork.IsContainWork(strKey);
	}
	#endregion

	#region network interface
	/// <summary>
	/// lastBuyItem is the product of the last buy request and is reused by Send_MainShop_MoreBuy
	/// and the buy replies. bWaitBuyPacket stays true from sending until a success or failure
	/// reply, blocking further sends.
	/// </summary>
	BMShop_ProductData lastBuyItem;
	bool bWaitBuyPacket = false;
	public void Send_MainShop_Buy(BMShop_ProductData data, bool bFree)
	{
		lastBuyItem = data;
		Send_MainShop_Buy(bFree);
	}

	/// <summary>
	/// Free buys and zero prices skip the balance check. A short balance opens the matching top-up
	/// popup or message and sends nothing. Gold exchanges are also refused when the total would
	/// exceed the gold retention limit, e.g. 900,000 held plus 200,000 against a limit of
	/// 1,000,000.
	/// </summary>
	bool Send_MainShop_Buy(bool bFree)
	{
		if(lastBuyItem == null || bWaitBuyPacket)
			return false;

		bool bMoney = true;

		int price = lastBuyItem.iPay_Price;
		if(price > 0 && !bFree)
		{
			switch(lastBuyItem.ePay_NoneItemPID)
			{
			case Def.ENONE_ITEM_PID.DIA:
				if(price > MonoSingleton<Info_Manager>.instance.User.sUser.Dia)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
					bMoney = false;
				}
				break;
			case Def.ENONE_ITEM_PID.GOLD:
				if(price > MonoSingleton<Info_Manager>.instance.User.sUser.Gold)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(null);
					bMoney = false;
				}
				break;

			case Def.ENONE_ITEM_PID.MILEAGE:
				if(price > MonoSingleton<Info_Manager>.instance.User.sUser.Mileage)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg(
						MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg61"));
					bMoney = false;
				}
				break;
			}
		}

		if(bMoney)
		{
			if(lastBuyItem.eShopType == SRNet.ESHOP_TYPE.GOLD)
			{
				// GOLD products are built as BMShop_ProductGold in Recv_Rpy_MainShop_List_Info, so
				// the cast holds for them.
				UI_BMShop.BMShop_ProductGold gold = (BMShop_ProductGold)lastBuyItem;
				int iCurGold = (int)MonoSingleton<Info_Manager>.instance.User.GetNoneItemData(Def.ENONE_ITEM_PID.GOLD);
				int retentionlimit = MonoSingleton<Info_Manager>.instance.Item.GetRetentionlimit(2);
				if(iCurGold + gold.iExchangeGoldQty > retentionlimit)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("NetworkMsg388");
					bMoney = false;
				}
			}
			if(bMoney)
			{
				bWaitBuyPacket = true;
				Singleton<SRNet.NetManager_GS>.instance.Send_MainShop_Buy(lastBuyItem.iProductPID, price);
			}
		}

		return bMoney;
	}

	public bool Send_MainShop_MoreBuy()
	{
		return Send_MainShop_Buy(false);
	}

	/// <summary>
	/// Clears the wait flag and closes open payment and result popups. When asked, it also clears
	/// the non-cash lists and redraws the current tab without requesting data.
	/// </summary>
	public void Recv_Rpy_MainShop_Buy_Fail(bool bSendReqMainShopList)
	{
		bWaitBuyPacket = false;

		if(mResultPopup.isResultPopOpen)
		{
			mPaymentPopup.ClosePaymentPopup();
			CloseResultPopup();
		}

		if(bSendReqMainShopList)
		{
			ClearData();
			SetProductList(false);
		}
	}

	/// <summary>
	/// VIP buys raise the local purchase count and reach the result popup only for unlimited
	/// products. Treasure box buys always reach it, and mileage buys only show a message. Dia
	/// spending is then reported as in-app activity and the panel is refreshed. The rewards go to
	/// the result popup, or, if it declines them, to a gold message before dataPack is released.
	/// </summary>
	public void Recv_Rpy_MainShop_Buy(SRNet.Rpy_MainShop_Buy rpy, RewardItemDataPack dataPack)
	{
		mPaymentPopup.ClosePaymentPopup();
		bWaitBuyPacket = false;
		
		bool bRefreshShop = false;
		switch(lastBuyItem.eShopType)
		{
		case ESHOP_TYPE.VIP:
			lastBuyItem.BuyVIPProduct();
			ModifyShopData(lastBuyItem);
			bRefreshShop = (lastBuyItem.GetMaxPurchaseCnt() == 0);
			break;
		case ESHOP_TYPE.TREASURE_BOX:
			// Only boxes whose item master has Value1 1 and a positive Value2 carry a free
			// countdown. With Value2 1, the product gets one free use when the next time is 0 and
			// none otherwise; with Value2 5, the count comes from the reply. The next time then
			// restarts the countdown.
			if(lastBuyItem.masterItemRef.Value1 == 1 && lastBuyItem.masterItemRef.Value2 > 0)
			{
				long time = 0;
				switch(lastBuyItem.masterItemRef.Value2)
				{
				case 1 : 
					lastBuyItem.SetFreeCount((rpy.lChestCard_NextTime > 0) ? 0 : 1);
					time = rpy.lChestCard_NextTime;
					break;
				case 5 :
					lastBuyItem.SetFreeCount((int)rpy.byNormal_Chest_Count);
					time = rpy.lChestNormal_NextTime;
					break;
				}
				lastBuyItem.SetRemainTime(time);

				ModifyShopData(lastBuyItem);
			}

			bRefreshShop = true;
			break;
		case ESHOP_TYPE.MILEAGE:
			//Mileage Shop
			MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg(MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg387+\n+Popup95"));
			break;
		}

		if(lastBuyItem.ePay_NoneItemPID == Def.ENONE_ITEM_PID.DIA)
		{
			if(lastBuyItem.eShopType == SRNet.ESHOP_TYPE.GOLD)
			{
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
					MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseGold);
			}
			if(lastBuyItem.eShopType == SRNet.ESHOP_TYPE.VIP)
			{
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
					MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseVipMarket);
			}
			// Reads masterItemRef, which is set for products built from SProduct.
			if(lastBuyItem.masterItemRef.PID == 10100 || lastBuyItem.masterItemRef.PID == 10101)
			{
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
					MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseSummon1);
			}
			if(lastBuyItem.masterItemRef.PID == 10102 || lastBuyItem.masterItemRef.PID == 10103)
			{
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
					MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseSummon10);
			}
		}

		Refresh();
		
		if(!bRefreshShop)
			return;

		if(mResultPopup.Recv_Rpy_MainShop_Buy(this, lastBuyItem, dataPack))
		{
			rootContentGO.SetActive(false);
		}
		else
		{
			if(mResultPopup.isResultPopOpen)
			{
				CloseResultPopup();
			}

			if(dataPack.Gold > 0)
			{
				Info_String infoString = MonoSingleton<Info_Manager>.instance.String;
				string resultMessage = string.Format("{0} {1}\n{2}", Util.ConvNumberToStringWithComma(dataPack.Gold),
				                                     infoString.GetString("Item_Name2"), infoString.GetString("NetworkMsg387"));
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsgWithNoStringConv(UI_MsgBoxManager.EBOX_TYPE.OK, resultMessage);
			}

			dataPack.Release();
		}
	}

	/// <summary>
	/// Drops both cash lists' entries, rebuilds them from market data and redraws the panel.
	/// </summary>
	public void Recv_Rpy_Overlapped_Dia()
	{
		mPaymentPopup.ClosePaymentPopup();

		ClearData(ESHOP_TYPE.PACKAGE);
		ClearData(ESHOP_TYPE.DIA);
		SetCashProductData();

		Refresh();
	}

	#endregion
}
