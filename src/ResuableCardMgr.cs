/// <summary>
/// Keeps the pooled lists of in-game unit cards and spell cards, and passes calls on to the cards
/// in _activeList, walking that list in order. Lookups match a card to a PlayerCharInfo through
/// CheckLinkedCharInfo. Several calls stop at the first card that matches or reports that it
/// handled the call. ArrangeCardsPosition reorders the list itself, so list order is also the
/// on-screen slot order.
/// </summary>
public class ResuableUnitCardMgr : ResuableSimpleMgr<UI_InGameUI_Card>
{
	public int GetCardIndex(PlayerCharInfo pci)
	{
		// Returns the position in _activeList of the first card linked to pci, or -1 when no card
		// matches or the list is empty.
		int max = this._activeList.Count;
		for(int i = 0;i < max; ++i)
		{
			if(this._activeList[i].CheckLinkedCharInfo(pci))
				return i;
		}

		return -1;
	}

	public bool TryFindUnitCard(PlayerCharInfo pci, out UI_InGameUI_Card uiCard)
	{
        uiCard = null;

        foreach(var card in this._activeList)
		{
			if(card.CheckLinkedCharInfo(pci))
			{
			    uiCard = card;
			    break;
			}
		}

        return uiCard != null;
    }

	/// <summary>
	/// Returns true as soon as an unsummoned card is affordable for the summoner. Summoned cards
	/// are skipped. Reaching a card that is auto-summoning ends the scan with false, because any
	/// earlier true would already have broken out of the loop.
	/// </summary>
	public bool Check_UseCard()
	{
		bool bEnable = false;

		foreach(var oSelCard in this._activeList)
		{
			if(oSelCard.isSummonCompleted)
				continue;

			if(oSelCard.isAutoSummonDoing)
				break;

			bEnable = oSelCard.IsMySummonerEnableSummonThisCard();
			if(bEnable)
				break;
		}

		return bEnable;
	}

	public void CheckUseSkillState_Char()
	{
		foreach(var oSelCard in this._activeList)
			oSelCard.CheckUseSkillState_Char();
	}

	public void CheckUseSkillState_Char(PlayerCharInfo pci)
	{
		UI_InGameUI_Card uiCard;
		if(TryFindUnitCard(pci, out uiCard))
			uiCard.CheckUseSkillState_Char();
	}

	/// <summary>
	/// Does nothing outside battle play. An unsummoned card that is affordable is readied.
	/// Otherwise, with bSpwanReadyCheck false the card is prepared. With it true, the card is
	/// prepared unless a summoner exists that is in its card-spawn motion while still controllable
	/// and not silenced. With no summoner, isCalling stays true.
	/// </summary>
	public void CheckSummonState(bool bSpwanReadyCheck)
	{
		if(!MonoSingleton<StageManager>.instance.isBattlePlay)
			return;

		foreach(var oSelCard in this._activeList)
		{
            if(oSelCard.isSummonedNotYet)
			{
	            if(oSelCard.IsMySummonerEnableSummonThisCard())
	                oSelCard.ReadySummon();
	            else if(bSpwanReadyCheck)
				{
					bool isCalling = true;
					Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
					if(summoner != null)
					{
						bool isSpwanReady = summoner.Check_CardSpawnMotion();
						isCalling = !isSpwanReady ||
									(isSpwanReady && (summoner.IsDontControlState () || summoner.GetBuffTypeOn(Info_Skill.eSTATE_TYPE.SILENCE)));
					}
					if(isCalling)
	                    oSelCard.PrepareSummon(false);
				}
	            else
					oSelCard.PrepareSummon(false);
			}
		}
	}

	public void DoAutoSummonCard()
	{
		foreach(var oSelCard in this._activeList)
		{
            // Only the first card not yet summoned is auto-summoned per call.
            if(false == oSelCard.isSummonCompleted)
            {
				oSelCard.AutoSummonCard();
				break;
			}
		}
	}

	public void DoSummonCard(PlayerCharInfo pci)
	{
		foreach(var oSelCard in this._activeList)
		{
			if(oSelCard.CheckLinkedCharInfo(pci))
			{
				oSelCard.AutoSummonCard();
				break;
			}
		}
	}

	public void DoSkillPauseAnimation(Char charPause)
	{
		foreach (var oSelCard in this._activeList)
			oSelCard.DoSkillPauseAnimation(charPause);
	}

	public void OnSkillComplete()
	{
		foreach (var oSelCard in this._activeList)
			oSelCard.OnSkillComplete();
	}

	public void OnSummonerDead()
	{
		foreach (var oSelCard in this._activeList)
	  		oSelCard.OnSummonerDead();
	}

	public void ArrangeCardsPosition(UI_InGameUI_CardList uiCardList)
	{
		int iShowCardCount = this._activeList.Count;
		if(0 == iShowCardCount)
			return;

		// Summoned cards go first, then unsummoned ones, each group keeping its order: [A
		// unsummoned, B summoned, C unsummoned] becomes [B, A, C]. A single card needs no
		// reordering.
		if(1 < iShowCardCount)
		{
			var activedCards = new System.Collections.Generic.List<UI_InGameUI_Card>();
			var summonLayCards = new System.Collections.Generic.List<UI_InGameUI_Card>();

			foreach(var card in this._activeList)
			{
				if(card.isSummonCompleted)
					activedCards.Add(card);
				else
					summonLayCards.Add(card);
			}

			this._activeList.Clear();

			foreach(var card in activedCards)
				this._activeList.Add(card);

			activedCards.Clear();

			foreach(var card in summonLayCards)
				this._activeList.Add(card);

			summonLayCards.Clear();
		}

		int iIndex = 0;
		// Each card animates over 0.1 to the position CalcMoveCard gives for its new index.
		foreach(var oSelCard in this._activeList)
		{
			// 이 과정을 유니티가 소정의 시간을 핸들링 하도록 하고, 그리고 강제 초기화 하면 되는데.. 카드이동이 자연스럽지 않게 보이므로
			oSelCard.MoveAnimationToCardPos(uiCardList.CalcMoveCard(iIndex), 0.1f);
			iIndex++;
		}
	}

	public void Buff_Add(bool bBuff, Char ch, Info_Skill.Master_Skill skillData)
	{
		// Stops at the first card whose Buff_Add returns true, so at most one card takes the buff.
		// Buff_StartBlink and Buff_Del below follow the same rule.
		foreach(var oSelCard in this._activeList)
		{
			if(oSelCard.Buff_Add(bBuff, ch, skillData))
				break;
		}
	}

	public void Buff_StartBlink(bool bBuff, Char ch, int iSkillPID)
	{
		foreach(var oSelCard in this._activeList)
		{
			if(oSelCard.Buff_StartBlink(bBuff, ch, iSkillPID))
				break;
		}
	}

	public void Buff_Del(bool bBuff, Char ch, int iSkillPID)
	{
		foreach(var oSelCard in this._activeList)
		{
			if(oSelCard.Buff_Del(bBuff, ch, iSkillPID))
				break;
		}
	}

	public void OnGameEnd()
	{
		foreach(var oSelCard in this._activeList)
			oSelCard.OnGameEnd();
	}

	public void SetVisibleEffect(bool bVisible)
	{
		foreach(var oSelCard in this._activeList)
			oSelCard.Visible_Effect(bVisible);
	}
}

public class ResuableSpellCardMgr : ResuableSimpleMgr<UI_InGameUI_SpellCard>
{
	public void Auto_UseSpell(int iSkillPID)
	{
		// Only the first card whose skill PID matches is used.
		foreach(var oSelCard in this._activeList)
		{
			if(oSelCard.iSkillPID == iSkillPID)
			{
				oSelCard.Use_Card();
				break;
			}
		}
	}

	public void SetVisibleEffect(bool bVisible)
	{
		foreach(var oSelCard in this._activeList)
			oSelCard.Visible_Effect(bVisible);
	}

	public void OnSummonerDead()
	{
		foreach(var oSelCard in this._activeList)
			oSelCard.OnSummonerDead();
	}
}
