/*
 * Extends the character card with the player's own progress: experience, summon stone needs,
 * summon training experience and an artifact slot list that feeds the stat and battle power
 * calculation. Owned cards link themselves to their master record through LinkMyCardInfo; the
 * not-yet-owned form skips that link and keeps uid 0, which the equipment checks treat as not
 * owned. Stat work is lazy: recalcCharStat only zeroes the cached battle power, and the next
 * Calc_BattlePower_Card or GetCharStat recomputes through the artifact slots. The server reply
 * handlers update fields, reset that cache and, for evolution and enhance, prepare the level-up
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////
// Player Info for Char
public class PlayerMyCharInfo : PlayerCharInfo
{
    protected readonly PlayerSlotArtifactList _artifactSlotList;


    #region - creator -
    /// <summary>
    /// Uses the base fallback constructor, so the base hooks have already run while the artifact
    /// list was still null.
    /// </summary>
    public PlayerMyCharInfo(int pid =0) : base(pid)
    {
        iSummonTrainExp = 0;
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }

    PlayerMyCharInfo(Info_Char.Master_Char info, long uid, 
        int pid, byte evolution, byte enhance) : base(info, uid, pid, evolution, enhance)
    {
        charMasterRef.LinkMyCardInfo(this);
        iSummonTrainExp = 0;
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }

    PlayerMyCharInfo(Info_Char.Master_Char info, ref SRNet.SCard netCard) : base(info, ref netCard)
    {
        charMasterRef.LinkMyCardInfo(this);
        iSummonTrainExp = netCard.iSummonTrainExp;
        _artifactSlotList = new PlayerSlotArtifactList(this, ref netCard);
    }

    /// <summary>
    /// Represents a card the player does not own: uid 0, the master's first evolution, and no link
    /// back from the master record.
    /// </summary>
    PlayerMyCharInfo(Info_Char.Master_Char info) : base(info, 0, info.PID, info.byFirstEvolution, 0)
    {
        _artifactSlotList = new PlayerSlotArtifactList(this);
    }
    #endregion - creator -


    /// <summary>
    /// Holds the value last passed to onInitExp; after SetLevel, that is the level's start
    /// experience.
    /// </summary>
    public int iExp { get; private set; }
    public int iRecipePID { get { return charMasterRef.iRecipe_PID; } }
    public int iSummonStonePID { get { return charMasterRef.iSummonStone_PID; } }
    /// <summary>
    /// Refreshed by onSetEvolution from the current evolution value.
    /// </summary>
    public int iNeedSummonStoneQty { get; private set; }
    public int iSummonTrainExp { get; private set; }
    public PlayerSlotArtifactList ArtifactSlot { get { return _artifactSlotList; } }
    public Info_Card_Reference.Enhance_Source enhaceRecipe { get { return _artifactSlotList.Recipe; } }


    /// <summary>
    /// Returns null when the PID has no master record.
    /// </summary>
    public static PlayerMyCharInfo CreateMyChar(ref SRNet.SCard myCard)
    {
        PlayerMyCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(myCard.iChar_PID, out infoChar))
        {
            info = new PlayerMyCharInfo(infoChar, ref myCard);
        }

        return info;
    }


    public static PlayerMyCharInfo CreateMyCharNew(long uid, int pid, 
        byte evolution, byte enhance = 0)
    {
        PlayerMyCharInfo info = null;
        Info_Char.Master_Char infoChar;
        if (tryGetCharMaster(pid, out infoChar))
        {
            info = new PlayerMyCharInfo(infoChar, uid, pid, evolution, enhance);
        }

        return info;
    }

    public static PlayerMyCharInfo CreateMyCharNotYet(Info_Char.Master_Char info)
    {
        PlayerMyCharInfo myCard = new PlayerMyCharInfo(info);
        return myCard;
    }




    public void CutLinkMyCardInfo()
    {
        if (charMasterRef != null)
        {
            charMasterRef.CutLinkMyCardInfo();
        }
    }

    /// <summary>
    /// Example: SetLevel(5) sets iExp to level 5's StartExp, while level 1 or below gives 0. This
    /// also runs from the base constructors, so it touches only iExp.
    /// </summary>
    protected override void onInitLevel()
    {
        //레벨 정보를 갱신한다.
        if (1 < iLevel)
        {
            LevelData lvCurrInfo = MonoSingleton<Info_Manager>.instance.Card.GetLevelInfo(iLevel);
            onInitExp(lvCurrInfo.StartExp);
        }
        else
        {
            onInitExp(0);
        }
    }

    protected override void onInitExp(int exp)
    {
        iExp = exp;
    }

    /// <summary>
    /// The caps come from the current user's maximum character level and experience.
    /// </summary>
    public bool SetExp(int expNew)
    {
        var infoUser = MonoSingleton<Info_Manager>.instance.User;
        int iMaxCharLevel = infoUser.GetMaxCharLevel();
        int iMaxCharExp = infoUser.GetMaxCharExp();

        return applyExp(expNew, iMaxCharLevel, iMaxCharExp);
    }

    /// <summary>
    /// Returns false with no change once iExp has reached the cap. Example: iExp 950, cap 1000 and
    /// addExp 100 give 1050, so iExp becomes 1000 and the level is lowered to iMaxCharLevel if it
    /// is above it.
    /// </summary>
    public bool AddExp(int addExp, int iMaxCharLevel, int iMaxCharExp)
    {
        bool bLevelChanged = false;
        if (iExp < iMaxCharExp)
        {
            bLevelChanged = applyExp(iExp + addExp, iMaxCharLevel, iMaxCharExp);
        }

        return bLevelChanged;
    }

    /// <summary>
    /// Sets the level from the raw experience, then caps experience and level. Only a level change
    /// notifies the artifact slots and resets the stat cache; a gain within the same level returns
    /// false and leaves the cached battle power in place.
    /// </summary>
    private bool applyExp(int exp, int iMaxCharLevel, int iMaxCharExp)
    {
        bool bLevelChanged = false;
        int iLevelPrev = iLevel;

        initExp(exp);

        if (iExp > iMaxCharExp)
        {
            onInitExp(iMaxCharExp);
            adjustLevel(iMaxCharLevel);
        }

        if (iLevelPrev != iLevel)
        {
            if (_artifactSlotList != null)
            {
                _artifactSlotList.OnLevelUp(iLevel);
            }
            recalcCharStat();

            bLevelChanged = true;
        }

        return bLevelChanged;
    }

    /// <summary>
    /// While the base constructor runs, _artifactSlotList is still null, so at that point only the
    /// stone quantity is set.
    /// </summary>
    protected override void onSetEvolution()
    {
        iNeedSummonStoneQty = MonoSingleton<Info_Manager>.instance.Card_Reference.GetEvolutionNeedQty(byEvolution);

        if (_artifactSlotList != null)
        {
            _artifactSlotList.OnCharEvolution(byEvolution);
        }
    }

    /// <summary>
    /// Both lists are null while the base constructor runs, so the charMasterRef that is still null
    /// then is never passed on.
    /// </summary>
    protected override void onSetEnhance()
    {
        if (_skillSlotList != null)
        {
            _skillSlotList.OnCharEnhance(charMasterRef, byEnhance);
        }

        if (_artifactSlotList != null)
        {
            _artifactSlotList.OnCharEnhance(iLevel, byEnhance);
        }
    }

    public int GetEnhancePoint(int idxSlot)
    {
        return _artifactSlotList == null ? 0 : _artifactSlotList.GetValue(idxSlot);
    }

    /// <summary>
    /// A fully evolved card cannot evolve; otherwise the held count of this card's summon stone
    /// must reach iNeedSummonStoneQty.
    /// </summary>
    public override bool CheckEvolutionEnable()
    {
        if (Def.ValCheck.IsFullEvolution(byEvolution))
            return false;

        int haveStoneQty = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(iSummonStonePID);
        return haveStoneQty >= iNeedSummonStoneQty;
    }



    /// <summary>
    /// Zeroing the battle power makes the next Calc_BattlePower_Card call doCalcBattlePower; the
    /// stats object is created once and then reused.
    /// </summary>
    void recalcCharStat()
    {
        _iBattlePower = 0;

        if (_totalCharStat == null)
            _totalCharStat = new Info_Stat.CharStat_Result();
    }


    /// <summary>
    /// Validation runs recalcCharStat first; then the artifact slots fill _totalCharStat and return
    /// the power that is stored in the cache.
    /// </summary>
    protected override void doCalcBattlePower()
    {
        // 아티팩트 슬롯 중 PID != 0 인 경우
        //    Validate 처리를 한다.
        ValidateArtifactSlotEquipStates();

        // 장착 슬롯을 모두 검토하고 해당 슬롯의 Power를 합산한다.
        _iBattlePower = _artifactSlotList.GetCharStateAndBattlePower(this, ref _totalCharStat);
    }

    /// <summary>
    /// Each call refreshes the slot states and recomputes the stats, and through
    /// ValidateArtifactSlotEquipStates it also zeroes the cached battle power, so the next
    /// Calc_BattlePower_Card recomputes it.
    /// </summary>
    protected override bool validateTotalCharStat()
    {
        ValidateArtifactSlotEquipStates();
        _artifactSlotList.CalcCharTotalStatTo(this, ref _totalCharStat);

        return base.validateTotalCharStat();
    }



    /// <summary>
    /// Without an artifact list both outputs are cleared; otherwise the member stats are refreshed
    /// and then copied into totalStats.
    /// </summary>
    public void GetCharStatsForStatUI(ref Info_Stat.CharStat_Result totalStats, ref Info_Stat.CharStat_Result baseStats)
    {
        if (_artifactSlotList == null)
        {
            totalStats.Clear();
            baseStats.Clear();
            return;
        }

        _artifactSlotList.GetCharStatsForStatUI(this, ref _totalCharStat, ref baseStats);
        totalStats.CopyFrom(_totalCharStat);
    }

    /// <summary>
    /// With artifacts, the values come from the cached power and the member stats; without them, a
    /// separate calculator is built with no artifact list, leaving member state untouched.
    /// Mathf.RoundToInt rounds halves to the even number, so 2.5 gives 2.
    /// </summary>
    void GetChatSimpleStatsForUI(out int iBattlePower, out int iSTR, out int iAGI, out int iINT, bool bIncludeArtifactStat)
    {
        Info_Stat.CharStat_Result totalStats;
        if (bIncludeArtifactStat)
        {
            iBattlePower = Calc_BattlePower_Card();
            totalStats = _totalCharStat;
        }
        else
        {
            totalStats = new Info_Stat.CharStat_Result();
            Info_Stat.MyCharTotalStat_BattlePower batery
                = new Info_Stat.MyCharTotalStat_BattlePower(charMasterRef, byEvolution, byEnhance, null);
            iBattlePower = batery.GetTatalStatAndBattlePower(this, null, ref totalStats, null);
        }

        iSTR = Mathf.RoundToInt(totalStats[Info_Stat.ECHAR_STAT_TYPE.STR]);
        iAGI = Mathf.RoundToInt(totalStats[Info_Stat.ECHAR_STAT_TYPE.AGI]);
        iINT = Mathf.RoundToInt(totalStats[Info_Stat.ECHAR_STAT_TYPE.INT]);
    }


    #region - Equip Item -
    /// <summary>
    /// True only for an owned card at or above the item's required level. Slot states are refreshed
    /// first; an item found in the recipe is checked for EQUIP_ENABLE, either ignoring whether the
    /// item is held or requiring that it is.
    /// </summary>
    public bool CheckCanEquipItem(Info_Item.Master_Item item, bool bCheckItemPiece, bool bIgnoreHaveItemOrNot)
    {
        bool bCheck = false;
        // 장착 전제조건
        if (nUID > 0 && iLevel >= item.Require_Level)
        {
            _artifactSlotList.ValidateStates(iLevel, byEvolution, byEnhance);

            // 아티팩트 슬롯정보 획득
            if (enhaceRecipe != null)
            {
                int idxSlot = enhaceRecipe.GetRecipeItemSlotIndex(item.PID);
                if (0 <= idxSlot)
                {
                    if (bIgnoreHaveItemOrNot)
                    {
                        // 아이템 보유여부와 상관없이 장착 가능한지 조사
                        if (_artifactSlotList.CalcEquipStateHaveItemOrNot(idxSlot, item.PID, iLevel)
                                == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
                        {
                            bCheck = true;
                        }
                    }
                    else
                    {
                        // 보유하여 장착 가능한지 조사
                        if (_artifactSlotList.GetEquipState(idxSlot, iLevel, true) == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE)
                        {
                            bCheck = true;
                        }
                    }
                }
                else if (bCheckItemPiece)
                {
                    if (_artifactSlotList.GetEquipState(idxSlot, iLevel, true) == PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE)
                    {
                        bCheck = true;
                    }
                }
            }
        }

        return bCheck;
    }

    /// <summary>
    /// Unowned cards, with uid 0 or less, report UNKNOWN.
    /// </summary>
    public PlayerSlotArtifactInfo.EEQUIP_STATE GetEquipState(int idxSlot, bool bReCheckState)
    {
        // 방어 루틴
        if (nUID <= 0)
            return PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

        return _artifactSlotList.GetEquipState(idxSlot, iLevel, bReCheckState);
    }

    /// <summary>
    /// Slot states are refreshed only when asked; ownership is passed as nUID &gt; 0.
    /// </summary>
    public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates(bool bReCheckState)
    {
        if(bReCheckState)
            _artifactSlotList.ValidateStates(iLevel, byEvolution, byEnhance);

        return _artifactSlotList.GetEquipStates(nUID > 0, iLevel, bReCheckState);
    }

    /// <summary>
    /// The loop stops at the first slot that can be equipped or fused, counting the EQUIP_ON slots
    /// before it. The result is true in that case, or when at least six slots are on and byEnhance
    /// is not 8. bEnableEquipAniCard is only ever set, never cleared, so a caller can OR it across
    /// many cards.
    /// </summary>
    public override bool CheckEnableEquipItemOrEnhance(ref bool bEnableEquipAniCard)
    {
        bool bEnable = false;
        if (nUID > 0)
        {
            bool bLegendEnableRef = false;
            PlayerSlotArtifactInfo.EEQUIP_STATE[] states = GetEquipStates(true);

            // 장착완료/진화가능 상태 검사.
            int equipCount = 0;
            for (int i = 0; i < states.Length && !bLegendEnableRef; i++)
            {
                switch (states[i])
                {
                    case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
                        equipCount++;
                        break;

                    case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
                    case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
                        // 장착 가능하거나 아이템 조각 합성가능한 상태 검사
                        bLegendEnableRef = true;
                        break;
                }
            }
            bEnableEquipAniCard |= bLegendEnableRef;
            // 둘중 하나라도 조건 만족하면 활성화 
            bEnable = bLegendEnableRef || (equipCount >= 6) && (byEnhance != 8);
        }
        return bEnable;
    }

    /// <summary>
    /// Called before each stat or battle power calculation, because slot states depend on level,
    /// evolution and enhance; it also resets the stat cache.
    /// </summary>
    public void ValidateArtifactSlotEquipStates()
    {
        _artifactSlotList.ValidateStates(iLevel, byEvolution, byEnhance);
        recalcCharStat();
    }

    /// <summary>
    /// These methods forward inventory changes to the slots along with the current level.
    /// </summary>
    public void OnHaveItemFirstAdded(int iAddedItemPID)
    {
        _artifactSlotList.OnHaveItemFirstAdded(iLevel, iAddedItemPID);
    }

    public void OnHaveItemQtyChanged(int itemPID)
    {
        _artifactSlotList.OnHaveItemQtyChanged(iLevel, itemPID);
    }

    public void OnHaveItemRemoved(int iRemovedItemPID)
    {
        _artifactSlotList.OnHaveItemRemoved(iLevel, iRemovedItemPID);
    }
    #endregion - Equip Item -


    #region - Passive Skill -
    /// <summary>
    /// Resets the cache and recomputes the total stats at once; battle power stays zero until it is
    /// next read.
    /// </summary>
    public override void RecalcStatsIncludePassiveSkillStatOrNot()
    {
        recalcCharStat();
        validateTotalCharStat();
    }
    #endregion - Passive Skill -


    #region - Recv  -
    /// <summary>
    /// Stats are captured before the change so the popup can show the old values; the popup opens
    /// at once only when asked, and otherwise it is just prepared.
    /// </summary>
    public void Recv_Rpy_Card_Evolution(byte byEvolutionNew, bool bLevelUpPopupOpenDirectly)
    {
        int iBattlePower, iSTR, iAGI, iINT;
        GetChatSimpleStatsForUI(out iBattlePower, out iSTR, out iAGI, out iINT, true);

        SetEvolution(byEvolutionNew);
        recalcCharStat();

        var popup = MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp;
        popup.SetCardEvolutionInfo(this, iBattlePower, iSTR, iAGI, iINT);
        if (bLevelUpPopupOpenDirectly)
            popup.OpenCardEvolutionPopup();
    }

    /// <summary>
    /// Keeps the previous enhance level for the popup and passes along the items refunded in the
    /// reply.
    /// </summary>
    public void Recv_Rpy_Card_Enhance(ref SRNet.Rpy_Card_Enhance rpy, bool bLevelUpPopupOpenDirectly)
    {
        byte byEnhancePrev = byEnhance;

        int iBattlePower, iSTR, iAGI, iINT;
        GetChatSimpleStatsForUI(out iBattlePower, out iSTR, out iAGI, out iINT, true);

        SetEnhance(rpy.byEnhance);
        recalcCharStat();

        var popup = MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp;
        popup.SetCardEnhanceInfo(this, byEnhancePrev,
            iBattlePower, iSTR, iAGI, iINT, rpy.lstRefundItem);

        if (bLevelUpPopupOpenDirectly)
            popup.OpenCardEnhancePopup();
    }

    public void Recv_Rpy_Spell_Train(SRNet.Rpy_Spell_Train rpy)
    {
        iSummonTrainExp = rpy.iTrain_Exp;
    }

    /// <summary>
    /// Stats are reset even when there is no artifact list.
    /// </summary>
    public void Recv_Rpy_Item_PutOn(int idxSlot, int itemPID)
    {
        if (_artifactSlotList != null)
        {
            _artifactSlotList.SetSlot(idxSlot, itemPID, 0);
        }
        recalcCharStat();
    }

    /// <summary>
    /// Without an artifact list, an empty list is returned and the stats are left alone; otherwise
    /// the slot list reports which slot indexes were filled.
    /// </summary>
    public List<int> Recv_Rpy_Item_PutOn_Auto(SRNet.Rpy_Item_PutOn_Auto rpy)
    {
        List<int> lstEquipSlotIdx = null;
        if (_artifactSlotList != null)
        {
            lstEquipSlotIdx = _artifactSlotList.Recv_Rpy_Item_PutOn_Auto(rpy);
        }
        else
        {
            return new List<int>();
        }

        recalcCharStat();
        return lstEquipSlotIdx;
    }

    public void Recv_Rpy_Artifact_Enhance(int idxSlot, int iEnhancePoint)
    {
        if (_artifactSlotList != null)
        {
            _artifactSlotList.Recv_Rpy_Artifact_Enhance(idxSlot, iEnhancePoint);
        }
        recalcCharStat();
    }

    // 스킬 강화
    public void Recv_Rpy_Char_SkillUp(SRNet.Rpy_Char_SkillUp rpy)
    {
        // The slot index and the new skill level come from the reply; the stat cache is reset
        // afterwards.
        SetSkillLevel(rpy.bySkillSlot, rpy.iSkill_Level);
        recalcCharStat();
    }
    #endregion - Recv -
}
