/*
 * Keeps a summoner's deck as a list of sDeckInfo entries, each a card or a spell slot with its
 * cost and summon flags, and provides the shared bookkeeping used when a summoned card dies or is
 * reset. sDeckInfo is a struct, so every change is made on a copy that is then written back into
 * the list. The cost and summon hooks are abstract or empty virtual methods for subclasses to
 * fill. Summon_Card_Dead and Summon_Card_Reset call DecSummonCard before touching the list.
 */
using UnityEngine;
using System.Collections.Generic;


public abstract class SummonInfo
{
    public struct sDeckInfo
    {
        public Def.EDECKSLOT_TYPE eDeckUseType;
        public int iPID;
        public int iCardSlotIndex;
        public bool bReSummon;
        public int iNeedCost;
        public int iSlotCost;       //슬롯에 박힌 보석에 의한 추가 소비값
        public int iLevel;
        public byte byEvolution;
        public byte byEnhance;

        public bool bUseFlag;       //SummonPattern.DEFAULT일 경우 소환하면 True로 관리
        public bool bSummonFlag;    //SummonPattern.ALL_SUMMON경우 전투 시작 시 한번만 다 소환하기 위한 관리 플레그

        /// <summary>
        /// Both flags start false on every init path. Total cost is base cost plus slot cost: a
        /// base of 5 with slotCost 2 gives iNeedCost 7, or 3 when Check_ChaosTowerMode makes the
        /// base 1, while iSlotCost keeps the 2 on its own.
        /// </summary>
        private void initValues(
            Def.EDECKSLOT_TYPE type, int pid, int idxSlot,
            int useCost, int slotCost,
            int level = 0, byte evol = 0, byte enh = 0,
            bool resummon = false)
        {
            eDeckUseType = type;
            iPID = pid;
            bUseFlag = false;
            bSummonFlag = false;
            bReSummon = resummon;
            iCardSlotIndex = idxSlot;
            // 키메라 패왕모드일 경우 무조건 1코스트
            if (MonoSingleton<Info_Manager>.instance.Map.Check_ChaosTowerMode())
            {
                iNeedCost = 1;
            }
            else
            {
                iNeedCost = useCost;
            }
            iNeedCost += slotCost;
            iSlotCost = slotCost;
            iLevel = level;
            byEvolution = evol;
            byEnhance = enh;
        }

        public void InitAsCard(PlayerCharInfo card, int idxDeckSlot, int slotCost)
        {
            initValues(Def.EDECKSLOT_TYPE.CARD, card.iCard_PID, idxDeckSlot,
                card.charMasterRef.Cost, slotCost, card.iLevel, card.byEvolution, card.byEnhance, false);
        }
        
        public void InitAsCard(Info_Map.Master_StageMonster stageMob, 
            Info_Summon_Deck.Master_SummonDeck.SummonDeck deckSlot, int idxDeckSlot, int slotCost)
        {
            int cost = MonoSingleton<Info_Manager>.instance.Char.Get_SummonCost(deckSlot.iPID);
			//All_Summon_Char와 reSummon관련 옵션이 같이 있을경우 모든 뽑지않아도 되는 특성인 reSummon옵션이 우선
            bool resummon = stageMob.SummonPattern == Info_Summon_Deck.ESUMMON_PATTERN.ALL_SUMMON ? true : stageMob.bReSummon;
            initValues(Def.EDECKSLOT_TYPE.CARD, deckSlot.iPID, idxDeckSlot,
                cost, slotCost, stageMob.iLevel, stageMob.byEvolution, stageMob.byEnhance, resummon);
        }

        public void InitAsSpell(PlayerSpellInfo spell, int idxSpellSlot, int slotCost)
        {
            initValues(Def.EDECKSLOT_TYPE.SPELL, spell.GetSkillPID(), idxSpellSlot,
                spell.iCost, slotCost);
        }

        public void InitAsSpell(int iSkillPID, int idxSpellSlot, int slotCost)
        {
            // A skill PID with no spell record keeps the base cost at 0, so only the slot cost is
            // needed.
            int iCost = 0;
            Info_Spell.Master_Spell spellInfo;
            if (MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfoBySkillPID(iSkillPID, out spellInfo))
            {
                iCost = spellInfo.iUseCost;
            }
            
            initValues(Def.EDECKSLOT_TYPE.SPELL, iSkillPID, idxSpellSlot,
                iCost, slotCost);
        }
    }

    protected List<sDeckInfo> _lstSummonDeckInfo = new List<sDeckInfo>();

    public abstract bool isPlayer { get; }

    public abstract void Add_SummonCost(int iAddCost);
    public abstract void Sub_SummonCost(int iSubCost);

    public virtual void Release()
    {
        Util.ListDeleteAll<sDeckInfo>(ref _lstSummonDeckInfo);
    }

    protected void Add_DeckInfo(sDeckInfo sInfo)
    {
        _lstSummonDeckInfo.Add(sInfo);
    }

    protected void Sub_DeckInfo(sDeckInfo sInfo)
    {
        // List.Remove compares structs by value and removes the first entry whose fields all
        // match, so the caller must pass an unchanged copy of a list entry.
        _lstSummonDeckInfo.Remove(sInfo);
    }

    public void Summon_Card_Dead(int iPID, int iSlotIndex)
    {
        // DecSummonCard runs first, whether or not a matching entry is found.
        DecSummonCard();

        int iCount = _lstSummonDeckInfo.Count;
        for (int i = 0; i < iCount; ++i)
        {
            // An entry matches only when both slot index and PID agree, and only the first match
            // is changed.
            if(_lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                if(_lstSummonDeckInfo[i].iPID == iPID)
                {
                    sDeckInfo sInfo = _lstSummonDeckInfo[i];
                    sInfo.bUseFlag = true;
                    sInfo.bSummonFlag = false;
                    // Without this write-back the change would stay on the local copy and the list
                    // would be unchanged.
                    _lstSummonDeckInfo[i] = sInfo;
                    break;
                }
            }
        }
    }

    public void Summon_Card_Reset(int iPID, int iSlotIndex, int iNeedCost)
    {
        DecSummonCard();

        int iCount = _lstSummonDeckInfo.Count;
        bool isSuccess = false;

        for (int i = 0; i < iCount; i++)
        {
            if(_lstSummonDeckInfo[i].iCardSlotIndex == iSlotIndex)
            {
                if(_lstSummonDeckInfo[i].iPID == iPID)
                {
                    sDeckInfo sInfo = _lstSummonDeckInfo[i];
                    sInfo.bUseFlag = true;
                    sInfo.bSummonFlag = false;
                    _lstSummonDeckInfo[i] = sInfo;
                    isSuccess = true;
                    break;
                }
            }
        }

        // With no match, a new card entry is appended with the given cost, no slot cost, level,
        // evolution and enhance left at zero, no resummon and both flags false.
        if(!isSuccess)
        {
            sDeckInfo sInfo;
            sInfo = new sDeckInfo();
            sInfo.eDeckUseType = Def.EDECKSLOT_TYPE.CARD;
            sInfo.bUseFlag = false;
            sInfo.bSummonFlag = false;
            sInfo.iPID = iPID;
            sInfo.iCardSlotIndex = iSlotIndex;
            sInfo.iNeedCost = iNeedCost;
            sInfo.iSlotCost = 0;
            _lstSummonDeckInfo.Add(sInfo);
        }
    }

    /// <summary>
    /// Resets only bUseFlag; bSummonFlag is left as it is.
    /// </summary>
    protected void Clear_CardUseFlag()
    {
        for(int i = 0; i < _lstSummonDeckInfo.Count; ++i)
        {
            sDeckInfo sInfo = _lstSummonDeckInfo[i];
            sInfo.bUseFlag = false;
            _lstSummonDeckInfo[i] = sInfo;
        }
    }

    public virtual void TimeCheck_Start()
    {

    }

    public virtual void Update_State()
    {

    }

    public virtual void Summon_Card(int iSlotIndex)
    {

    }

    public virtual void Use_Spell(ref sDeckInfo sInfo)
    {

    }

    protected virtual void Check_All_Summon_Condition()
    {

    }

    /// <summary>
    /// The base treats every pattern as cost-using.
    /// </summary>
    protected virtual bool Check_UseCostSummonPattern()
    {
        return true;
    }

    protected virtual bool Auto_UseCard(int iPID, int iSlotIndex, int iNeedCostIfUseCostSummonPattern)
    {
        return false;
    }

    public virtual bool Check_UseCard()
    {
        return false;
    }

    protected virtual void Auto_UseSpell(int iSkillPID)
    {
        
    }

    protected virtual void DecSummonCard()
    {

    }
}
