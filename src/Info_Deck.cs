/*
 * Keeps the player's card decks for each deck type, the chosen summoner card and the deck-slot
 * table, and turns decks to and from server packets and saved player prefs. Info_Deck maps each
 * game mode to a deck type, holds one CDeck per deck type and records the current deck type, which
 * SaveDeck reuses later, so a Load call must come first. A CDeck holds an ordered list of
 * CDeckCard entries, with the summoner kept apart in SummonerCard rather than inside the list.
 * Each CDeckCard resolves its card or spell data lazily from the Info_Manager singleton. In
 * summon-training mode, cards that are no longer available are dropped on load, on lookup and on
 * packet export.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using SRNet;

public class Info_Deck : InfoType
{
    public delegate void   SetDeckList();

    /// <summary>
    /// Wraps the summoner card the player leads with, stored as a card PID plus the UID and card
    /// data looked up from it, and saved to player prefs under one key per deck type.
    /// </summary>
    public class SummonerCard
    {
        private long _lUID;

        public SummonerCard(int pid)
        {
            SetSummoner(pid);
        }

        /// <summary>
        /// Takes PID, UID and card data straight from the given info without looking anything up,
        /// which is how SetTutorialSummoner installs a summoner.
        /// </summary>
        public SummonerCard(PlayerCharInfo info)
        {
            _cardData   = info;

            //dummy data
            this.PID    = _cardData.iCard_PID;
            _lUID       = _cardData.nCard_UID;
        }

        //get
        public int PID          { get; private set; }
        /// <summary>
        /// Does not always return the stored UID: during the tutorial stage it returns a fixed
        /// value, and when the last game mode is EXPLORE_ATTACK_NotUsed it returns 0.
        /// </summary>
        public long UID
        {
            get 
            {
                if (Info_NavigationData.IsTutorialStage)
                {
                    return (long)10000;
                }

                Def.EGAME_MODE_TYPE so_game_mode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
                switch (so_game_mode)
                {
                    case Def.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                        return 0;
                }
                return _lUID;
            }
        }
        public PlayerCharInfo _cardData   { get; private set; }

        /// <summary>
        /// Drops only the card data reference; PID and the stored UID remain.
        /// </summary>
        public void ReleaseData()
        {
            _cardData = null;
        }

        /// <summary>
        /// A PID of zero or less is replaced with the default summoner PID from the Char manager.
        /// If that is still not positive, only a warning is logged and the lookup goes ahead with
        /// that PID.
        /// </summary>
        public void SetSummoner(int pid)
        {
            Info_Manager theInstance = MonoSingleton<Info_Manager>.instance;

            if(pid <= 0)
            {
                pid = theInstance.Char.GetDefaultSummonerPID();
                if(pid <= 0)
                    Debug.LogWarning("Warning : user create step. Or you do not have Summoner Card!!!");
            }

            this.PID    = pid;
            _cardData   = theInstance.Card.GetMyCardByPID(this.PID, false);
            // GetMyCardByPID can return null when there is no card; the UID is then 0.
            _lUID       = _cardData != null ? _cardData.nCard_UID : 0;
        }

        /// <summary>
        /// Writes only the PID; the UID and card data are looked up again when it is loaded.
        /// </summary>
        public void SaveSummoner(Def.EDECK_TYPE type = Def.EDECK_TYPE.CAMPAIGN_NORMAL)
        {
            Info_User.PlayerPrefs_SetInt(GetSummonerPrefs_Key(type), PID);
        }

        /// <summary>
        /// The saved PID (0 when none is stored) is passed through CheckAndGetValidSummonerPID
        /// before use, so a stale saved PID can be replaced; a result of 0 or less then triggers
        /// the default-PID fallback in SetSummoner.
        /// </summary>
        public void LoadSummoner(Def.EDECK_TYPE type)
        {
            int pid = Info_User.PlayerPrefs_GetInt(GetSummonerPrefs_Key(type), 0);
            pid = MonoSingleton<Info_Manager>.instance.Card.CheckAndGetValidSummonerPID(pid);
            SetSummoner(pid);
        }

		/// <summary>
		/// Static form that always reads the CAMPAIGN_NORMAL key and builds a new card;
		/// CurrentSummoner uses it to create the summoner on first access.
		/// </summary>
		public static SummonerCard LoadSummoner()
		{
			int pid = Info_User.PlayerPrefs_GetInt(GetSummonerPrefs_Key(Def.EDECK_TYPE.CAMPAIGN_NORMAL), 0);
			pid = MonoSingleton<Info_Manager>.instance.Card.CheckAndGetValidSummonerPID(pid);

			return new SummonerCard(pid);
		}

        /// <summary>
        /// Deletes the entry stored under the bare key; the per-deck-type entries written by
        /// SaveSummoner carry a type suffix and are separate keys.
        /// </summary>
        public static void ClearSummonerPrefs()
        {                    
            Info_User.PlayerPrefs_DeleteKey(c_PrefsKey);
        }

        //priavte
        private static string GetSummonerPrefs_Key(Def.EDECK_TYPE type)
        {
            // For example, CAMPAIGN_NORMAL gives "Deck_Summoner_CAMPAIGN_NORMAL".
            return string.Format("{0}_{1}", c_PrefsKey, type.ToString());
        }
    }

    /// <summary>
    /// One row of the deck-slot table loaded in Data_Init; a row's list index is the deck slot
    /// index. CalcUserLevelMaxDeckSlotCount reads the rows in order, so they are expected to be
    /// sorted by iOpenUserLevel.
    /// </summary>
    [Serializable]
    public class Master_DeckSlot
    {
        public enum E_FUNC
        {
            None = 0,
            SlotCost,           // slot경험치
            StartCost,          // 시작 MP
        }
        public readonly int iOpenUserLevel  = 0;
        public readonly int iStartCost      = 0;    // MapMode startCost보다 카드의 StartCost가 우선.
        public readonly int iMaxCost        = 0;    // MapMode MaxCost보다 카드의 MaxCost가 우선.
        /// <summary>
        /// With SlotCost, iFuncValue is a cost offset: CDeckCard.GetCost adds it to the card's cost
        /// and GetDeckSlotCost returns it alone.
        /// </summary>
        public readonly E_FUNC eFunc        = E_FUNC.None;
        public readonly int iFuncValue      = 0;
    }

    /// <summary>
    /// One deck entry, identified by slot type and UID. The card or spell data behind it is fetched
    /// on first access and cached.
    /// </summary>
    public class     CDeckCard
    {
        public enum ECARD_STATE : byte 
        { 
            NORMAL = 0, 
            DIED, 
            INOTHER,    // 탐사에서 험지에 이미 1번이상 출전한 캐릭터.
            CANTUSE,    // 영창에서 소환 못하는 유닛.
        }

        public CDeckCard( Def.EDECKSLOT_TYPE type, long lUID)
        {
            SetDeckCard(type, lUID);
        }

        /// <summary>
        /// Only the slot type and UID are taken from the packet slot; the PID is derived from the
        /// looked-up card data.
        /// </summary>
        public CDeckCard(ref DeckSlot deckcard)
        {   
            this.SetDeckCard((Def.EDECKSLOT_TYPE)deckcard.byDeckSlotType, deckcard.lUID);
        }

        /// <summary>
        /// Uses the given info directly, so no lookup happens later unless this info is null.
        /// </summary>
        public CDeckCard(Def.EDECKSLOT_TYPE type, PlayerInfo info)
        {
            _type     = type;
            _lUID     = info.nUID;
            _iPID     = info.iPID;
            _cardInfo = info;
        }

        //get
        public Def.EDECKSLOT_TYPE _type         { get; protected set; }
        public long _lUID                       { get; protected set; }
        public int  _iPID                       { get; protected set; }
        /// <summary>
        /// Each read runs validateCardInfo first. A CARD entry whose UID the player does not own
        /// can stay null here, while a spell entry always ends up non-null.
        /// </summary>
        public PlayerInfo cardInfo 
        {
            get
            {
                validateCardInfo();
                return _cardInfo;
            }
        }
        /// <summary>
        /// Null for spell entries, because the as-cast fails on a spell info; mySpell likewise
        /// gives null for unit cards.
        /// </summary>
        public PlayerCharInfo   myCard  
        {
            get { return cardInfo as PlayerCharInfo; }
        }
        public PlayerSpellInfo  mySpell 
        {
            get { return cardInfo as PlayerSpellInfo; } 
        }

        // private
        private PlayerInfo  _cardInfo;

        /// <summary>
        /// Runs the lookup only while the cache is empty. CARD entries resolve by UID from the Card
        /// manager. Every other slot type is treated as a spell and, when not found, falls back to
        /// an empty spell info built from _iPID.
        /// </summary>
        private void validateCardInfo()
        {
            if (null == _cardInfo)
            {
                if (Def.EDECKSLOT_TYPE.CARD == _type)
                    _cardInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByUID(_lUID, false);
                else
                {
                    PlayerSpellInfo spell_data;
                    if (MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(_lUID, out spell_data))
                        _cardInfo = spell_data as PlayerInfo;
                    else
                        _cardInfo = PlayerSpellInfo.CreateEmptySpellInfo(_iPID);
                }
            }
        }

        /// <summary>
        /// Type and UID are assigned first because reading cardInfo here triggers the lookup, which
        /// depends on both. The PID becomes 0 when no card data is found.
        /// </summary>
        public void SetDeckCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            this._type  = type;
            this._lUID  = lUID;
            this._iPID  = this.cardInfo != null ? this.cardInfo.iPID : 0;
        }

        /// <summary>
        /// Starts from the card's own cost and applies the slot's offset only when that slot's
        /// function is SlotCost, with the result clamped at zero. For example, cost 3 with an
        /// offset of -5 gives max(0, -2) = 0, and with +2 gives 5. An index outside the table
        /// leaves the cost unchanged.
        /// </summary>
        public int GetCost(int idxSlot)
        {
            int iCost = this.cardInfo.iCost;
            Master_DeckSlot stSlot;
            if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeckSlotInfo(idxSlot, out stSlot) &&
                stSlot.eFunc == Master_DeckSlot.E_FUNC.SlotCost)
            {
                iCost = Mathf.Max(0, iCost + stSlot.iFuncValue);
            }

            return iCost;
        }

        /// <summary>
        /// Only two modes can change the state: EXPLORE_FARM gives INOTHER when the PID is already
        /// in another explore slot, and SUMMON_TRAINING gives DIED when the card is unavailable.
        /// Every other mode returns NORMAL.
        /// </summary>
        public static ECARD_STATE GetCharState(Def.EGAME_MODE_TYPE mode, CDeckCard card)
        {
            ECARD_STATE result = ECARD_STATE.NORMAL;
            switch (mode)
            {
                case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
                    {
                        bool contain = MonoSingleton<Info_Manager>.instance.Explore.ContainOtherSlot(card._iPID);
                        if (contain == true)
                            result = ECARD_STATE.INOTHER;
                    }
                    break;

                case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
                    {
                        if (MonoSingleton<Info_Manager>.instance.SummonTraining.IsAvailableCard(card._iPID) == false)
                        {
                            result = ECARD_STATE.DIED;
                        }
                    }
                    break;
            }

            return result;
        }
    }

    /// <summary>
    /// An ordered list of non-summoner deck entries plus a map from card UID to an MP value. Clone
    /// copies both containers but shares the CDeckCard objects they hold.
    /// </summary>
    public class     CDeck : ICloneable
    {
        private List<CDeckCard>         _lstCard;
        /// <summary>
        /// Card UID to MP value, filled by ImportCharState, read by GetCharMP and emptied by
        /// ClearCharState.
        /// </summary>
        private Dictionary<long, int>   _dicCharMP;

        /// <summary>
        /// The list is built by SetDeckData, which also edits the list passed in.
        /// </summary>
        public CDeck(List<DeckSlot> lstdeckdata)
        {
            _dicCharMP = new Dictionary<long, int>();
            this.SetDeckData(lstdeckdata);
        }

        public CDeck()
        {
            _lstCard    = new List<CDeckCard>();
            _dicCharMP  = new Dictionary<long, int>();
        }

        //get
        public int                       _DeckCount { get { return _lstCard != null ? _lstCard.Count : 0; } }
        /// <summary>
        /// Creates an empty list first when none exists, so callers can always iterate.
        /// </summary>
        public List<CDeckCard>.Enumerator _DeckItr  
        { 
            get 
            {
                if(_lstCard == null)
                    _lstCard = new List<CDeckCard>();

                return _lstCard.GetEnumerator(); 
            } 
        }

        /// <summary>
        /// Containers are copied but not the cards in them, so changing a card object through the
        /// clone also changes it in the original.
        /// </summary>
        public object                   Clone()
        {
            CDeck deckClone = new CDeck();
            deckClone._lstCard   = new List<CDeckCard>(this._lstCard);
            deckClone._dicCharMP = new Dictionary<long, int>(this._dicCharMP);
            return deckClone;
        }

        public void                     Dispose()
        {
            Util.ListDeleteAll<CDeckCard>(_lstCard);
        }

        //public
        public void SetDeckData(List<DeckSlot> lstdeckdata)
        {
            // Filtering out empty slots first means FindSummonerIndex and the loop below only see
            // real UIDs.
            lstdeckdata.RemoveAll((item) => item.lUID <= 0);

            if (lstdeckdata.Count > 0)
            {
                int so_idx = FindSummonerIndex(lstdeckdata);
                if (so_idx > -1)
                    lstdeckdata.RemoveAt(so_idx);
            }

            _lstCard = new List<CDeckCard>();

            foreach (DeckSlot card in lstdeckdata)
            {
                DeckSlot slot = card;
                CDeckCard deckcard = new CDeckCard(ref slot);

                if (deckcard.cardInfo != null)
                {
                    if (card.byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD && IsUnitCardDead(card.lUID))
                        continue;

                    _lstCard.Add(deckcard);
                }
            }
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so later changes to the list show up in
        /// this deck.
        /// </summary>
        public void SetDeckData(List<CDeckCard> lstCardWithoutSummoner)
        {
            _lstCard = lstCardWithoutSummoner;
        }

        /// <summary>
        /// The current summoner is put back at index 0 as a CARD slot, because the deck list itself
        /// never holds it.
        /// </summary>
        public List<DeckSlot> GetPacketData_ImportSummoner()
        {
            List<DeckSlot> lstdata = GetPacketData();
            lstdata.Insert(0, new DeckSlot( MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner.UID, Def.EDECKSLOT_TYPE.CARD));
            return lstdata;
        }

        public List<DeckSlot> GetPacketData()
        {
            List<DeckSlot> lstdata = ConvertToPacket(_lstCard);
            // Drops slots whose type byte is 0 and whose unit is no longer available; outside
            // summon training IsUnitCardDead is false, so nothing is removed.
            lstdata.RemoveAll((item) => (item.byDeckSlotType == 0) && IsUnitCardDead(item.lUID));

            return lstdata;
        }

        public List<CDeckCard> CloneDeckCardList()
        {
            return new List<CDeckCard>(this._lstCard);
        }

        /// <summary>
        /// Copies the list and drops the SPELL entries; the summoner is not added to the result.
        /// </summary>
        public List<CDeckCard> CloneDeckCardList_ImportSummoner_NotSpellCard()
        {
            List<CDeckCard> list = new List<CDeckCard>(this._lstCard);
            list.RemoveAll((item) => item._type == Def.EDECKSLOT_TYPE.SPELL);

            return list;
        }

        /// <summary>
        /// Appends to the given list rather than replacing it. The current summoner comes first
        /// unless the map is in a non-summoner mode, followed by the unit card data; spell entries
        /// are skipped because myCard is null for them.
        /// </summary>
        public void Fill_MyPlayerCardInfo(ref List<PlayerCharInfo> lst)
        {
            Info_Manager so_mgr_instance = MonoSingleton<Info_Manager>.instance;
            if(false == so_mgr_instance.Map.Check_NonSummonerMode())
                lst.Add(so_mgr_instance.Deck.CurrentSummoner._cardData);
            
            using (List<CDeckCard>.Enumerator deck_itr = _lstCard.GetEnumerator())
            {
                while (deck_itr.MoveNext())
                {
                    PlayerCharInfo card_data = deck_itr.Current.myCard;
                    if (null != card_data)
                        lst.Add(card_data);
                }
            }
        }

        /// <summary>
        /// Writes each entry as "type,UID/"; for example, an entry with type byte 1 and UID 500
        /// followed by one with type byte 0 and UID 7 gives "1,500/0,7/". ConvertToDeckData reads
        /// this format back.
        /// </summary>
        public string GetDeckStringData()
        {
            using (List<CDeckCard>.Enumerator itr = _lstCard.GetEnumerator())
            {
                StringBuilder sb = new StringBuilder();

                while (itr.MoveNext())
                {
                    sb.Append(string.Format("{0},{1}", (byte)itr.Current._type,
                        itr.Current._lUID));
                    sb.Append("/");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Splitting on '/' leaves an empty final piece after the trailing slash, which the empty
        /// check skips. Each piece is split on ',' with type first and UID second, so the DeckSlot
        /// constructor receives them in reverse order. The result then goes through SetDeckData,
        /// which filters it.
        /// </summary>
        public static CDeck ConvertToDeckData(string strDeckData)
        {
            string[] strarr = strDeckData.Split('/');

            List<SRNet.DeckSlot> _lstdeckdata = new List<DeckSlot>();
            for (int i = 0; i < strarr.Length; i++)
            {
                if (strarr[i] != string.Empty)
                {
                    string[] strdata = strarr[i].Split(',');

                    DeckSlot deck = new DeckSlot(strdata[1], strdata[0]);
                    _lstdeckdata.Add(deck);
                }
            }

            return new CDeck(_lstdeckdata);
        }

        /// <summary>
        /// The new entry looks up its data at construction, so its PID is set before the duplicate
        /// check.
        /// </summary>
        public void ImportCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            ImportCard(new CDeckCard(type, lUID));
        }

        /// <summary>
        /// An entry with the same UID and type as an existing one is rejected and only logged; the
        /// list is left unchanged.
        /// </summary>
        public void ImportCard(CDeckCard card)
        {
            int iFind = _lstCard.FindIndex((item) => (item._lUID == card._lUID && item._type == card._type));
            if (iFind == -1)
            {
                _lstCard.Add(card);
            }
            else
            {
                Debug.LogError(string.Format("This card exist in Deck. UID = {0}", card._lUID));
            }
        }

        /// <summary>
        /// Removes only the first matching entry and reports whether anything was removed.
        /// </summary>
        public bool RemoveCard(Def.EDECKSLOT_TYPE type, long lUID)
        {
            int iFind = _lstCard.FindIndex((item) => item._type == type && item._lUID == lUID);
            if (iFind != -1)
            {
                _lstCard.RemoveAt(iFind);
                return true;
            }

            return false;
        }

        public bool RemoveCard(CDeckCard card)
        {
            return RemoveCard(card._type, card._lUID);
        }

        public int RemoveCardAll(Predicate<CDeckCard> find)
        {
            return _lstCard.RemoveAll(find);
        }

        /// <summary>
        /// Both indices must fall within [0, Count); otherwise nothing changes and false is
        /// returned.
        /// </summary>
        public bool SwapCardIndex(int sourceIndex, int targetIndex)
        {
            if (sourceIndex < 0 ||
                targetIndex < 0 ||
                _lstCard.Count <= sourceIndex ||
                _lstCard.Count <= targetIndex)
                return false;

            CDeckCard sourceCard = _lstCard[sourceIndex];
            CDeckCard targetCard = _lstCard[targetIndex];

            _lstCard[sourceIndex] = targetCard;
            _lstCard[targetIndex] = sourceCard;
            
            return true;
        }

        /// <summary>
        /// Overwrites the entry at targetIndex, so the entry that was there leaves the list.
        /// sourceCard is not removed from any position it already holds elsewhere in the list.
        /// </summary>
        public bool SwapCard(CDeckCard sourceCard, int targetIndex)
        {
            if (targetIndex < 0 ||
                _lstCard.Count <= targetIndex)
                return false;

            _lstCard[targetIndex] = sourceCard;

            return true;
        }

        /// <summary>
        /// Collects the unavailable entries first and removes them in a second pass, because
        /// removing from a List while enumerating it makes the next MoveNext throw.
        /// </summary>
        public void AdjustCardIfSummonTraining()
        {
            Info_Manager theInfo = MonoSingleton<Info_Manager>.instance;

            List<CDeckCard> lst_remove = new List<CDeckCard>();
            using (List<CDeckCard>.Enumerator e = _lstCard.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    CDeckCard card = e.Current;
                    if (!theInfo.SummonTraining.IsAvailableCard(card._iPID))
                    {
                        lst_remove.Add(card);
                    }
                }
            }

            using (List<CDeckCard>.Enumerator e = lst_remove.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    _lstCard.Remove(e.Current);

                }
            }
        }

        /// <summary>
        /// Returns null when the list is missing or the index is at or past the end.
        /// </summary>
        public CDeckCard GetCard_fromIndex(int Index)
        {
            CDeckCard ret = null;
            if (_lstCard != null && Index < _lstCard.Count)
                ret = _lstCard[Index]; 

            return ret;
        }

        /// <summary>
        /// Matches on slot type and PID. When the match is a CARD whose unit is no longer available
        /// in summon training, that entry is removed from the deck and false is returned, so this
        /// check can shrink the deck.
        /// </summary>
        public bool ContainCard(Def.EDECKSLOT_TYPE type, int iPID)
        {
            int iFind = _lstCard.FindIndex((item) => item._type == type && item._iPID == iPID);
            if (iFind != -1 && _lstCard[iFind]._type == Def.EDECKSLOT_TYPE.CARD && IsUnitCardDead(_lstCard[iFind]._lUID))
            {
                _lstCard.RemoveAt(iFind);
                return false;
            }

            return iFind > -1;
        }

        /// <summary>
        /// Inserts or overwrites the MP value for the UID. If the unit is then no longer available,
        /// the first entry with that UID is dropped whatever its slot type.
        /// </summary>
        public void ImportCharState(long lCard_UID, int iMP)
        {
            if (_dicCharMP.ContainsKey(lCard_UID))
                _dicCharMP[lCard_UID] = iMP;
            else
                _dicCharMP.Add(lCard_UID, iMP);

            if (IsUnitCardDead(lCard_UID))
            {
                int iFind = _lstCard.FindIndex(item => item._lUID == lCard_UID);
                if (iFind != -1)
                {
                    _lstCard.RemoveAt(iFind);
                }
            }
        }

        /// <summary>
        /// A UID with no recorded value gives 0, the same as a recorded 0.
        /// </summary>
        public int GetCharMP(long lUID)
        {
            if (_dicCharMP.ContainsKey(lUID))
                return _dicCharMP[lUID];

            return 0;
        }

        //탐사와 영창이 전투결과로 출전카드 교체. 영창만 했는데 이전 탐사 전투결과로 카드가 변경될수 있다.
        private bool IsUnitCardDead(long lUID)
        {
            // Outside summon-training mode every unit counts as alive; inside it, the answer comes
            // from the SummonTraining availability check by UID.
            Info_Manager theMgr = MonoSingleton<Info_Manager>.instance;
            if (theMgr.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.SUMMON_TRAINING) == false) // not summon_training
                return false;

            return !theMgr.SummonTraining.IsAvailableCard(lUID);
        }

        public void ClearCharState()
        {
            _dicCharMP.Clear();
        }

        public void ClearDeck()
        {
            _lstCard.Clear();
        }

        /// <summary>
        /// Returns the index of the first CARD slot with a positive UID whose owned card is a
        /// summoner, or -1 when there is none.
        /// </summary>
        public static int FindSummonerIndex(List<DeckSlot> _lstdeck)
        {
            for (int i = 0; i < _lstdeck.Count; ++i)
            {
                if (_lstdeck[i].byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD && _lstdeck[i].lUID > 0)
                {
                    PlayerCharInfo card = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByUID(_lstdeck[i].lUID, true);
                    if (card != null && card.isSummoner)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies only the UID and slot type of each entry, in list order, with no filtering.
        /// </summary>
        public static List<DeckSlot> ConvertToPacket(List<CDeckCard> deckList)
        {
            List<DeckSlot> newDeckSlotsList = new List<DeckSlot>();

            foreach (CDeckCard card in deckList)
            {
                newDeckSlotsList.Add(new DeckSlot(card._lUID, card._type));
            }

            return newDeckSlotsList;
        }
    }

    /// <summary>
    /// The *_COUNT constants are sizes and the *_INDEX constants are the last index of those sizes.
    /// FULL_DECK_COUNT is also the base that GetDeckType adds the explore slot number to when
    /// building the farm deck types.
    /// </summary>
    public  const int                   FULL_DECK_COUNT             = 15;   // 15     
    public  const int                   FULL_DECK_INDEX             = 14;   // 14
    public  const int                   MATCHMODE_FULL_DECK_COUNT   = 10;   // 10     
    public  const int                   MATCHMODE_FULL_DECK_INDEX   = 9;    // 9
    public  const int                   FARM_FULL_DECK_INDEX        = 5;    // 5

    private const string                strDeckInfoPath             = "SaveGameData/DeckInfo/";
    private const string                c_PrefsKey                  = "Deck_Summoner";

    private const string                c_DeckSlot_Table            = "DeckSlot_Table";

    /// <summary>
    /// Filled lazily by CurrentSummoner, or set directly by SetTutorialSummoner and the property
    /// setter.
    /// </summary>
    private SummonerCard                _summoner;
    private Dictionary<Def.EDECK_TYPE, CDeck>  _dicDeckInfo;
    /// <summary>
    /// Set by GetDeckType inside LoadDeckAndCopyGetDeck, SaveExceptionalDeck and
    /// LoadExceptionalModeDeck. SaveDeck and TryGetDeck(out) use whatever value was last set.
    /// </summary>
    private Def.EDECK_TYPE              _byCurrDeckType;
    private List<Master_DeckSlot>       _lstMasterDeckSlot = new List<Master_DeckSlot>();

    //get
    public SummonerCard                 CurrentSummoner
    {
        // Loads the CAMPAIGN_NORMAL summoner on first read, so callers never see null here.
        get 
        {
            if (this._summoner == null)
                this._summoner = SummonerCard.LoadSummoner();

            return this._summoner;
        }
        set { this._summoner = value; }
    }

    //public
    public override void Data_Init()
    {
        // Clearing the summoner here makes the next CurrentSummoner read load it again from prefs.
        _lstMasterDeckSlot          = LoadFile<List<Master_DeckSlot>>(c_DeckSlot_Table);
        _summoner                   = null;
        _dicDeckInfo                = new Dictionary<Def.EDECK_TYPE, CDeck>();
    }

    public override void Data_Release()
    {
        Util.ListDeleteAll<Master_DeckSlot>(ref _lstMasterDeckSlot);

        if(this._summoner != null)
        {
            this._summoner.ReleaseData();
            this._summoner = null;
        }

        if(_dicDeckInfo != null)
        {
            _dicDeckInfo.Clear();
            _dicDeckInfo = null;
        }
    }

    //private
    private Def.EDECK_TYPE GetDeckType(Def.EGAME_MODE_TYPE gameMode)
    {
        switch (gameMode)
        {
            case Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
                return Def.EDECK_TYPE.CAMPAIGN_NORMAL;
            case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                return Def.EDECK_TYPE.CAMPAIGN_HEROIC;
            case Def.EGAME_MODE_TYPE.CHAOS_TOWER:
                return Def.EDECK_TYPE.CHAOS_TOWER;
            case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
                return Def.EDECK_TYPE.DIMENSIONAL_RIFT_1;
            case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
                return Def.EDECK_TYPE.DIMENSIONAL_RIFT_2;
			case Def.EGAME_MODE_TYPE.HERO_TEST1:
				return Def.EDECK_TYPE.HERO_TEST_1;
			case Def.EGAME_MODE_TYPE.HERO_TEST2:
				return Def.EDECK_TYPE.HERO_TEST_2;
			case Def.EGAME_MODE_TYPE.HERO_TEST3:
				return Def.EDECK_TYPE.HERO_TEST_3;
			case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
                return Def.EDECK_TYPE.FRIEND_MATCH;
	        case Def.EGAME_MODE_TYPE.ARENA:
	            return MonoSingleton<Info_Manager>.instance.Arena.isArenaDeckAtk ? Def.EDECK_TYPE.ARENA_ATTACK : Def.EDECK_TYPE.ARENA_DEFENSE;
            case Def.EGAME_MODE_TYPE.RAID:
                return Def.EDECK_TYPE.RAID;
            // The deck type number is FULL_DECK_COUNT plus the registered discover slot, so slot 2
            // gives 15 + 2 = 17; LoadDeckAndCopyGetDeck subtracts 15 to get the slot back.
            case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
                return (Def.EDECK_TYPE)((byte)Info_Deck.FULL_DECK_COUNT +
                    MonoSingleton<Info_Manager>.instance.Explore.GetRegDiscoverSlot());
            case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
                return Def.EDECK_TYPE.SUMMON_TRAINING;
			case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
				return Def.EDECK_TYPE.HEAVENLY_ISLAND;
			case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:
				return Def.EDECK_TYPE.GUILD_DUNGEON;
        }
        return Def.EDECK_TYPE.MAX;
    }

    public Def.EDECK_TYPE GetNowDeckType()
    {
        return _byCurrDeckType;
    }

    public void SetTutorialSummoner(PlayerCharInfo info)
    {
        this._summoner = new SummonerCard(info);
    }

    // 덱 관련 method.
    private bool ContainDeck(Def.EDECK_TYPE deckType)
    {
        return _dicDeckInfo.ContainsKey(deckType);
    }

    /// <summary>
    /// An existing deck is refilled in place, so references already held to that CDeck see the new
    /// cards; otherwise a new deck is added.
    /// </summary>
    private void SetDeck(Def.EDECK_TYPE deckType, List<DeckSlot> lstDeck)
    {
        if (ContainDeck(deckType))
        {
            _dicDeckInfo[deckType].SetDeckData(lstDeck);
        }
        else
        {
            _dicDeckInfo.Add(deckType, new CDeck(lstDeck));
        }
    }

    /// <summary>
    /// Replaces the stored object, unlike the list overload, so earlier references keep the old
    /// deck.
    /// </summary>
    private void SetDeck(Def.EDECK_TYPE deckType, CDeck deck)
    {
        if (ContainDeck(deckType))
        {
            _dicDeckInfo[deckType] = deck;
        }
        else
        {
            _dicDeckInfo.Add(deckType, deck);
        }
    }
    
    //덱 정보 변경.
    public bool TryGetDeck(Def.EDECK_TYPE deckType, out CDeck deck)
    { 
        return _dicDeckInfo.TryGetValue(deckType, out deck);
    }

    public bool TryGetDeck(out CDeck deck)
    {
        return TryGetDeck(_byCurrDeckType, out deck);
    }

    public void RemoveDeck(Def.EDECK_TYPE deckType)
    {
        if (ContainDeck(deckType))
        {
            _dicDeckInfo.Remove(deckType);
        }
    }

    /// <summary>
    /// Does nothing when no deck is stored for the type, and leaves the list untouched.
    /// </summary>
    public void Fill_PlayerCardInfo(Def.EDECK_TYPE deckType, ref List<PlayerCharInfo> lst)
    {
        CDeck deck = null;
        if (TryGetDeck(deckType, out deck) && deck != null)
        {
            deck.Fill_MyPlayerCardInfo(ref lst);
        }
    }

    /// <summary>
    /// The deck type is written as its byte value, so CAMPAIGN_NORMAL with value n gives "Deck_n_".
    /// </summary>
    private string getDeck_PrefsKey(byte deckType)
    {
        return string.Format("Deck_{0}_", deckType);
    }

    private string getExceptionalDeck_PrefsKey(Def.EGAME_MODE_TYPE mode, int iValue)
    {
        return string.Format("{0}_{1}_", mode, iValue);
    }

    /// <summary>
    /// Stores a clone under the current deck type, so later edits to the caller's deck do not reach
    /// the stored one, and writes the deck string to prefs. A null deck changes nothing, but the
    /// current type is still returned.
    /// </summary>
    public Def.EDECK_TYPE SaveDeck(CDeck deck)
    {
        if (deck != null)
        {
            SetDeck(_byCurrDeckType, (CDeck)deck.Clone());

            string strDeckData  = deck.GetDeckStringData();
            string strKey       = getDeck_PrefsKey((byte)_byCurrDeckType);
            Info_User.PlayerPrefs_SetString(strKey, strDeckData);
        }

        return _byCurrDeckType;
    }

    /// <summary>
    /// Changes the current deck type but does not store the deck in the dictionary; the prefs key
    /// depends on both mode and iValue, so each value has its own saved deck.
    /// </summary>
    public Def.EDECK_TYPE SaveExceptionalDeck(Def.EGAME_MODE_TYPE mode, int iValue, CDeck deck)
    {
        _byCurrDeckType = GetDeckType(mode);

        if (deck != null)
        {
            string strDeckData  = deck.GetDeckStringData();
            string strKey       = getExceptionalDeck_PrefsKey(mode, iValue);
            Info_User.PlayerPrefs_SetString(strKey, strDeckData);
        }

        return _byCurrDeckType;
    }

    /// <summary>
    /// Uses the deck already in the dictionary when there is one; otherwise builds it, stores it
    /// under the current deck type and then hands out a clone, so caller edits stay apart until
    /// SaveDeck. The deck-type switch has no case for MAX, so modes without a mapping go through
    /// the default prefs path.
    /// </summary>
    public void LoadDeckAndCopyGetDeck(Def.EGAME_MODE_TYPE gameMode, out CDeck deckClone)
    {
        _byCurrDeckType = GetDeckType(gameMode);

        CDeck deck = null;
        if (!TryGetDeck(out deck))
        {
            switch (_byCurrDeckType)
            {
                case Def.EDECK_TYPE.EXPLORE_FARM_1:
                case Def.EDECK_TYPE.EXPLORE_FARM_2:
                case Def.EDECK_TYPE.EXPLORE_FARM_3:
                case Def.EDECK_TYPE.EXPLORE_FARM_4:
                case Def.EDECK_TYPE.EXPLORE_FARM_5:
                    {
                        // Undoes the offset added in GetDeckType, for example 17 - 15 = 2.
                        byte bySlot = (byte)((byte)_byCurrDeckType - FULL_DECK_COUNT);
                        SFarmUser farmUser;
                        // With no discover info for the slot, the deck comes from prefs. With
                        // discover info, the deck is rebuilt from that slot's farm characters.
                        if (!MonoSingleton<Info_Manager>.instance.Explore.TryGetDiscoverInfo(bySlot, out farmUser))
                        {
                            string strKey       = getDeck_PrefsKey((byte)_byCurrDeckType);
                            string strDeckData  = Info_User.PlayerPrefs_GetString(strKey, string.Empty);
                            if (!string.IsNullOrEmpty(strDeckData))
                            {
                                deck = CDeck.ConvertToDeckData(strDeckData);
                                // Walks backward because RemoveCard shifts the later entries down,
                                // which would skip one on a forward walk. Cards already used in
                                // another explore slot are removed.
                                for (int index = deck._DeckCount - 1; index >= 0; index--)
                                {
                                    if (CDeckCard.GetCharState(Def.EGAME_MODE_TYPE.EXPLORE_FARM, deck.GetCard_fromIndex(index)) == CDeckCard.ECARD_STATE.INOTHER)
                                        deck.RemoveCard(deck.GetCard_fromIndex(index));
                                }
                            }
                            else
                            {
                                deck = new CDeck();
                            }
                        }
                        else
                        {
                            List<DeckSlot> lstDeck = new List<DeckSlot>();
                            using (List<SFarmChar>.Enumerator itr = farmUser.lstFarmMatchChar.GetEnumerator())
                            {
                                while (itr.MoveNext())
                                {
                                    // Each slot is built from the farm character's PID and deck
                                    // type, then filtered by the CDeck constructor like any packet
                                    // list.
                                    lstDeck.Add(new DeckSlot(itr.Current.iChar_PID, itr.Current.byDeckType));
                                }
                            }
                            deck = new CDeck(lstDeck);
                        }
                    }
                    break;

                default:
                    {
                        string strKey       = getDeck_PrefsKey((byte)_byCurrDeckType);
                        string strDeckData  = Info_User.PlayerPrefs_GetString(strKey, string.Empty);
                        if (!string.IsNullOrEmpty(strDeckData))
                            deck = CDeck.ConvertToDeckData(strDeckData);
                        else
                            deck = new CDeck();
                    }
                    break;
            }

            SetDeck(_byCurrDeckType, deck);
        }

        deckClone = (CDeck)deck.Clone();
    }

    /// <summary>
    /// Reads the deck saved by SaveExceptionalDeck for this mode and value. Unlike
    /// LoadDeckAndCopyGetDeck, nothing is cached in the dictionary, so every call reads prefs
    /// again.
    /// </summary>
    public void LoadExceptionalModeDeck(Def.EGAME_MODE_TYPE gameMode, int iValue, out CDeck deckClone)
    {
        _byCurrDeckType = GetDeckType(gameMode);

        CDeck deck = null;
        string strKey       = getExceptionalDeck_PrefsKey(gameMode, iValue);
        string strDeckData  = Info_User.PlayerPrefs_GetString(strKey, string.Empty);
        if (!string.IsNullOrEmpty(strDeckData))
            deck = CDeck.ConvertToDeckData(strDeckData);
        else
            deck = new CDeck();

        deckClone = (CDeck)deck.Clone();
    }

    /// <summary>
    /// Counts table rows from the start until the first row whose open level is above the user
    /// level, and returns the start and max cost of the last counted row. For example, open levels
    /// 1, 1, 5, 10 at user level 6 give 3, with costs from the third row; a user level below the
    /// first row gives 0 and zero costs.
    /// </summary>
    public int CalcUserLevelMaxDeckSlotCount(int iUserLevel, out int iStartCost, out int iMaxCost)
    {
        int iCount = 0;
        iStartCost = 0;
        iMaxCost = 0;

        using (List<Master_DeckSlot>.Enumerator itr = _lstMasterDeckSlot.GetEnumerator())
        {
            while (itr.MoveNext())
            {
                Master_DeckSlot stSlot = itr.Current;
                if (iUserLevel < stSlot.iOpenUserLevel)
                    break;

                iCount++;
                iStartCost = stSlot.iStartCost;
                iMaxCost = stSlot.iMaxCost;
            }
        }

        return iCount;
    }

    /// <summary>
    /// Returns false with a null slot when the index is past the end of the table.
    /// </summary>
    public bool TryGetDeckSlotInfo(int iIndex, out Master_DeckSlot slot)
    {
        if (iIndex < _lstMasterDeckSlot.Count)
            slot = _lstMasterDeckSlot[iIndex];
        else
            slot = null;

        return slot != null;
    }

    /// <summary>
    /// Returns only the slot's own cost offset, or 0 when the slot's function is not SlotCost or
    /// the index is past the table.
    /// </summary>
    public int GetDeckSlotCost(int iIndex)
    {
        int iCost = 0;
        Master_DeckSlot stSlot;
        if (TryGetDeckSlotInfo(iIndex, out stSlot) && stSlot.eFunc == Master_DeckSlot.E_FUNC.SlotCost)
        {
            iCost = stSlot.iFuncValue;
        }

        return iCost;
    }

    /// <summary>
    /// Gives 0 for an index past the table, the same as a slot open from level 0.
    /// </summary>
    public int GetActiveDeckSlotUserLevel(int iIndex)
    {
        int iLevel = 0;
        if (iIndex < _lstMasterDeckSlot.Count)
            iLevel = _lstMasterDeckSlot[iIndex].iOpenUserLevel;

        return iLevel;
    }

    /// <summary>
    /// Returns the INDEX constants rather than counts: 5 for explore modes, 9 for arena and friend
    /// match, and 14 for the rest.
    /// </summary>
    public int GetGameModeMaxDeckSlotCount(Def.EGAME_MODE_TYPE gameMode)
    {
        int iMaxCount = FULL_DECK_INDEX;
        switch (gameMode)
        {
            case Def.EGAME_MODE_TYPE.EXPLORE_FARM:
            case Def.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
                iMaxCount = FARM_FULL_DECK_INDEX;
                break;

            case Def.EGAME_MODE_TYPE.ARENA:
            case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
                iMaxCount = MATCHMODE_FULL_DECK_INDEX;
                break;
        }

        return iMaxCount;
    }

    /// <summary>
    /// The smaller of the mode cap and the user-level cap wins; for example, a mode cap of 14 and a
    /// user cap of 8 give 8.
    /// </summary>
    public int GetMaxDeckSlotCount(Def.EGAME_MODE_TYPE gameMode)
    {
        int iModeMax = GetGameModeMaxDeckSlotCount(gameMode);
        int iUserMax = MonoSingleton<Info_Manager>.instance.User.GetUserLevelMaxDeckSlotCount();
        return Mathf.Min(iModeMax, iUserMax);
    }

    /// <summary>
    /// Sums battle power over the arena defense deck entries that have card data and a positive
    /// UID. The return value says whether any CARD entry has a summoner PID; with no defense deck
    /// stored it gives 0 and false.
    /// </summary>
    public bool CalcArenaBattlePower(out int iDefBattlePower)
    {
        bool bHasSummoner = false;
        iDefBattlePower = 0;

        Info_Card theCard = MonoSingleton<Info_Manager>.instance.Card;
        CDeck deck = null;
        if (TryGetDeck(Def.EDECK_TYPE.ARENA_DEFENSE, out deck))
        {
            List<CDeckCard>.Enumerator itr = deck._DeckItr;
            while (itr.MoveNext())
            {
                CDeckCard card = itr.Current;
                if (card == null)
                {
                    Debug.LogError("Info_Deck Error : method CalcArenaBattlePower. deck card is failed");
                    continue;
                }

                PlayerInfo info = card.cardInfo;
                if (info == null || card._lUID <= 0)
                    continue;

                iDefBattlePower += info.iCardBattlePower;

                if (card._type == Def.EDECKSLOT_TYPE.CARD && !bHasSummoner && Info_Char.IsSummonerPID(card._iPID))
                    bHasSummoner = true;
            }
        }

        return bHasSummoner;
    }

    /// <summary>
    /// 게임 시작전에 캐릭터 상태에 따라서 카드상태 셋팅.
    /// </summary>
    public void InitDeckStateInfo(Def.EGAME_MODE_TYPE gameMode)
    {
        // Clears only the MP map of the deck stored for the mode's deck type; the card list is
        // unchanged.
        Def.EDECK_TYPE deckType = GetDeckType(gameMode);

        Info_Deck.CDeck deck = null;
        if (TryGetDeck(deckType, out deck) && deck != null)
        {
            deck.ClearCharState();
        }
    }

    /// <summary>
    /// Protocol 처리.
    /// </summary>
    public void Recv_Rpy_User_Create(int iSummonerCardPID)
    {
        // Sets the summoner from the PID sent by the server, with the same default-PID fallback,
        // and saves it under the CAMPAIGN_NORMAL key that CurrentSummoner loads from.
        CurrentSummoner.SetSummoner(iSummonerCardPID);
        CurrentSummoner.SaveSummoner(Def.EDECK_TYPE.CAMPAIGN_NORMAL);
    }

    // 게임 시작 요청. 덱 정보 갱신.
    public void Recv_Rpy_Game_Start(byte deckType, List<DeckSlot> lstDeck)
    {
        // The list overload updates an existing deck in place, and the CDeck filter removes empty
        // and summoner slots from lstDeck.
        SetDeck((Def.EDECK_TYPE)deckType, lstDeck);
    }

    // 덱 설정
    public void Recv_Rpy_Deck_Set(byte deckType, List<DeckSlot> lstDeckSlot, UI_ArenaManager script_Arena)
    {
        Recv_Rpy_Deck_Set((Def.EDECK_TYPE)deckType, lstDeckSlot, script_Arena);
    }

    /// <summary>
    /// The summoner is found before SetDeck runs, because SetDeckData removes the summoner slot
    /// from this same list. When no slot holds a summoner, the current summoner's PID is passed to
    /// the arena script instead.
    /// </summary>
    public void Recv_Rpy_Deck_Set(Def.EDECK_TYPE deckType, List<DeckSlot> lstDeckSlot, UI_ArenaManager script_Arena)
    {
        int pid = this.CurrentSummoner.PID;
        for (int i = 0; i < lstDeckSlot.Count; ++i)
        {
            if (lstDeckSlot[i].byDeckSlotType == (byte)Def.EDECKSLOT_TYPE.CARD)
            {
                if (lstDeckSlot[i].lUID > 0)
                {
                    PlayerCharInfo card = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByUID(lstDeckSlot[i].lUID, true);
                    if (card != null && card.isSummoner)
                    {
                        pid = card.iCard_PID;
                        break;
                    }
                }
            }
        }

        script_Arena.DeffenseSummonerPID = pid;
        SetDeck(deckType, lstDeckSlot);
    }
}
