/*
 * Keeps the player's owned cards in one dictionary keyed by card PID and answers queries about
 * them: lookups by PID or UID, equip and evolution checks, deck filling, and levels taken from an
 * experience table. Server replies (Recv_Rpy_*) create or update entries and then notify the card
 * objects and the unit UI. Item-change events are forwarded to every owned card. Data_Init must
 * load the level table before level queries, and Data_Release unlinks each card before clearing.
 * Info_Card_Reference holds the enhance-recipe table and a fixed evolution cost table that the
 * card code reads through Info_Manager.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using static Def;
using SRNet;


/// <summary>
/// 카드 보유현황을 관리함
/// </summary>
public class Info_Card : InfoType
{
    //=========================================================================
    // 초기화 및 데이터 날림.

    private const string c_Exp_Char_TableName = @"Exp_Char_Table";

    /// <summary>
    /// Level lookup source; it answers only after Data_Init has loaded the experience table into
    /// it.
    /// </summary>
    private Info_CardLevel _CardLevelMaster = Info_CardLevel.Create();

    public Info_Card()
    {
    }

    public override void Data_Init()
    {
        // Must run before GetLevel and the other level queries, which read this table.
        _CardLevelMaster.LoadTable(c_Exp_Char_TableName);
    }

    public override void Data_Release()
    {
        // Each card is unlinked before the dictionary is cleared, so no card keeps its link after
        // the release.
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            itEnum.Current.Value.CutLinkMyCardInfo();
        }

        _dicMyCard.Clear();
    }


    public int GetCardCount() { return _dicMyCard.Count; }

    //=========================================================================
    // 내가 보유한 카드들.

    Dictionary<int, PlayerMyCharInfo> _dicMyCard = new Dictionary<int, PlayerMyCharInfo>();

    /// <summary>
    /// Inserts or replaces by iCard_PID. A second card with the same PID silently overwrites the
    /// first, so the dictionary never holds two cards of one PID.
    /// </summary>
    void addMyCard(PlayerMyCharInfo myCard)
    {
        if (_dicMyCard.ContainsKey(myCard.iCard_PID))
        {
            // 이게 되서는 안됨!!!
            _dicMyCard[myCard.iCard_PID] = myCard;
        }
        else
        {
            _dicMyCard.Add(myCard.iCard_PID, myCard);
        }
    }

    /// <summary>
    /// Returns null for a PID of zero or less. For a PID already owned it returns the existing
    /// card, ignores nUID and only ever raises its evolution: an owned card at stage 3 stays at 3
    /// when called with 2, but moves to 4 when called with 4.
    /// </summary>
    public PlayerMyCharInfo AddCard(long nUID, int iPID, byte byEvolution = 1)
    {
        PlayerMyCharInfo newChar = null;

        if (iPID > 0)
        {
            if (TryGetMyCard(iPID, out newChar))
            {
                if (byEvolution > newChar.byEvolution)
                    newChar.SetEvolution(byEvolution);
            }

            // newChar is still null here only when TryGetMyCard failed, because an owned card
            // leaves it set.
            if (newChar == null)
            {
                newChar = PlayerMyCharInfo.CreateMyCharNew( nUID, iPID, byEvolution, 0 );
                if (newChar != null)
                {
                    // Artifact slot states are validated before the card becomes reachable through
                    // the dictionary.
                    newChar.ValidateArtifactSlotEquipStates();
                    addMyCard(newChar);
                }
            }
        }

        return newChar;
    }

    // 이 Item을 장착할 수 있는 카드가 하나라도 있는가?
    public bool IsAnyCardCanEquipItem(Info_Item.Master_Item item, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        // Passing a null list makes the gather stop at the first matching card.
        return gatherCanEquipItemCardList(item, bCheckItemPiece, null, bIgnoreHaveItemOrNot);
    }

    public List<PlayerCharInfo> GetCanEquipItemCardList(int iItemPID, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        List<PlayerCharInfo> listCard = new List<PlayerCharInfo>();

        Info_Item.Master_Item item;
        // An unknown item PID yields an empty list instead of null.
        if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem(iItemPID, out item))
            gatherCanEquipItemCardList(item, bCheckItemPiece, listCard, bIgnoreHaveItemOrNot);

        return listCard;
    }

    public List<PlayerCharInfo> GetCanEquipItemCardList(Info_Item.Master_Item item, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        List<PlayerCharInfo> listCard = new List<PlayerCharInfo>();

        gatherCanEquipItemCardList(item, bCheckItemPiece, listCard, bIgnoreHaveItemOrNot);

        return listCard;
    }

    // bCheckItemPiece가 Set된 경우, lstCardPID[out]에 'Item 조각을 장착할 수 있는 카드 List'가 추가될 수 있음.
    bool gatherCanEquipItemCardList(Info_Item.Master_Item item, bool bCheckItemPiece, List<PlayerCharInfo> lstCardPID, bool bIgnoreHaveItemOrNot)
    {
        // With lstCardPID null, the scan stops at the first card that can equip the item. With a
        // list, every matching card is appended and the scan runs to the end. Items whose type is
        // not an equip type return false without looking at any card.
        bool bAnyCardCanEquipItem = false;
        bool bGoNext = true;

        // 이 Item을 장착할 수 있는 Card가 하나라도 있는 지 여부.
        if (item.CheckItemTypeIsSortOfEquip())
        {
            var itEnum = _dicMyCard.GetEnumerator();
            while (itEnum.MoveNext() && bGoNext)
            {
                PlayerMyCharInfo card = itEnum.Current.Value;

                if (card.CheckCanEquipItem(item, bCheckItemPiece, bIgnoreHaveItemOrNot))
                {
                    bAnyCardCanEquipItem = true;
                    if (lstCardPID == null)
                    {
                        // bAnyCardCanEquipItem이면 충분함.
                        bGoNext = false;
                    }
                    else
                        lstCardPID.Add(card);
                }
            }
        }

        return bAnyCardCanEquipItem;
    }

    //---------------------------------------------------------------
    public bool CheckEXPPotionUsable()
    {
        // Each card below the max experience and with a UID overwrites bUsable with the same item
        // check, which does not depend on the card. The result is therefore true only when at
        // least one such card exists and an experience item is held.
        bool bUsable = false;

        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo card = itEnum.Current.Value;

            // 만렙이 아니고 경험치포션이 있다!
            bool bAbleToLvUp = (card.nCard_UID > 0 &&
                                card.iExp < MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp()
                               );
            if (bAbleToLvUp)
            {
                var expItem = MonoSingleton<Info_Manager>.instance.Item.GetHaveItem_Terms( item =>
                    item.CheckItemType( Info_Item.EITEM_TYPE.CHAR_EXP, 0 ) );
                bool bExpItemExist = (expItem != null && expItem.PID != 0);
                bUsable = bExpItemExist;
            }
        }

        return bUsable;
    }
    //---------------------------------------------------------------
    public bool CheckUnitEquipItemAlarm( out bool bEnableEquipAniCard )
    {
        // bEnableEquipAniCard is passed by ref to every card checked, so any card up to the one
        // that ends the loop can set it.
        bool bEnableEquip = false;
        bEnableEquipAniCard = false;

        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo card = itEnum.Current.Value;
            bool bEnableEquipCard = card.CheckEnableEquipItemOrEnhance( ref bEnableEquipAniCard);
            // Because of short-circuiting, CheckEvolutionEnable runs only for cards that can't
            // equip or enhance. The first card passing either check ends the scan.
            bool bEnableEvolveCard = bEnableEquipCard || card.CheckEvolutionEnable();

            if (bEnableEquipCard || bEnableEvolveCard)
            {
                bEnableEquip = true;
                break;
            }
        }

        return bEnableEquip;
    }
    //---------------------------------------------------------------
    public void ValidateArtifactSlotEquipStates()
    {
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo card = itEnum.Current.Value;
            card.ValidateArtifactSlotEquipStates();
        }
    }
    //---------------------------------------------------------------
    public void OnHaveItemFirstAdded(int iAddedItemPID)
    {
        // Item-added events are forwarded to every owned card; each card decides what to update.
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo card = itEnum.Current.Value;
            card.OnHaveItemFirstAdded(iAddedItemPID);
        }
    }
    //---------------------------------------------------------------
    public void OnHaveItemQtyChanged(int itemPID)
    {
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo card = itEnum.Current.Value;
            card.OnHaveItemQtyChanged(itemPID);
        }
    }
    //---------------------------------------------------------------
    public void OnHaveItemRemoved(int iRemovedItemPID)
    {
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo card = itEnum.Current.Value;
            card.OnHaveItemRemoved(iRemovedItemPID);
        }
    }

    //---------------------------------------------------------------
    public List<PlayerMyCharInfo> GetMyCardList()
    {
        // Returns a new list on each call, so callers may filter or sort it without touching the
        // dictionary. Order follows dictionary enumeration.
        return _dicMyCard.Values.ToList();
    }
    public List<PlayerMyCharInfo> FindCard_All(System.Predicate<PlayerMyCharInfo> matchCond)
    {
        var list = GetMyCardList();
        // Filters a fresh copy, so the predicate sees cards in dictionary order.
        return list.FindAll(matchCond);
    }

    public bool TryGetMyCard(int iCard_PID, out PlayerMyCharInfo info)
    {
        return _dicMyCard.TryGetValue( iCard_PID, out info );
    }

    public PlayerMyCharInfo TryGetMyCardByUID(long nUID)
    {
        PlayerMyCharInfo card = null;

        // Linear scan, since the dictionary is keyed by PID rather than UID. The first match wins,
        // and the result is null when none matches.
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo myCard = itEnum.Current.Value;
            if (myCard.nCard_UID == nUID)
            {
                card = myCard;
                break;
            }
        }

        return card;
    }

    /// <summary>
    /// When the PID is not owned and bAllowNullReturn is false, a fresh PlayerMyCharInfo built from
    /// the PID is returned. It is not added to the dictionary, so changes made to it are not kept.
    /// </summary>
    public PlayerMyCharInfo GetMyCardByPID(int iPID, bool bAllowNullReturn = false)
    {
        PlayerMyCharInfo card;
        if (!TryGetMyCard( iPID, out card ))
        {
            if (card == null && !bAllowNullReturn)
                card = new PlayerMyCharInfo(iPID);
        }

        return card;
    }

    public PlayerMyCharInfo GetMyCardByUID(long nUID, bool bAllowNullReturn = false)
    {
        // Same fallback as GetMyCardByPID, but the placeholder is built with PID 0 because a UID
        // alone gives no PID.
        PlayerMyCharInfo card = TryGetMyCardByUID( nUID );
        if (card == null && !bAllowNullReturn)
            card = new PlayerMyCharInfo(0);

        return card;
    }

    public long GetMyCardPIDtoUID(int iPID)
    {
        PlayerMyCharInfo card;
        // 0 signals a PID that is not owned.
        return TryGetMyCard( iPID, out card ) ? card.nCard_UID : 0;
    }

    public int GetMyCardUIDtoPID( long nUID )
    {
        PlayerMyCharInfo card = TryGetMyCardByUID( nUID );
        return card == null ? 0 : card.iPID;
    }

    public bool IsHaveCard(int iPID)
    {
        return _dicMyCard.ContainsKey(iPID);
    }

    //---------------------------------------------------------------
    // 주의! 소울 오브 마나는 Def.EDECKSLOT_TYPE.Item으로 들어감!!
    public void FillAsDeckCard(ref List<Info_Deck.CDeckCard> lstDeckCard)
    {
        // Summoner cards are left out. The list is appended to, not cleared, so its earlier
        // contents stay.
        var itEnum = _dicMyCard.GetEnumerator();
        while (itEnum.MoveNext())
        {
            PlayerMyCharInfo myChar = itEnum.Current.Value;

            if (!Info_Char.IsSummonerPID(myChar.iCard_PID))
            {
                lstDeckCard.Add(new Info_Deck.CDeckCard(EDECKSLOT_TYPE.CARD, myChar.nCard_UID));
            }
        }
    }

    //---------------------------------------------------------------
    public List<PlayerMyCharInfo> GetSummonerCardList()
    {
        // The list comes from Info_Char rather than this dictionary and is sorted in place before
        // being returned.
        var cardList = MonoSingleton<Info_Manager>.instance.Char.GetMySummonerList();

        // 정렬(-> 카드 강화 상황에 따라 달라진다.)
        cardList.Sort(SRCardList_Order.SortMethod_Default);

        return cardList;
    }

    //---------------------------------------------------------------
    public int CheckAndGetValidSummonerPID(int pid)
    {
        // Only ownership is checked: an owned PID is returned as is even if it is not a summoner.
        // A PID of zero or less, or one not owned, falls back to the first summoner in dictionary
        // order, or to 0 when none is owned.
        PlayerMyCharInfo cSummoner = (pid > 0) ? GetMyCardByPID(pid, true) : null;
        if (cSummoner == null)
        {
            Debug.LogFormat("CheckAndGetValidSummonerPID({0}) is invalid SummonerPID!!", pid);

            pid = 0;
            var itEnum = _dicMyCard.GetEnumerator();
            while (itEnum.MoveNext())
            {
                PlayerMyCharInfo myCard = itEnum.Current.Value;
                if (Info_Char.IsSummonerPID(myCard.iCard_PID))
                {
                    Debug.LogFormat("----> Adjust SummonerPID ({0}) to ({1})", pid, myCard.iCard_PID);

                    pid = myCard.iCard_PID;
                    break;
                }
            }
        }

        return pid;
    }

    //---------------------------------------------------------------
    public void SetCardExp(long uid, int expNew)
    {
        // bAllowNullReturn is true, so an unknown UID is ignored instead of setting experience on
        // a throwaway placeholder.
        PlayerMyCharInfo card = GetMyCardByUID(uid, true);
        if (card != null)
            card.SetExp(expNew);
    }

    //---------------------------------------------------------------
    // 카드 레벨 정보 테이블 

    bool TryGetLevelDataByLevel( int iLevel, out LevelData data )
    {
        return _CardLevelMaster.TryGetLevelDataByLevel( iLevel, out data );
    }

    public LevelData TryGetLevelDataByExp( int iExp )
    {
        // iExp is passed by ref, so the table may change this local copy but never the caller's
        // value.
        LevelData data = _CardLevelMaster.TryGetLevelDataByExp( ref iExp, 80 );
        return data;
    }  

    public int GetLevel( int iExp )
    {
        LevelData data = TryGetLevelDataByExp(iExp);
        // Experience with no matching table row reads as level 1.
        return (data == null) ? 1 : data.Level;
    }

    public LevelData GetLevelInfo( int iLevel )
    {
        LevelData data;
        // A missing level returns a default LevelData rather than null, so callers need no null
        // check.
        if (!TryGetLevelDataByLevel( iLevel, out data ))
            data = new LevelData();

        return data;
    }

    public float GetNextLevel_ExpRatio( int iCurrExp )
    {
        float fRatio = _CardLevelMaster.GetExpRatio( iCurrExp );
        return fRatio;
    }

    //---------------------------------------------------------------
    // 튜토리얼에서만 쓴다.
    public Info_Deck.CDeck SetTutorialCardList()
    {
        List<Info_Deck.CDeckCard> listCard = new List<Info_Deck.CDeckCard>();
        Info_Deck.CDeck deck = new Info_Deck.CDeck();

        Info_Manager info = MonoSingleton<Info_Manager>.instance;

        List<Info_NavigationData.TutorialDeckData> listTutorialDeck;
        info.Navigation.LoadTutorialChar_Table( out listTutorialDeck );

        // One counter feeds both UID ranges: character cards get 10000 plus the counter and spells
        // 1000 plus the counter. A card, spell, card order therefore gives UIDs 10000, 1001 and
        // 10002. Slot types other than CARD and SPELL are skipped.
        int iTutoTick = 0;
        var itEnum = listTutorialDeck.GetEnumerator();
        while (itEnum.MoveNext())
        {
            Info_NavigationData.TutorialDeckData info_tutorial = itEnum.Current;

            switch (info_tutorial.mType)
            {
            case EDECKSLOT_TYPE.CARD:
                {
                    bool bSummoner = Info_Char.IsSummonerPID(info_tutorial.mPID);
                    long nCardUID = (10000 + iTutoTick++);
                    var card = PlayerCharInfo.CreateTutorialCard( nCardUID, info_tutorial, bSummoner );
                    if (card != null)
                    {
                        // Beginning mana is recorded for every created character card, summoner
                        // included, although the summoner goes to Info_Deck instead of the card
                        // list.
                        deck.ImportCharState(card.nCard_UID, info_tutorial.mBeginningMana);
                        if (bSummoner)
                        {
                            info.Deck.SetTutorialSummoner(card);
                        }
                        else
                        {
                            listCard.Add(new Info_Deck.CDeckCard(EDECKSLOT_TYPE.CARD, card));
                        }
                    }
                }
                break;
            case EDECKSLOT_TYPE.SPELL:
                {
                    // 스펠카드는 스펠 리스트에 들어간다!
                    long nCardUID = (1000 + iTutoTick++);
                    // Spell cards are created through Info_Spell, and the returned object goes
                    // into the list without a null check.
                    var spellCard = info.Spell.AddMySpellForTutorial(nCardUID, info_tutorial.mPID,
                                                                    info_tutorial.mEnhance,
                                                                    info_tutorial.mEvolution);

                    listCard.Add( new Info_Deck.CDeckCard( EDECKSLOT_TYPE.SPELL, spellCard ) );
                }
                break;
            }
        }

        //---------------------------------------------------------------
        deck.SetDeckData(listCard);

        return deck;
    }

    //---------------------------------------------------------------
    public int GetNeedSummonStoneQty( long _lCardUID )
    {
        // Returns -1 when the UID is not owned or the card is fully evolved. Otherwise it returns
        // the per-stage quantity; for example, stage 1 reads 20 from the evolution table.
        PlayerCharInfo charInfo = GetMyCardByUID(_lCardUID, true);
        if (charInfo == null)
            return -1;

        if (Def.ValCheck.IsFullEvolution(charInfo.byEvolution) == true)
            return -1;

        int needQty = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedQty(charInfo.byEvolution);
        return needQty;
    }

    //---------------------------------------------------------------
    public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates(int iPID, bool bReCheckState )
    {
        // bAllowNullReturn is false, so an unowned PID yields the placeholder card's states
        // instead of a null reference.
        PlayerMyCharInfo cPlayerCharInfo = GetMyCardByPID(iPID, false);
        return cPlayerCharInfo.GetEquipStates(bReCheckState);
    }

    //---------------------------------------------------------------
    public int NeedEvolutionGold(long nUID)
    {
        int nNeedGold = 0;
        PlayerMyCharInfo charInfo = GetMyCardByUID(nUID, true);
        if (charInfo != null)
        {
            // Stays 0 when the UID is not owned or the stage is past the cost table.
            nNeedGold = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedGold( charInfo.byEvolution );
        }
        return nNeedGold;
    }

    //---------------------------------------------------------------
    public void Recv_Rpy_Card_List(SRNet.Rpy_Card_List rpy)
    {
        // Entries are added on top of what is already held. A card that fails to build is skipped,
        // and a repeated PID replaces the earlier one.
        var itEnum = rpy.CardList.GetEnumerator();
        while (itEnum.MoveNext())
        {
            SRNet.SCard card = itEnum.Current;
            PlayerMyCharInfo myCardInfo = PlayerMyCharInfo.CreateMyChar(ref card);
            if (myCardInfo == null)
            {
                continue;
            }

            addMyCard(myCardInfo);
        }
    }
    //---------------------------------------------------------------
    // 추가장착으로 인한 성장 변경
    // LobbyCharListInfo 쪽에 CanSortUpdate의 처리에 주의!
    public void Recv_Rpy_Item_PutOn(SRNet.Rpy_Item_PutOn rpy, SRNet.NetManager_GS netMgrForSendLog)
    {
        // Only replies with byIsEquipSlot 0 are handled; all others are ignored.
        if (rpy.byIsEquipSlot == 0)
        {
            MonoSingleton<SRNet.LogWrite>.instance.SendLogMessage("아티팩트 장착 성공");

            PlayerMyCharInfo myCard = GetMyCardByUID(rpy.lEquip_UID, true);
            if (myCard != null)
            {
                myCard.Recv_Rpy_Item_PutOn(rpy.iSlotNum, rpy.sItem.iPID);
            }

            // The card-info UI is notified even when the UID is not owned locally.
            UI_Unit_CardInfo cardInfoUI = UI_Unit_CardInfo.GetUnitScript();
            cardInfoUI.Recv_Rpy_Item_PutOn(rpy.iSlotNum, rpy.sItem.iPID);
        }
    }
    //---------------------------------------------------------------
    public void Recv_Rpy_Item_PutOn_Auto(SRNet.Rpy_Item_PutOn_Auto rpy) // 아이템 일괄 장착시
    {
        PlayerMyCharInfo myCard;
        // The UI is refreshed only when the character is owned.
        if (!TryGetMyCard( rpy.iChar_PID, out myCard ))
            return;

        var listItemPID = myCard.Recv_Rpy_Item_PutOn_Auto(rpy);

        UI_Unit_CardInfo cardInfoUI = UI_Unit_CardInfo.GetUnitScript();
        cardInfoUI.Recv_Rpy_Item_PutOn_Auto( myCard.ArtifactSlot, listItemPID );
    }
    //---------------------------------------------------------------
    public void Recv_Rpy_Card_Enhance(SRNet.Rpy_Card_Enhance rpy) //enhance
    {
        // Enhance replies look the card up by PID, while most other replies here use the UID.
        PlayerMyCharInfo myChar = GetMyCardByPID(rpy.iCard_PID, true);
        if (myChar == null)
        {
            return;
        }

        myChar.Recv_Rpy_Card_Enhance(ref rpy, false);

        // 강화 정보 게시
        UI_Unit_CardInfo charInfoUI = UI_Unit_CardInfo.GetUnitScript();
        charInfoUI.Recv_Rpy_Card_Enhance();
    }

    //---------------------------------
    // 각 유닛별 성장 단계 변경 (각성)
    public void Recv_Rpy_Card_Evolution(SRNet.Rpy_Card_Evolution rpy)
    {
        // When the UID is not owned, the card is created through AddCard. The unit list is then
        // refreshed only if the UNIT panel is open, and the get-card popup shows the card with an
        // empty callback. An owned card just takes the new stage and refreshes card info.
        PlayerMyCharInfo myChar = GetMyCardByUID(rpy.lCard_UID, true);
        if (myChar == null)
        {
            /////////////////////////////////////////////////////////////////////
            // 이럴리가?
            // 보통 부화할때는 이쪽으로 들어온다.
            myChar = AddCard(rpy.lCard_UID, rpy.iCard_PID, rpy.byEvolution);

            if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.UNIT)
            {
                UI_Unit_CardList unitListUI = UI_Unit_CardList.GetScript();
                unitListUI.Recv_Rpy_Card_Evolution();
            }

            UI_GetCard_Popup popup = MonoSingleton<UI_PopupManager>.instance.Popup_GetCard;
            popup.Recv_Rpy_Card_Evolution(myChar, ()=> { } );
        }
        else
        {
            /////////////////////////////////////////////////////////////////////
            // 보통 이쪽으로 들어온다.

            myChar.Recv_Rpy_Card_Evolution(rpy.byEvolution, false);

            UI_Unit_CardInfo charInfoUI = UI_Unit_CardInfo.GetUnitScript();
            charInfoUI.Recv_Rpy_Card_Evolution();
        }
    }

    public void Recv_Rpy_Char_SkillUp(SRNet.Rpy_Char_SkillUp rpy)
    {
        // Replies for a UID that is not owned are dropped.
        PlayerMyCharInfo myChar = GetMyCardByUID(rpy.lCard_UID, true);
        if (myChar == null)
        {
            return;
        }

        myChar.Recv_Rpy_Char_SkillUp(rpy);
    }

    public void Recv_Rpy_Artifact_Enhance(SRNet.Rpy_Artifact_Enhance rpy)
    {
        // Replies for a UID that is not owned are dropped without touching any UI.
        PlayerMyCharInfo player = GetMyCardByUID(rpy.lCard_UID, true);
        if (player == null)
        {
            return;
        }

        player.Recv_Rpy_Artifact_Enhance( rpy.iTarget_SlotNum, rpy.iTarget_EnhancePoint);
    }


}

//***************************************************************
public class Info_Card_Reference : InfoType
{
    //---------------------------------
    [System.Serializable]
    public class Enhance_Source
    {
        /// <summary>
        /// Recipe item PIDs, one per slot; the constructor sizes the array to six.
        /// </summary>
        private readonly int[] ItemPIDs;

        //---------------------------------------------------------
        public Enhance_Source()
        {
            ItemPIDs = new int[6];
        }

        public int Length
        {
            get
            {
                return ItemPIDs == null ? 0 : ItemPIDs.Length;
            }
        }

        public int this[int index]
        {
            get
            {
                // Indexes at or past the end read as 0 instead of throwing.
                return ItemPIDs == null || index >= ItemPIDs.Length ? 0 : ItemPIDs[index];
            }
        }

        //---------------------------------------------------------
        public void FillRecipeItemAll(ref List<int> lstItemRecipe)
        {
            // Appends every slot in order, zero entries included, to the caller's list.
            if (ItemPIDs == null)
                return;

            int nCount = this.Length;
            for (int i=0; i < nCount; i++)
            {
                lstItemRecipe.Add(ItemPIDs[i]);
            }
        }

        //---------------------------------------------------------
        public int GetRecipeItemSlotIndex(int pid)
        {
            // Returns the first slot holding the PID, or -1 when no slot does.
            int iEquipSlotIndex = -1;

            if (ItemPIDs != null)
            {
                int nCount = this.Length;
                for (int i=0; i < nCount; i++)
                {
                    int iItem = ItemPIDs[i];
                    if (pid == iItem)
                    {
                        iEquipSlotIndex = i;
                        break;
                    }
                }
            }

            return iEquipSlotIndex;
        }

        //---------------------------------------------------------
        public bool IsArtifactSlotItemPiece(int pid)
        {
            bool bSlotItemPiece = false;

            Info_Item info_Item = MonoSingleton<Info_Manager>.instance.Item;

            int nCount = this.Length;
            for (int i=0; i < nCount; i++)
            {
                // Only slots holding zero or less are passed to CheckItemPiece together with pid;
                // the first slot it accepts ends the search.
                if (ItemPIDs[i] <= 0)
                {
                    if (info_Item.CheckItemPiece(pid, ItemPIDs[i]))
                    {
                        bSlotItemPiece = true;
                        break;
                    }
                }
            }

            return bSlotItemPiece;
        }
    }

    //---------------------------------
    [System.Serializable]
    public class Master_Enhance_Recipe
    {
        /// <summary>
        /// One Enhance_Source per enhance level, indexed by level. The constructor leaves it unset,
        /// so its contents come from the loaded table.
        /// </summary>
        public readonly Enhance_Source[] Source_Items;

        public Master_Enhance_Recipe()
        {            
        }

        public Enhance_Source this [int index]
        {
            get
            {
                // Returns null rather than throwing for indexes past the last level.
                return Source_Items == null || index >= Source_Items.Length ? null : Source_Items[index];
            }
        }

        //---------------------------------------------------------
        public void FillRecipeItemAll(byte byEnhanceLevel, ref List<int> lstItemRecipe)
        {
            // Collects the slots of every level below byEnhanceLevel, capped at the table length.
            // For example, level 3 appends the slots of Source_Items[0], [1] and [2].
            int nLen = Mathf.Min(byEnhanceLevel, Source_Items.Length);
            for (int i=0; i < nLen; ++i)
            {
                Source_Items[i].FillRecipeItemAll(ref lstItemRecipe);
            }
        }
    }

    //--------------------------------------------------
    public class Master_Evolution_Qty
    {
        public readonly int Qty;
        public readonly int Gold;

        public Master_Evolution_Qty( int qty, int gold )
        {
            Qty    = qty;
            Gold   = gold;
        }
    }

    // 아티팩트 강화 테이블
    private const string c_EnhanceRecipeTable = @"Enhance_Recipe_Table";

    // Card   강화 레시피
    Dictionary<int, Master_Enhance_Recipe> Enhance_RecipeList = new Dictionary<int, Master_Enhance_Recipe>();

    // Card 각성시 사용하는 소울스톤 갯수 
    Master_Evolution_Qty[] Evolution_QtyList = new Master_Evolution_Qty[5];

    public Info_Card_Reference()
    {
    }

    public override void Data_Init()
    {
        // Both the recipe table and the evolution costs are rebuilt here, which is needed after
        // Data_Release nulls the cost table.
        Load_Enhance_Recipe_Table();
        SetEvolutionData();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll<int, Master_Enhance_Recipe>(ref Enhance_RecipeList);

        // After release this is null, so evolution lookups need Data_Init to run again first.
        Evolution_QtyList = null;
    }

    void Load_Enhance_Recipe_Table()
    {
        string path = c_EnhanceRecipeTable;
        // Replaces the whole dictionary with the deserialized table for this path.
        Enhance_RecipeList = LoadFile<Dictionary<int, Master_Enhance_Recipe>>(path);
    }

    // 각성시 사용하는 Item 갯수 및 골드 
    void SetEvolutionData()
    {
        // The index is the current evolution stage. For example, a card at stage 2 needs quantity
        // 50 and 120000 gold for its next step. Stages 5 and up fall outside the array and read as
        // 0.
        Evolution_QtyList      = new Master_Evolution_Qty[5];
        Evolution_QtyList[0]   = new Master_Evolution_Qty(10, 1000);
        Evolution_QtyList[1]   = new Master_Evolution_Qty(20, 35000);
        Evolution_QtyList[2]   = new Master_Evolution_Qty(50, 120000);
        Evolution_QtyList[3]   = new Master_Evolution_Qty(100, 300000);
        Evolution_QtyList[4]   = new Master_Evolution_Qty(150, 800000);
    }



    public bool TryGetEnhanceRecipe(int iRecipePID, out Master_Enhance_Recipe cRecipe)
    {
        return Enhance_RecipeList.TryGetValue(iRecipePID, out cRecipe);
    }

    public Enhance_Source GetCharEnhanceRecipe(int iRecipePID, byte byEnhanceLevel)
    {
        Enhance_Source cEnhance_Source = null;
        Master_Enhance_Recipe cRecipe;
        if (TryGetEnhanceRecipe(iRecipePID, out cRecipe))
        {
            // Returns null for an unknown recipe or for a level past the recipe's last entry.
            if (byEnhanceLevel < cRecipe.Source_Items.Length)
            {
                cEnhance_Source = cRecipe.Source_Items[byEnhanceLevel];
            }
        }
        return cEnhance_Source;
    }

    public List<int> Get_Artifact_Item_List(int iRecipePID, byte byEnhanceLevel)
    {
        List<int> lstRecipe = new List<int>();

        Master_Enhance_Recipe cRecipe;
        if (TryGetEnhanceRecipe(iRecipePID, out cRecipe))
        {
            cRecipe.FillRecipeItemAll(byEnhanceLevel, ref lstRecipe);
        }

        return lstRecipe;
    }

    //---------------------------------------------------------------
    // 캐릭터 레시피 아티팩트 장착 가능 여부 체크.
    // param - iCharPID  : 카드 PID
    //       - iRecipePID: 레시피 PID.
    //       - iItemPID  : 장착하려는 아티팩트 or Material PID.
    //       - lstEquipCharList : 장착 가능한 카드(& 그 Enhance 단계별) list.
    //
    // 따로 loop을 돌 필요는 없어서, iCharPID는 보낼 필요 없어 보이는데,
    //   GameSrv->아티팩트 강화 call에 필요한가보다.
    public void FillEquipEnableCharList(int iCharPID, int iRecipePID, int iItemPID, ref List<UI_Inventory_DetailInfo_Item.SEquip_Card> lstEquipCharList)
    {
        // Levels 0 to 8 are scanned, and at most one entry is added per level where iItemPID fills
        // a slot. Recipe levels beyond 8 are never looked at.
        for (byte byEnhanceLevel=0; byEnhanceLevel < 9; byEnhanceLevel++)
        {
            Enhance_Source artifactRecipe = GetCharEnhanceRecipe(iRecipePID, byEnhanceLevel);
            if (artifactRecipe != null)
            {
                for (int j = 0; j < artifactRecipe.Length; j++)
                {
                    if (artifactRecipe[j] == iItemPID)
                    {
                        lstEquipCharList.Add(new UI_Inventory_DetailInfo_Item.SEquip_Card() { byEnhance = byEnhanceLevel, iPID = iCharPID });
                        break;
                    }
                }
            }
        }
    }

    //---------------------------------------------------------------
    public int GetEvolutionRecipeQty(byte byEvolution)
    {
        int iEvolStack = 0;
        // Sums the per-stage quantities below byEvolution; for example, 3 gives 10 + 20 + 50 = 80.
        for (byte byCurEvolution = 0; byCurEvolution < byEvolution; byCurEvolution++)
        {
            iEvolStack += GetEvolutionNeedQty(byCurEvolution);
        }

        return iEvolStack;
    }

    public int GetEvolutionNeedQty(byte byEvolution)
    {
        int iEvolution = byEvolution;
        // Stages past the table read as 0 rather than throwing.
        return iEvolution < Evolution_QtyList.Length ? Evolution_QtyList[iEvolution].Qty : 0;
    }

    public int GetEvolutionNeedGold(byte byEvolution)
    {
        int iEvolution = byEvolution;
        return iEvolution < Evolution_QtyList.Length ? Evolution_QtyList[iEvolution].Gold : 0;
    }

}
//================================================================
