/*
 * Builds the local player's summon state. It clones the deck card list, moves spell cards into
 * SpellSlotData, and in arena mode also turns each card and spell into a deck entry and registers
 * itself with StageManager. A UI panel linked through LinkToUI carries out auto card and spell
 * use. PopUnitCard hands cards out in deck order and records each in a pending list that
 * Summon_CardPlayer trims, raising a game-state event once that list is empty.
 */
using System.Collections.Generic;

public class SummonInfo_Player : SummonInfo_Char, ISummonInfo_UI
{
	#region class
	/// <summary>
	/// Captures the spell's skill PID and costs once at construction; iNeedCost is the spell cost
	/// plus the slot cost, so 3 and 1 give 4. A null spell gives zero costs, the Stone attribute
	/// and an empty description.
	/// </summary>
	public class SpellSlotData
	{
		public SpellSlotData(PlayerSpellInfo info)
		{
			mySpell = info;
			if(mySpell != null){
				iSkillPID = mySpell.GetSkillPID();
				iSlotCost = MonoSingleton<Info_Manager>.instance.InGame.GetMyDeckSlotSpellCost(mySpell.lSpell_UID);
				iNeedCost = mySpell.iCost + iSlotCost;
			}else{
				iSkillPID = 0;
				iNeedCost = 0;
				iSlotCost = 0;
			}
		}

		public Def.E_ATTRIBUTE GetAttribute()
		{
			return (mySpell != null) ? mySpell.GetAttribute() : Def.E_ATTRIBUTE.Stone;
		}

		public string GetSpellDesc()
		{
			return (mySpell != null) ? mySpell.GetSpellDesc() : string.Empty;
		}

		public readonly int iSkillPID;
		public readonly PlayerSpellInfo mySpell;

		public readonly int iNeedCost;
		public readonly int iSlotCost;
	}
	#endregion

	#region variable
	UI_InGameUI_Summoner _uiSummoner = null;
	List<Info_Deck.CDeckCard> _lstUnitCardData = new List<Info_Deck.CDeckCard>();
	/// <summary>
	/// Cards popped by PopUnitCard that Summon_CardPlayer has not yet confirmed, oldest first.
	/// </summary>
	List<PlayerCharInfo> _uidSeqList = new List<PlayerCharInfo>();

	List<SpellSlotData> _lstSpellCardData = new List<SpellSlotData>();
	#endregion

	public SummonInfo_Player(Char charMySummoner)
	{
		Info_Manager mgr = MonoSingleton<Info_Manager>.instance;
		Info_Deck playerDeckInfo = mgr.Deck;
		_lstUnitCardData = mgr.InGame.CloneMyDeckCardList();
        _lstSpellCardData = new List<SpellSlotData>();

		bool bArena = mgr.Map.Check_ArenaMode(true);

		// Removals wait until after the loop because removing inside it would shift the indices,
		// and i doubles as the deck slot index.
		List<Info_Deck.CDeckCard> removeList = new List<Info_Deck.CDeckCard>();
		for (int i = 0; i < _lstUnitCardData.Count; ++i)
		{
			Info_Deck.CDeckCard cardData = _lstUnitCardData[i];
			// Entries with no cardInfo are dropped in both modes.
			if (cardData.cardInfo == null)
			{
				removeList.Add(cardData);
				continue;
			}

			// In arena mode a unit card becomes a deck entry and stays in the unit list, while a
			// spell becomes an entry and is moved out; an entry holding neither is removed.
			// Outside arena only spells move out.
			if (bArena)
			{
				int iSlotCost = playerDeckInfo.GetDeckSlotCost(i);
				PlayerCharInfo cardInfo = cardData.myCard;
				if (cardInfo != null)
				{
					SummonInfo.sDeckInfo deckInfo = new SummonInfo.sDeckInfo();
					deckInfo.InitAsCard(cardInfo, i, iSlotCost);
					Add_DeckInfo(deckInfo);
					continue;
				}

				PlayerSpellInfo spellInfo = cardData.mySpell;
				if (spellInfo != null)
				{
					SummonInfo.sDeckInfo deckInfo = new SummonInfo.sDeckInfo();
					// The spell's entry index is its position in _lstSpellCardData, so the first
					// spell gets 0 and the second 1.
					deckInfo.InitAsSpell(spellInfo, _lstSpellCardData.Count, iSlotCost);
					Add_DeckInfo(deckInfo);

					_lstSpellCardData.Add(new SpellSlotData(spellInfo));
				}

				removeList.Add(_lstUnitCardData[i]);
			}
			else
			{
				PlayerSpellInfo spellInfo = cardData.mySpell;
				if (spellInfo != null)
				{
					_lstSpellCardData.Add(new SpellSlotData(spellInfo));
					removeList.Add(_lstUnitCardData[i]);
				}
			}
		}


		for (int i = 0; i < removeList.Count; i++)
		{
			_lstUnitCardData.Remove(removeList[i]);
		}

		if (bArena)
		{
			StageManager.instance.Add_SummonerInfo(this);
		}

		// The player's summoner always uses the TICK_TIME pattern.
		Init_Summoner(charMySummoner, Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME);
	}

	public override bool isPlayer
	{
		get { return true; }
	}

	public bool isDead
	{
		// A missing summoner counts as dead.
		get { return (_charSummoner == null) ? true : _charSummoner.IsDead(); }
	}

	public int iMaxCost
	{
		// Both cost getters read the summoner directly, so a summoner must be set before they are
		// used.
		get { return _charSummoner.Get_MaxSummonCost(); }
	}

	public int iCurCost
	{
		get { return _charSummoner.Get_SummonCost(); }
	}

	public int UnitCardCount
	{
		get { return _lstUnitCardData.Count; }
	}

	public int SpellCardCount
	{
		get { return _lstSpellCardData.Count; }
	}

	public bool isAlive
	{
		get { return !isDead; }
	}

	public void LinkToUI(UI_InGameUI_Summoner ui)
	{
		_uiSummoner = ui;
	}

	public override void Release()
	{
		// Empties both card lists and the pending list and unlinks the UI before the base release
		// runs.
		Util.ListDeleteAll<Info_Deck.CDeckCard>(_lstUnitCardData);

		_uidSeqList.Clear();

		Util.ListDeleteAll<SpellSlotData>(_lstSpellCardData);

		_uiSummoner = null;
		base.Release();
	}

	/// <summary>
	/// Reports success whether or not a UI is linked.
	/// </summary>
	protected override bool Auto_UseCard(int iPID, int iSlotIndex, int iNeedCostIfUseCostSummonPattern)
	{
		if (_uiSummoner != null)
			_uiSummoner.Auto_UseCard();

		return true;
	}

	public override bool Check_UseCard()
	{
		// With no linked UI no card can be used.
		return (_uiSummoner == null) ? false : _uiSummoner.Check_UseCard();
	}

	protected override void Auto_UseSpell(int iSkillPID)
	{
		if(_uiSummoner != null)
			_uiSummoner.Auto_UseSpell(iSkillPID);
	}

	/// <summary>
	/// Auto summon needs a living summoner that is not in its card spawn motion.
	/// </summary>
	public bool IsEnableAutoSummon()
	{
		if (_charSummoner == null)
			return false;

		if (_charSummoner.IsDead())
			return false;

		if (_charSummoner.Check_CardSpawnMotion())
			return false;

		return true;
	}

	public void Add_ResetCardDeck(long uid)
	{
		// A card not found for the uid is ignored; a found one goes to the end, so it is popped
		// after the cards already waiting.
		Info_Deck.CDeckCard unitData = MonoSingleton<Info_Manager>.instance.InGame.GetMyDeckCard(Def.EDECKSLOT_TYPE.CARD, uid);
		if (unitData != null)
		{
			_lstUnitCardData.Add(unitData);
		}
	}

	public PlayerCharInfo PopUnitCard()
	{
		// The list must not be empty, or indexing throws ArgumentOutOfRangeException.
		Info_Deck.CDeckCard spd = _lstUnitCardData[0];
		_lstUnitCardData.RemoveAt(0);
		_uidSeqList.Add(spd.myCard);

		return spd.myCard;
	}

	public SpellSlotData PopSpellCardInfo()
	{
		// Same front-of-list pop as PopUnitCard, without the pending record.
		SpellSlotData spd = _lstSpellCardData[0];
		_lstSpellCardData.RemoveAt(0);
		return spd;
	}

	public bool CheckSummonCardCost(int iNeedCost)
	{
		return _charSummoner.Check_SummonerEnableUseCard(iNeedCost);
	}

    public bool CheckSummonSpellCost(int iNeedCost)
    {
        // Uses the same check as Summon_CardPlayer, while CheckSummonCardCost uses
        // Check_SummonerEnableUseCard.
        return _charSummoner.IsSummonCostNeedCheck(iNeedCost);
    }

    public bool Summon_CardPlayer(PlayerCharInfo pci, int iNeedCost)
	{
		// No cost is deducted in this method; a passing check only removes the card from the
		// pending list.
		if ( !_charSummoner.IsSummonCostNeedCheck(iNeedCost) )
			return false;

		RemoveSummonSeq(pci);

		return true;
	}

	public PlayerCharInfo GetSeqSummonCardInfo()
	{
		// Returns the oldest pending non-null card, or null when there is none.
		PlayerCharInfo retInfo = null;
		foreach (var info in _uidSeqList)
		{
			if (info != null)
			{
				retInfo = info;
				break;
			}
		}

		return retInfo;
	}

	void RemoveSummonSeq(PlayerCharInfo pci)
	{
		// Breaking right after Remove ends the foreach before the changed list is enumerated
		// again, which would otherwise throw.
		foreach (var info in _uidSeqList)
		{
			if (info != null && info == pci)
			{
				_uidSeqList.Remove(info);
				break;
			}
		}

		// Fires whenever the list ends up empty, including when pci was not found and the list was
		// already empty.
		if (_uidSeqList.Count == 0)
		{
			MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent(EVENT_ID.INGAME_GAMESTATE, null);
		}
	}
}
