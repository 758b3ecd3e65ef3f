/*
 * Runs the pre-battle deck screen for one game mode and stage. Init loads a working copy of the
 * saved deck into _curDeck, picks the summoner, removes spells that summoner cannot use, and sets
 * up the card list, deck list, start label and an optional guild-dungeon countdown. Edits go
 * through AddCard, RemoveCard and SwapCard, which check remaining cost, the stage's cost limit,
 * duplicates and slot capacity before they change _curDeck and refresh both lists. GameStart saves
 * the deck and sends the start request for the mode. The nested SummonerSelect cycles through
 * owned summoner cards using two card objects that trade front and back depth.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SRNet;
using System;
using DG.Tweening;

public class UI_DeckSetting : PanelBase
{
	#region Variable
	/// <summary>
	/// Set by Init. It chooses the deck source, the countdown, the start label, which buttons show
	/// and which start request GameStart sends.
	/// </summary>
	public Def.EGAME_MODE_TYPE _eGameMode { get; private set; }
	public int _iStagePID { get; private set; }
	
	/// <summary>
	/// Slot capacity for the current mode, read in Init. AddCard refuses a card once _DeckCount
	/// reaches it.
	/// </summary>
	private int iMaxDeckCount;

	/// <summary>
	/// The working deck that every edit changes. It is written back to storage only in GameStart.
	/// </summary>
	private Info_Deck.CDeck _curDeck;
	public Info_Deck.CDeck curDeck { get { return _curDeck; } }

	[SerializeField]
	private UILabel Label_Start = null;
	[SerializeField]
	private UILabel Label_LimitTime = null;
	[SerializeField]
	private TweenScale limitAni = null;	

	private Info_Map.Master_Stage _stageData;
	public Info_Map.Master_Stage mStageData
	{
		get
		{
			// Init normally fills _stageData. If it is still null, this looks it up, and every
			// access retries the lookup while the result stays null.
			if (_stageData == null) MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(_eGameMode, _iStagePID, out _stageData);
			return _stageData;
		}
	}

	private static UI_DeckSetting _curSetting;
	public static UI_DeckSetting curSetting
	{
		get
		{
			// Static so the nested classes can reach the panel. InitObject sets it to this
			// instance, OnDestroy clears it, and until then it falls back to the panel manager's
			// DeckSetting.
			if (_curSetting == null) _curSetting = MonoSingleton<PanelManager>.instance.DeckSetting;
			return _curSetting;
		}
	}

	public int NowDeckCost
	{
		get
		{
			// Each card's cost is read with its position index, because GetCost takes a slot
			// index. For three cards the total is GetCost(0) + GetCost(1) + GetCost(2) on those
			// cards in deck order.
			int iCost = 0;
			int i = 0;
			List<Info_Deck.CDeckCard>.Enumerator itr = _curDeck._DeckItr;
			while (itr.MoveNext())
			{
				iCost += itr.Current.GetCost(i++);
			}
			return iCost;
		}
	}

	[SerializeField]
	private UI_DeckList _deckList = null;
	public UI_DeckList _DeckList { get { return _deckList; } }

	[SerializeField]
	private UI_DeckSetting_CardList cardList = null;
	public UI_DeckSetting_CardList _CardList { get { return cardList; } }

	public SummonerSelect _Summoner { get; private set; }
		
	[SerializeField]
	private UI_DeckSetting_CardInfo Popup_Stat = null;
	public UI_DeckSetting_CardInfo _CardDetail { get { return Popup_Stat; } }

	[SerializeField]
	private UI_DeckSetting_SpellInfo Popup_SpellInfo = null;

	public UI_DeckSetting_SpellInfo _SpellDetail { get { return Popup_SpellInfo; } }

	[SerializeField]
	private UI_RecommendDeck recommendDeck = null;
	public UI_RecommendDeck mRecommentDeck { get { return recommendDeck; } }
	
	[SerializeField]
	private GameObject Button_recommentDeck = null;
	[SerializeField]
	private UIButton Button_AutoRepeat = null;

    [SerializeField]
    private UIEventListener eventSummoner = null;
    [SerializeField]
    private TweenScale helpBoxTW = null;

	/// <summary>
	/// True only when auto-repeat is allowed for the mode and the shared auto-repeat flag was set
	/// when Init ran. It lets OnClickStart skip the empty-deck prompt.
	/// </summary>
	private bool _bAutoRepeating;

	#endregion

	#region Function
	/// <summary>
	/// The null check on _Summoner makes the listener wiring and SummonerSelect creation happen
	/// only once. The timers are rebuilt on every call.
	/// </summary>
	protected void InitObject()
    {
        if (_Summoner == null)
        {
            base.Awake();
            Transform obj = cachingTR.FindChild("Contents");
            _Summoner = new SummonerSelect(obj.FindChild("Summoner"));
            _curSetting = this;

            eventSummoner.onPress = OnPressedSummoner;
            eventSummoner.onClick = OnClickSummoner;
            eventSummoner.onDragOut = CancelPressSummonerStat;
            Popup_Stat.SetActive(false);
        }

		// limitTimeWork counts down from iLimitTimeSecond and calls EndLimitTime when it runs out.
		// SetLimitTime decides whether it actually ticks.
		localTimer = new LocalRefeatingTimeWork(this);
		limitTimeWork = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, iLimitTimeSecond, EndLimitTime);

		if (LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.DECK_SLOT_5))
		{
			LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.DECK_SLOT_5, 4, true);
		}
    }

	#region Limit Mode
	[SerializeField]
	private Color limitTimeColor = Color.white;
	[SerializeField]
	private Color NormalTimeColor = Color.white;
	[SerializeField]
	private int iLimitTimeSecond = 60;
	private LocalRefeatingTimeWork localTimer;
	private TimeWork limitTimeWork;

	private void SetLimitTime(Def.EGAME_MODE_TYPE type)
	{
		// GUILD_DUNGEON is the only mode with a countdown.
		bool bLimitMode = type == Def.EGAME_MODE_TYPE.GUILD_DUNGEON;

		// The timer is stopped and the blink tween reset before the mode is checked, so a timer
		// from an earlier guild-dungeon visit cannot keep running into another mode.
		localTimer.OffRefeating();
		limitAni.ResetToBeginning();
		limitAni.enabled = false;

		if (bLimitMode == false)
		{
			Label_LimitTime.SetActive(false);
			localTimer.ClearAllWork();
		}
		else
		{
			Label_LimitTime.SetActive(true);
			// Resets to the full limit on each Init instead of continuing from a previous run.
			limitTimeWork.SetTimeValue(iLimitTimeSecond);
			localTimer.InsertWork("GUILD_DUNGEON_LIMITTIME", RefreshLimitTime, limitTimeWork);
			localTimer.OnRefeating();

			// Draws the label at once, so the full time shows before the first tick.
			RefreshLimitTime(limitTimeWork);
		}
	}

	private void RefreshLimitTime(TimeWork work)
	{
		Label_LimitTime.text = work.GetTimeString(TimeWork.ETIME_FORMAT.MM_SS);
				
		// At ten seconds or less the label takes the warning colour and the scale tween starts.
		// With the default 60 seconds this happens after 50 seconds. The tween stays enabled until
		// SetLimitTime resets it.
		if (work.GetTime().TotalSeconds <= 10)
		{
			Label_LimitTime.color = limitTimeColor;
			if (limitAni.enabled == false) limitAni.enabled = true;
		}
		else
		{
			Label_LimitTime.color = NormalTimeColor;
		}
	}

	private void EndLimitTime(TimeWork work)
	{
		// When time runs out the game starts with whatever deck is set. This skips OnClickStart's
		// empty-deck confirmation.
		GameStart();
	}
	#endregion
	#endregion

	#region Event
	protected override void OnDestroy()
	{
		Label_Start = null;
		_stageData = null;

		_curSetting = null;
		Popup_Stat = null;
		cardList = null;
		_deckList = null;
        if (_Summoner != null)
        {
            _Summoner.Dispose();
        }
		recommendDeck = null;
		Button_recommentDeck = null;
		Button_AutoRepeat = null;

        eventSummoner = null;
		helpBoxTW = null;

        Popup_SpellInfo = null;

		base.OnDestroy();
	}

	/// <summary>
	/// ESC closes only the topmost open popup, in this priority order. The panel itself closes only
	/// when none is open, and for guild dungeon the server is told the deck setup was left.
	/// </summary>
	public override void ESCCloseEvent()
	{
		if (_CardList.IsActiveFilterPopup())
		{
			_CardList.CloseFilterPopup();
		}
		else if (_CardDetail.IsActive())
		{
			_CardDetail.CloseCardInfo();
		}
		else if (_SpellDetail.IsActive())
		{
			_SpellDetail.CloseSpellInfo();
		}
		else if(recommendDeck.IsActive())
		{
			recommendDeck.CloseRecommendDeck();
		}
		else
		{
			if (_eGameMode == Def.EGAME_MODE_TYPE.GUILD_DUNGEON)
				Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_DeckSet_Back(_iStagePID);
			base.ESCCloseEvent();
		}
	}

	public void Init(Def.EGAME_MODE_TYPE gameMode, int stagePID)
	{
		// Must come first, because the code below uses _Summoner and the timers that InitObject
		// creates.
		InitObject();

		_eGameMode = gameMode;
		_iStagePID = stagePID;

		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
		infoMgr.Map.SetGameMode(_eGameMode);
			
		// Replaces any cached stage data with the value StageManager returns for this mode and
		// stage.
		_stageData = MonoSingleton<StageManager>.instance.SetCurrentStageID(_eGameMode, stagePID);
		
		bool bAllowAutoRepeat = infoMgr.Map.Check_AllowAutoRepeat(_eGameMode);
		CheckModeUI(bAllowAutoRepeat);

		Info_Deck deckInfo = infoMgr.Deck;
		iMaxDeckCount = deckInfo.GetMaxDeckSlotCount(_eGameMode);
		
		// Exceptional modes keep a deck per stage. The other modes load one deck per mode.
		if (Info_Map.IsExceptionalDeckMode(_eGameMode))
		{
			deckInfo.LoadExceptionalModeDeck(_eGameMode, _iStagePID, out _curDeck);
		}
		else
		{
			deckInfo.LoadDeckAndCopyGetDeck(_eGameMode, out _curDeck);
		}
		
		bool bNonSummonerMode = infoMgr.Map.Check_NonSummonerMode();
		_Summoner.InitSummonerSelect(!bNonSummonerMode, deckInfo.GetNowDeckType());

		// Needs the summoner chosen just above. In modes without a summoner every spell is
		// removed. Otherwise only spells that the chosen summoner does not have are removed.
		_curDeck.RemoveCardAll((item) =>
		{
			return item._type == Def.EDECKSLOT_TYPE.SPELL && (bNonSummonerMode || !infoMgr.Spell.IsSpellOnSummoner(_Summoner.iSummonerPID, item._iPID));
		});

		_CardList.InitData(bNonSummonerMode);
		_DeckList.SetDeckScroll(_curSetting);
		SetStartLabel();

		SetLimitTime(_eGameMode);

		// The shared flag is consumed here, so auto-repeat continues only if OnClickAutoRepeat
		// sets it again before the next Init.
		_bAutoRepeating = bAllowAutoRepeat && Info_InGame.isAutoRepeatMode;
		Info_InGame.isAutoRepeatMode = false;
		
		if (_bAutoRepeating)
			StartCoroutine(co_AutoRepeatStart());

        OnCardHelpBox();
	}

	IEnumerator co_AutoRepeatStart()
	{
		// Waits one frame before starting, so the auto start runs after Init has returned.
		yield return null;

		OnClickAutoRepeat();
	}

	private void CheckModeUI(bool bAllowAutoRepeat)
	{
		bool bRecomentDeckMode = _eGameMode == Def.EGAME_MODE_TYPE.RAID
			|| _eGameMode == Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND
			|| _eGameMode == Def.EGAME_MODE_TYPE.GUILD_DUNGEON;
		Button_recommentDeck.SetActive(bRecomentDeckMode);
		Button_AutoRepeat.SetActive(bAllowAutoRepeat);
	}
	#endregion
	
	#region Deck
	/// <summary>
	/// Fails and shows a short toast when the card's cost at the given slot is more than the user's
	/// remaining in-game cost. iCardCost is written even when the check fails.
	/// </summary>
	public bool CheckCost(Info_Deck.CDeckCard card, int idxSlot, out int iCardCost)
	{
		iCardCost = card.GetCost(idxSlot);
		
		int iInGameCost;
		int remainCost;
		MonoSingleton<Info_Manager>.instance.User.GetInGameCost(out iInGameCost, out remainCost);

		if (iCardCost > remainCost)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Deck40", 0.5f);
			return false;
		}

		return true;
	}

	/// <summary>
	/// Applies only to stages in Mode_A_Cost_Limit. The new total is the current deck cost plus the
	/// incoming card minus the replaced one. Example: a deck of 20 with a limit of 25 accepts a
	/// 4-cost card that replaces a 2-cost card (22), but rejects a 7-cost card added on its own
	/// (27).
	/// </summary>
	private bool CheckLimitCostMode(int iCardCost, Info_Deck.CDeckCard swapCard = null, int idxSwapSlot = 0)
	{
		if (mStageData == null || mStageData.StageMode != Def.ESTAGE_MODE.Mode_A_Cost_Limit)
			return true;

		int iSwapCardCost = (swapCard == null) ? 0 : swapCard.GetCost(idxSwapSlot);

		int iNowCost = NowDeckCost + iCardCost - iSwapCardCost;

		if (iNowCost > mStageData.iStageModeValue)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Deck29", 1f);
			return false;
		}

		return true;
	}

	public bool AddCard(Info_Deck.CDeckCard card)
	{
		int iCardCost;
		// The card is costed at index _DeckCount, the position it would take. The first two checks
		// show a toast when they fail; the duplicate and capacity checks fail silently.
		if (CheckCost(card, _curDeck._DeckCount, out iCardCost) == false) return false;
		if (CheckLimitCostMode(iCardCost) == false) return false;
		if (_curDeck.ContainCard(card._type, card._iPID)) return false;
		if (iMaxDeckCount <= _curDeck._DeckCount) return false;
		
		_curDeck.ImportCard(card);

		// Only the deck list is refreshed here. The empty-slot path of SwapCard refreshes the card
		// list itself.
		_DeckList.Refresh(_curSetting);
		return true;
	}

	public void RemoveCard(Info_Deck.CDeckCard card)
	{
		bool bChanged = _curDeck.RemoveCard(card);

		if (bChanged)
		{
			_DeckList.Refresh(_curSetting);
			_CardList.RefreshData();
		}
	}

	public void RemoveCardAll()
	{
		_curDeck.ClearDeck();

		_DeckList.Refresh(_curSetting);
		_CardList.RefreshData();
	}

	/// <summary>
	/// Reorders cards already in the deck, so no cost or limit checks are needed.
	/// </summary>
	public bool SwapCard(int sourceIndex, int targetIndex)
	{
		bool bChanged = _curDeck.SwapCardIndex(sourceIndex, targetIndex);
		if (!bChanged) return false;

		_DeckList.Refresh(_curSetting);
		return true;
	}

	public bool SwapCard(Info_Deck.CDeckCard sourceCard, int targetIndex)
	{
		// Dropping on an empty slot becomes an add. AddCard costs the card at the next free index,
		// not at targetIndex.
		Info_Deck.CDeckCard targetCard = _curDeck.GetCard_fromIndex(targetIndex);
		if (targetCard == null)
		{
			bool bAdded = AddCard(sourceCard);
			if (bAdded) _CardList.RefreshData();

			return bAdded;
		}

		int iCardCost;
		if (CheckCost(sourceCard, targetIndex, out iCardCost) == false) return false;
		// The card being replaced is costed at targetIndex and its cost is taken off the limit
		// check.
		if (CheckLimitCostMode(iCardCost, targetCard, targetIndex) == false) return false;


		bool bChanged = _curDeck.SwapCard(sourceCard, targetIndex);
		if (bChanged)
		{
			_DeckList.Refresh(_curSetting);
			_CardList.RefreshData();
		}

		return bChanged;
	}

	public bool ContainCard(Def.EDECKSLOT_TYPE type, int iPID)
	{
		return _curDeck.ContainCard(type, iPID);
	}
	#endregion

	#region Data
	private void SetStartLabel()
	{
		// Explore farm and arena defence show Deck13. Every other case, arena attack included,
		// shows Deck7.
		string textCode = _eGameMode == Def.EGAME_MODE_TYPE.EXPLORE_FARM ? "Deck13" : "Deck7";
		if (_eGameMode == Def.EGAME_MODE_TYPE.ARENA)
		{
			if (MonoSingleton<Info_Manager>.instance.Arena.isArenaDeckAtk)
				textCode = "Deck7";
			else
				textCode = "Deck13";
		}

		Label_Start.text = MonoSingleton<Info_Manager>.instance.String.GetString(textCode);
	}

	public void OnAutoSetting()
	{
		// Replaces the whole deck with the card list's recommendation without any cost checks,
		// then redraws both lists.
		List<Info_Deck.CDeckCard> recommands = _CardList.GetRecommandCards();
		_curDeck.SetDeckData(recommands);
		_CardList.RefreshData();
		_DeckList.Refresh(_curSetting);
	}

	public void OnClearDeckSetting()
	{
		_curDeck.ClearDeck();
		_CardList.RefreshData();
		_DeckList.Refresh(_curSetting);
	}
	
	public void OpenRecommendDeck()
	{
		mRecommentDeck.OpenRecommendDeck(_eGameMode, _iStagePID);
	}
    #endregion

	#region Start
	public void OnClickStart()
	{
		// An empty deck without auto-repeat never starts directly. Modes without a summoner only
		// show an OK message and stop. Others ask for confirmation, and only a yes runs GameStart.
		if (_curDeck._DeckCount == 0 && _bAutoRepeating == false)
		{
			if (Info_Map.Check_NonSummonerMode(_eGameMode))
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.OK, "NetworkMsg134");
			}
			else
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsgTextContent(UI_MsgBoxManager.EBUTTON_TYPE.YES_NO, "Deck32", GameStart);
			}
		}
		else
		{
			GameStart();
		}
	}

	public void OnClickAutoRepeat()
	{
		// The flag is set before starting, so the next Init for this mode picks up auto-repeat
		// again.
		Info_InGame.isAutoRepeatMode = true;
		OnClickStart();
	}

    public void GameStart()
    {
        if(recommendDeck.IsActive()) recommendDeck.CloseRecommendDeck();
        if (Popup_Stat.IsActive()) Popup_Stat.CloseCardInfo();
        if(Popup_SpellInfo.IsActive()) Popup_SpellInfo.CloseSpellInfo();

        // Resets the in-game cost to the user's base cost before every start.
        Info_User.Current_Cost = Info_User.User_Cost;

        Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
        // The save call returns the deck type. It is sent in every start request that takes a deck
        // type and is cast to EDECK_TYPE to save the summoner.
        byte byDeckType = (byte)(Info_Map.IsExceptionalDeckMode(_eGameMode) ? infoMgr.Deck.SaveExceptionalDeck(_eGameMode, _iStagePID, _curDeck) : infoMgr.Deck.SaveDeck(_curDeck));

		List<DeckSlot> m_deckSlot = null;
		// Modes without a summoner send plain slot data. Otherwise the chosen summoner is stored
		// and saved under the same deck type before the packet data that includes it is built.
		if (Info_Map.Check_NonSummonerMode(_eGameMode))
		{
			m_deckSlot = _curDeck.GetPacketData();
		}
		else
		{
			infoMgr.Deck.CurrentSummoner.SetSummoner(_Summoner.iSummonerPID);
			infoMgr.Deck.CurrentSummoner.SaveSummoner((Def.EDECK_TYPE)byDeckType);
			m_deckSlot = _curDeck.GetPacketData_ImportSummoner();
		}

		switch (_eGameMode)
		{
			case Def.EGAME_MODE_TYPE.ARENA:
				// Attack starts a match. Defence only saves the deck on the server and closes the
				// panel through ESCCloseEvent, which reaches the panel close because the popups
				// were shut above.
				if (infoMgr.Arena.isArenaDeckAtk)
				{
					infoMgr.Arena.Send_Req_Arena_Start(byDeckType, m_deckSlot);
				}
				else
				{
					IGAW_Manager.instance.adbrixBase.InAppActivity(IGAW_Manager.instance.igaworksKey.inAppActivityKeys.SetDefenceDeckArena);
					Singleton<NetManager_GS>.instance.Send_Req_Deck_Set(byDeckType, m_deckSlot);
					ESCCloseEvent();
				}
				break;
			case Def.EGAME_MODE_TYPE.RAID:
                {
                    int nowRaidPID = infoMgr.Raid.iCurRaidPID;
                    Singleton<NetManager_GS>.instance.Send_Req_Raid_Start(nowRaidPID, byDeckType, m_deckSlot);
                }
                break;
			case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:
				Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Start((byte)_eGameMode, _iStagePID, byDeckType, m_deckSlot);
				break;
			case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
				Singleton<NetManager_GS>.instance.Send_Req_SummonTraining_Start(byDeckType, m_deckSlot);
				break;
			case Def.EGAME_MODE_TYPE.CHAOS_TOWER:
				Singleton<NetManager_GS>.instance.Send_Req_ChaosTower_Start(_iStagePID, byDeckType, m_deckSlot);
				break;
			case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
				Singleton<NetManager_GS>.instance.Send_Req_Heavenly_Island_Start((byte)_eGameMode, _iStagePID, byDeckType, m_deckSlot);
				break;
			case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
				Info_Explore exploreInfo = infoMgr.Explore;
				
				byte byRegModify = exploreInfo.GetRegExploreModify();
				byte byRegDiscoverSlot = exploreInfo.GetRegDiscoverSlot();

				byte byRegType;
				byte byRegTime;
				// When the modify value is nonzero, the farm type and time are read from the
				// existing discover slot. Otherwise the registered values are used. The slot is
				// sent offset by 15.
				if (byRegModify != 0)
				{
					SFarmUser regInfo = exploreInfo.GetDiscoverInfo(byRegDiscoverSlot);
					byRegType = regInfo.byExplore_FarmType;
					byRegTime = regInfo.byExplore_FarmTime;					
				}
				else
				{
					byRegType = exploreInfo.GetRegDiscoverType();
					byRegTime = exploreInfo.GetRegDiscoverTime();
				}

				// Always zero on this path.
				long friendFarmUID = 0;
				Singleton<NetManager_GS>.instance.Send_Req_Explore_Farm_Start(friendFarmUID, byRegModify, byRegType, byRegTime, (byte)(byRegDiscoverSlot + 15), m_deckSlot);
				break;
			case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
				// Friend match sends no deck data from this panel.
				infoMgr.Friend.Send_Req_Friend_Arena_Start();
				break;
			default:
				Singleton<NetManager_GS>.instance.Send_Req_Game_Start((byte)_eGameMode, _iStagePID, byDeckType, m_deckSlot,0,0);
				break;
		}
    }
	#endregion

	#region Summoner
	/// <summary>
	/// Tracks the owned summoner cards and the current index. Of the two card objects, the one at
	/// FRONT depth shows the current summoner and the one at BACK shows the next.
	/// </summary>
	public class SummonerSelect
	{
		public int iSummonerPID { get; private set; }
		public long iSummonerUID { get; private set; }
		private List<PlayerMyCharInfo> m_lstSummonerCards;

		private int iSummonerIndex;

		private List<SummonerCard> m_lstSummonerObject;

		private GameObject _gSummonerSelector;

		public SummonerSelect(Transform trans)
		{
			_gSummonerSelector = trans.gameObject;

			m_lstSummonerCards = new List<PlayerMyCharInfo>();

			m_lstSummonerObject = new List<SummonerCard>();
			Transform cardTransform = trans.FindChild("Contents");
			// One SummonerCard for each child under Contents. MoveNextSummoner and
			// InitSummonerCardObject expect one child at each depth state.
			for (int i = 0; i < cardTransform.childCount; i++)
				m_lstSummonerObject.Add(new SummonerCard(cardTransform.GetChild(i)));
		} 

		public void Dispose()
		{
			foreach (SummonerCard item in m_lstSummonerObject)
			{
				item.Dispose();
			}

			Util.ListDeleteAll(m_lstSummonerObject);
			Util.ListDeleteAll(m_lstSummonerCards);
		}

		public void InitSummonerSelect(bool bUseSummonerMode, Def.EDECK_TYPE deckType)
		{
			// When summoners are not used, only the selector is hidden. The PID, list and card
			// objects keep their earlier values.
			_gSummonerSelector.SetActive(bUseSummonerMode);

			if (bUseSummonerMode)
			{
				MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.LoadSummoner(deckType);
				Info_Deck.SummonerCard summoner = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner;

				iSummonerPID = summoner.PID;
				iSummonerUID = summoner.UID;
				
				InitSummonerCardsList();
				InitSummonerCardObject();
			}
		}

		/// <summary>
		/// Advances with wrap-around and does nothing with zero or one summoners. Example: with
		/// three summoners, index 2 wraps to 0.
		/// </summary>
		public void MoveNextSummoner()
		{
			if (m_lstSummonerCards.Count <= 1)
				return;

			if (iSummonerIndex + 1 < m_lstSummonerCards.Count)
				++iSummonerIndex;
			else
				iSummonerIndex = 0;

			PlayerMyCharInfo summoner = m_lstSummonerCards[iSummonerIndex];
			iSummonerPID = summoner.iCard_PID;
			iSummonerUID = summoner.nCard_UID;
			
			// The front card goes back and is loaded with the summoner after the new current one.
			// The back card already shows the new current summoner, so it only moves forward. This
			// ordering needs the index to be advanced first.
			m_lstSummonerObject.Find((item) =>
			{
				return item.GetState() == SummonerCard.EPOSITION_RENDERQ.FRONT;
			}).MoveToBack(GetNextSummonerPID());
			m_lstSummonerObject.Find((item) =>
			{
				return item.GetState() == SummonerCard.EPOSITION_RENDERQ.BACK;
			}).MoveToFront();

			// Goes through the static panel reference, which Init set to the active panel.
			UI_DeckSetting._curSetting._DeckList.Refresh(UI_DeckSetting._curSetting);
		}

		private void InitSummonerCardsList()
		{
			m_lstSummonerCards = MonoSingleton<Info_Manager>.instance.Card.FindCard_All((item) =>
			{
				return item.isSummoner;
			});

			InitIndex();
		}

		private void InitIndex()
		{
			// If the saved summoner is not among the owned cards, this is -1. GetNextIndex then
			// gives 0, and the next move lands on index 0.
			iSummonerIndex = m_lstSummonerCards.FindIndex((item) =>
			{
				return item.iCard_PID == iSummonerPID;
			});
		}

		private int GetNextIndex()
		{
			// Wraps to the first summoner after the last one.
			if (iSummonerIndex + 1 == m_lstSummonerCards.Count)
				return 0;
			else
				return iSummonerIndex + 1;
		}

		private int GetNextSummonerPID()
		{
			return m_lstSummonerCards[GetNextIndex()].iCard_PID;
		}

		private void InitSummonerCardObject()
		{
			// 앞 카드 데이터 세팅
			m_lstSummonerObject.Find((item) =>
			{
				return item.GetState() == SummonerCard.EPOSITION_RENDERQ.FRONT;
			}).SetData(iSummonerPID);

			// With one summoner or none there is no next card to preview, so the back card is
			// hidden.
			if (m_lstSummonerCards.Count <= 1)
			{
				// 한개 소환사일때
				m_lstSummonerObject.Find((item) =>
				{
					return item.GetState() == SummonerCard.EPOSITION_RENDERQ.BACK;
				}).SetActive(false);
			}
			else
			{
				// 두개 이상 소환사일떄
				SummonerCard backCard = m_lstSummonerObject.Find((item) =>
				{
					return item.GetState() == SummonerCard.EPOSITION_RENDERQ.BACK;
				});
				backCard.SetActive(true);
				backCard.SetData(GetNextSummonerPID());
			}
		}

		/// <summary>
		/// True while either card is animating. ChangeSummmoner ignores clicks during that time,
		/// which keeps exactly one card at each depth.
		/// </summary>
		public bool IsPlayAni()
		{
			return m_lstSummonerObject.FindIndex((item) =>
			{
				bool b = true;
				return item.bIsPlayingAni == b;
			}) != -1;
		}
	}

	public class SummonerCard
	{
		/// <summary>
		/// The values are also the card depths. GetState casts the depth back, so any other depth
		/// gives an unnamed state and the depth-based Find calls would miss it.
		/// </summary>
		public enum EPOSITION_RENDERQ
		{
			BACK = 0,
			FRONT = 200,
		}

		private Transform _trans;
		private SRCardObjectCreator _cardObject;
		private int _iPID;

		public bool bIsPlayingAni { get; private set; }

		public SummonerCard(Transform trans_card)
		{
			_trans = trans_card;
			_cardObject = trans_card.GetComponent<SRCardObjectCreator>();
		}

		public void Dispose()
		{
			_cardObject = null;
		}

		public void SetActive(bool bActive)
		{
			_trans.gameObject.SetActive(bActive);
		}

		public void Init()
		{
			bIsPlayingAni = false;
		}

		public void SetData(int iPID)
		{
			Init();
			_iPID = iPID;
			PlayerCharInfo cardInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iPID);
			_cardObject.SetCardData(SRCardObject.ECARD_TYPE.MY_CARD, iPID, cardInfo.GetLevel(), cardInfo.byEnhance, cardInfo.byEvolution, true);
		}

		public void MoveToFront()
		{
			bIsPlayingAni = true;

			CompleteMoveFront(); // 중간에 끼어드는 느낌을 잡기위해서 깊이(Depth)를 미리 올려줌.

			// Rotates to -7 degrees and slides in from (-20, 20) to the centre. The busy flag
			// clears when the 0.2 second move ends.
			Sequence seqMove = DOTween.Sequence();
			seqMove.Append(_trans.DORotate(new Vector3(0, 0, -7f), 0.15f));
			seqMove.Join(_trans.DOLocalMove(Vector3.zero, 0.2f).OnComplete(() =>
			{
				bIsPlayingAni = false;
			}).ChangeStartValue(new Vector3(-20, 20)));
		}

		public void MoveToBack(int iNextPID)
		{
			bIsPlayingAni = true;
			_iPID = iNextPID;

			Sequence seqMove = DOTween.Sequence();
			// Shrinks to nothing in 0.05 seconds, then drops the depth and loads the next PID
			// while invisible. After that it grows back over 0.15 seconds while sliding to (-20,
			// 20). SetData calls Init, so this card's busy flag clears at the swap, not at the
			// end.
			seqMove.Append(_trans.DOScale(Vector3.zero, 0.05f).OnComplete(CompleteMoveBack));
			seqMove.Append(_trans.DOScale(1f, 0.15f));
			seqMove.Join(_trans.DOLocalMove(new Vector3(-20, 20), 0.2f).ChangeStartValue(Vector3.zero));
			seqMove.Join(_trans.DORotate(new Vector3(0, 0, 0), 0.15f));
		}

		private void CompleteMoveFront()
		{
			_cardObject.SetDepth((int)EPOSITION_RENDERQ.FRONT);
		}
		private void CompleteMoveBack()
		{
			_cardObject.SetDepth((int)EPOSITION_RENDERQ.BACK);
			SetData(_iPID);
		}

		public EPOSITION_RENDERQ GetState()
		{
			// The state is read from the render depth rather than stored separately.
			return (EPOSITION_RENDERQ)_cardObject.m_Depth;
		}
	}

    private void OnClickSummoner(GameObject obj)
    {
        ChangeSummmoner();
    }
    private void OnPressedSummoner(GameObject obj, bool bPressed)
    {
        if (bPressed)
        {
            // Holding for one second opens the stat popup. The method is invoked by name, so
            // renaming OpenSummonerStat breaks this silently.
            Invoke("OpenSummonerStat", 1f);
        }
        else
        {
            if (!_CardDetail.isActiveAndEnabled) // 팝업이 켜진 상태에서 누른 뗐을때 팝업이 꺼질 때가 있음
            {
                // CancelInvoke with no arguments cancels every pending Invoke on this component,
                // including the help-box steps.
                CancelInvoke();
            }
        }
    }
    private void CancelPressSummonerStat(GameObject obj)
    {
        CancelInvoke ("OpenSummonerStat");
    }
    private void OpenSummonerStat()
    {
        // Looks up the summoner by UID. SummonerSelect updates the UID together with the PID.
        PlayerMyCharInfo info = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByUID(_Summoner.iSummonerUID);
        _CardDetail.OpenCardInfo(info, null);
    }
    private void ChangeSummmoner()
    {
        if (_Summoner.IsPlayAni())
            return;

        _Summoner.MoveNextSummoner();
        // After switching, spells the new summoner does not have are removed. The deck list is
        // redrawn only when something was removed, and the card list always, since which spells
        // are available has changed.
        int iRemoveCount = _curDeck.RemoveCardAll(
            (item) =>
            {
                return item._type == Def.EDECKSLOT_TYPE.SPELL && !MonoSingleton<Info_Manager>.instance.Spell.IsSpellOnSummoner(_Summoner.iSummonerPID, item._iPID);
            });
        if (iRemoveCount > 0)
        {
            _DeckList.Refresh(_curSetting);
        }
        _CardList.RefreshData();
    }

    /// <summary>
    /// Cancels pending steps and resets the scale, so each Init restarts the sequence: the help box
    /// grows after 5 seconds and shrinks back 3 seconds later.
    /// </summary>
    private void OnCardHelpBox()
    {
        CancelInvoke("InvokeMethod_HelpBox");
        CancelInvoke("InvokeMethod_PlayHelpBox");
        helpBoxTW.enabled = false;
        helpBoxTW.cachedTransform.localScale = helpBoxTW.from;
        Invoke("InvokeMethod_PlayHelpBox", 5f);
    }

    private void InvokeMethod_PlayHelpBox()
    {
        helpBoxTW.PlayForward();
        Invoke("InvokeMethod_HelpBox", 3f);
    }

    private void InvokeMethod_HelpBox()
    {
        helpBoxTW.PlayReverse();
    }
	#endregion

}
