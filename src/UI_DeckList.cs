/*
 * Shows a deck's card count, its stage name and a value that depends on the stage or game mode,
 * and fills a scroll panel of deck slots through the cell-data callback. Refresh stores the deck
 * setting and works out how many slots are open and which slot features show. It then fills the
 * scroll and updates the labels, and SetCellData later reads those stored values for each cell.
 * RefreshAt updates one cell and the labels without recomputing the slot state, so Refresh must
 * have run first. The slot tooltip is hidden on Awake and is opened or closed on request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


// IScrollCellDataLinker를 구현하면 IScrollCellDataLinker.SetCellData()를 사용해 코드로 일일이 Cell하나하나 Refresh해주지 않아도 됨. Factory 패턴으로 자동으로 Cell에 데이터를 셋해준다.
public class UI_DeckList : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UILabel		label_Deckcount	= null;		// 6/6
	[SerializeField]
	private UILabel		label_StageName	= null;		// 스테이지 이름.
	[SerializeField]
	private GameObject	_rootStageModeValue	= null;
	[SerializeField]
	private	UILabel		Label_StageValue	= null;		// 보여지는 덱코스트 {0}/{1} (4/7), 스텟/시간.
	[SerializeField]
	private	UILabel		Label_Text	= null;		// 참조 덱 스텟, 시간.

	[SerializeField]
	private	UIScrollPanel	scroll_Deck	= null;

	[SerializeField]
	private UI_Setting_DeckSlotTooltip	_deckSlotTooltip	= null;

	/// <summary>
	/// Set only by Refresh and read by SetCellData, so the scroll must not ask for cells before
	/// Refresh has stored a deck setting.
	/// </summary>
	private UI_DeckSetting _deckSetting = null;

	private int _iModeMaxDeckCount;
	private int _iUserLevelMaxDeckCount;
	/// <summary>
	/// The smaller of the mode limit and the user-level limit, for example 8 and 6 give 6 open
	/// slots. All three counts are passed to every cell.
	/// </summary>
	private int _iOpenDeckSlotCount;

	private bool _bSlotOpenLevelActive;
	/// <summary>
	/// Both flags are false for ARENA, EXPLORE_FARM and FRIEND_MATCH. The second is also false for
	/// SUMMON_TRAINING.
	/// </summary>
	private bool _bShowSlotFunc_StartAndMaxCost;

	void Awake()
	{
		// Registering this object as the linker is what makes the scroll call SetCellData for each
		// cell. Scrolling itself is turned off.
		scroll_Deck.InitScrollPanel(this);
		scroll_Deck.isEnableScroll = false;

		DeckSlotTooltip_Close();
	}

	protected override void OnDestroy()
	{
		label_Deckcount		= null;
		label_StageName		= null;

		_rootStageModeValue = null;
		Label_StageValue	= null;
		Label_Text			= null;

		scroll_Deck			= null;
		Label_Text			= null;

		_deckSlotTooltip	= null;

		_deckSetting		= null;

		base.OnDestroy();
	}	// OnDestroy()

	void OnDisable()
	{
		scroll_Deck.OnClosePanel();
	}

	void SetDeckCount( UI_DeckSetting deckSetting )
	{
		Info_Manager infoManager = MonoSingleton<Info_Manager>.instance;

		// Written as current over max, for example 4 cards with a limit of 6 shows "4/6".
		int iMaxDeckCount = infoManager.Deck.GetMaxDeckSlotCount( deckSetting._eGameMode );

		// 글씨.
		label_Deckcount.text = string.Format( "{0}/{1}", deckSetting.curDeck._DeckCount, iMaxDeckCount );
	}

	void SetStageName( UI_DeckSetting deckSetting )
	{
		UICommon.SetDeckName(label_StageName, deckSetting._eGameMode, deckSetting._iStagePID);
	}	// SetStageName()


	// 글씨를 바꾸었을 때 자리가 틀어지는 걸 막기 위해 호출.
	void SetStageModeDeckInfo( UI_DeckSetting deckSetting )
	{
		Info_Manager infoManager = MonoSingleton<Info_Manager>.instance;
		Info_Map.Master_Stage mData = deckSetting.mStageData;

		// Without stage data the mode stays Normal, so the value shown is chosen by game mode in
		// the default branch.
		Def.ESTAGE_MODE eStageMode = Def.ESTAGE_MODE.Normal;
        int iStageModeValue = 0;

        if (mData != null)
		{
			eStageMode = mData.StageMode;
			iStageModeValue = mData.iStageModeValue;
		}


		bool bActive = true;
		switch( eStageMode )
		{
		case Def.ESTAGE_MODE.Mode_A_Cost_Limit:
			// Current deck cost against the stage's limit, for example cost 4 with limit 7 shows
			// "4/7".
			Label_StageValue.text = string.Format("{0}/{1}", deckSetting.NowDeckCost, iStageModeValue);
            Label_StageValue.color = new Color32(0, 181, 255, 255);
			Label_Text.text = infoManager.String.GetString( "Deck27" );
			break;

        case Def.ESTAGE_MODE.Mode_A_Timelimit_Survival:
			// The stage value is read as seconds and shown as minutes and seconds, so 90 becomes
			// one minute thirty.
			TimeSpan spanSurvival = TimeSpan.FromSeconds( iStageModeValue );
			Label_StageValue.text = TimeWork.MakeTimeString( spanSurvival, TimeWork.ETIME_FORMAT.MM_SS );
			Label_StageValue.color = new Color32( 190, 0, 0, 255 );
			Label_Text.text = infoManager.String.GetString( "Deck28" );
			break;

		default:
			switch( deckSetting._eGameMode )
			{
			case Def.EGAME_MODE_TYPE.ARENA:
			case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
				// Adds the battle power of every deck card that has card info, plus the summoner's
				// power in modes that use one. Nothing is divided, so the label shows a total.
				int iDeckAverLv = 0;
				List<Info_Deck.CDeckCard>.Enumerator deckItr = deckSetting.curDeck._DeckItr;
				while( deckItr.MoveNext() )
				{
					PlayerInfo cardInfo = deckItr.Current.cardInfo;
					if( cardInfo != null )
					{
						iDeckAverLv += cardInfo.iCardBattlePower;
					}
				}

				if( Info_Map.Check_NonSummonerMode( deckSetting._eGameMode ) == false )
				{
					PlayerCharInfo currCharInfo = infoManager.Card.GetMyCardByPID( deckSetting._Summoner.iSummonerPID, bAllowNullReturn : true );
					if (currCharInfo != null)
					{
						int iPower = currCharInfo.Calc_BattlePower_Card();
						iDeckAverLv += iPower;
					}
				}

				Label_StageValue.text = Util.ConvNumberToStringWithComma( iDeckAverLv );
				Label_StageValue.color = new Color32( 255, 177, 37, 255 );
				Label_Text.text = infoManager.String.GetString( "Info3" );
				break;
				
			default:
				// Any other mode hides the whole value group.
				bActive = false;
				break;
			}
			break;
		}

		_rootStageModeValue.SetActive(bActive);
    }	// SetStageModeDeckInfo()

	public void SetDeckScroll(UI_DeckSetting deckSetting)
	{
		SetStageName(deckSetting);
		Refresh(deckSetting);
	}	// SetDeckScroll()


	public void RefreshAt(UI_DeckSetting deckSetting, int iAbsIndex)
	{
		// Redraws only that cell, using the slot counts and flags stored by the last Refresh.
		scroll_Deck.RefreshData(iAbsIndex);

		SetDeckCount(deckSetting);
		SetStageModeDeckInfo(deckSetting);
	}	// RefreshAt()


	public void Refresh(UI_DeckSetting deckSetting)
	{
		_deckSetting = deckSetting;

		// 코스트 체크해서, 안 되는 애라면 제외시켜준다.
		for (int i = 0; i < deckSetting.curDeck._DeckCount; i++)
		{
			int nCost = 0;
			// At most one card is removed per call: the first one that fails the cost check. The
			// method then returns, so the slot fields, the scroll and the labels keep their
			// previous values.
			if (_deckSetting.CheckCost(deckSetting.curDeck.GetCard_fromIndex(i), i, out nCost) == false)
            {
				//덱 카드 제거는 필요한 곳에서만 한다.
				_deckSetting.RemoveCard(deckSetting.curDeck.GetCard_fromIndex(i));
                return;
            }
        }


		//덱 슬롯 개방
		Info_Manager infoManager = MonoSingleton<Info_Manager>.instance;

		_iModeMaxDeckCount	= infoManager.Deck.GetGameModeMaxDeckSlotCount(deckSetting._eGameMode);
		_iUserLevelMaxDeckCount = infoManager.User.GetUserLevelMaxDeckSlotCount();
		_iOpenDeckSlotCount = Mathf.Min(_iModeMaxDeckCount, _iUserLevelMaxDeckCount);

		switch( deckSetting._eGameMode )
		{
		case Def.EGAME_MODE_TYPE.ARENA:
		case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
		case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
			_bSlotOpenLevelActive = false;
			_bShowSlotFunc_StartAndMaxCost = false;
			break;

		default:
			_bSlotOpenLevelActive = true;
			// SUMMON_TRAINING keeps the level gate but hides the start and max cost slot
			// functions, and its deck cards are adjusted first.
			_bShowSlotFunc_StartAndMaxCost = (deckSetting._eGameMode != Def.EGAME_MODE_TYPE.SUMMON_TRAINING);

			if (deckSetting._eGameMode == Def.EGAME_MODE_TYPE.SUMMON_TRAINING)
			{
                _deckSetting.curDeck.AdjustCardIfSummonTraining();
            }
			break;
		}

		// 글씨를 바꾸었을 때 자리가 틀어지는 걸 막기 위해 호출.
		SetStageModeDeckInfo( deckSetting );		
		// Fills the scroll, and each cell then receives its card through SetCellData.
		scroll_Deck.SetData(14, -1, false);

        SetDeckCount( deckSetting );
	}	// Refresh()


	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		// Cells of any other type are left untouched.
		UI_Setting_Deck uiDeckCell = uiCell as UI_Setting_Deck;
		if (uiDeckCell != null)
		{
			Info_Deck.CDeckCard cardData = _deckSetting.curDeck.GetCard_fromIndex(idxItem);
			uiDeckCell.SetDeckData(this, cardData, idxItem, _deckSetting._eGameMode, _iOpenDeckSlotCount, _iModeMaxDeckCount, _iUserLevelMaxDeckCount
				, _bSlotOpenLevelActive, _bShowSlotFunc_StartAndMaxCost);
		}
	}	// SetCellData()


	public void DeckSlotTooltip_Open(Transform trDeckSlot, Info_Deck.Master_DeckSlot.E_FUNC slotFuncType)
	{
		if (_deckSlotTooltip != null)
		{
			_deckSlotTooltip.OpenTooltip(trDeckSlot, slotFuncType);
		}
	}	// DeckSlotTooltip_Open()

	// 덱 슬롯 툴팁이 닫혔으면 true 리턴.
	public bool DeckSlotTooltip_Close()
	{
		bool bResult = false;

		// Returns true only when the tooltip exists and was active, in which case it is hidden.
		// Awake calls this just to hide it.
		if (_deckSlotTooltip != null && _deckSlotTooltip.activeSelf)
		{
			bResult = true;
		}

		if (bResult)
		{
			_deckSlotTooltip.SetActive(false);
		}

		return bResult;
	}	// DeckSlotTooltip_Close()

}
