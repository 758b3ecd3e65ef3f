/*
 * Runs the market panel: a tab-based shop whose current market type lives in static fields, so it
 * survives between openings and lets a panel reopened as a return go back to the last viewed tab.
 * Opening the panel or changing tabs goes through SetMarketPanel and UpdateMarketData, which
 * either asks the server for the product list or builds the UI from the cached list via SetMarket.
 * SetMarket fills the scroll panel, which calls back into SetCellData for each cell. Two repeating
 * time works tick the refresh countdown and the hidden or black market remaining time, and the
 * server reply handlers rebuild the list after a buy, refresh or sell.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Market_Manager : PanelBase, IScrollCellDataLinker
{
	//#################################################################################
	//
	//
	// 										References
	//
	//
	//#################################################################################
	private const int MAX_NORMAL_ITEM = 6;
	//---------------------------------------------------------------------------------
	[SerializeField]
	private UILabel Label_MarketRegTime = null;
	/// <summary>
	/// Key under which the refresh-countdown callback is registered with the local time worker; the
	/// same key is used again when ResetMaretRefreshTime re-registers the works.
	/// </summary>
	private const string strMarketRefreshTime = "MarketRefresh";
	public int iRegNormalMarketRefreshTime = 0;
	//---------------------------------------------------------------------------------
	[SerializeField]
	private UILabel Label_RemainTime = null;
	/// <summary>
	/// Key for the hidden or black market remaining-time callback, registered alongside the refresh
	/// countdown.
	/// </summary>
	private const string strHiddenMarketTime = "SpecialMarketTime";
	//---------------------------------------------------------------------------------
	[SerializeField]
	private GameObject	gMode_Cash			= null;
	[SerializeField]
	private UILabel		Label_Coin			= null;
	[SerializeField]
	private UISprite	Sprite_Coin			= null;
	//---------------------------------------------------------------------------------
	[SerializeField]
	private UIScrollPanel _product_Scroll	= null;
	//---------------------------------------------------------------------------------
	[SerializeField]
	private UI_MarketItemInfo script_ItemInfo = null;
	//---------------------------------------------------------------------------------
	[SerializeField]
	private UI_Market_QuickSell script_QuickSell = null;
	//---------------------------------------------------------------------------------
	public int		iMarket_Refresh_Count = 0;
	public int		iMarket_Refresh_Cost = 0;
	//---------------------------------------------------------------------------------
	private static Info_Market.EMARKET_TYPE	ePrevMarket_Type = Info_Market.EMARKET_TYPE.NORMAL;
	private static Info_Market.EMARKET_TYPE	eNowMarket_Type = Info_Market.EMARKET_TYPE.NORMAL;
	/// <summary>
	/// Created in Awake with this panel as owner; SetMarket starts its repeating works and
	/// SetActive(false) stops them, so callbacks only run while the panel is shown.
	/// </summary>
	private LocalRefeatingTimeWork _localTimeWorker = null;
	//---------------------------------------------------------------------------------
	public static bool					bTopInfoOff					= false;
	//---------------------------------------------------------------------------------
	private List<SRNet.SMarket_Product> lstCurMarketProduct = new List<SRNet.SMarket_Product>();
	//#################################################################################
	//
	//
	// 										Methods
	//
	//
	//#################################################################################
	protected override void Awake()
	{
		base.Awake();

		// The child popups are initialised here, before any OpenPanel, so the quick-sell popup
		// records its layout positions and starts hidden.
		script_ItemInfo.InitObject();
		script_QuickSell.InitObject();

		// Registers this panel as the scroll panel's data linker, so every visible cell is filled
		// through SetCellData.
		_product_Scroll.InitScrollPanel(this);

        _localTimeWorker = new LocalRefeatingTimeWork(this);
        _localTimeWorker.InsertWork(strMarketRefreshTime, SetMaretRefreshTime);
		_localTimeWorker.InsertWork(strHiddenMarketTime, SetHiddenMarketRemainTime);
	}
	//---------------------------------------------------------------------------------------
	protected override void OnDestroy()
	{
		Label_MarketRegTime = null;

		gMode_Cash	= null;
		Label_Coin	= null;
		Sprite_Coin	= null;

		script_ItemInfo = null;

		script_QuickSell = null;

		Label_RemainTime = null;

		base.OnDestroy();
	}
	//---------------------------------------------------------------------------------------
	// 패널이 활성화(GO.SetActive(true))될 때 실행되는 함수
	public override void OpenPanel(bool _bOnRetrun = false)
	{
		// A product detail popup left open from an earlier visit is closed before the panel shows
		// again.
		if(script_ItemInfo.activeSelf)
		{
			script_ItemInfo.OnClickClose();
		}

		base.OpenPanel(_bOnRetrun);
		
		// Reloads the type already chosen by OpenMarketPanel without forcing a server request,
		// then syncs the tab highlight to it. This call also sets the previous type equal to the
		// current one.
		SetMarketPanel(eNowMarket_Type, false);
		UI_Market_Tab.SelectMarketTab(eNowMarket_Type);
		
		// The quick-sell popup opens on top only if the player holds items it can sell.
		script_QuickSell.CheckQuickSell();
    }
	//---------------------------------------------------------------------------------------
	public static void OpenMarketPanel(Info_Market.EMARKET_TYPE marketType, bool _bOnRetrun = false)
	{
		// A return-open ignores the requested type and restores the type saved when the panel was
		// last hidden; otherwise the requested type becomes current before the panel manager opens
		// the panel.
		eNowMarket_Type = _bOnRetrun == true ? ePrevMarket_Type : marketType;

		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MARKET, _bOnRetrun);
	}
	//---------------------------------------------------------------------------------------
	// 패널이 비활성화(GO.SetActive(false))될 때 실행되는 함수
	public override void SetActive(bool bActive)
	{
		// On hide the current type is stored as the previous one, so a later return-open comes
		// back to this tab; timers stop and the scroll panel is told it is closing.
		if(bActive == false)
		{
			bTopInfoOff		= false;
			ePrevMarket_Type = eNowMarket_Type;
			
			_localTimeWorker.OffRefeating();
			_product_Scroll.OnClosePanel();
		}

		base.SetActive(bActive);
	}
	//---------------------------------------------------------------------------------------
	public override void ESCCloseEvent()
	{
		// Escape closes the innermost layer first: quick sell, then item info, and only when
		// neither is open does it close the panel itself.
		if(script_QuickSell.gameObject.activeSelf == true)
		{
			script_QuickSell.OnCloseThisPopup();
		}
		else if(script_ItemInfo.gameObject.activeSelf == true)
		{
			script_ItemInfo.OnClickClose();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}
	//---------------------------------------------------------------------------------
	public override void Refresh()
	{
		// Rebuilds the list with a fresh cell count rather than only redrawing existing cells.
		SetMarket(false);
		base.Refresh();
	}
	//---------------------------------------------------------------------------------
	private void UpdateMarketData(bool bForcedRefresh)
	{
		//상점 데이터 요청
		byte byMarketType = (byte)eNowMarket_Type;
		// The server is asked for the list when a refresh is forced or no data for this type is
		// cached yet; otherwise the cached data is shown at once.
		if(bForcedRefresh == true || !MonoSingleton<Info_Manager>.instance.Market.ContainMarketType(eNowMarket_Type))
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_MarketList(byMarketType);
		}
		else
		{
			this.SetMarket();
		}
	}
	//---------------------------------------------------------------------------------
	//상점 탭 변경 시 상점데이터 가져오기
	public void SetMarketPanel(Info_Market.EMARKET_TYPE marketType, bool bForcedRefresh)
	{
		// The outgoing type is remembered before switching, then the data for the new type is
		// loaded.
		ePrevMarket_Type = eNowMarket_Type;
		eNowMarket_Type = marketType;

		this.UpdateMarketData(bForcedRefresh);
	}
	//---------------------------------------------------------------------------------
	//상점 데이터에 따른 UI
	private void SetMarket(bool bRefresh = false)
	{
		// Restarting the repeating works here means opening, switching tabs and every reply
		// handler all keep the countdowns running.
		_localTimeWorker.OnRefeating();
		SetRemainTimeActive();
		UpdateMarketCash();

		// Replaces the list SetCellData reads from, so it must happen before the scroll panel is
		// filled or refreshed.
		lstCurMarketProduct = MonoSingleton<Info_Manager>.instance.Market.GetMarketProductList(eNowMarket_Type);

        // Refresh mode redraws existing cells while keeping the current cell count, used by the
        // reply handlers; otherwise the scroll panel is rebuilt with the new product count.
        if (bRefresh == true)
        {
            //상점 아이템 UI 업데이트
            _product_Scroll.RefreshData(-1);
        }
        else
        {
            _product_Scroll.SetData(lstCurMarketProduct.Count, -1, false);
        }
    }
	//---------------------------------------------------------------------------------
	//상점 별 상단에 뜨는 캐시류 업데이트
	private void UpdateMarketCash()
	{
		// Diamond-based markets hide the coin area and leave the amount at 0; the other types show
		// their own coin icon and balance.
		long lcash = 0;
		
		switch(eNowMarket_Type)
		{
			//비상점
			case Info_Market.EMARKET_TYPE.NORMAL:
				gMode_Cash.SetActive(false);
				break;

            //숨겨진 상점
            case Info_Market.EMARKET_TYPE.HIDDEN:
                gMode_Cash.SetActive(false);
                break;

            //어둠시장
            case Info_Market.EMARKET_TYPE.BLACK:
				gMode_Cash.SetActive(false);
				break;

            //아레나
            case Info_Market.EMARKET_TYPE.ARENA:
				gMode_Cash.SetActive(true);
                Sprite_Coin.spriteName = "icon_common_coin_arena";
                lcash = MonoSingleton<Info_Manager>.instance.User.sUser.Arena_Coin;
                break;

            //영웅의증거(소환사의전쟁)
            case Info_Market.EMARKET_TYPE.SUMMON_TRAINING:
				gMode_Cash.SetActive(true);
                Sprite_Coin.spriteName = "icon_common_coin_summonerswar";
                lcash = MonoSingleton<Info_Manager>.instance.User.sUser.SummonTrainingCoin;
                break;

            //길드 공헌 상점
            case Info_Market.EMARKET_TYPE.GUILD:
				gMode_Cash.SetActive(true);
                Sprite_Coin.spriteName = "icon_common_coin_guild";
                lcash = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin();
                break;

            //레이드 코인
            case Info_Market.EMARKET_TYPE.RAID:
				gMode_Cash.SetActive(true);
                Sprite_Coin.spriteName = "icon_common_coin_training";
                lcash = MonoSingleton<Info_Manager>.instance.User.sUser.Raid_Coin;
                break;
		}

        // Amounts over 99999 are capped in the label, so 123456 shows as "99999+"; smaller amounts
        // use the shared money formatting.
        if(lcash > 99999)
            Label_Coin.text = 99999 + "+";
        else
        	Util.SetLabelTextAsSortOfMoney(Label_Coin, lcash);
    }
    //---------------------------------------------------------------------------------
    //상점 리프레쉬 시간 표시
    private void SetMaretRefreshTime(TimeWork work)
	{
        // Called by the time worker on each tick; maps the current market type to its refresh
        // timer key, falling back to the normal-market key.
        var etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL;
        switch(eNowMarket_Type)
		{
			case Info_Market.EMARKET_TYPE.NORMAL: 
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_NORMAL;
				break;
            case Info_Market.EMARKET_TYPE.HIDDEN: 
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_HIDDEN;
                break;
            case Info_Market.EMARKET_TYPE.BLACK: 
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_BLACK;
				break;
            case Info_Market.EMARKET_TYPE.ARENA:
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_ARENA;
				break;
            case Info_Market.EMARKET_TYPE.SUMMON_TRAINING:
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_WAR;
				break;
            case Info_Market.EMARKET_TYPE.GUILD:
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_GUILD;
                break;
            case Info_Market.EMARKET_TYPE.RAID:
                etimeKey = TimeWork.ETIME_KEY.MARKET_REFRESH_RAID;
                break;
		}

		// While the timer runs the countdown is shown in HH_MM_SS form; once it has ended the list
		// is requested again from the server with a forced refresh.
		if(MonoSingleton<TimeManager>.instance.IsEndWork(etimeKey) == false)
		{
            string strTime = MonoSingleton<TimeManager>.instance.GetTimeString(etimeKey, TimeWork.ETIME_FORMAT.HH_MM_SS);
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MarketRegTime, string.Format("{0}+ : {1}", "Market8", strTime));
		}
		else
		{
			UpdateMarketData(true);
		}
	}
    //---------------------------------------------------------------------------------
    //숨겨진 상점 남은시간 표시
    private void SetHiddenMarketRemainTime(TimeWork work)
	{
		bool bShow = false;

        // Only the hidden and black markets have a remaining-time display; any other type returns
        // at once, so the label is left untouched.
        if (eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN)
			bShow = MonoSingleton<Info_Manager>.instance.Market.IsOpenHiddenMarket();
        else if (eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
            bShow = MonoSingleton<Info_Manager>.instance.Market.IsOpenBlackMarket();
        else
            return;

		// While the market is open its remaining time is written to the label; once it closes the
		// panel switches to the normal market with a forced server refresh.
		if(bShow == true)
		{
            string strTime = string.Empty;
            if(eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
                strTime = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_BLACK, TimeWork.ETIME_FORMAT.HH_MM_SS);
            else if(eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN)
                strTime = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_HIDDEN, TimeWork.ETIME_FORMAT.HH_MM_SS);
            string strLabel = string.Format("{0}:{1}", MonoSingleton<Info_Manager>.instance.String.GetString("Explore18"), strTime);
			if(strLabel != string.Empty)
                Label_RemainTime.text = strLabel;
		}
        else if (eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN || eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
            SetMarketPanel(Info_Market.EMARKET_TYPE.NORMAL, true); //숨겨진 상점 닫히면 다른 상점으로
    }
	//---------------------------------------------------------------------------------
	private void SetRemainTimeActive()
	{
		bool bShow = false;
		// The remaining-time label is shown only for hidden or black markets that are not always
		// open; every other type hides it.
		if(eNowMarket_Type == Info_Market.EMARKET_TYPE.BLACK)
			bShow = !MonoSingleton<Info_Manager>.instance.Market.IsAlwaysOpenBlackMarket();
		else if(eNowMarket_Type == Info_Market.EMARKET_TYPE.HIDDEN)
			bShow = !MonoSingleton<Info_Manager>.instance.Market.IsAlwaysOpenHiddenMarket();
		
		Label_RemainTime.gameObject.SetActive(bShow);
        // Called directly with a null work so the label text is filled at once instead of waiting
        // for the first timer tick; the callback never reads its argument.
        SetHiddenMarketRemainTime(null);
    }
	//---------------------------------------------------------------------------------
	//상점 리프레쉬
	private void CheckRefreshMarket()
	{
		// Runs when the refresh confirmation is accepted; checks the player's balance against the
		// refresh cost before sending the refresh request.
		long lcash = 0;
		switch(eNowMarket_Type)
		{
			case Info_Market.EMARKET_TYPE.NORMAL:
            case Info_Market.EMARKET_TYPE.HIDDEN:
            case Info_Market.EMARKET_TYPE.BLACK:
                lcash		= MonoSingleton<Info_Manager>.instance.User.sUser.Dia;

                // Diamond markets send a player who cannot pay to the buy-diamond popup instead of
                // showing a toast, and return so the coin check below is skipped.
                if ( lcash < MonoSingleton<Info_Manager>.instance.Market.GetRefreshCost((byte)eNowMarket_Type))
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
				}
				else
				{
                    Singleton<SRNet.NetManager_GS>.instance.Send_Req_Market_Refresh((byte)eNowMarket_Type);
				}
				return;

            case Info_Market.EMARKET_TYPE.ARENA:
                lcash = MonoSingleton<Info_Manager>.instance.User.sUser.Arena_Coin;
                break;

            case Info_Market.EMARKET_TYPE.SUMMON_TRAINING:
                lcash = MonoSingleton<Info_Manager>.instance.User.sUser.SummonTrainingCoin;
                break;

            case Info_Market.EMARKET_TYPE.GUILD:
                lcash = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildCoin();
				break;

            case Info_Market.EMARKET_TYPE.RAID:
                lcash = MonoSingleton<Info_Manager>.instance.User.sUser.Raid_Coin;
                break;
        }

        // Coin markets only show a short failure toast when the balance is below the cost;
        // otherwise the refresh is sent to the server.
        if(lcash < MonoSingleton<Info_Manager>.instance.Market.GetRefreshCost((byte)eNowMarket_Type))
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast45", 0.5f); //갱신실패:%s이(가) 부족합니다.
        }
        else
        {
            Singleton<SRNet.NetManager_GS>.instance.Send_Req_Market_Refresh((byte)eNowMarket_Type);
        }
	}
    //---------------------------------------------------------------------------------
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // The scroll panel may pass a null cell; the index is also checked against the product
        // count so a cell beyond the list is left unfilled.
        var market = uiCell == null ? null : (UI_Market)uiCell;
        if (market != null && lstCurMarketProduct.Count > idxItem)
        {
            market.Init(lstCurMarketProduct[idxItem], (byte)eNowMarket_Type);
        }
    }
    //---------------------------------------------------------------------------------
	public void ResetMaretRefreshTime()
	{
        // Clears all registered works and registers both callbacks again under their fixed keys.
        _localTimeWorker.ClearAllWork();
        _localTimeWorker.InsertWork(strMarketRefreshTime, SetMaretRefreshTime);
		_localTimeWorker.InsertWork(strHiddenMarketTime, SetHiddenMarketRemainTime);
	}
	//---------------------------------------------------------------------------------
	public void OnRefreshMarket()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string text = MonoSingleton<Info_Manager>.instance.String.GetString("Popup58");  //현재 갱신품목을 갱신하시겠습니까?
		// The displayed refresh number is one past the refresh count already used, for example 2
		// earlier refreshes show as refresh 3.
		sb.AppendFormat(text, ((MonoSingleton<Info_Manager>.instance.Market.GetRefreshCount((byte)eNowMarket_Type)) + 1));
		sb.Append("\n");

		string strResourceType = string.Empty;
		switch(eNowMarket_Type)
		{
			case Info_Market.EMARKET_TYPE.NORMAL: 
            case Info_Market.EMARKET_TYPE.HIDDEN:
            case Info_Market.EMARKET_TYPE.BLACK:
				strResourceType = MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name1"); //다이아
			break;
            case Info_Market.EMARKET_TYPE.ARENA:
                strResourceType = MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name3"); //업적포인트
                break;
            case Info_Market.EMARKET_TYPE.SUMMON_TRAINING:
				strResourceType = MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name4"); //영웅의 증거
			break;
            case Info_Market.EMARKET_TYPE.GUILD:
				strResourceType = MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name5"); //길드 공헌
			break;
            case Info_Market.EMARKET_TYPE.RAID:
                strResourceType = MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name291"); //레이드 코인
            break;
		}
		//%d번째 갱신입니다. 비용은 %s %d개가 필요합니다
		text = MonoSingleton<Info_Manager>.instance.String.GetString("Popup59");
		// The cost line combines the resource name chosen above with the refresh cost for this
		// market; the built message is shown as it is, and CheckRefreshMarket is handed over as
		// its callback.
		sb.AppendFormat(text, strResourceType, MonoSingleton<Info_Manager>.instance.Market.GetRefreshCost((byte)eNowMarket_Type));

		//갱신하시겠습니까 ?
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContentWithNoStringConv(UI_MsgBoxManager.EBUTTON_TYPE.Type1_Yes_No, sb,
			new UI_MsgBoxManager.MSGBOX_EVENT(CheckRefreshMarket));
	}
	//---------------------------------------------------------------------------------
    public void OnClick_Buy(byte byMarkettype, ref SRNet.SMarket_Product infoMarketItem)
    {
        // The product is passed by reference to the item info popup, which handles the purchase.
        script_ItemInfo.SetThisPopup(byMarkettype, ref infoMarketItem);
    }
	//---------------------------------------------------------------------------------
	public void Recv_Rpy_Market_Buy(byte bySlotNum)
	{
		// After a purchase the cached list has changed, so the cells are redrawn while keeping the
		// current cell count.
		SetMarket(true);
	}
	//---------------------------------------------------------------------------------
	public void Recv_Rpy_Market_Refresh()
	{
		// Shows the new products after a refresh, again in redraw mode.
		SetMarket(true);
	}
	//---------------------------------------------------------------------------------
	public void Recv_Rpy_Item_Sell()
	{
		// Closing the quick-sell popup already calls Refresh, which rebuilds the list with a new
		// count; the list is then redrawn once more in refresh mode.
		script_QuickSell.OnCloseThisPopup();
		SetMarket(true);
	}
	//---------------------------------------------------------------------------------
}
