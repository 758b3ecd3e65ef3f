/*
 * Lists the player's deck-building cards in a scroll panel, filtered and sorted by an order object
 * kept per game mode. InitData gathers character cards, plus spell cards unless in non-summoner
 * mode, into lstAllCard and applies the default sort. It then picks the mode's order, and
 * RefreshData rebuilds lstShowCard from that order and resizes the scroll. The filter popup copies
 * the order's state onto its toggles and the toggle handlers edit the order; completing the popup
 * saves and reapplies the order, while closing it cancels the edits. Scroll cells pull their data
 * through SetCellData.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_DeckSetting_CardList : CachingMonoBehaviour, IScrollCellDataLinker
{
	[System.Serializable]
	private class ToggleObject
	{
		[SerializeField]	private UIToggle		toggle;
		[SerializeField]	private UISprite		Sprite_Box;
		[SerializeField]	private UISprite		Sprite_On;
		[SerializeField]	private UISprite		Sprite_Effect;

		/// <summary>
		/// Reads the underlying UIToggle, so it is true only for the selected toggle.
		/// </summary>
		public bool bOn{ get { return toggle.value; } }
		

		public void Dispose()
		{
			toggle = null;
			Sprite_Box = null;
			Sprite_On = null;
			Sprite_Effect = null;
		}
		
		public void OnToggle()
		{
			this.toggle.value = true;
		}
		
		public void SetEnable( bool bEnable )
		{
			// Disabled boxes are tinted to 30% grey; only the box sprite changes, not the toggle
			// itself.
			Color color = (bEnable? new Color(1f, 1f, 1f, 1f) : new Color(0.3f, 0.3f, 0.3f, 1f));
			Sprite_Box.color = color;
		}
	}
	
	[SerializeField]	private UIScrollPanel scroll_CardList		= null;
	[SerializeField]	private UISprite Sprite_OnSearch			= null;
	[SerializeField]	private GameObject goFilterPopup;

	[SerializeField]	private BoxCollider bc_TargetToggle;
	[SerializeField]	private	List<ToggleObject>	lstTargetToggle = new List<ToggleObject>();
	[SerializeField]	private	List<ToggleObject>	lstAttToggle = new List<ToggleObject>();
	[SerializeField]	private	List<ToggleObject>	lstSortToggle = new List<ToggleObject>();
	[SerializeField]	private ToggleObject ascendingOnToggle;
	[SerializeField]	private ToggleObject ascendingOffToggle;

	private List<Info_Deck.CDeckCard> lstAllCard = new List<Info_Deck.CDeckCard>();
	private List<Info_Deck.CDeckCard> lstShowCard = new List<Info_Deck.CDeckCard>();

	/// <summary>
	/// Static, so each game mode's order outlives this component and is shared by every instance;
	/// entries are added on first use in SetCurOrder.
	/// </summary>
	private static Dictionary<Def.EGAME_MODE_TYPE, SRCardList_Order> dicModeOrder = new Dictionary<Def.EGAME_MODE_TYPE, SRCardList_Order>();
	private SRCardList_Order cardOrder;

	
	public void Awake()
	{
		// Placeholder order until InitData calls SetCurOrder, which replaces it with the mode's
		// shared order.
		cardOrder = new SRCardList_Order();
		scroll_CardList.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		scroll_CardList = null;
		Sprite_OnSearch = null;
		goFilterPopup = null;
		
		cardOrder = null;
		
		bc_TargetToggle = null;

		foreach(var item in lstTargetToggle)
		{
			item.Dispose();
		}
		Util.ListDeleteAll(lstTargetToggle);
		foreach( var item in lstAttToggle )
		{
			item.Dispose();
		}
		Util.ListDeleteAll(lstAttToggle);
		foreach( var item in lstSortToggle )
		{
			item.Dispose();
		}
		Util.ListDeleteAll(lstSortToggle);

		ascendingOnToggle.Dispose();
		ascendingOnToggle = null;
		ascendingOffToggle.Dispose();
		ascendingOffToggle = null;

		base.OnDestroy();
	}

	/// <summary>
	/// 데이터 초기화
	/// </summary>
	/// <param name="bNonSummonerMode"></param>
	public void InitData(bool bNonSummonerMode)
	{
		// Closes the scroll panel before the card list is rebuilt.
		scroll_CardList.OnClosePanel();
			
		lstAllCard.Clear();

		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
		infoMgr.Card.FillAsDeckCard( ref lstAllCard );
		if( bNonSummonerMode == false )
		{
			infoMgr.Spell.FillAsDeckCard( ref lstAllCard );
		}

		// The default sort is applied to lstAllCard once; the order's filter then builds
		// lstShowCard from it.
		SRCardList_Order.Deck_DefaultSort( ref lstAllCard );
		
		SetCurOrder();
		RefreshData();
	}

	private void SetCurOrder()
	{
		Def.EGAME_MODE_TYPE mode = UI_DeckSetting.curSetting._eGameMode;
		if( dicModeOrder.ContainsKey( mode ) == false )
		{
			// The first use of a mode creates its order and loads its saved type; later calls
			// reuse the same object.
			dicModeOrder.Add( mode, new SRCardList_Order() );
			
			dicModeOrder[mode].LoadOrderType(mode);
		}
		
		cardOrder = dicModeOrder[mode];
		
		switch( UI_DeckSetting.curSetting._eGameMode )
		{
			// Explore farm forces the character target and battle value sort every time the list
			// is initialised, overriding any loaded or saved choice.
			case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
			{
				cardOrder.SetTargetFilter(SRCardList_Order.EORDER_TARGET.CHAR);
				cardOrder.SetSortFilter(SRCardList_Order.EORDER_SORT.BATTLEVALUE);
			}
			break;
		}
	}
	
	public void SetFilter()
	{
		// Rebuilds lstShowCard from lstAllCard using the current summoner PID; the scroll is not
		// updated here, RefreshData does that.
		cardOrder.OnOrder( ref lstAllCard, ref lstShowCard, UI_DeckSetting.curSetting._Summoner.iSummonerPID);
	}

	/// <summary>
	/// 정렬, 및 필터 상태에 맞춰한 instanceId의 정보를 화면에 갱신한다.
	/// </summary>
	public void RefreshData()
	{
		SetFilter();
		// The scroll receives only the item count; cells fetch each card through SetCellData.
		scroll_CardList.SetData( lstShowCard.Count, -1, false );
	}

	public void RefreshDataAt(int absIndex)
	{
		scroll_CardList.RefreshData(absIndex);
	}
	
	public void RefreshDataAt( Def.EDECKSLOT_TYPE type, long lUID )
	{
		// Matches on both slot type and UID, since character and spell entries are told apart by
		// type. A card missing from the filtered list gives -1, and nothing is refreshed.
		int idx = lstShowCard.FindIndex( delegate(Info_Deck.CDeckCard item) { return item._type == type && item._lUID == lUID;});
		if( idx == -1 )
			return;
		
		RefreshDataAt( idx );
	}

	public List<Info_Deck.CDeckCard> GetRecommandCards()
	{
		List<Info_Deck.CDeckCard> lst = lstAllCard.FindAll( 
			delegate(Info_Deck.CDeckCard item) 
			{ 
				return item._type == Def.EDECKSLOT_TYPE.CARD 
						 && Info_Deck.CDeckCard.GetCharState(UI_DeckSetting.curSetting._eGameMode,item) == Info_Deck.CDeckCard.ECARD_STATE.NORMAL;
			});
		
		// Takes matches in lstAllCard's sorted order, at most four: seven matches give four, two
		// give two, and none gives an empty list.
		return lst.GetRange(0,(lst.Count>=4? 4 : lst.Count) );
	}
	
	/////////UI Control
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Setting_Card item = uiCell as UI_Setting_Card;
		// Skips cells of any other type and indexes beyond the filtered list.
		if( item != null && lstShowCard.Count > idxItem )
		{
			var Card = lstShowCard[idxItem];
			item.SetCardData( Card, UI_DeckSetting.curSetting._eGameMode);
		}
	}

	public void OpenFilter()
	{
		goFilterPopup.SetActive(true);
		switch(UI_DeckSetting.curSetting._eGameMode)
		{
			case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
			case Def.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
			{
				// In explore modes the target row is set to ALL and greyed out, while the
				// attribute and sort toggles follow the current order.
				lstTargetToggle[(int)SRCardList_Order.EORDER_TARGET.ALL].OnToggle();
				lstAttToggle[(int)cardOrder._attr].OnToggle();
				lstSortToggle[(int)cardOrder._sort].OnToggle();
				OffTargetToggle();	// 타겟 필터는 조작되어사는 안댐
			}
			break;
			default:
				// The toggle lists are indexed by the order's enum values, so their serialized
				// order must match those enums.
				lstTargetToggle[(int)cardOrder._target].OnToggle();
				lstAttToggle[(int)cardOrder._attr].OnToggle();
				lstSortToggle[(int)cardOrder._sort].OnToggle();
				OnTargetToggle();
			break;
		}
		
		//	order
		if( true == cardOrder.ascending_order ) ascendingOnToggle.OnToggle();
		else ascendingOffToggle.OnToggle();
	}
	
	public void OnCompleteFilter()
	{
		// Applies the order, then saves it under the current mode; RefreshData filters again
		// before resizing the scroll.
		SetFilter();
		cardOrder.SaveOrderType(UI_DeckSetting.curSetting._eGameMode);

		RefreshData();
		goFilterPopup.SetActive(false);
		// The search marker stays on while the order differs from its default.
		SetSearch(!cardOrder.IsDefault());
	}

	public void CloseFilterPopup()
	{
		// Closing discards pending edits through CancelOrder instead of saving them.
		cardOrder.CancelOrder();
		goFilterPopup.SetActive(false);
		SetSearch( !cardOrder.IsDefault() );
	}

	private void SetSearch(bool bOn)
	{
		Sprite_OnSearch.gameObject.SetActive(bOn);
	}

	/// <summary>
	/// 타켓 토글 on 처리
	/// </summary>
	private void OnTargetToggle()
	{
		// Pairs with OffTargetToggle: this disables bc_TargetToggle and restores full colour,
		// while that one enables it and greys the target boxes for explore modes.
		bc_TargetToggle.enabled = false;
		
		foreach( var item in lstTargetToggle )
		{
			item.SetEnable(true);
		}
	}
	
	/// <summary>
	/// 타겟 토클 off 처리
	/// </summary>
	private void OffTargetToggle()
	{
		bc_TargetToggle.enabled = true;
		
		foreach( var item in lstTargetToggle )
		{
			item.SetEnable(false);
		}
	}

	public bool IsActiveFilterPopup()
	{
		return goFilterPopup.activeSelf;
	}

	// win컨트롤///////////////////////////

	public void OpenSearchPopup()
	{
		// An open recommended-deck panel is closed first, so the two popups are not shown
		// together.
		if (UI_DeckSetting.curSetting.mRecommentDeck.IsActive() == true)
		{
			UI_DeckSetting.curSetting.mRecommentDeck.CloseRecommendDeck();
		}

		OpenFilter();
	}

	public void CloseSearchPopup()
	{
		CloseFilterPopup();
	}

	public void CompleteSearchPopup()
	{
		OnCompleteFilter();
	}

	//	target
	public void OnClickTarget_All() //All
	{
		// Each handler changes the order only when its toggle reads on, so a callback from a
		// toggle that is switching off changes nothing. No edit is applied to the list until
		// OnCompleteFilter.
		if( true == lstTargetToggle[2].bOn )
			cardOrder.SetTargetFilter(SRCardList_Order.EORDER_TARGET.ALL);
	}
	public void OnClickTarget_Char() //Char
	{
		if( true == lstTargetToggle[0].bOn )
			cardOrder.SetTargetFilter(SRCardList_Order.EORDER_TARGET.CHAR);
	}
	public void OnClickTarget_Spell() //Spell
	{
		if( true == lstTargetToggle[1].bOn )
			cardOrder.SetTargetFilter(SRCardList_Order.EORDER_TARGET.SPELL);
	}

	//	color
	public void OnClickColor_All() //All
	{
		if( true == lstAttToggle[0].bOn )
			cardOrder.SetColorFilter(Def.E_ATTRIBUTE.NONE);
	}
	public void OnClickColor_Light() //Light
	{
		if( true == lstAttToggle[1].bOn )
			cardOrder.SetColorFilter(Def.E_ATTRIBUTE.LIGHT);
	}
	public void OnClickColor_Dark() //Dark
	{
		if( true == lstAttToggle[2].bOn )
			cardOrder.SetColorFilter(Def.E_ATTRIBUTE.DARK);
	}
	public void OnClickColor_Tree() //Tree
	{
		if( true == lstAttToggle[3].bOn )
			cardOrder.SetColorFilter(Def.E_ATTRIBUTE.TREE);
	}
	public void OnClickColor_Fire() //Fire
	{
		if( true == lstAttToggle[4].bOn )
			cardOrder.SetColorFilter(Def.E_ATTRIBUTE.FIRE);
	}
	public void OnClickColor_Water() //Water
	{
		if( true == lstAttToggle[5].bOn )
			cardOrder.SetColorFilter(Def.E_ATTRIBUTE.WATER);
	}

	//	sort
	public void OnClickSort_Level() //Level
	{
		if( true == lstSortToggle[0].bOn )
			cardOrder.SetSortFilter(SRCardList_Order.EORDER_SORT.LEVEL);
	}
	public void OnClickSort_Enhance() //Enhance
	{
		if( true == lstSortToggle[1].bOn )
			cardOrder.SetSortFilter(SRCardList_Order.EORDER_SORT.ENHANCE);
	}
	public void OnClickSort_Evolution() //Evolution
	{
		if( true == lstSortToggle[2].bOn )
			cardOrder.SetSortFilter(SRCardList_Order.EORDER_SORT.EVOLUTION);
	}
	public void OnClickSort_Cost() //Cost
	{
		if( true == lstSortToggle[3].bOn )
			cardOrder.SetSortFilter(SRCardList_Order.EORDER_SORT.COST);
	}
	public void OnClickSort_BattleValue() //BattleValue
	{
		if( true == lstSortToggle[4].bOn )
			cardOrder.SetSortFilter(SRCardList_Order.EORDER_SORT.BATTLEVALUE);
	}

	//	ascending
	public void OnClick_AscendingOn() //Ascending_ON
	{
		if( true == ascendingOnToggle.bOn )
			cardOrder.SetAscendingOrder(true);
	}
	public void OnClick_AscendingOff() //Ascending_OFF
	{
		if( true == ascendingOffToggle.bOn )
			cardOrder.SetAscendingOrder(false);
	}
}
