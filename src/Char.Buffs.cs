/*
 * Keeps a character's buff state and the effect instances that show it. Visual effects live in two
 * arrays: _baseEffects, indexed by E_BASE_EFFECT, and Debuff_State_Object, indexed by state type
 * minus one. Buff values live in the RealTimeBuff slots that LoadBuff creates in Buff_Data, and
 * LoadBuff must run before any buff is set or scanned. SetBuff picks a slot for an incoming table
 * buff: it refreshes, stacks, takes a free slot or evicts slot 0, then hands off to SetBuffInfo.
 * SetBuffInfo runs a chain of rejection checks, scales the table values into the slot and
 * activates it. It then rolls whether the state type takes hold, which updates the shared
 * bBuffType flags, debuff effects, animation state and icons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Define;
using Midnight.FX;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    public void BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT eType)
    {
        // Dead characters get no base effect at all.
        if (IsDead())
        {
            return;
        }

        GameObject gameObject = cachingGO;
        // An inactive character only logs a warning here and still continues, unlike
        // DebuffEffect_SetActive, which returns null in the same case.
        if (!gameObject.activeInHierarchy || !gameObject.activeSelf)
        {
            Debug.LogWarning((object)$"Do Not Call BaseEffect_SetActive({eType}) at InactiveState of Char!!");
        }

        int num = (int)eType;
        CharEffectInstPlayOnce charEffectInstPlayOnce = _baseEffects[num];
        // An existing instance is reused if its Replay succeeds. If the slot is empty or Replay
        // returns false, a new instance is fetched from CharEffectInstMgr and stored in the same
        // slot.
        if (charEffectInstPlayOnce == null || !charEffectInstPlayOnce.Replay())
        {
            _baseEffects[num] = CharEffectInstMgr.UseEffect_Base(eType, this);
        }
    }

    public void BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT eType)
    {
        if (_baseEffects == null)
        {
            return;
        }

        int num = (int)eType;
        // This compares through UnityEngine.Object, so a destroyed instance counts as null and the
        // slot is left as it is.
        if ((UnityEngine.Object)_baseEffects[num] == (UnityEngine.Object)null) {
            return;
        }

        CharEffectInstPlayOnce charEffectInstPlayOnce = _baseEffects[num];
        if (charEffectInstPlayOnce != null)
        {
            charEffectInstPlayOnce.ForceStop();
            _baseEffects[num] = null;
        }
    }

    /// <summary>
    /// Stops every non-null base effect instance and empties its slot. The checks use a plain C#
    /// null test rather than the Unity one used in BaseEffect_SetDeactive.
    /// </summary>
    public void BaseEffect_SetDeactiveAll()
    {
        int i = 0;
        for (int length = _baseEffects.Length; i < length; i++)
        {
            CharEffectInstPlayOnce charEffectInstPlayOnce = _baseEffects[i];
            if (charEffectInstPlayOnce != null)
            {
                charEffectInstPlayOnce.ForceStop();
                _baseEffects[i] = null;
            }
        }
    }

    /// <summary>
    /// Returns the debuff effect shown for a state type, or null when the buff hides its effect
    /// text or the character is inactive.
    /// </summary>
    private CharEffectInst DebuffEffect_SetActive(Info_Skill.eSTATE_TYPE eType, Info_Skill.Master_SkillBuff skillBuff)
    {
        if (skillBuff.bHideBuffEffectText)
        {
            return null;
        }

        GameObject gameObject = cachingGO;
        if (!gameObject.activeInHierarchy || !gameObject.activeSelf)
        {
            Debug.LogWarning((object)"Do Not Call DebuffEffect_SetActive() at InactiveState of Char!!");
            return null;
        }

        // Slots are numbered from state type 1, so for example state value 3 maps to slot 2. The
        // next block reuses a cached instance by reactivating its GameObject, or asks the manager
        // for one and caches it.
        int num = (int)eType - 1;
        CharEffectInst charEffectInst = Debuff_State_Object[num];
        if ((UnityEngine.Object)charEffectInst == (UnityEngine.Object)null)
        {
            charEffectInst = CharEffectInstMgr.UseEffect_Debuff(eType, this);
            Debuff_State_Object[num] = charEffectInst;
        }
        else
        {
            charEffectInst.cachingGO.SetActive(true);
        }

        return charEffectInst;
    }

    private void DebuffEffect_SetDeactive(Info_Skill.eSTATE_TYPE eType)
    {
        // Applies the same state-minus-one mapping as DebuffEffect_SetActive before releasing the
        // slot.
        int num = (int)eType - 1;
        DebuffEffect_SetDeactive(eType, num);
    }

    private void DebuffEffect_SetDeactive(Info_Skill.eSTATE_TYPE eType, int idxDebuff)
    {
        // An array that was never allocated, or an index past its end, is a no-op.
        if (Debuff_State_Object == null || idxDebuff >= Debuff_State_Object.Length)
        {
            return;
        }

        CharEffectInst charEffectInst = Debuff_State_Object[idxDebuff];
        if ((UnityEngine.Object)charEffectInst != (UnityEngine.Object)null)
        {
            // The instance goes back to the manager under its state type and the slot is emptied,
            // so the next activation fetches a fresh one.
            CharEffectInstMgr.UnuseEffect_Debuff(eType, charEffectInst);
            Debuff_State_Object[idxDebuff] = null;
        }
    }

    private void DebuffEffect_SetDeactiveAll()
    {
        if (Debuff_State_Object == null)
        {
            return;
        }

        int i = 0;
        for (int num = Debuff_State_Object.Length; i < num; i++)
        {
            CharEffectInst charEffectInst = Debuff_State_Object[i];
            if ((UnityEngine.Object)charEffectInst != (UnityEngine.Object)null)
            {
                // Slot i maps back to state type i + 1, the inverse of the index used when the
                // effect was acquired.
                CharEffectInstMgr.UnuseEffect_Debuff((Info_Skill.eSTATE_TYPE)(i + 1), charEffectInst);
                Debuff_State_Object[i] = null;
            }
        }
    }

    /// <summary>
    /// Stops the base effects and hands every debuff effect back to CharEffectInstMgr, in that
    /// order.
    /// </summary>
    public void ReturnReusableEffectAll()
    {
        BaseEffect_SetDeactiveAll();
        DebuffEffect_SetDeactiveAll();
    }

    /// <summary>
    /// Builds MAX_BUFF buff slots. Each one is a GameObject parented under Skill_Object and carries
    /// a RealTimeBuff. Slots start inactive, and the rest of this code reads an inactive GameObject
    /// as a free slot.
    /// </summary>
    protected void LoadBuff()
    {
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < MAX_BUFF; i++)
        {
            // The name combines the character's GameObject name with the slot number, so a
            // character named "Hero" gets "Hero_Buff0", "Hero_Buff1" and so on.
            stringBuilder.AppendFormat("{0}_Buff{1}", cachingGO.name, i);
            GameObject gameObject = new GameObject(stringBuilder.ToString());
            gameObject.transform.parent = Skill_Object.transform;
            Buff_Data[i] = gameObject.AddComponent<RealTimeBuff>();
            gameObject.SetActive(false);
            // Clears the shared builder so that the next name does not append to this one.
            stringBuilder.Remove(0, stringBuilder.Length);
        }

        // Holds one active-state flag per buff type index from 0 to 40; SetBuffInfo raises the
        // flag for a state that takes hold.
        bBuffType = new bool[41];
        ClearBuffTypeFlags();
    }

    /// <summary>
    /// Returns true when any active slot among indices 9 down to 0 holds a buff whose
    /// iBuffDontControlState is 1.
    /// </summary>
    public bool IsDontControlState()
    {
        RealTimeBuff realTimeBuff = null;
        for (int num = 9; num >= 0; num--)
        {
            realTimeBuff = Buff_Data[num];
            if ((UnityEngine.Object)realTimeBuff != (UnityEngine.Object)null && realTimeBuff.cachingGO.activeSelf &&
                realTimeBuff != null && realTimeBuff.iBuffDontControlState == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Chooses a slot for a table buff by scanning from slot 9 down to slot 0, then fills it
    /// through SetBuffInfo.
    /// </summary>
    public void SetBuff(int iSkillLevel, int iLearnSkillLevel, Char goMyChar, Info_Skill.Master_SkillBuff skilldata,
        int iskillnum, Skill_Base skillBase = null)
    {
        if (!cachingGO.activeSelf) {
            return;
        }

        // num counts the active slots already holding this buff number that the scan has passed.
        // It is compared against iBuff_Max_Overlap_Count to cap stacking.
        int num = 0;
        for (int num2 = 9; num2 >= 0; num2--)
        {
            RealTimeBuff realTimeBuff = Buff_Data[num2];
            // A non-stacking buff (iBuff_Overlap 0) that is already active is refreshed in place
            // with ResetBuff instead of taking a new slot. If the skill has an ability PID, the
            // ability effect plays from the earlier caster, and ability text is added unless
            // hidden.
            if (realTimeBuff.iBuffNum == skilldata.nBuffNum && skilldata.iBuff_Overlap == 0 &&
                Buff_Data[num2].cachingGO.activeSelf)
            {
                ResetBuff(num2);
                Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iskillnum, false);
                if (skillData.iAbilitySkillPID > 0)
                {
                    if (skillData.bAbilityEffectShow)
                    {
                        MonoSingleton<AbilityEffectManager>.instance.PlayAbilityEffect(realTimeBuff.castChar, this,
                            skillData.iAbilitySkillPID);
                    }

                    if (!skilldata.bHideBuffEffectText)
                    {
                        Add_AbilityText(ref skillData);
                    }
                }

                break;
            }

            // For a stacking buff each active copy raises the count. For example, with a maximum
            // of 2, two active copies in slots 9 and 8 make the scan stop at slot 7 without adding
            // a third.
            if (realTimeBuff.iBuffNum == skilldata.nBuffNum && Buff_Data[num2].cachingGO.activeSelf)
            {
                num++;
            }
            else
            {
                if (num >= skilldata.iBuff_Max_Overlap_Count)
                {
                    break;
                }

                // The first free slot below the existing copies receives the buff.
                if (!Buff_Data[num2].cachingGO.activeSelf)
                {
                    SetBuffInfo(iSkillLevel, iLearnSkillLevel, goMyChar, skilldata, num2, iskillnum, skillBase);
                    break;
                }

                // When the scan reaches slot 0 and it is still occupied by another buff, that buff
                // is ended and its slot reused. Active slots holding other buffs above slot 0 are
                // passed over.
                if (num2 == 0)
                {
                    EndBuff(0);
                    SetBuffInfo(iSkillLevel, iLearnSkillLevel, goMyChar, skilldata, num2, iskillnum, skillBase);
                    break;
                }
            }
        }

        // The sprite scale change runs after the loop whichever branch was taken, including when
        // no slot was filled.
        if (skilldata.fChangeSpriteScale > 0f)
        {
            SetSpriteScaleTime(skilldata.fChangeSpriteScale);
        }
    }

    /// <summary>
    /// Returns false only when this character is a summoner and the state-abnormal table marks this
    /// buff type as summonerImmune. A type missing from the table counts as not immune.
    /// </summary>
    private bool IsSummonorApplyNotMoveDebuff(int buffType)
    {
        bool flag = true;
        // The summoner check is skipped entirely for the undead raid boss whose main pattern has
        // no immunity, and for the heavenly island boss.
        if (isAkaUndeadBoss && MonoSingleton<RaidManager>.instance.mainPattern.eRaidBossImmune == Char.IMMUNE_TYPE.NONE)
        {
            flag = false;
        }

        if (isHeavenlyIslandBoss)
        {
            flag = false;
        }

        if (flag)
        {
            bool flag2 = false;
            if (MonoSingleton<Info_Manager>.instance.Skill.TryGetStateAbnormal(buffType, out var item))
            {
                flag2 = item.summonerImmune;
            }

            if (IsCharObjTypeSummoner() && flag2)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Fills slot index with the table buff after a chain of rejection checks; each early return
    /// leaves the slot untouched and inactive.
    /// </summary>
    public void SetBuffInfo(int iSkillLevel, int iLearnSkillLevel, Char goCastMyChar,
        Info_Skill.Master_SkillBuff skilldata, int index, int iSkillPID, Skill_Base skillBase)
    {
        if (!cachingGO.activeSelf)
        {
            return;
        }

        if (!bMainLoopIn)
        {
            return;
        }

        // For the undead raid boss, buff type 12 only stores the knockback index and runs
        // deleEndBezierProcess when that index is positive; no slot is filled.
        if (isAkaUndeadBoss && skilldata.iBuffType == 12)
        {
            iKnockBackIndex = skilldata.iKnockBack_Index;
            if (iKnockBackIndex > 0)
            {
                deleEndBezierProcess();
            }

            return;
        }

        // While the type flag at index 35 is raised, every incoming entry is refused.
        if (bBuffType[35])
        {
            return;
        }

        // While the type flag at index 7 is raised, only entries that are buffs and not debuff
        // skills get through.
        if (bBuffType[7])
        {
            if (skilldata.IsDebuffSkill() || !skilldata.bBuff)
            {
                return;
            }
        }

        // Debuffs are ignored while this character is CharManager's pauseSkillCaster.
        if (!skilldata.bBuff && (UnityEngine.Object)MonoSingleton<CharManager>.instance.pauseSkillCaster ==
            (UnityEngine.Object)this)
        {
            return;
        }

        // In arena and friend match modes, debuffs are ignored while the battle cry animation
        // plays or the battle cry state is at its start.
        if (!skilldata.bBuff && (MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.ARENA) ||
                                 MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE
                                     .FRIEND_MATCH)) && (IsBattleCryAnimation() || (StateString ==
                                     STATE_TYPE.BattleCry && StateSubType == STATE_TYPE_SUB.Start)))
        {
            return;
        }

        if (!IsSummonorApplyNotMoveDebuff(skilldata.iBuffType))
        {
            return;
        }

        // Each immunity kind rejects the entry and shows the miss text instead. CROWD_CONTROL
        // rejects table crowd-control types, INDEX rejects the up to three listed type indices
        // (zero entries are skipped), and DEBUFF rejects anything that is not a buff.
        if (immuneType == IMMUNE_TYPE.CROWD_CONTROL)
        {
            if (MonoSingleton<Info_Manager>.instance.Skill.IsCrowdControllSkillByTable(skilldata.iBuffType))
            {
                _spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"));
                return;
            }
        }
        else if (immuneType == IMMUNE_TYPE.INDEX)
        {
            for (int i = 0; i < 3; i++)
            {
                if (immuneStateIdx[i] == skilldata.iBuffType && immuneStateIdx[i] != 0)
                {
                    _spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"));
                    return;
                }
            }
        }
        else if (immuneType == IMMUNE_TYPE.DEBUFF && !skilldata.bBuff)
        {
            _spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"));
            return;
        }

        // A raised flag at index 33 also rejects crowd-control types, independent of immuneType.
        if (bBuffType[33] &&
            MonoSingleton<Info_Manager>.instance.Skill.IsCrowdControllSkillByTable(skilldata.iBuffType))
        {
            _spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"));
            return;
        }

        // A shield that absorbs this skill ends processing before the slot is written.
        if (CheckShield(false, iSkillPID))
        {
            return;
        }

        Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillPID, false);
        // The slot's fields are overwritten from the table entry, so nothing from its previous
        // buff carries over in these fields.
        RealTimeBuff realTimeBuff = Buff_Data[index];
        realTimeBuff.iSkillIndex = iSkillPID;
        realTimeBuff.castChar = goCastMyChar;
        realTimeBuff.Index = index;
        realTimeBuff.iBuffNum = skilldata.nBuffNum;
        realTimeBuff.sStatus = skilldata.sState;
        realTimeBuff.fEndTime = skilldata.fEndTime;
        realTimeBuff.fTickTime = skilldata.fTickTime;
        realTimeBuff.iBuffType = skilldata.iBuffType;
        realTimeBuff.bBuff = skilldata.bBuff;
        realTimeBuff.iSkillEndCycle = skilldata.skillEndCycle;
        realTimeBuff.iBuffStatus_Random_Apply = skilldata.iBuffStatus_Random_Apply;
        realTimeBuff.iBuffDontControlState = skilldata.iBuffDontControlState;
        realTimeBuff.iEndBuff_CallSkill_PID = skilldata.iBuffEndEvent_CallSkill_PID;
        realTimeBuff.sSkillLevel_AddStatus = skilldata.sSkillLevel_AddStatus;
        // Character-level bonus, scaled by this character's level. For example, fValPer 0.5 at
        // level 10 becomes 5. It is added per entry below only when iCharacterLevel_UseFlag is 1.
        Info_Skill.sValue item = skilldata.sCharacterLevel_AddStatus;
        item.fValPer *= iCharLevel;
        item.nValPlus *= iCharLevel;
        realTimeBuff.iBuffCount = skilldata.iBuff_Count;
        realTimeBuff.sBuffInfo = skilldata.sBuffInfo;
        if (skillData.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
        {
            float spellEnhanceValue = goCastMyChar.GetSpellEnhanceValue(iSkillPID);
            // For account skills, a table value of exactly 1000 is replaced by the caster's spell
            // enhance value. An end time of 1000 takes the value directly. Otherwise each entry
            // whose per-value is 1000 takes it as a fraction, so an enhance value of 30 becomes
            // 0.3.
            if (skilldata.fEndTime == 1000f)
            {
                realTimeBuff.fEndTime = spellEnhanceValue;
            }
            else
            {
                for (int j = 0; j < realTimeBuff.iBuffCount; j++)
                {
                    if (realTimeBuff.sBuffInfo[j].sBuffStatus.fValPer == 1000.0)
                    {
                        realTimeBuff.sBuffInfo[j].sBuffStatus.fValPer = spellEnhanceValue * 0.01f;
                    }
                }
            }
        }

        if (skilldata.fAddSkillLevel_EndTime > 0f)
        {
            // The end time grows linearly with skill level. For example, a base of 5 with 0.5 per
            // level at level 4 gives 7.
            realTimeBuff.fEndTime += iSkillLevel * skilldata.fAddSkillLevel_EndTime;
        }

        realTimeBuff.fChangeSpriteScale = skilldata.fChangeSpriteScale;
        // Physical and magic immunity set a flag on the slot and on Info, record the skill's
        // target character type, and show the matching shield base effect.
        if (skilldata.iPhysicDamage_Immunity == 1)
        {
            realTimeBuff.bHavePhysicImmunityFlag = true;
            Info.sBuff_PhysicDamage_Immunity.bFlag = true;
            Info.sBuff_PhysicDamage_Immunity.CardType = skillData.TargetCharType;
            BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Physic_Shiled);
        }

        if (skilldata.iMagicDamage_Immunity == 1)
        {
            realTimeBuff.bHaveMagicImmunityFlag = true;
            Info.sBuff_MagicDamage_Immunity.bFlag = true;
            Info.sBuff_MagicDamage_Immunity.CardType = skillData.TargetCharType;
            BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Magic_Shiled);
        }

        if (skilldata.DamageImmuneTribe > 0)
        {
            realTimeBuff.DamageImmuneTribe = skilldata.DamageImmuneTribe;
        }

        // A table immunity replaces immuneType unless it is already DEBUFF, so a DEBUFF immunity
        // is not overwritten here.
        if (skilldata.iDebuff_Immunity > 0 && immuneType != IMMUNE_TYPE.DEBUFF)
        {
            immuneType = (IMMUNE_TYPE)skilldata.iDebuff_Immunity;
        }

        // Class-applied buffs multiply every entry, flat and percent, by the caster's
        // FirstEvolution value.
        if (skilldata.bCharClass_Apply && (UnityEngine.Object)goCastMyChar != (UnityEngine.Object)null)
        {
            Char obj = goCastMyChar;
            for (int k = 0; k < realTimeBuff.iBuffCount; k++)
            {
                realTimeBuff.sBuffInfo[k].sBuffStatus.nValPlus *= obj.Info.FirstEvolution;
                realTimeBuff.sBuffInfo[k].sBuffStatus.fValPer *= obj.Info.FirstEvolution;
            }
        }

        // Adjusts each entry in a fixed order: additions for skill level, character level and
        // attack come first, then the multipliers, with the sign flip last so that it negates the
        // finished total.
        for (int l = 0; l < realTimeBuff.iBuffCount; l++)
        {
            if (realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer != 0f)
            {
                // In percent-ignore map modes a monster receiving a NoApplyRaid buff returns here.
                // The slot is partly written but never activated, so SetBuff still sees it as
                // free.
                if (MonoSingleton<Info_Manager>.instance.Map.Check_IgnorePercentBuffMode() && IsLoadTypeMonster() && skilldata.NoApplyRaid)
                {
                    return;
                }

                // For example, fValPer 0.1 with a level step of 0.02 at skill level 5 becomes 0.2.
                realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer +=
                    realTimeBuff.sBuffInfo[l].sSkillLevel_AddStatus.fValPer * iSkillLevel;
                if (skilldata.iCharacterLevel_UseFlag == 1)
                {
                    realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer += item.fValPer;
                }
            }

            if (realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus != 0f)
            {
                realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus +=
                    realTimeBuff.sBuffInfo[l].sSkillLevel_AddStatus.nValPlus * iSkillLevel;
                if (skilldata.iCharacterLevel_UseFlag == 1)
                {
                    realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus += item.nValPlus;
                }

                // The attack-based bonuses use this character's own attack, not the caster's. For
                // example, attack 200 with a factor of 0.1 adds 20 to the flat value.
                if (skilldata.fHP_PhysicAttackProb > 0f)
                {
                    float num = GetAttack() * skilldata.fHP_PhysicAttackProb;
                    realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus += num;
                }

                if (skilldata.fHP_MagicAttackProb > 0f)
                {
                    float num2 = Get_MagicAttack() * skilldata.fHP_MagicAttackProb;
                    realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus += num2;
                }
            }

            // The count of objects meeting the table condition comes from CharManager, and the
            // entry is recomputed through CalcValue only when that count is positive.
            if (skilldata.iBuffStatus_Condition_Count > 0)
            {
                float fObject_Calc_Value = realTimeBuff.sBuffInfo[l].fObject_Calc_Value;
                int buffTargetObjectCount =
                    MonoSingleton<CharManager>.instance.GetBuffTargetObjectCount(
                        skilldata.iBuffStatus_Condition_Count);
                if (buffTargetObjectCount > 0)
                {
                    Info_Skill.sValue skillLevel_AddStatus = realTimeBuff.sBuffInfo[l].sSkillLevel_AddStatus;
                    realTimeBuff.sBuffInfo[l].sBuffStatus.CalcValue(buffTargetObjectCount, ref skillLevel_AddStatus,
                        fObject_Calc_Value);
                }
            }

            // Tribe and attribute matches each multiply by fSpecial_Buff_Status, so a character
            // matching both is scaled twice; for example, 1.5 applied twice gives 2.25.
            if (skilldata.iSpecial_Buff_TribeType != 0 && this.Info.TribeType == skilldata.iSpecial_Buff_TribeType)
            {
                realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer *= skilldata.fSpecial_Buff_Status;
                realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus *= skilldata.fSpecial_Buff_Status;
            }

            if (skilldata.iSpecial_Buff_AttributeType != 0 &&
                this.Info.attributeType == skilldata.iSpecial_Buff_AttributeType)
            {
                realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer *= skilldata.fSpecial_Buff_Status;
                realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus *= skilldata.fSpecial_Buff_Status;
            }

            if (skilldata.iCharacterLevel_Only_Number == 1)
            {
                realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer *= iCharLevel;
                realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus *= iCharLevel;
            }

            if (skilldata.iDecrease_Buff_Flag == 1)
            {
                realTimeBuff.sBuffInfo[l].sBuffStatus.fValPer *= -1f;
                realTimeBuff.sBuffInfo[l].sBuffStatus.nValPlus *= -1f;
            }
        }

        // In random-apply mode every entry with a non-zero flat or percent value becomes a
        // candidate of kind 1, which carries its value.
        if (skilldata.iBuffStatus_Random_Apply == 1)
        {
            Buff_Value_Info item2 = new Buff_Value_Info();
            for (int num3 = 0; num3 < realTimeBuff.iBuffCount; num3++)
            {
                if (skilldata.sBuffInfo[num3].sBuffStatus.fValPer != 0f ||
                    skilldata.sBuffInfo[num3].sBuffStatus.nValPlus != 0f)
                {
                    item2.iIndex = realTimeBuff.lstBuff_Value.Count;
                    item2.iBufforSkill = 1;
                    item2.iBuffSkillIndex = num3;
                    item2.BuffValue = realTimeBuff.sBuffInfo[num3].sBuffStatus;
                    realTimeBuff.lstBuff_Value.Add(item2);
                }
            }
        }

        // These three fields are stored on the character, so each new buff replaces the values
        // from the previous one.
        iBuff_SomeBuffState = skilldata.iSomeBuffState;
        iBuff_SomeBuffValue = skilldata.iSomeBuffValue;
        iBuff_SomeBuffAdjust = skilldata.iSomeBuffAdjust;
        realTimeBuff.listAddSkill_Index.Clear();
        if (skilldata.listAddSkill_Index != null)
        {
            realTimeBuff.listAddSkill_Index.AddRange(skilldata.listAddSkill_Index);
        }

        int num4 = -1;
        // Follow-up skills join the candidate list as kind 2, and a single candidate index is then
        // drawn with SR_Global.Rand between 0 and Count - 1.
        if (skilldata.iBuffStatus_Random_Apply == 1)
        {
            List<int> list = new List<int>();
            list.AddRange(realTimeBuff.listAddSkill_Index);
            Buff_Value_Info item3 = new Buff_Value_Info();
            for (int num5 = 0; num5 < list.Count; num5++)
            {
                item3.iIndex = realTimeBuff.lstBuff_Value.Count;
                item3.iBufforSkill = 2;
                item3.iBuffSkillIndex = list[num5];
                realTimeBuff.lstBuff_Value.Add(item3);
            }

            num4 = SR_Global.Rand(0, realTimeBuff.lstBuff_Value.Count - 1);
        }

        // Activating the slot's GameObject marks the slot as in use for SetBuff and for the
        // active-slot scans.
        Buff_Data[index].cachingGO.SetActive(true);
        if (skilldata.iBuffStatus_Random_Apply == 1)
        {
            realTimeBuff.iRandomBuff_SelectIndex = num4;
            Info_Skill.sValue[] array = new Info_Skill.sValue[25];
            try
            {
                // A kind 1 candidate applies only its own value, placed in an otherwise empty
                // 25-entry status array at its iBuffSkillIndex. A kind 2 candidate starts the
                // random follow-up skill and returns before the timer, the state roll and the
                // icon.
                if (realTimeBuff.lstBuff_Value[num4].iBufforSkill == 1)
                {
                    array[realTimeBuff.lstBuff_Value[num4].iBuffSkillIndex] =
                        realTimeBuff.lstBuff_Value[num4].BuffValue;
                    Set_BuffStatus(realTimeBuff.castChar, iSkillPID, array);
                }
                else
                {
                    realTimeBuff.Add_RandomBuff_Skill();
                    return;
                }
            }
            catch (Exception)
            {
            }
        }
        else
        {
            // Each entry is written into sStatus at its own iIndex. Indices outside 0 to 24 are
            // skipped, and the full array is then applied.
            for (int num6 = 0; num6 < realTimeBuff.iBuffCount; num6++)
            {
                int iIndex = realTimeBuff.sBuffInfo[num6].iIndex;
                if (iIndex >= 0 && iIndex < 25)
                {
                    realTimeBuff.sStatus[iIndex] = realTimeBuff.sBuffInfo[num6].sBuffStatus;
                }
            }

            Set_BuffStatus(realTimeBuff.castChar, iSkillPID, realTimeBuff.sStatus);
        }

        // Starts this slot's timer.
        realTimeBuff.StartTime(this, index);
        if (skilldata.iBuffStatus_Random_Apply == 1)
        {
        }
        else if ((UnityEngine.Object)realTimeBuff != (UnityEngine.Object)null && realTimeBuff.listAddSkill_Index.Count > 0)
        {
            realTimeBuff.CheckBuffSkill();
        }

        Info_Skill.eSTATE_TYPE eSTATE_TYPE = (Info_Skill.eSTATE_TYPE)realTimeBuff.iBuffType;
        bool flag = false;
        float num7 = SR_Global.Rand(0, 100);
        float fDebuff_Prob = skilldata.fDebuff_Prob;
        if (skilldata.fAddSkillLevel_DebuffProb > 0f)
        {
            // For example, a base probability of 30 plus 5 per level at level 2 gives 40; a roll
            // of 35 then takes hold, while a roll of 45 does not.
            fDebuff_Prob += iSkillLevel * skilldata.fAddSkillLevel_DebuffProb;
        }

        // State type 0 never takes hold. Invincible, hide character and attack change magic always
        // take hold; any other type takes hold when fDebuff_Prob is at least the 0 to 100 roll.
        if (eSTATE_TYPE != 0)
        {
            if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.INVINCIBLE ||
                eSTATE_TYPE == Info_Skill.eSTATE_TYPE.HIDE_CHARACTER ||
                eSTATE_TYPE == Info_Skill.eSTATE_TYPE.ATTACK_CHANGE_MAGIC)
            {
                flag = true;
            }
            else
            {
                flag = fDebuff_Prob >= num7;
            }
        }

        // The counter for buff type 30 rises with every accepted entry of that type, whatever the
        // roll, and is capped at 6.
        if (realTimeBuff.iBuffType == 30)
        {
            crazyBuffCnt++;
            if (crazyBuffCnt >= 6)
            {
                crazyBuffCnt = 6;
            }
        }

        if (flag)
        {
            // When the state is already active, slots of the same type are brought to the later
            // end time instead of re-applying the state. For example, an existing checkEndTime of
            // 10 and a new one of 15 extend the old slot to 15. The return also skips the icon and
            // the events below.
            if (bBuffType[realTimeBuff.iBuffType])
            {
                for (int num8 = 9; num8 >= 0; num8--)
                {
                    if (Buff_Data[num8].iBuffType == realTimeBuff.iBuffType)
                    {
                        if (Buff_Data[num8].checkEndTime < realTimeBuff.checkEndTime)
                        {
                            Buff_Data[num8].checkEndTime = realTimeBuff.checkEndTime;
                            Buff_Data[num8].fEndTime = realTimeBuff.fEndTime;
                        }
                        else
                        {
                            realTimeBuff.checkEndTime = Buff_Data[num8].checkEndTime;
                            realTimeBuff.fEndTime = Buff_Data[num8].fEndTime;
                        }
                    }
                }

                return;
            }

            // The character's current skill is completed and removed from the motion players
            // before the state flag is raised.
            SkillComplete();
            MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(this);
            bBuffType[(int)skilldata.iBuffType] = true;
            if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.INVINCIBLE)
            {
                DebuffEffect_SetActive(Info_Skill.eSTATE_TYPE.INVINCIBLE, skilldata);
                if (!skilldata.bHideBuffEffectText)
                {
                    SetInvincibleStateColor();
                    _spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat47"));
                }
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.IMMORTAL)
            {
                DebuffEffect_SetActive(Info_Skill.eSTATE_TYPE.IMMORTAL, skilldata);
                if (!skilldata.bHideBuffEffectText)
                {
                    _spriteChar.HUD_SetMissText(
                        MonoSingleton<Info_Manager>.instance.String.GetString("Spell_SpellName15"));
                }
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.RESURRECTION)
            {
                // Resurrection stores the caster's spell enhance value as a fraction, so 50
                // becomes a regen value of 0.5.
                float spellEnhanceValue2 = goCastMyChar.GetSpellEnhanceValue(iSkillPID);
                regenHPPercent = spellEnhanceValue2 * 0.01f;
                regenSkillPID = iSkillPID;
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.INFECT_ZOMBIE)
            {
                charRegen_AttackPer = skillData.fRegen_AttackPer;
                charRegen_MagicAttackPer = skillData.fRegen_MagicAttackPer;
                regenHPPercent = skillData.fRegen_HP_Percent;
                regenSkillPID = iSkillPID;
                if ((UnityEngine.Object)goCastMyChar != (UnityEngine.Object)null)
                {
                    // A caster of a different load type makes this character INFECTED. The same
                    // load type, or no caster, makes it RESERV_ZOMBIE.
                    if (charLoadType != goCastMyChar.charLoadType)
                    {
                        zombieState = ZOMBIE_STATE.INFECTED;
                    }
                    else
                    {
                        zombieState = ZOMBIE_STATE.RESERV_ZOMBIE;
                    }
                }
                else
                {
                    zombieState = ZOMBIE_STATE.RESERV_ZOMBIE;
                }
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.DEATH)
            {
                // Passes the negative of MaxHP as the change, taking off a full health bar.
                HP_Decrease(0, 0f - MaxHP, false, false, false);
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.HIDE_CHARACTER)
            {
                // Hiding halves the sprite alpha and sets bExceptionTargetting, with the sheep
                // transform effect played alongside.
                SetSpriteAlpha(0.5f);
                bExceptionTargetting = true;
                CharEffectInstMgr.CreateSheepTransEffect(this);
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.VARIATION)
            {
                if (!isAkaUndeadBoss)
                {
                    ChangeSpriteCharToVariation(true, skilldata.variationType);
                }
            }
            else
            {
                // Priority-1 debuffs cancel the undead raid boss's current raid skill.
                if (isAkaUndeadBoss && GetDebuffPriorityByTable(realTimeBuff.iBuffType) == 1)
                {
                    CancelRaidSkill();
                }

                switch (eSTATE_TYPE)
                {
                    case Info_Skill.eSTATE_TYPE.FREEZE_BEFORE:
                        SetFreezeBeforeColor();
                        break;
                    case Info_Skill.eSTATE_TYPE.FREEZE:
                        SetFreezeBeforeColor();
                        break;
                    case Info_Skill.eSTATE_TYPE.ATTACK_SLOW:
                        SetAttackSlowColor();
                        break;
                    case Info_Skill.eSTATE_TYPE.KNOCK_BACK:
                        ChangeCharStateToDebuff(STATE_TYPE_SUB.KnockBack);
                        Attacker = goCastMyChar;
                        iKnockBackIndex = skilldata.iKnockBack_Index;
                        break;
                    case Info_Skill.eSTATE_TYPE.LIGHT_SHELL:
                        ChangeCharStateToDebuff(STATE_TYPE_SUB.LightShell);
                        break;
                }

                // flag2 false hides the new effect and flag3 false keeps the newest shown effect
                // visible. For example, a shown priority 1 with an incoming 2 hides the new one,
                // while a shown 2 with an incoming 1 hides the old one and shows the new.
                bool flag2 = true;
                bool flag3 = true;
                int debuffPriorityByTable = GetDebuffPriorityByTable(realTimeBuff.iBuffType);
                // This value is used only in the warning log below.
                int num9 = realTimeBuff.iBuffType - 1;
                if (listDebuffStateObject.Count > 0)
                {
                    GameObject gameObject = listDebuffStateObject[listDebuffStateObject.Count - 1];
                    CharEffectInst component = gameObject.GetComponent<CharEffectInst>();
                    if (component.debuffPriority == 1)
                    {
                        switch (debuffPriorityByTable)
                        {
                            case 2:
                                flag2 = false;
                                break;
                            case 3:
                                flag3 = false;
                                break;
                        }
                    }
                    else if (component.debuffPriority == 2)
                    {
                        if (debuffPriorityByTable == 3)
                        {
                            flag3 = false;
                        }
                    }
                    else if (component.debuffPriority == 3 && (debuffPriorityByTable == 1 || debuffPriorityByTable == 2))
                    {
                        flag3 = false;
                    }

                    if (flag2 && flag3)
                    {
                        listDebuffStateObject[listDebuffStateObject.Count - 1].SetActive(false);
                    }
                }

                // The table can suppress the debuff effect for a type while the state still
                // applies.
                if (!Check_NotShow_DebufEffectByTable(realTimeBuff.iBuffType))
                {
                    try
                    {
                        CharEffectInst charEffectInst = DebuffEffect_SetActive((Info_Skill.eSTATE_TYPE)realTimeBuff.iBuffType, skilldata);
                        // A null result means the effect text is hidden or the character is
                        // inactive, so nothing is tracked.
                        if (charEffectInst != null)
                        {
                            charEffectInst.debuffPriority = debuffPriorityByTable;
                            if (!flag2)
                            {
                                ((CachingMonoBehaviour)charEffectInst).SetActive(false);
                            }

                            listDebuffStateObject.Add(charEffectInst.cachingGO);
                        }
                    }
                    catch
                    {
                        // A failure while showing the effect is logged with the slot index and
                        // does not stop the rest of the method.
                        SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "[Error] Debuff_State_Object[] Error :: {0}",
                            num9);
                    }
                }

                // Stop states break off any skill motion. Except for freeze, fear, knockback and
                // the two hold person types, they also return the character to idle and play the
                // idle animation.
                if (StateString != STATE_TYPE.Dead && Check_Stop_State())
                {
                    if (isSkillMotining)
                    {
                        Set_SkillUseMotion_Flag(false);
                    }

                    if (eSTATE_TYPE != Info_Skill.eSTATE_TYPE.FREEZE &&
                        eSTATE_TYPE != Info_Skill.eSTATE_TYPE.FEAR &&
                        eSTATE_TYPE != Info_Skill.eSTATE_TYPE.KNOCK_BACK &&
                        eSTATE_TYPE != Info_Skill.eSTATE_TYPE.HOLD_PERSON &&
                        eSTATE_TYPE != Info_Skill.eSTATE_TYPE.HOLD_PERSON2)
                    {
                        ChangeCharStateToIdle();
                        Ani_PlayIdle();
                    }
                }
            }

            // Only the summoner character triggers a refresh of the in-game UI state.
            if (this == MonoSingleton<CharManager>.instance.Get_Summoner_Char())
            {
                MonoSingleton<UI_InGameUI_Manager>.instance.CheckAllState();
            }
        }

        // The icon is added for every entry that reaches this point, including those whose state
        // roll failed.
        BuffIcon_Add(realTimeBuff.bBuff, eSTATE_TYPE, realTimeBuff.iSkillIndex);
        if (skilldata.iSomeBuffState > 0)
        {
            SetBuffSomeEvent(this, skillBase);
        }

        // Buffs flagged as don't-control, and silence, release the skill weapons held by the
        // character.
        if (skilldata.iBuffDontControlState == 1 || eSTATE_TYPE == Info_Skill.eSTATE_TYPE.SILENCE)
        {
            ReleaseWeaponList();
        }
    }

    /// <summary>
    /// Lets each weapon in listUseSkillWeapon run CheckCharMaintainSkill, empties the list, then
    /// cancels an active dash.
    /// </summary>
    public void ReleaseWeaponList()
    {
        List<Weapon>.Enumerator enumerator = listUseSkillWeapon.GetEnumerator();
        while (enumerator.MoveNext())
        {
            Weapon current = enumerator.Current;
            current.CheckCharMaintainSkill();
        }

        listUseSkillWeapon.Clear();
        if (isUsingDashSkill)
        {
            CancelDashState();
        }
    }

    /// <summary>
    /// Ends only the first slot, in index order, whose buff number matches, so with stacked copies
    /// one call removes one copy. The slot does not have to be active to match.
    /// </summary>
    public void EndBuff_BuffNum(int buffNum)
    {
        RealTimeBuff realTimeBuff = null;
        for (int i = 0; i < Buff_Data.Length; i++)
        {
            realTimeBuff = Buff_Data[i];
            if ((UnityEngine.Object)realTimeBuff != (UnityEngine.Object)null && realTimeBuff.iBuffNum == buffNum)
            {
                EndBuff(i);
                break;
            }
        }
    }

    /// <summary>
    /// SetBuff calls this to evict slot 0 before reusing it.
    /// </summary>
    public void EndBuff(int index)
    {
        EndBuff(index, true);
    }
}
