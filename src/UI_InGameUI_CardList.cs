/*
 * Builds and runs the in-game row of unit and spell cards: Init creates pooled card objects sized
 * to the deck, and InitCards then deals cards from the summon info one at a time. Dealt cards are
 * placed by index. Unit cards sit in a row centred on zero, and spell cards sit in a fixed row
 * further right. Later events keep the row in sync by passing through to the two card pools and
 * the cost bar: deaths, used spells, summons, buffs and skills. Init must run before InitCards,
 * and InitCards sets the summon info that most other methods read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_InGameUI_CardList : CachingMonoBehaviour
{
	[SerializeField]
	private Transform summonCardParent;
	[SerializeField]
	private GameObject prefabUnitCard;
	[SerializeField]
	private GameObject prefabSpellCard;
	[SerializeField]
	private GameObject Efx_CardFadeOut;
	/// <summary>
	/// Cached transform of the fade-out effect, set in Init, so Show_CardFadeOutEffect can move it
	/// without looking it up each time.
	/// </summary>
	private Transform _trEfx_CardFadeOut;
	[SerializeField]
	private UI_InGameUI_CostBar _uiCostBar;
	[SerializeField]
	private UI_InGameUI_GuideTooltip _uiGuideToolTip;

	/// <summary>
	/// Pool of unit card components; cards are dequeued when dealt and returned with Unuse when
	/// their character dies.
	/// </summary>
	private ResuableUnitCardMgr _unitCardMgr = new ResuableUnitCardMgr();
	private ResuableSpellCardMgr _spellCardMgr = new ResuableSpellCardMgr();

	private ISummonInfo_UI _mySummonInfo;
	/// <summary>
	/// Counts card moves in progress; IsMoveSummonCard reports true while it is above zero.
	/// </summary>
	private int _iMoveSummonCard_Count;

	/// <summary>
	/// Horizontal spacing in UI units between neighbouring card centres, used by both unit and
	/// spell placement.
	/// </summary>
	private const int CARD_WIDTH = 140;
	private const int MAX_DISPLAY_CARD = 4;
	private const int MAX_DISPLAY_SPELL_CARD = 2;



	protected override void OnDestroy()
	{
		summonCardParent = null;
		prefabUnitCard = null;
		prefabSpellCard = null;
		Efx_CardFadeOut = null;
		_trEfx_CardFadeOut = null;
		_uiCostBar = null;
		_uiGuideToolTip = null;

		// Hands each pool to its static Destroy by reference so the pool itself can be released
		// along with the cards it holds.
		ResuableSimpleMgr<UI_InGameUI_Card>.Destroy(ref _unitCardMgr);
		ResuableSimpleMgr<UI_InGameUI_SpellCard>.Destroy(ref _spellCardMgr);
		_mySummonInfo = null;



		base.OnDestroy();
	}
	
	public void Init()
	{
		// Must run before the prefab is possibly hidden or cloned, because Show_CardFadeOutEffect
		// relies on this cached transform.
		_trEfx_CardFadeOut = Efx_CardFadeOut.transform;

		Info_Manager im = MonoSingleton<Info_Manager>.instance;

		// Cards are clickable only outside arena mode; in arena the same flag later drops the
		// guide tooltip entirely.
		bool bClick = !im.Map.Check_ArenaMode();
		
		// 셋업 생소환카드들 확인
		int cntDefaultUnit = 0;
		int cntDefaultSpell = 0;

		// Counts deck slots by type so that only as many card objects are built as can be shown,
		// capped at 4 units and 2 spells.
		List<Info_Deck.CDeckCard>.Enumerator et = im.InGame.GetMyDeckCardEnumerator();
		while (et.MoveNext())
		{
			Info_Deck.CDeckCard card = et.Current;
			if (card._type == Def.EDECKSLOT_TYPE.PLAYER)
			{
				cntDefaultUnit++;
			}
			else if (card._type == Def.EDECKSLOT_TYPE.SPELL)
			{
				cntDefaultSpell ++;
			}
		}

		GameObject goList = this.cachingGO;

		//유닛카드
		int cntCreateCard = Mathf.Min(cntDefaultUnit, MAX_DISPLAY_CARD);

		//소환술카드
		int cntCreateSpell = Mathf.Min(cntDefaultSpell, MAX_DISPLAY_SPELL_CARD);

		createAddCardObj(prefabUnitCard, bClick, goList, cntCreateCard, onCreateUnitCard);
		createAddCardObj(prefabSpellCard, bClick, goList, cntCreateSpell, onCreateSpellCard);
		
		_uiCostBar.Init();

		// guide
		if (bClick)
		{
			_uiGuideToolTip.Init();
		}
		else
		{
			_uiGuideToolTip.SetActive(false);
			// Clearing the reference turns every guide and message method below into a no-op,
			// since each checks for null first.
			_uiGuideToolTip = null;
		}
	}

	// 카드 생성
	private delegate void FuncOnCreateCard(GameObject goCard, bool bEnableClick);
	/// <summary>
	/// The prefab object in the scene is itself used as the first card, and only the remaining
	/// cards are cloned under goList. For example, a count of 3 gives the prefab plus 2 clones,
	/// while a count of 0 hides the prefab.
	/// </summary>
	private void createAddCardObj(GameObject prefab, bool bEnableClick, GameObject goList, int cntCreate, FuncOnCreateCard func)
	{
		if (cntCreate > 0)
		{
			func.Invoke(prefab, bEnableClick);

			cntCreate--;

			for (int i = 0; i < cntCreate; i++)
			{
				GameObject goCard = NGUITools.AddChild(goList, prefab);
				func.Invoke(goCard, bEnableClick);
			}
		}
		else
		{
			prefab.SetActive(false);
		}
	}

	private void onCreateUnitCard(GameObject goCard, bool bEnableClick)
	{
		UI_InGameUI_Card uiCard = goCard.GetComponent<UI_InGameUI_Card>();
		uiCard.Init(bEnableClick);

		_unitCardMgr.EnqueueComp(uiCard);
	}
		
	private void onCreateSpellCard(GameObject goCard, bool bEnableClick)
	{
		UI_InGameUI_SpellCard uiCard = goCard.GetComponent<UI_InGameUI_SpellCard>();
		uiCard.Init(bEnableClick);

		_spellCardMgr.EnqueueComp(uiCard);
	}
	
	/// <summary>
	/// SetSummonCost runs both before and after starting the coroutine; the coroutine only starts
	/// dealing after its first 0.6 second wait, so neither call sees dealt cards.
	/// </summary>
	public void InitCards(ISummonInfo_UI summonInfo, bool bVisibleMainUI)
	{
		_mySummonInfo = summonInfo;
		
		SetSummonCost(bVisibleMainUI);
		RefreshRemainCardCount();
		
		StartCoroutine(co_InitCards(bVisibleMainUI));

		SetSummonCost(bVisibleMainUI);
	}

	/// <summary>
	/// Deals cards one at a time, 0.6 seconds apart. Unit cards go first, then spell cards. Each
	/// loop stops early when a drop fails, and summon state is checked once all cards are down.
	/// </summary>
	private IEnumerator co_InitCards(bool bVisibleMainUI)
	{
		yield return new WaitForSeconds(0.6f);
		
		// 유닛카드는 한장씩 꺼내자 - 이건 캐릭터 보유 숫자 확인
		int cntInitCardUI = Mathf.Min(this._mySummonInfo.UnitCardCount, MAX_DISPLAY_CARD);
		for (int i = 0;i < cntInitCardUI;i++)
		{
			// Passing the final count makes each card land at its end position. With 4 cards, the
			// slots are -210, -70, 70 and 210, so no re-arrange is needed while dealing.
			if (!dropUnitCard(bVisibleMainUI, cntInitCardUI))
			{
				break;
			}

			yield return new WaitForSeconds(0.6f);
		}

		// 소환술 카드도 마찬가지다 - 소환술 주문 보유 숫자 확인
		int cntInitSpellUI = Mathf.Min(this._mySummonInfo.SpellCardCount, MAX_DISPLAY_SPELL_CARD);
		for (int i = 0; i < cntInitSpellUI; i++)
		{
			if (!dropSpellCard(i))
			{
				break;
			}
			
			yield return new WaitForSeconds(0.6f);
		}
		
		this.CheckSummonState();
	}
	
	public void CheckCharSkillState(PlayerCharInfo pci)
	{
		UI_InGameUI_Card uiCard;
		if (TryFindUnitCard(pci, out uiCard))
		{
			uiCard.CheckCharSkillState();
		}
	}

	public void RefreshHPBar(PlayerCharInfo pci, float ratioHP)
	{
		UI_InGameUI_Card uiCard;
		if (TryFindUnitCard(pci, out uiCard))
		{
			uiCard.SetHPBar(ratioHP);
		}
	}
	
	#region Get/Unget
	
	private UI_InGameUI_Card GetUnitCard()
	{
		return _unitCardMgr.DequeueComp();
	}

	private UI_InGameUI_SpellCard GetSpellCard()
	{
		return _spellCardMgr.DequeueComp();
	}
	
	public void UnGetSpellCard(UI_InGameUI_SpellCard uiSpellCard)
	{
		_spellCardMgr.Unuse(uiSpellCard);
	}

	#endregion

	public int GetCardIndex(PlayerCharInfo pci)
	{
		return _unitCardMgr.GetCardIndex(pci);
	}
	
	public bool TryFindUnitCard(PlayerCharInfo pci, out UI_InGameUI_Card uiCard)
	{
		return _unitCardMgr.TryFindUnitCard(pci, out uiCard);
	}

	public void CheckUseSkillState_Char()
	{
		_unitCardMgr.CheckUseSkillState_Char();
	}

	public void CheckUseSkillState_Char(PlayerCharInfo pci)
	{
		_unitCardMgr.CheckUseSkillState_Char(pci);
	}
	
	// 격장 상태 체크 - 코스트 가능한거 비활성화 등..
	public void CheckSummonState(bool bSpwanReadyCheck = false)
	{
		_unitCardMgr.CheckSummonState(bSpwanReadyCheck);
	}
	
	// 소환 찬스 확인
	public bool Check_UseCard()
	{
		// Returns true whenever the unit pool reports a usable card, even if Auto_UseCard then
		// returns without summoning because auto summon is off.
		bool bAuto = false;

		if (_unitCardMgr.Check_UseCard())
		{
			bAuto = true;
			Auto_UseCard();
		}
		
		return bAuto;
	}
		
	public void Auto_UseCard()
	{
		if (!_mySummonInfo.IsEnableAutoSummon())
		{
			return;
		}

		bool bArenaMode = MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode();
		// In arena mode the unit pool picks and summons every possible card in turn. Otherwise
		// only the next card in the summon info's sequence is summoned, if one exists.
		if (bArenaMode)
		{
			// 아레나 모드... 자동 투입시스템... 가능한 카드를 순차적으로 소환한다..
			_unitCardMgr.DoAutoSummonCard();
		}
		else
		{
			// PVE모드... 웨이브 유닛 => end..
			PlayerCharInfo pci = _mySummonInfo.GetSeqSummonCardInfo();
			if (pci != null)
			{
				_unitCardMgr.DoSummonCard(pci);
			}
		}
	}
	
	public void DoSkillPauseAnimation(Char charPause)
	{
		_unitCardMgr.DoSkillPauseAnimation(charPause);
	}
	
	public void OnSkillComplete()
	{
		_unitCardMgr.OnSkillComplete();
	}

	public void OnSummonerDead()
	{
		_unitCardMgr.OnSummonerDead();
		_spellCardMgr.OnSummonerDead();
	}

	public void OnUnitCardDead(PlayerCharInfo pci)
	{
		UI_InGameUI_Card uiCard = null;
		// The card is returned to the pool at once. A replacement is dealt one second later, and
		// it forces a re-arrange even if no card is left to deal.
		if (TryFindUnitCard (pci, out uiCard)) 
		{
			// 카드 내리기
			uiCard.SetDead (false);
			_unitCardMgr.Unuse(uiCard);
			
			// Invoke is called by method name as a string, so renaming
			// ivk_DropUnitCardAfterCharDead stops the delayed drop silently.
			Invoke("ivk_DropUnitCardAfterCharDead", 1f);
		}
	}

	private void ivk_DropUnitCardAfterCharDead()
	{
		DropUnitCard(MonoSingleton<UI_InGameUI_Manager>.instance.isVisibleMainUI, true);
	}
	
	/// <summary>
	/// Nothing is dealt once the summoner is dead. Re-arranging happens when a card was dealt or
	/// when the caller forces it.
	/// </summary>
	public void DropUnitCard(bool bVisibleMainUI, bool bForceArrangeCardsPos = false)
	{
		if (_mySummonInfo.isAlive)
		{
			// 카드 하나씩 내리자
			bForceArrangeCardsPos |= dropUnitCard(bVisibleMainUI);
		}
		
		if (bForceArrangeCardsPos)
		{
			this.ArrangeCardsPosition();
		}
	}
	
	/// <summary>
	/// Returns true only when a card was taken from the pool and filled from the summon info.
	/// Returns false when no unit cards remain or the pool is empty.
	/// </summary>
	private bool dropUnitCard(bool bVisibleMainUI, int cntInitCardUI = 0)
	{
		bool bInvalid = false;

		if (this._mySummonInfo.UnitCardCount == 0)
		{
			return bInvalid;
		}

		UI_InGameUI_Card uiCard = this.GetUnitCard();
		if (uiCard != null)
		{
			bInvalid = true;

			PlayerCharInfo pci = _mySummonInfo.PopUnitCard();
			
			int cntTotalCard = GetVisibleUnitCardCount();
			// The new card takes the last slot. The total stays the current visible count unless
			// the initial deal supplies its fixed count.
			int idx = cntTotalCard - 1;		// 당연히 맨 뒤
			
			if (cntInitCardUI > 0)
			{
				cntTotalCard = cntInitCardUI;
			}
			
			int posX = calcCardPosX(idx, cntTotalCard);
			
			uiCard.SetData(pci, posX);
			
			if (_uiCostBar != null)
			{
				_uiCostBar.ShowCardOpenStartEffect(bVisibleMainUI);
			}
			
			this.RefreshRemainCardCount();
		}
		

		return bInvalid;
	}

	public int CalcMoveCard(PlayerCharInfo pci)
	{
		int idx = GetCardIndex(pci);
		return CalcMoveCard(idx);
	}

	public int CalcMoveCard(int index)
	{
		// A negative index means the character has no card in the row, so position 0 is returned.
		if(index < 0)
		{
			// 없는 카드임
			return 0;
		}

		// 현재 보유량
		int cntTotalCard = Mathf.Min(GetVisibleUnitCardCount(), MAX_DISPLAY_CARD);
		
		return calcCardPosX(index, cntTotalCard);
	}

	/// <summary>
	/// Centres cntVisibleCard cards around zero and returns the x of card idxCard. With 3 cards,
	/// halfX is -(140*2)&gt;&gt;1 = -140, giving -140, 0 and 140. A single card, or a count of
	/// zero, gets 0.
	/// </summary>
	private int calcCardPosX(int idxCard, int cntVisibleCard)
	{
		int posX = 0;

		if (cntVisibleCard > 1)
		{
			// 총 가로 폭의 절반을 - .. 그리고 카드 폭 * 인덱스
			// 8개 인 경우 0, 1 2, 3, 4, 5, 6, 7
			// 각각 폭은 140, 140, 140, 140, 140, 140, 140, 140 .. 여덥개(1120)
			// 8 x 140 / 2 = 560... 이만큼 가로 이동 후 각 인덱스 * 140을 하면 될 것 같다.
			int halfX = -((CARD_WIDTH * (cntVisibleCard - 1))>>1);
			posX = halfX + idxCard * CARD_WIDTH;
		}
		
		return posX;
	}

	/// <summary>
	/// Spell cards do not centre: they start at x 400 and step by CARD_WIDTH, so slots 0 and 1 sit
	/// at 400 and 540.
	/// </summary>
	private int SpellCard_CalcMoveCard(int iIndex)		// index
	{
		int halfX = 400;

		return halfX + iIndex * CARD_WIDTH;
	}

	public void ArrangeCardsPosition()
	{
		_unitCardMgr.ArrangeCardsPosition(this);
	}

	public bool CheckSpellSummonCost(int iNeedCost)
	{
		return _mySummonInfo.CheckSummonSpellCost(iNeedCost);
	}
		
	//필살기 소환
	public bool Summon_CardPlayer(PlayerCharInfo pci, int iNeedCost)
	{
		// Summon state is refreshed only after the summon info accepts the summon and spends the
		// cost.
		if (!_mySummonInfo.Summon_CardPlayer(pci, iNeedCost))
		{
			return false;
		}

		this.CheckSummonState();

		return true;
	}

	public void OnUseSpellCardDone(UI_InGameUI_SpellCard uiSpellCard, int iIndex)
	{
		// The used spell card is refilled in place with the next spell at the same slot. If no
		// spell is left, the card goes back to the pool instead.
		if (!dropSpellCard(iIndex, uiSpellCard))
		{	
			UnGetSpellCard(uiSpellCard);
		}
	}

	private bool dropSpellCard(int i, UI_InGameUI_SpellCard uiSpellCard = null)
	{
		if (this._mySummonInfo.SpellCardCount == 0)
		{
			return false;
		}

		// A card passed in by the caller is reused, and only a missing one is taken from the pool.
		if (uiSpellCard == null)
		{
			uiSpellCard = this.GetSpellCard();
		
			if (uiSpellCard == null)
			{
				return false;
			}
		}

		int posX = SpellCard_CalcMoveCard(i);

		uiSpellCard.SetData(i, _mySummonInfo.PopSpellCardInfo(), posX);
		
		return true;
	}

	public void OnSummonCardDone()
	{
		ArrangeCardsPosition();
		CheckSummonState();
	}

	public void MoveCardToSummon(CachingMonoBehaviour card, bool bMoveToSummon)
	{	
		// Toggles a card between the summon parent and this list. The move returns early if the
		// card is already under the target. A moved card gets sorting order 5 while summoning and
		// 2 in the list, and NGUI is told its parent changed so its widgets refresh.
		Transform myParentTr = bMoveToSummon ? this.summonCardParent : cachingTR;
		
		Transform cardTr = card.cachingTR;

		if (myParentTr == cardTr.parent)
		{
			return;
		}

		GameObject cardGo = card.cachingGO;

		cardTr.parent = myParentTr;
		int order = (bMoveToSummon) ? 5 : 2;
		SortingOrderUtil.SetOrder(cardGo, order);

		NGUITools.MarkParentAsChanged(cardGo);
	}
	
	public void SetVisibleEffect(bool bVisible)
	{
		_unitCardMgr.SetVisibleEffect(bVisible);
		_spellCardMgr.SetVisibleEffect(bVisible);
		
		if (_uiCostBar != null)
		{
			_uiCostBar.SetVisibleEffect(bVisible);
		}

		if (!bVisible && _uiGuideToolTip != null)
		{
			_uiGuideToolTip.SetActive(false);
		}
	}

	public void Auto_UseSpell(int iSkillPID)
	{
		_spellCardMgr.Auto_UseSpell(iSkillPID);
	}

	public void Show_CardFadeOutEffect(ref Vector3 vecPos)
	{
		// Switching the effect off before moving it and switching it on again restarts it at the
		// new position, even if it is still playing.
		Efx_CardFadeOut.SetActive(false);
		_trEfx_CardFadeOut.localPosition = vecPos;
		Efx_CardFadeOut.SetActive(true);
	}

	public void SetSummonCost(bool bVisibleMainUI)
	{
		if (_uiCostBar == null)
		{
			return;
		}
		
		// Without summon info the cost label just shows 0. Either way, summon state is rechecked
		// with the spawn-ready flag set.
		if (_mySummonInfo != null)
		{	
			int iMaxCost = _mySummonInfo.iMaxCost;
			int iCurCost = _mySummonInfo.iCurCost;
			
			_uiCostBar.SetCost(iCurCost, iMaxCost, bVisibleMainUI);
		}
		else
		{
			_uiCostBar.SetCostLabel("0");
		}
		
		this.CheckSummonState(true);
	}

	// 카드를 뽑는 중일때 true를 리턴한다
	public bool IsMoveSummonCard()
	{
		return _iMoveSummonCard_Count > 0;
	}

	public void IncMoveSummonCardCount()
	{
		_iMoveSummonCard_Count ++;
	}

	public void DecMoveSummonCardCount()
	{
		_iMoveSummonCard_Count --;

		// Clamped at zero, so an extra decrement cannot leave the counter negative and make
		// IsMoveSummonCard wrong later.
		if (_iMoveSummonCard_Count < 0)
		{
			_iMoveSummonCard_Count = 0;
		}
	}

	public void Buff_Add(bool bBuff, Char ch, Info_Skill.Master_Skill skillData)
	{
		_unitCardMgr.Buff_Add(bBuff, ch, skillData);
	}
	
	public void Buff_StartBlink(bool bBuff, Char ch, int iSkillPID)
	{
		_unitCardMgr.Buff_StartBlink(bBuff, ch, iSkillPID);
	}

	public void Buff_Del(bool bBuff, Char ch, int iSkillPID)
	{
		_unitCardMgr.Buff_Del(bBuff, ch, iSkillPID);
	}

	public void Show_CostUseEffect(int iUseCost)
	{
		if (this._uiCostBar == null)
		{
			return;
		}

		int iMaxCost = MonoSingleton<CharManager>.instance.MySummoner_Get_SummonCost();
		// Skips the effect when the summoner's cost is zero or smaller than the amount used, so
		// the bar is never asked to show more than its maximum.
		if (iMaxCost == 0 || iMaxCost < iUseCost)
		{
			return;
		}
		
		this._uiCostBar.Show_CostUseEffect(iMaxCost, iUseCost);
	}

	public void Clear_CostUseEffect()
	{
		if (this._uiCostBar != null)
		{
			this._uiCostBar.Clear_CostUseEffect();
		}
	}

	public void GuideOpen_SummonTrainingSummon(bool bShow)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.GuideOpen_SummonTrainingSummon(bShow);
		}
	}

	public void GuideOpen_Summon(Transform trCard)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.GuideOpen_Summon(trCard);
		}
	}
	
	public void GuideOpen_UseSkill(bool bSummoner, Transform trCard)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.GuideOpen_UseSkill(bSummoner, trCard);
		}
	}

	public void GuideClose(Transform trCard)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.GuideClose(trCard);
		}
	}

	public void DontMsg_NotEnoughCost(float x)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.DontMsg_NotEnoughCost(x);
		}
	}

	public void DontMsg_CannotSummon(float x)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.DontMsg_CannotSummon(x);
		}
	}

	public void DontMsg_CannotUseSkill(bool bSummoner, Transform trCard)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.DontMsg_CannotUseSkill(bSummoner, trCard);
		}
	}

	public void DontMsg_CannotUseSpell(float x, float y = 100f)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.DontMsg_CannotUseSpell(x);
		}
	}
	
	public void DontMsg_NotEnoughMana(bool bSummoner, Transform trCard)
	{
		if (this._uiGuideToolTip != null)
		{
			this._uiGuideToolTip.DontMsg_NotEnoughMana(bSummoner, trCard);
		}
	}

	public void RefreshRemainCardCount()
	{
		if (_uiCostBar != null)
		{
			// The remaining count shown is the number of unit cards still waiting in the summon
			// info, not the cards on screen.
			_uiCostBar.SetRemainCardCount(_mySummonInfo.UnitCardCount);
		}
	}

	// 카드 리스트에 올라가 있는 사이즈
	public int GetVisibleUnitCardCount()
	{
		return _unitCardMgr.Count;
	}

	public void OnGameEnd()
	{
		_unitCardMgr.OnGameEnd();
	}
}
