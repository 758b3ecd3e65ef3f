/*
 * Drives one deck slot cell in a scrolling list. SetDeckData stores the slot's card, index and
 * master slot info, then shows either the opened-slot view (card art or an empty cost marker) or
 * the closed-slot view (lock sprite, or function label and open level). It enables dragging only
 * for an opened slot that holds data. Press and click share _bTooltipJustClosed. Pressing a closed
 * or SlotCost slot opens a tooltip and releasing closes it. A click that follows a tooltip close
 * is ignored instead of removing the card from the deck.
 */
using UnityEngine;

/// <summary>
/// 덱UI 스크립트 (리팩토링 필수)
/// </summary>
public class UI_Setting_Deck : UIScrollCell
{
	[SerializeField] 
	private ClosedSlot _closedSlot = new ClosedSlot();

	[SerializeField] 
	private OpenedSlot _openedSlot = new OpenedSlot();

	[SerializeField] private UIDragDropItem _dragDropItem = null;

	private UI_DeckList _uiDeckList;

	private Info_Deck.CDeckCard m_data;	
	private Info_Deck.Master_DeckSlot _masterSlotRef;
	/// <summary>
	/// True when the index is below the open deck count; it picks the view and whether a press may
	/// open a tooltip.
	/// </summary>
	private bool _bOpenSlot = false;
	/// <summary>
	/// Set on release when the deck list reports a tooltip was closed; the next click consumes it.
	/// </summary>
	private bool _bTooltipJustClosed = false;

	/// <summary>
	/// Slot position; the drag-drop scripts read it as the swap source or target.
	/// </summary>
	public int iDeckIndex { get; private set; }

	protected override void OnDestroy()
	{
		_closedSlot.Release();
		_openedSlot.Release();
		
		_uiDeckList = null;
		_dragDropItem = null;
		m_data = null;
		_masterSlotRef = null;
		
		base.OnDestroy();
	}

	/// <summary>
	/// Removes this slot's card from the deck, unless the slot is empty or the preceding release
	/// just closed a tooltip. In that second case the flag is cleared and the click ends there.
	/// </summary>
	protected override void onClicked()
	{
		base.onClicked();
		
		if(m_data == null)
			return;

		if( _bTooltipJustClosed )
		{
			_bTooltipJustClosed = false;

			//클릭했을 때 툴팁이 이미 닫혀 있다는 건, 클릭되기 직전 프레스가 풀렸기 때문이다.
			//이 경우, 카드를 덱에서 제외시키지 않는다.
			return;
		}

		UI_DeckSetting.curSetting.RemoveCard(m_data);
	}

	/// 덱슬롯 데이터 적용 함수.
	/// <returns></returns>
	/// Data에 null이 적용되면, 닫힌 덱이 아니라면 빈 슬롯을 보여준다.
	public void SetDeckData(UI_DeckList uiList, Info_Deck.CDeckCard data, int iIndex, 
		Def.EGAME_MODE_TYPE gameMode, int iOpenDeckCount, int iModeMaxDeckCount, int iUserLevelMaxDeckCount,
		bool bSlotOpenLevelActive, bool bShowSlotFunc_StartAndMaxCost)
	{
		_uiDeckList = uiList;
		m_data = data;
		iDeckIndex = iIndex;
		_bTooltipJustClosed = false;

		Info_Manager info = MonoSingleton<Info_Manager>.instance;
		Info_Deck Deck = info.Deck;
		
		// An index with no master slot info hides the whole cell and leaves both views as they
		// were.
		if(!Deck.TryGetDeckSlotInfo(iIndex, out _masterSlotRef))
		{
			this.SetActive(false);
			return;
		}

		// For example, with iOpenDeckCount 5, indices 0 to 4 are open and 5 onward are closed.
		_bOpenSlot = iIndex < iOpenDeckCount;
		
		if(_bOpenSlot)
		{
			_closedSlot.SetActive(false);
			_openedSlot.SetData(_masterSlotRef, gameMode, m_data);
		}
		else
		{
			// Continuing that example with a mode maximum of 8: index 6 is closed but shows its
			// function and open level, while index 8 is locked.
			bool bLockSlot = iIndex >= iModeMaxDeckCount;
			_closedSlot.SetData(_masterSlotRef, bLockSlot, bSlotOpenLevelActive, bShowSlotFunc_StartAndMaxCost);
			_openedSlot.SetActive(false);
		}

		// Dragging needs an opened slot whose last SetData received non-null data.
		if( _dragDropItem != null )
		{
			//apply에 사용되는 데이터(원본의 dragDropItem.restriction)과 별도로 값을 변경한다.
			//슬롯을 교체할 수 있는 경우, 열린 슬롯인 경우에만 limit를 적용한다.
			_dragDropItem.enabled = _bOpenSlot && _openedSlot.IsActiveDataSlot();
		}
	}

	/// <summary>
	/// Does nothing until SetDeckData has run with valid slot info.
	/// </summary>
	protected override void onPressed(bool bPressed, bool bCancelByDrag)
	{
		base.onPressed(bPressed, bCancelByDrag);

		if (_uiDeckList == null || _masterSlotRef == null)
			return;

		if (bPressed)
		{
			_bTooltipJustClosed = false;

			//닫힌 슬롯이거나 소환비용 슬롯일 때만 툴팁을 보여준다.
			if (!_bOpenSlot || _masterSlotRef.eFunc == Info_Deck.Master_DeckSlot.E_FUNC.SlotCost)
			{
				// An empty slot opens the tooltip at once. A slot holding a card waits 0.5 s, so a
				// tap released sooner does not open it.
				if (m_data == null)
					openTooltip();
				else
					Invoke("ivk_checkOpenTooltip", 0.5f);
			}
		}
		else
		{
			_bTooltipJustClosed = _uiDeckList.DeckSlotTooltip_Close();
		}
	}

	/// <summary>
	/// Called through Invoke by its method name, so renaming it silently stops the delayed tooltip.
	/// It returns early if the press already ended.
	/// </summary>
	private void ivk_checkOpenTooltip()
	{
		if (!isPressed)
			return;

		openTooltip();
	}

	private void openTooltip()
	{
		_uiDeckList.DeckSlotTooltip_Open(cachingTR, _masterSlotRef.eFunc);
	}

	/// <summary>
	/// Closed-slot view; SetData chooses which sprites and labels are visible.
	/// </summary>
	[System.Serializable]
	private struct ClosedSlot
	{
		[SerializeField] private GameObject root;
		[SerializeField] private UISprite Sprite_SlotLock;
		[SerializeField] private UISprite Sprite_SlotDef;
		[SerializeField] private UISprite Sprite_SlotCost;
		[SerializeField] private UILabel Label_SlotFunc;
		[SerializeField] private Color colSlotFunc_MaxCost;
		[SerializeField] private Color colSlotFunc_SlotCost;
		[SerializeField] private Color colSlotFunc_StartCost;
		[SerializeField] private GameObject openLevel;
		[SerializeField] private UILabel Label_OpenLevel;

		public void Release()
		{
			root = null;
			Sprite_SlotLock = Sprite_SlotDef = Sprite_SlotCost = null;
			Label_SlotFunc = null;
			openLevel = null;
			Label_OpenLevel = null;
		}

		public void SetActive(bool bActive)
		{
			root.SetActive(bActive);
		}

		public void SetData(Info_Deck.Master_DeckSlot slot, bool bLockSlot, 
			bool bSlotOpenLevelActive, bool bShowSlotFunc_StartAndMaxCost)
		{
			SetActive(true);

			bool bShowSprLock = false;
			bool bShowSprDef = false;
			bool bShowSprCost = false;
			//true면 리소스 존재할 수 있으니까 true로 초기화
			bool bShowLabelSlotFunc = true;

			bool bShowLabelOpenLevel = false;

			//{------ 카드 존재 부분 스프라이트 세팅
			if (bLockSlot)
			{
				bShowSprLock = true;
			}
			else
			{
				//true라면, 레벨 표시를 함
				bShowLabelOpenLevel = bSlotOpenLevelActive;

				//1. 소환비용 + 2. 시작 소환비용 + 3. 소환비용 최댓값.
				string strSlotFunc = null;
				System.Nullable<Color> colFunc = null;
				System.Nullable<int> iFuncValue = null;
				// SlotCost shows the cost sprite and always fills its label, with no number.
				// StartCost and every other function show the default sprite and fill their label
				// only when bShowSlotFunc_StartAndMaxCost is set, using iFuncValue or iMaxCost as
				// the number.
				switch (slot.eFunc)
				{
					case Info_Deck.Master_DeckSlot.E_FUNC.SlotCost:
						bShowSprCost = true;
						bShowLabelSlotFunc = true;
						strSlotFunc = "Deck36";
						colFunc = colSlotFunc_SlotCost;
						break;
					case Info_Deck.Master_DeckSlot.E_FUNC.StartCost:
						bShowSprDef = true;
						bShowLabelSlotFunc = bShowSlotFunc_StartAndMaxCost;
						strSlotFunc = "Deck38";
						iFuncValue = slot.iFuncValue;
						colFunc = colSlotFunc_StartCost;
						break;
					default:
						bShowSprDef = true;
						bShowLabelSlotFunc = bShowSlotFunc_StartAndMaxCost;
						strSlotFunc = "Deck37";
						iFuncValue = slot.iMaxCost;
						colFunc = colSlotFunc_MaxCost;
						break;
				}

				// Labels are filled only when the open level is shown; otherwise both are hidden
				// below.
				if( bShowLabelOpenLevel )
				{
					//라벨 세팅.
					if (bShowLabelSlotFunc)
					{
						string sBase = MonoSingleton<Info_Manager>.instance.String.GetString(strSlotFunc);
						if (iFuncValue != null)
						{
							// With no localized format string the number alone is shown, otherwise
							// it fills the format's {0}; for example, value 3 with an empty string
							// gives "3".
							if (string.IsNullOrEmpty(sBase))
								strSlotFunc = iFuncValue.ToString();
							else
								strSlotFunc = string.Format(sBase, iFuncValue);
						}
						else
						{
							strSlotFunc = sBase;
						}
						Label_SlotFunc.text = strSlotFunc;
						Label_SlotFunc.color = colFunc.Value;
					}
					else
					{
						Label_SlotFunc.text = string.Empty;
					}

					Label_OpenLevel.text = Info_String.FormatLevelString(slot.iOpenUserLevel);
				}
			}



            Sprite_SlotLock.SetActive(bShowSprLock);
            Sprite_SlotDef.SetActive(bShowSprDef);
            Sprite_SlotCost.SetActive(bShowSprCost);

			// Label_SlotFunc visibility follows the open-level flag. When bShowLabelSlotFunc is
			// false, the label's text was set to empty above instead.
			Label_SlotFunc.SetActive(bShowLabelOpenLevel);
            openLevel.SetActive(bShowLabelOpenLevel);
		}
	}

	/// <summary>
	/// Opened-slot view. bSetCardData records whether the last SetData got non-null data, even when
	/// no card could be resolved from it.
	/// </summary>
	[System.Serializable]
	private struct OpenedSlot
	{
		[SerializeField]private GameObject root;
		[SerializeField]private GameObject Sprite_SlotCostEmpty;
		[SerializeField]private SRCardObjectCreator card;
		private bool bSetCardData;

		public void Release()
		{
			root = null;
			Sprite_SlotCostEmpty = null;
			card = null;
		}

		public void SetActive(bool bActive)
		{
			root.SetActive(bActive);
		}

		public bool IsActiveDataSlot()
		{
			return bSetCardData;
		}

		public void SetData(Info_Deck.Master_DeckSlot slot, Def.EGAME_MODE_TYPE gameMode, Info_Deck.CDeckCard data)
		{
			SetActive(true);

			SRCardObject.ECARD_TYPE eCardType = SRCardObject.ECARD_TYPE.EMPTY;
			int iPID = 0;
			int iLV = 0;
			byte byEvolveLV = 0;
			byte byEnhance = 0;

			bSetCardData = false;
			// Only CARD or SPELL entries with a positive UID and a resolved owned card or spell
			// fill the display values; anything else stays EMPTY with zero values.
			if (data != null)
			{
				bSetCardData = true;

				//법사, 공방 드로우 / 소환할 수 있는 슬롯인지를 override..
				switch (data._type) {
				case Def.EDECKSLOT_TYPE.CARD:
					if( data._lUID > 0 )
                    {
						//장착 슬롯에 해당 데이터가 살아있으면.
						PlayerCharInfo myChar = data.myCard;
						if (myChar != null)
						{
							// The slot type is cast straight to the card-object type, so the two
							// enums must share values for CARD and SPELL.
							eCardType = (SRCardObject.ECARD_TYPE)data._type;
							iPID = myChar.iCard_PID;
							iLV = myChar.iLevel;
							byEnhance = myChar.byEnhance;
							byEvolveLV = myChar.byEvolution;
						}
					}
                    break;
				case Def.EDECKSLOT_TYPE.SPELL:
					//x < 0 인 경우는 result함수가 반환해준 가드코드이고
					//0 < x 인 경우까지는 서버 비정상 duid값을 서버가 내려준 경우이다.
					if ( data._lUID > 0 )
					{
						PlayerSpellInfo mySpell = data.mySpell;
						if (mySpell != null)
						{
                            eCardType = (SRCardObject.ECARD_TYPE)data._type;
							iPID = mySpell.iSpell_PID;
							byEvolveLV = mySpell.byEvolution;
							byEnhance = mySpell.byEnhance;
						}
                    }
					break;
                }
			}

			bool bSlotLocked = slot.eFunc == Info_Deck.Master_DeckSlot.E_FUNC.SlotCost;
			// An empty SlotCost slot shows only the empty-cost marker and hides the card object.
			if (eCardType == SRCardObject.ECARD_TYPE.EMPTY && bSlotLocked)
			{
				Sprite_SlotCostEmpty.SetActive(true);
				card.SetActive(false);
				return;
			}

			//그 외의 경우
			int emptyLevel = 0;
			// SlotCost passes its iFuncValue as the empty level; every other function passes 0.
			if (slot.eFunc == Info_Deck.Master_DeckSlot.E_FUNC.SlotCost)
			{
				emptyLevel = slot.iFuncValue;
			}
			Sprite_SlotCostEmpty.SetActive(false);
			card.SetActive(true);
			card.SetCardData(eCardType, iPID, iLV, byEnhance, byEvolveLV, true ,emptyLevel, true);
		}
	}
}
