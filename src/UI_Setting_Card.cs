using UnityEngine;

/// <summary>
/// One cell in the deck card list. It shows a card or spell, marks it when it is in the deck or
/// unusable, toggles deck membership on click, and opens details on a one-second press.
/// </summary>
public class UI_Setting_Card : UIScrollCell
{
	[SerializeField]	private SRCardObjectCreator m_CardObject	= null;		///< 카드의 사진
	[SerializeField]	private GameObject	m_gSelect		= null;			///< 카드 등록시 활성
	[SerializeField]	private UILabel Label_State			= null;			///< 사용금지 카드일때 메세지
	[SerializeField]	private	UISprite Sprite_InDeck		= null;			///< 카드가 콤보에 등록 되어사는지를 표시 카운트 1이상이먼 on
	[SerializeField]	private	UI_Setting_CardDragDrop	_cardDragDrop	= null;		///< 카드 드래그 드랍 처리용
	
	private Info_Deck.CDeckCard	_deckCard;
	private Def.EGAME_MODE_TYPE	_eGameMode;		//	상태(표기) Text의 처리를 위해.. 필요
	/// <summary>
	/// bArenaMode is refreshed on every applyData call.
	/// </summary>
	bool bArenaMode = false;					//	아레나 모드 확인 여부 ArenaMode의 확인은 자주되므로 부하를 줄이기 위해 따로 체크한것이다.


	protected override void OnDestroy()
	{
		m_CardObject = null;
		m_gSelect = null;
		Label_State = null;
		Sprite_InDeck = null;
		_cardDragDrop = null;
		
		_deckCard = null;
		base.OnDestroy();
	}


	/// <summary>
	/// 카드 데이터 셋팅
	/// </summary>
	/// <param name="data"></param>
	/// <param name="gamemode"></param>
	public void SetCardData(Info_Deck.CDeckCard data, Def.EGAME_MODE_TYPE gamemode)
	{
		_deckCard = data;
		_eGameMode = gamemode;
		
		applyData();
	}
	
	private void applyData()
	{
		bArenaMode = Info_Map.Check_ArenaMode(_eGameMode, true);
		
		int iPID = 0;
		int level = 0;
		byte enhance = 0;
		byte evolution = 0;
		SRCardObject.ECARD_TYPE eType = SRCardObject.ECARD_TYPE.EMPTY;
		
		// A UID of zero or less is an empty slot. It keeps the EMPTY type and zero stats.
		if( _deckCard._lUID > 0)
		{
			if(_deckCard._type == Def.EDECKSLOT_TYPE.CARD )
			{
				eType = SRCardObject.ECARD_TYPE.CHAR;
				PlayerCharInfo playerChar = _deckCard.myCard;
				iPID = playerChar.iCard_PID;
				level = playerChar.iLevel;
				enhance = playerChar.byEnhance;
				evolution = playerChar.byEvolution;
				
				CardStateCheck();
			}
			else
			{
				PlayerSpellInfo spell = _deckCard.mySpell;
				if( spell != null )
				{
					eType = SRCardObject.ECARD_TYPE.SPELL;
					iPID = spell.iSpell_PID;
					enhance = spell.byEnhance;
					evolution = spell.byEvolution;
					SetState(Info_Deck.CDeckCard.ECARD_STATE.NORMAL);
				}
			}
		}
		
		m_CardObject.SetCardData( eType, iPID, level, enhance, evolution, true, 0, true);
	}

	
	/// <summary>
	/// 선택한 카드의 콤보등록 상태 확인후 그에 따른 처리
	/// </summary>
	public void CardStateCheck()
	{
		if(_deckCard._lUID <= 0)
		{
			return;
		}
		
		Label_State.color = Color.white;
		Info_Deck.CDeckCard.ECARD_STATE state = Info_Deck.CDeckCard.ECARD_STATE.NORMAL;
		//	배경 카드
		if(_deckCard._lUID < 10000000L)
		{			
			state = Info_Deck.CDeckCard.GetCharState(_eGameMode, _deckCard);
		}
		
		SetState(state);
	}
	
	/// <summary>
	/// 사용하는 카드의 상태에 따라 텍스트 및 관련사항으로 처리
	/// </summary>
	/// <param name="state"></param>
	private void SetState(Info_Deck.CDeckCard.ECARD_STATE state)
	{
		switch(state)
		{
			case Info_Deck.CDeckCard.ECARD_STATE.NORMAL:
				//	select된경우 도 처리한다.
				Label_State.SetActive(false);
				// Deck membership is matched by type and PID, so any copy with the same PID counts
				// as selected. Dragging is blocked while the card is in the deck.
				bool bSelect = UI_DeckSetting.curSetting.ContainCard(_deckCard._type, _deckCard._iPID);
				m_gSelect.SetActive( bSelect );
				Sprite_InDeck.enabled = bSelect;
				_cardDragDrop.enabled = !bSelect;
				break;
			case Info_Deck.CDeckCard.ECARD_STATE.DIED:
				Label_State.text = MonoSingleton<Info_Manager>.instance.String.GetString("Deck8");	//	Deck - 사망
				Label_State.color = Color.red;			
				Label_State.SetActive(true);
				m_gSelect.SetActive(true);
				Sprite_InDeck.enabled = false;
				_cardDragDrop.enabled = false;
				
				break;				
			case Info_Deck.CDeckCard.ECARD_STATE.INOTHER:
				Label_State.text = MonoSingleton<Info_Manager>.instance.String.GetString("Deck15");	//	Deck - 다른 점령전에 등록됨.			
				Label_State.color = Color.red;			
				Label_State.SetActive(true);
				m_gSelect.SetActive(true);
				Sprite_InDeck.enabled = false;
				_cardDragDrop.enabled = false;
				break;
				
			case Info_Deck.CDeckCard.ECARD_STATE.CANTUSE:
				Label_State.text = MonoSingleton<Info_Manager>.instance.String.GetString("Deck16");	//	Deck - 사용불가.			
				Label_State.color = Color.red;			
				Label_State.SetActive(true);
				m_gSelect.SetActive(true);
				Sprite_InDeck.enabled = false;
				_cardDragDrop.enabled = false;
				break;
		}
	}
	
	private void OnCheck( int check )
	{
		m_gSelect.SetActive( check > 0 ? true : false );
	}
	
	//	select 에 대해 추가
	protected override void onClicked()
	{
		//	배경 카드는 예외처리
		if(_deckCard._lUID <= 0)
			return;
		
		// UIDs above 10000000 cannot be toggled by clicking.
		if( _deckCard._lUID >  10000000L )
			return;
		
		// A visible state label means the card is dead, in another deck or unusable, so clicks are
		// ignored.
		if( Label_State.cachedGameObject.activeSelf == true )
			return;
		
		if( m_gSelect.activeSelf == true )
		{
			UI_DeckSetting.curSetting.RemoveCard(_deckCard);
		}
		else
		{
			// When AddCard refuses the card the cell is left unchanged. On success the cell
			// redraws so the selected state shows.
			if( UI_DeckSetting.curSetting.AddCard(_deckCard) == false )
				return;
		}
		
		applyData();
	}
	
	
	//	누름.
	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		// A drag cancels the pending detail popup. Releasing only cancels it when no card detail
		// is open, so a popup already shown is not affected.
		if( bCancelByDrag )			base.CancelInvoke();
		if( bPressed == true )
		{
			// Holding for one second opens the detail popup through ivk_OpenCardStat.
			base.Invoke("ivk_OpenCardStat", 1.0f);
		}
		//	덱구성 팝업창이 활성중이라면 처리하지 않도록 한다.
		else if( UI_DeckSetting.curSetting._CardDetail.isActiveAndEnabled == false )
		{
			base.CancelInvoke();
		}
	}

	private void ivk_OpenCardStat()
	{
		//	드래그시 키도록 하지 않는다.
		if(IsDragOn)
			return;
		
		// Scrolling and dragging stay off while the detail popup is open. onCardInfoClosed turns
		// them back on.
		SetPanelScrollEnable(false);
		_cardDragDrop.enabled = false;
		
		if(_deckCard._type == Def.EDECKSLOT_TYPE.CARD )
		{
			UI_DeckSetting.curSetting._CardDetail.OpenCardInfo( _deckCard.myCard, onCardInfoClosed);
		}
		else
		{
			UI_DeckSetting.curSetting._SpellDetail.OpenSpellInfo( _deckCard.mySpell, onCardInfoClosed);
		}
	}

	private void onCardInfoClosed()
	{
		SetPanelScrollEnable(true);
		_cardDragDrop.enabled = !m_gSelect.activeSelf;
	}


	//for Drag Drop System /////////////////////////////////////////////////////////////////////////
	public Info_Deck.CDeckCard GetCardData()
	{
		return _deckCard;
	}

	public void ClearInvoke()
	{
		base.CancelInvoke();
	}
	//for Drag Drop System /////////////////////////////////////////////////////////////////////////
}
