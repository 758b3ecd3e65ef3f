/*
 * Keeps the client's market state: product lists per market type, the cash product and event
 * tables loaded by Data_Init, the user's level-package progress, and a refresh count, cost and
 * time per market. Server replies (Recv_Rpy_*) write into this state and then tell the market
 * panel, cash shop panel or popups to redraw. Send_Req_* methods ask the server for data, and for
 * packages they remember which product's popup to open when the reply comes back. Hidden and black
 * market end times and refresh times are also registered with TimeManager, and the open checks
 * read those timers. lst_UserCash_Package is only created in Data_Init or replaced by a
 * package-info reply, so one of these must run before it is read.
 */
using SRNet;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityForms;

public class Info_Market : InfoType
{
	/// <summary>
	/// These values are also byte codes in replies and indexes into arrayMarketRefresh. NONE
	/// through RAID are 0 to 9, so END (10) is outside the ten-slot refresh array. Handlers compare
	/// byMarketType with raw numbers from this enum: 1 is CASH and 4 is HIDDEN.
	/// </summary>
	public enum EMARKET_TYPE : byte
	{
		NONE,
		CASH,
		CHEST,
		NORMAL,
		HIDDEN,
		BLACK,
		GUILD,
		ARENA,
		SUMMON_TRAINING,
		RAID,
		END
	}

	/// <summary>
	/// USER_LEVEL products hand out their item steps by user level, which IsOnLvPackageReward
	/// checks step by step.
	/// </summary>
	public enum EPRODUCT_TYPE : byte
	{
		IMMEDIATE,
		USER_LEVEL,
		NONE
	}

	/// <summary>
	/// Every public field is readonly and no constructor is shown, so rows get their values from
	/// deserialization in Load_Market_Cash_Table.
	/// </summary>
	[Serializable]
	public class CashProduct_MasterData
	{
		public readonly int iPID;

		public readonly string strName;

		public readonly string strIconName;

		public readonly byte byLimit_Buy;

		public readonly int iProductPID;

		public readonly int iProductQty;

		public readonly int iFstBuyBns;

		public readonly int iEventBns;

		public readonly int iVipBns;

		public readonly int iPrice_Cash_Korea;

		public readonly float fPrice_Cash_USD;

		public readonly float iPricePerUnit_Koeran;

		public readonly float fPricePerUnit_Dollar;

		public readonly bool bMonthly_Plan_Inc;

		public readonly bool bOne_off_product;

		public readonly string strDesc;

		public readonly string strEvent;

		public readonly ESHOP_TYPE ShopType;

		public readonly byte byOrderValue;

		public readonly int iProductItemDataPID;

		public readonly string strMarketCode;

		private EPRODUCT_TYPE eProvideType;

		/// <summary>
		/// Steps are ordered, and a step's position matches the position in a user package's
		/// lst_ProductInfo; IsOnLvPackageReward and Recv_Rpy_UserCash_Package_Info pair them by
		/// index.
		/// </summary>
		private List<Cash_ProductItem> lstProductItem;

		/// <summary>
		/// Each read makes a new struct enumerator over the list; dispose it with using, as
		/// IsOnLvPackageReward does.
		/// </summary>
		public List<Cash_ProductItem>.Enumerator itr_ProductItem => lstProductItem.GetEnumerator();

		public EPRODUCT_TYPE ProvideType
		{
			get
			{
				return eProvideType;
			}
		}

		public Cash_ProductItem FindProductStep(Predicate<Cash_ProductItem> method)
		{
			return lstProductItem.Find(method);
		}

		/// <summary>
		/// An index below zero, or at or past Count, returns null instead of throwing; with three
		/// steps, 2 returns the last step and 3 returns null.
		/// </summary>
		public Cash_ProductItem FindProductStep(int iIndex)
		{
			if (lstProductItem.Count <= iIndex || iIndex < 0)
			{
				return null;
			}
			return lstProductItem[iIndex];
		}

		/// <summary>
		/// Returns the iValue of the last step whose iValue is positive, and -1 for a null or empty
		/// list or when no value is positive. For example, values 0, 10, 20, 0 give index 2, which
		/// returns 20.
		/// </summary>
		public int GetMaxProductValue()
		{
			if (lstProductItem == null || lstProductItem.Count == 0)
			{
				return -1;
			}
			int num = lstProductItem.FindLastIndex((Cash_ProductItem item) => item.iValue > 0);
			if (num == -1)
			{
				return num;
			}
			return lstProductItem[num].iValue;
		}
	}

	[Serializable]
	public class Cash_ProductItem
	{
		public readonly int iValue;

		public readonly int iItemPID;

		public readonly int iQty;

		public readonly string strIconName;

		public Cash_ProductItem(int value, int pid, int qty, string icon)
		{
			iValue = value;
			iItemPID = pid;
			iQty = qty;
			strIconName = icon;
		}

		/// <summary>
		/// An empty strIconName draws the item's own icon, frame and piece from iItemPID. Any other
		/// name draws the product image and clears the frame texture and piece sprite, so no frame
		/// or piece from an earlier setting stays on screen.
		/// </summary>
		public void SetProductItemIcon(UITexture texIcon, UITexture texFrame = null, UISprite spPiece = null)
		{
			if (strIconName == string.Empty)
			{
				IconUtil.SetItemIcon(texIcon, texFrame, iItemPID, null, spPiece);
				return;
			}
			IconUtil.SetProductImage(texIcon, strIconName);
			if (texFrame != null)
			{
				texFrame.mainTexture = null;
			}
			if (spPiece != null)
			{
				spPiece.spriteName = string.Empty;
			}
		}
	}

	/// <summary>
	/// A row of the event table, stored in dicBMMarketEvent under a byte key.
	/// </summary>
	[Serializable]
	public class BMMarket_EventData
	{
		public readonly EEVENT_SUBTYPE_CHAR_RATE_UP eMarketEventType;

		public readonly string strEventIcon;

		public readonly string strEventDes;
	}

	/// <summary>
	/// Refresh state for one market, kept in arrayMarketRefresh at the index of its market type
	/// byte.
	/// </summary>
	public struct SRefresh_MARKET
	{
		public int iRefresh_Count;

		public int iRefresh_Cost;

		public int iRefresh_Time;
	}

	public const int MONTHLY_BONUS_PRODUCT_PID = 1;

	public const int LVPackProductPID = 19;

	public const int LVPack2ProductPID = 29;

	/// <summary>
	/// A missing key means that market's list has not arrived yet; GetMarketProductList and
	/// Send_Req_MarketList use this to decide whether to ask the server.
	/// </summary>
	private Dictionary<EMARKET_TYPE, List<SMarket_Product>> dicMarket = new Dictionary<EMARKET_TYPE, List<SMarket_Product>>();

	public List<CashProduct_MasterData> lstCashMarketData = new List<CashProduct_MasterData>();

	/// <summary>
	/// The user's package purchase progress as last received; Recv_Rpy_UserCash_Package_Info
	/// replaces the whole list.
	/// </summary>
	private List<TUserCash_Package> lst_UserCash_Package;

	/// <summary>
	/// Ten slots, one for each market type from NONE (0) to RAID (9); a byte of 10 or more throws
	/// IndexOutOfRangeException in every refresh getter and setter.
	/// </summary>
	private SRefresh_MARKET[] arrayMarketRefresh = new SRefresh_MARKET[10];

	private Dictionary<byte, BMMarket_EventData> dicBMMarketEvent;

	public bool IsOnHiddenMarket;

	public bool IsOnBlackMarket;

	/// <summary>
	/// The hidden and black market end times are kept here and also given to TimeManager, and the
	/// open checks read TimeManager.
	/// </summary>
	private long lHiddenMarketEndTime;

	private long lBlackMarketEndTime;

	/// <summary>
	/// Set by Send_Req_UserCash_Package_Info and read when the reply arrives, to pick the package
	/// popup to open.
	/// </summary>
	private int iTargetProductPID;

	/// <summary>
	/// The last special package list from the server; it stays default until
	/// Recv_Rpy_BM_Product_List runs.
	/// </summary>
	public TBM_Product _TBM_Product = default(TBM_Product);

	/// <summary>
	/// Registers the time as an END_TIME timer under MARKET_HIDDEN, or updates the timer if it
	/// already exists, so repeated calls don't add a second timer.
	/// </summary>
	public void SetHiddenMarketEndTime(long lTimeValue)
	{
		lHiddenMarketEndTime = lTimeValue;
		if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.MARKET_HIDDEN))
		{
			MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.MARKET_HIDDEN, lHiddenMarketEndTime);
		}
		else
		{
			MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.MARKET_HIDDEN, lHiddenMarketEndTime, TimeWork.ETIME_FLOW.END_TIME);
		}
	}

	public void SetBlackMarketEndTime(long lTimeValue)
	{
		lBlackMarketEndTime = lTimeValue;
		if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(TimeWork.ETIME_KEY.MARKET_BLACK))
		{
			MonoSingleton<TimeManager>.instance.SetTimeWork(TimeWork.ETIME_KEY.MARKET_BLACK, lBlackMarketEndTime);
		}
		else
		{
			MonoSingleton<TimeManager>.instance.AddTimeWork(TimeWork.ETIME_KEY.MARKET_BLACK, lBlackMarketEndTime, TimeWork.ETIME_FLOW.END_TIME);
		}
	}

	/// <summary>
	/// The market is open while its timer is still running. After TimeManager reports the timer
	/// ended, it stays open only when the always-open VIP perk's use count is exactly 1.
	/// </summary>
	public bool IsOpenHiddenMarket()
	{
		if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN))
		{
			return IsAlwaysOpenHiddenMarket();
		}
		return true;
	}

	public bool IsOpenBlackMarket()
	{
		if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK))
		{
			return IsAlwaysOpenBlackMarket();
		}
		return true;
	}

	/// <summary>
	/// Only a VIP use count of exactly 1 returns true; 0 or any other count returns false.
	/// </summary>
	public bool IsAlwaysOpenBlackMarket()
	{
		if (MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK) == 1)
		{
			return true;
		}
		return false;
	}

	public bool IsAlwaysOpenHiddenMarket()
	{
		if (MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN) == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Makes new collections instead of clearing the old ones, then loads both tables. The refresh
	/// array starts with all-zero entries.
	/// </summary>
	public override void Data_Init()
	{
		dicMarket = new Dictionary<EMARKET_TYPE, List<SMarket_Product>>();
		arrayMarketRefresh = new SRefresh_MARKET[10];
		lst_UserCash_Package = new List<TUserCash_Package>();
		Load_Market_Cash_Table();
		Load_BM_Market_Event_Table();
	}

	/// <summary>
	/// Afterwards arrayMarketRefresh is null, so refresh getters and setters need Data_Init to run
	/// again first.
	/// </summary>
	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicMarket);
		Util.ListDeleteAll(ref lstCashMarketData);
		Util.ListDeleteAll(ref lst_UserCash_Package);
		arrayMarketRefresh = null;
	}

	private void Load_Market_Cash_Table()
	{
		string strName = "Taiwan/Market_Cash_Table";
		// LoadFile's result replaces the whole list, so data from an earlier load is not merged.
		lstCashMarketData = LoadFile<List<CashProduct_MasterData>>(strName);
	}

	private void Load_BM_Market_Event_Table()
	{
		string strName = "Probability_Event_Table";
		dicBMMarketEvent = LoadFile<Dictionary<byte, BMMarket_EventData>>(strName);
	}

	/// <summary>
	/// SMarket_Product is a struct, so a miss (no list for the market, or no matching slot) returns
	/// a default value with iProduct_PID 0, and callers treat 0 as not found. The result is a copy,
	/// so changes must go back through SetMarketProduct.
	/// </summary>
	public SMarket_Product FindMarketItem(EMARKET_TYPE typeMarket, byte SlotNum)
	{
		SMarket_Product result = default(SMarket_Product);
		result.iProduct_PID = 0;
		List<SMarket_Product> value;
		if (dicMarket.TryGetValue(typeMarket, out value))
		{
			result = value.Find((SMarket_Product x) => x.bySlotNum == SlotNum);
		}
		return result;
	}

	/// <summary>
	/// Same as the slot lookup, but matches on product PID. If a PID is in several slots, the first
	/// slot in list order wins.
	/// </summary>
	public SMarket_Product FindMarketItem(EMARKET_TYPE type, int iProductPID)
	{
		SMarket_Product result = default(SMarket_Product);
		result.iProduct_PID = 0;
		List<SMarket_Product> value;
		if (dicMarket.TryGetValue(type, out value))
		{
			result = value.Find((SMarket_Product item) => item.iProduct_PID == iProductPID);
		}
		return result;
	}

	/// <summary>
	/// Writes a changed copy back into the entry with the same slot number. If the market or slot
	/// is missing, the change is only logged and then lost.
	/// </summary>
	public void SetMarketProduct(EMARKET_TYPE typeMarket, SMarket_Product _sProduct)
	{
		List<SMarket_Product> value;
		if (dicMarket.TryGetValue(typeMarket, out value))
		{
			int num = value.FindIndex((SMarket_Product item) => item.bySlotNum == _sProduct.bySlotNum);
			if (num != -1)
			{
				value[num] = _sProduct;
			}
			else
			{
				Debug.Log($"Can not Find {_sProduct.bySlotNum}Slot");
			}
		}
		else
		{
			Debug.Log($"Can not Find {typeMarket}type");
		}
	}

	/// <summary>
	/// Returns a copy, so callers cannot change dicMarket through it. A missing market returns an
	/// empty list and asks the server, whose answer arrives in Recv_Rpy_MarketList; each call
	/// before that answer sends another request.
	/// </summary>
	public List<SMarket_Product> GetMarketProductList(EMARKET_TYPE typeMarket)
	{
		List<SMarket_Product> value;
		if (dicMarket.TryGetValue(typeMarket, out value))
		{
			value = new List<SMarket_Product>(value);
		}
		else
		{
			value = new List<SMarket_Product>();
			Debug.Log($"Can not Find {typeMarket}type, so Send Request MarketList");
			Singleton<NetManager_GS>.instance.Send_Req_MarketList((byte)typeMarket);
		}
		return value;
	}

	/// <summary>
	/// Drops entries with a PID of zero or less. For markets other than CASH, it also drops PIDs
	/// that Info_Item does not accept as valid items. If anything was dropped, a toast is shown;
	/// for example, six entries with one PID 0 and one unknown item store four and show the toast.
	/// </summary>
	private void SetMarketProductList(EMARKET_TYPE typeMarket, List<SMarket_Product> _destList)
	{
		Info_Item item = MonoSingleton<Info_Manager>.instance.Item;
		List<SMarket_Product> list = new List<SMarket_Product>();
		using (List<SMarket_Product>.Enumerator enumerator = _destList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SMarket_Product current = enumerator.Current;
				if (current.iProduct_PID <= 0)
				{
					continue;
				}
				if (typeMarket == EMARKET_TYPE.CASH)
				{
					list.Add(current);
				}
				else if (item.IsValidItem(current.iProduct_PID))
				{
					list.Add(current);
				}
			}
		}
		if (_destList.Count != list.Count)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg94");
		}
		// Reassigning the parameter only changes the local variable; the stored list is the one
		// put into dicMarket below.
		_destList = list;
		if (dicMarket.ContainsKey(typeMarket))
		{
			dicMarket[typeMarket] = _destList;
			return;
		}
		Debug.Log($"Can not Find {typeMarket}type, so Send Request MarketList");
		dicMarket.Add(typeMarket, _destList);
	}

	public bool ContainMarketType(EMARKET_TYPE typeMarket)
	{
		return dicMarket.ContainsKey(typeMarket);
	}

	public CashProduct_MasterData FindCashProduct(int _iPID)
	{
		return lstCashMarketData.Find((CashProduct_MasterData x) => x.iPID == _iPID);
	}

	/// <summary>
	/// When no package matches, data keeps the caller's value and the method returns false.
	/// </summary>
	public bool TryGetUserPackageInfo(int iProductPID, ref TUserCash_Package data)
	{
		int num = lst_UserCash_Package.FindIndex((TUserCash_Package item) => item.iMarketCash_ProductPID == iProductPID);
		if (num == -1)
		{
			return false;
		}
		data = lst_UserCash_Package[num];
		return true;
	}

	/// <summary>
	/// If the product is in the cash market list, its byIsBuy decides. If not (PID 0 means not
	/// found), it counts as bought when the user package info has any entry for it.
	/// </summary>
	public bool IsBuyCashProduct(int iProductPID)
	{
		SMarket_Product sMarket_Product = FindMarketItem(EMARKET_TYPE.CASH, iProductPID);
		if (sMarket_Product.iProduct_PID == 0)
		{
			return lst_UserCash_Package.FindIndex((TUserCash_Package item) => item.iMarketCash_ProductPID == iProductPID) != -1;
		}
		return sMarket_Product.byIsBuy > 0;
	}

	/// <summary>
	/// Checks each bought USER_LEVEL package. Steps are walked in order while the user level is at
	/// least the step's iValue, and the method returns true at the first reached step whose
	/// matching lst_ProductInfo entry is not bought. For example, steps 10, 20, 30 at level 25
	/// check only steps 0 and 1, and return true if step 1 is not bought.
	/// </summary>
	public bool IsOnLvPackageReward()
	{
		using (List<TUserCash_Package>.Enumerator enumerator = lst_UserCash_Package.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (!MonoSingleton<Info_Manager>.instance.Market.IsBuyCashProduct(enumerator.Current.iMarketCash_ProductPID))
				{
					continue;
				}
				CashProduct_MasterData cashProduct_MasterData = FindCashProduct(enumerator.Current.iMarketCash_ProductPID);
				if (cashProduct_MasterData.ProvideType != EPRODUCT_TYPE.USER_LEVEL)
				{
					continue;
				}
				int level = MonoSingleton<Info_Manager>.instance.User.GetLevel();
				int num = 0;
				using (List<Cash_ProductItem>.Enumerator itr_ProductItem = cashProduct_MasterData.itr_ProductItem)
				{
					while (itr_ProductItem.MoveNext() && level >= itr_ProductItem.Current.iValue)
					{
						if (!enumerator.Current.lst_ProductInfo[num].IsBuy())
						{
							return true;
						}
						num++;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// typeMarket is used as an array index, so it must be below 10.
	/// </summary>
	public int GetRefreshTime(byte typeMarket)
	{
		return arrayMarketRefresh[typeMarket].iRefresh_Time;
	}

	/// <summary>
	/// Stores the time and keeps a REMAIN_TIME countdown timer for it. The timer key is chosen by
	/// market type, and an existing timer is updated instead of added again.
	/// </summary>
	public void SetRefreshTime(byte typeMarket, int _lTime)
	{
		arrayMarketRefresh[typeMarket].iRefresh_Time = _lTime;
		TimeWork.ETIME_KEY eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL;
		switch ((EMARKET_TYPE)typeMarket)
		{
		case EMARKET_TYPE.NORMAL:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL;
			break;
		case EMARKET_TYPE.HIDDEN:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_HIDDEN;
			break;
		case EMARKET_TYPE.BLACK:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_BLACK;
			break;
		case EMARKET_TYPE.ARENA:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_ARENA;
			break;
		case EMARKET_TYPE.SUMMON_TRAINING:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_WAR;
			break;
		case EMARKET_TYPE.GUILD:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_GUILD;
			break;
		case EMARKET_TYPE.RAID:
			eTIME_KEY = TimeWork.ETIME_KEY.MARKET_REFRESH_RAID;
			break;
		}
		if (MonoSingleton<TimeManager>.instance.IsContainTimeWork(eTIME_KEY))
		{
			MonoSingleton<TimeManager>.instance.SetTimeWork(eTIME_KEY, _lTime);
		}
		else
		{
			MonoSingleton<TimeManager>.instance.AddTimeWork(eTIME_KEY, _lTime, TimeWork.ETIME_FLOW.REMAIN_TIME);
		}
	}

	public int GetRefreshCount(byte typeMarket)
	{
		return arrayMarketRefresh[typeMarket].iRefresh_Count;
	}

	public int GetRefreshCost(byte typeMarket)
	{
		return arrayMarketRefresh[typeMarket].iRefresh_Cost;
	}

	/// <summary>
	/// Count and cost are only set by the reply handlers in this class.
	/// </summary>
	private void SetRefreshCount(byte typeMarket, int _iCount)
	{
		arrayMarketRefresh[typeMarket].iRefresh_Count = _iCount;
	}

	private void SetRefreshCost(byte typeMarket, int _iCost)
	{
		arrayMarketRefresh[typeMarket].iRefresh_Cost = _iCost;
	}

	/// <summary>
	/// On a miss, data is null and the method returns false.
	/// </summary>
	public bool TryGetBMMarketEventData(byte byType, out BMMarket_EventData data)
	{
		if (dicBMMarketEvent.ContainsKey(byType))
		{
			data = dicBMMarketEvent[byType];
			return true;
		}
		data = null;
		return false;
	}

	/// <summary>
	/// Sends a request only when the market's list is not held yet; the return value tells whether
	/// a request went out.
	/// </summary>
	public bool Send_Req_MarketList(EMARKET_TYPE marketType)
	{
		if (MonoSingleton<Info_Manager>.instance.Market.ContainMarketType(marketType))
		{
			return false;
		}
		Singleton<NetManager_GS>.instance.Send_Req_MarketList((byte)marketType);
		return true;
	}

	public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy, byte byVIPGrade)
	{
		EMARKET_TYPE eMARKET_TYPE = (EMARKET_TYPE)rpy.byMarketType;
		Debug.LogFormat("Success Recv MarketBuy : MarketType = {0}, bySlotNum = {1}, PID = {2}, bIsBuy = true", eMARKET_TYPE, rpy.bySlotNum, rpy.iProduct_PID);
		// Type 1 is CASH; every other market marks the slot bought in a copy, writes the copy
		// back, and then updates the market panel.
		if (rpy.byMarketType != 1)
		{
			SMarket_Product sMarket_Product = FindMarketItem(eMARKET_TYPE, rpy.bySlotNum);
			sMarket_Product.byIsBuy = 1;
			SetMarketProduct((EMARKET_TYPE)rpy.byMarketType, sMarket_Product);
			UI_Market_Manager market = MonoSingleton<PanelManager>.instance.Market;
			market.Recv_Rpy_Market_Buy(rpy.bySlotNum);
			// A hidden market (4) buy with byCostType 1 is also reported as an in-app activity to
			// the analytics SDK.
			if (rpy.byMarketType == 4 && sMarket_Product.byCostType == 1)
			{
				MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseHiddenMarket);
			}
		}
		else
		{
			Recv_Rpy_Overlapped_Dia(rpy.iProduct_PID, byVIPGrade);
		}
	}

	/// <summary>
	/// Marks the cash slot at Info_User.SlotIndex bought, updates the cash shop panel if it is
	/// showing, builds the purchase message, shows it in a one-button box, and logs the purchase.
	/// </summary>
	private void Recv_Rpy_Overlapped_Dia(int iProductPID, byte byVIPGrade)
	{
		EMARKET_TYPE eMARKET_TYPE = EMARKET_TYPE.CASH;
		SMarket_Product sMarket_Product = FindMarketItem(eMARKET_TYPE, Info_User.SlotIndex);
		// Read before byIsBuy is set, so this is true only on the slot's first purchase.
		bool num = sMarket_Product.byIsBuy == 0;
		sMarket_Product.byIsBuy = 1;
		SetMarketProduct(eMARKET_TYPE, sMarket_Product);
		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.BM_SHOP)
		{
			MonoSingleton<PanelManager>.instance.BMShop.Recv_Rpy_Overlapped_Dia();
		}
		CashProduct_MasterData cashProduct_MasterData = FindCashProduct(iProductPID);
		StringBuilder stringBuilder = new StringBuilder();
		if (cashProduct_MasterData.iProductQty > 0)
		{
			stringBuilder.Append(Util.ConvNumberToStringWithComma(cashProduct_MasterData.iProductQty));
		}
		// The first-buy bonus takes the place of the event bonus. With quantity 1000, first-buy
		// bonus 100 and event bonus 50, the text is the quantity followed by +100 on the first
		// purchase and by +50 after that.
		if (num && cashProduct_MasterData.iFstBuyBns > 0)
		{
			stringBuilder.AppendFormat("+{0}", Util.ConvNumberToStringWithComma(cashProduct_MasterData.iFstBuyBns));
		}
		else if (cashProduct_MasterData.iEventBns > 0)
		{
			stringBuilder.AppendFormat("+{0}", Util.ConvNumberToStringWithComma(cashProduct_MasterData.iEventBns));
		}
		if (cashProduct_MasterData.bMonthly_Plan_Inc)
		{
			stringBuilder.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name1"));
		}
		string @string = MonoSingleton<Info_Manager>.instance.String.GetString(cashProduct_MasterData.strName);
		StringBuilder stringBuilder2 = new StringBuilder();
		// The product's name string is the format, and its {0} gets the quantity text.
		stringBuilder2.AppendFormat(@string, stringBuilder.ToString());
		stringBuilder2.Append(" ");
		stringBuilder2.Append(MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg348"));
		// Only PACKAGE and BM_POPUP products get the extra line, and only USER_LEVEL ones request
		// package info, which later opens the level-package popup.
		if (cashProduct_MasterData.ShopType == ESHOP_TYPE.PACKAGE || cashProduct_MasterData.ShopType == ESHOP_TYPE.BM_POPUP)
		{
			stringBuilder2.Append($"\n{MonoSingleton<Info_Manager>.instance.String.GetString("Cash32")}");
			switch (cashProduct_MasterData.ProvideType)
			{
			case EPRODUCT_TYPE.USER_LEVEL:
				Send_Req_UserCash_Package_Info(cashProduct_MasterData.iPID);
				break;
			}
		}
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsgWithNoStringConv(UI_MsgBoxManager.EBOX_TYPE.ONE_BUTTON, stringBuilder2);
		string text = string.Empty;
		if (text == string.Empty)
		{
			text = "Product_" + cashProduct_MasterData.iPID;
		}
		double value = 0.0;
		string caName = "USD";
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppPurchasing(text);
		MonoSingleton<GoogleAnalyticsManager>.instance.LogItem(Guid.NewGuid().ToString(), text, cashProduct_MasterData.iPID.ToString(), cashProduct_MasterData.ShopType.ToString(), value, 1L, caName);
	}

	/// <summary>
	/// Only byRet 67 is handled: the slot is marked bought as if the purchase had succeeded, and
	/// the market panel or cash shop updates. Other codes are ignored here.
	/// </summary>
	public void Recv_Rpy_Market_Buy_Failed(Rpy_Market_Buy rpy)
	{
		switch (rpy.byRet)
		{
		case 67:
		{
			EMARKET_TYPE eMARKET_TYPE = (EMARKET_TYPE)rpy.byMarketType;
			SMarket_Product sMarket_Product = FindMarketItem(eMARKET_TYPE, rpy.bySlotNum);
			sMarket_Product.byIsBuy = 1;
			SetMarketProduct(eMARKET_TYPE, sMarket_Product);
			Debug.Log($"Failed Recv MarketBuy ALREADY_BUY: MarketType = {eMARKET_TYPE}, bySlotNum = {rpy.bySlotNum}, PID = {rpy.iProduct_PID}, bIsBuy = true");
			if (eMARKET_TYPE != EMARKET_TYPE.CASH)
			{
				UI_Market_Manager market = MonoSingleton<PanelManager>.instance.Market;
				market.Recv_Rpy_Market_Buy(rpy.bySlotNum);
			}
			else
			{
				UI_BMShop bMShop = MonoSingleton<PanelManager>.instance.BMShop;
				bMShop.Refresh();
			}
			break;
		}
		}
	}

	/// <summary>
	/// Sets the refresh count to zero for BLACK, NORMAL, HIDDEN, GUILD, ARENA and SUMMON_TRAINING
	/// (5, 3, 4, 6, 7, 8); cost and time stay as they are, and CASH, CHEST and RAID keep their
	/// counts.
	/// </summary>
	public void Recv_Rpy_ResetEvent()
	{
		SetRefreshCount(5, 0);
		SetRefreshCount(3, 0);
		SetRefreshCount(4, 0);
		SetRefreshCount(6, 0);
		SetRefreshCount(7, 0);
		SetRefreshCount(8, 0);
	}

	public void Recv_Rpy_MarketList(Rpy_MarketList rpy)
	{
		EMARKET_TYPE eMARKET_TYPE = (EMARKET_TYPE)rpy.byMarketType;
		// The filtered list is stored before the UI is refreshed, so the panels read the new
		// products.
		SetMarketProductList(eMARKET_TYPE, rpy.lstMarket_Product);
		if (rpy.byMarketType != 1)
		{
			SetRefreshCount(rpy.byMarketType, rpy.iRefresh_Cnt);
			SetRefreshCost(rpy.byMarketType, rpy.iNext_Refresh_Cost);
			SetRefreshTime(rpy.byMarketType, rpy.iNextFreshTime);
			UI_Market_Manager market = MonoSingleton<PanelManager>.instance.Market;
			market.Refresh();
		}
		else
		{
			UI_BMShop bMShop = MonoSingleton<PanelManager>.instance.BMShop;
			if (bMShop != null)
			{
				bMShop.Recv_Rpy_CashProductList();
			}
		}
	}

	public void Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy, byte byVIPGrade)
	{
		Debug.LogFormat("Success Recv Verify Receipt : bySlotNum = {0}, PID = {1}", Info_User.SlotIndex, rpy.iProductPID);
		// A verified receipt finishes the same way as a cash buy reply.
		Recv_Rpy_Overlapped_Dia(rpy.iProductPID, byVIPGrade);
	}

	/// <summary>
	/// Like Recv_Rpy_Overlapped_Dia but with no message box or analytics, and only PACKAGE products
	/// (not BM_POPUP) request package info.
	/// </summary>
	public void Recv_Rpy_Taiwan_Billing_Finish()
	{
		EMARKET_TYPE eMARKET_TYPE = EMARKET_TYPE.CASH;
		SMarket_Product sMarket_Product = FindMarketItem(eMARKET_TYPE, Info_User.SlotIndex);
		sMarket_Product.byIsBuy = 1;
		SetMarketProduct(eMARKET_TYPE, sMarket_Product);
		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.BM_SHOP)
		{
			MonoSingleton<PanelManager>.instance.BMShop.Recv_Rpy_Overlapped_Dia();
		}
		CashProduct_MasterData cashProduct_MasterData = FindCashProduct(sMarket_Product.iProduct_PID);
		if (cashProduct_MasterData.ShopType == ESHOP_TYPE.PACKAGE)
		{
			switch (cashProduct_MasterData.ProvideType)
			{
			case EPRODUCT_TYPE.USER_LEVEL:
				Send_Req_UserCash_Package_Info(cashProduct_MasterData.iPID);
				break;
			}
		}
	}

	/// <summary>
	/// Unlike Recv_Rpy_MarketList, this changes neither the refresh timer nor any panel.
	/// </summary>
	public void Recv_Rpy_Market_Refresh(ref Rpy_Market_Refresh rpy)
	{
		SetMarketProductList((EMARKET_TYPE)rpy.byMarketType, rpy.lstMarket_Product);
		SetRefreshCount(rpy.byMarketType, rpy.iRefresh_Cnt);
		SetRefreshCost(rpy.byMarketType, rpy.iNext_Refresh_Cost);
	}

	/// <summary>
	/// The request carries no product, so the PID is kept here for the reply handler.
	/// </summary>
	public void Send_Req_UserCash_Package_Info(int targetProductPID)
	{
		iTargetProductPID = targetProductPID;
		Singleton<NetManager_GS>.instance.Send_Req_UserCash_Package_Info();
	}

	/// <summary>
	/// Compares the old and new package lists by position: num pairs the packages and num2 pairs
	/// their steps. A step that changed from not bought to bought gives its master step. If several
	/// changed, the last one found is returned, and null if none changed. Then the new list
	/// replaces the old one, and the level-package popup opens unless fromAtProduct is true.
	/// </summary>
	public Cash_ProductItem Recv_Rpy_UserCash_Package_Info(bool fromAtProduct, List<TUserCash_Package> lstDAta)
	{
		Cash_ProductItem result = null;
		int num = 0;
		foreach (TUserCash_Package item in lst_UserCash_Package)
		{
			int num2 = 0;
			foreach (TPackage_ProductInfo item2 in item.lst_ProductInfo)
			{
				if (!item2.IsBuy() && lstDAta[num].lst_ProductInfo[num2].IsBuy())
				{
					CashProduct_MasterData cashProduct_MasterData = FindCashProduct(item.iMarketCash_ProductPID);
					result = cashProduct_MasterData.FindProductStep(num2);
				}
				num2++;
			}
			num++;
		}
		lst_UserCash_Package = lstDAta;
		if (!fromAtProduct)
		{
			MonoSingleton<UI_PopupManager>.instance.BMLvPackage_Popup.OpenBMLvPackage(iTargetProductPID, 0);
		}
		return result;
	}

	/// <summary>
	/// The special package popup is refreshed only if it is in the popup call stack.
	/// </summary>
	public void Recv_Rpy_BM_Product_List(Rpy_BM_Product_List rpy)
	{
		_TBM_Product = rpy.tBM_ProductInfo;
		if (MonoSingleton<UI_PopupManager>.instance.ContainCallStack(MonoSingleton<UI_PopupManager>.instance.SpecialPackage_Popup))
		{
			MonoSingleton<UI_PopupManager>.instance.SpecialPackage_Popup.Refresh();
		}
	}

	/// <summary>
	/// True when no reward has byIsBuy 0, which includes an empty list.
	/// </summary>
	public bool GetALLBuySpecialPackageProduct()
	{
		return !_TBM_Product.lst_BM_Product.Exists((TBM_Reward item) => item.byIsBuy == 0);
	}

	/// <summary>
	/// Gives the stored event UID only while Info_User.BuyCashPID is from 36 to 39 inclusive, and 0
	/// otherwise.
	/// </summary>
	public long lBMEventUID
	{
		get
		{
			if (Info_User.BuyCashPID >= 36 && Info_User.BuyCashPID <= 39)
			{
				return _TBM_Product.lBMEventUID;
			}
			return 0L;
		}
	}
}
