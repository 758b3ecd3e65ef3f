/*
 * Ends and clears timed buffs and debuffs on a character, keeps its passive skill bonuses in step
 * with its statuses, and manages the additive sprite tint and simple state changes. EndBuff undoes
 * one slot of Buff_Data. It reverts the slot's stat changes through Set_BuffStatus with bStart
 * false, hides its effect objects, clears the matching bBuffType flag and runs follow-up skills
 * and end events. Buff stat changes build up in nBuffStatus so that ClearStatusAllDeBuff can
 * subtract them in one pass, while passives are recorded in ApplyPassive, ApplyPassive_Level and
 * fPassiveBuffValue. Tint requests only set flags, and doAdjustAdditiveColor picks a single color
 * from them by a fixed priority, except while a short damage flash is pending.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    /// <summary>
    /// Reverts the buff held in slot index and returns at once if the slot is null. With bEndBuff
    /// true it also clears immunity flags, hides the slot's effect object and reverses the sprite
    /// scale. With false it skips those visual steps but still reverts stats, clears type flags,
    /// removes the icon and fires end events.
    /// </summary>
    public void EndBuff(int index, bool bEndBuff)
    {
        RealTimeBuff data = Buff_Data[index];
        if (data == null)
        {
            return;
        }
        // A positive follow-up skill PID is cast when the buff ends, with the summoner character
        // as caster and this character passed as the last argument. Nothing is cast if there is no
        // summoner.
        if (data.iEndBuff_CallSkill_PID > 0)
        {
            Char owner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
            if (owner != null)
            {
                MonoSingleton<SkillManager>.instance.CreateSkillCustom(owner, data.iEndBuff_CallSkill_PID, null, null, null, 0f, null, null, 0, this);
            }
        }
        // The buff's own sStatus is reverted only when no custom skills were attached. Otherwise
        // the loop over listAddSkillCustom below reverts each attached skill's state instead.
        if (data.sStatus != null && listAddSkillCustom.Count == 0)
        {
            Set_BuffStatus(data.castChar, data.iSkillIndex, data.sStatus, false);
        }
        if (bEndBuff)
        {
            if (data.bHavePhysicImmunityFlag)
            {
                Info.sBuff_PhysicDamage_Immunity.bFlag = false;
                BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Immunity_Physic_Shiled);
            }
            if (data.bHaveMagicImmunityFlag)
            {
                Info.sBuff_MagicDamage_Immunity.bFlag = false;
                BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Immunity_Magic_Shiled);
            }
            Buff_Data[index].cachingGO.SetActive(false);
            if (data.fChangeSpriteScale > 0f)
            {
                // Mirrors the scale around 1 and applies it over 1 second. A buff scale of 1.2
                // gives 1 + (1 - 1.2) = 0.8, and 0.5 gives 1.5.
                float changeSpriteScale = 1f + (1f - data.fChangeSpriteScale);
                SetSpriteScaleTime(changeSpriteScale, 1f);
            }
        }
        bool freezeBefore = false;
        // Buff type 0 means there is no state type, so plain stat buffs skip the whole block
        // below.
        Info_Skill.eSTATE_TYPE eSTATE_TYPE = (Info_Skill.eSTATE_TYPE)data.iBuffType;
        if (data.iBuffType != 0)
        {
            // Debuff_State_Object is indexed from type - 1, while bBuffType is indexed by the type
            // itself. Type 5 uses Debuff_State_Object[4] and bBuffType[5].
            int buffType = data.iBuffType - 1;
            bool isNotShowDebuffEffect = Check_NotShow_DebufEffectByTable(data.iBuffType);
            if (Debuff_State_Object[buffType] != null && !isNotShowDebuffEffect)
            {
                GameObject debuffObject = Debuff_State_Object[buffType].cachingGO;
                if (listDebuffStateObject.Contains(debuffObject))
                {
                    listDebuffStateObject.Remove(debuffObject);
                }
                DebuffEffect_SetDeactive((Info_Skill.eSTATE_TYPE)data.iBuffType, buffType);
                // After this debuff's object is removed, the last entry left in
                // listDebuffStateObject is turned back on if it is hidden, so one remaining debuff
                // effect stays visible.
                if (listDebuffStateObject.Count > 0 && !listDebuffStateObject[listDebuffStateObject.Count - 1].activeSelf)
                {
                    listDebuffStateObject[listDebuffStateObject.Count - 1].SetActive(true);
                }
            }
            // Each state type undoes its own side effect. Tint flags go back through the color
            // helpers, and states that stop the character send it to Idle, which does nothing
            // until bMoveMapStartPos is set.
            if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.INVINCIBLE || eSTATE_TYPE == Info_Skill.eSTATE_TYPE.IMMORTAL)
            {
                ResetInvincibleStateColor();
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.HIDE_CHARACTER)
            {
                SetSpriteAlpha(1f);
                bExceptionTargetting = false;
                CharEffectInstMgr.CreateSheepTransEffect(this);
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.VARIATION)
            {
                if (!isAkaUndeadBoss)
                {
                    ChangeSpriteCharToVariation(false, 0);
                }
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.FREEZE_BEFORE)
            {
                ReSetFreezeBeforeColor();
                freezeBefore = true;
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.FREEZE)
            {
                ReSetFreezeBeforeColor();
                ChangeCharStateToIdle();
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.ATTACK_SLOW)
            {
                ReSetAttackSlowColor();
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.HOLD_PERSON || eSTATE_TYPE == Info_Skill.eSTATE_TYPE.HOLD_PERSON2)
            {
                ChangeCharStateToIdle();
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.LIGHT_SHELL)
            {
                bExceptionTargetting = false;
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.FEAR)
            {
                ChangeCharStateToIdle();
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.CRAZY)
            {
                // crazyBuffCnt counts stacked CRAZY buffs. It is clamped at 0 so that extra end
                // calls cannot drive it negative.
                crazyBuffCnt--;
                if (crazyBuffCnt < 0)
                {
                    crazyBuffCnt = 0;
                }
            }
            else if (eSTATE_TYPE == Info_Skill.eSTATE_TYPE.INFECT_ZOMBIE && !IsDead())
            {
                // The zombie state is cleared only for a living character; a dead one keeps it.
                zombieState = ZOMBIE_STATE.NONE;
            }
            bBuffType[(int)data.iBuffType] = false;
        }
        BuffIcon_Del(data.bBuff, eSTATE_TYPE, data.iSkillIndex);
        // For each attached custom skill, its state is reverted and every active buff slot whose
        // iBuffNum equals that skill's buff table index is hidden. The skill object is then
        // destroyed, and afterwards the list is emptied so the next EndBuff starts with no
        // attached skills.
        using (List<Skill_Base>.Enumerator enumerator = listAddSkillCustom.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Skill_Base x = enumerator.Current;
                if (null != x)
                {
                    if (x.Buff_Info.sState != null)
                    {
                        Set_BuffStatus(data.castChar, data.iSkillIndex, x.Buff_Info.sState, false);
                        for (int j = MAX_BUFF - 1; j >= 0; j--)
                        {
                            if (Buff_Data[j].cachingGO.activeSelf != false)
                            {
                                RealTimeBuff item = Buff_Data[j];
                                if (item.iBuffNum == x.Base_Info.iBuffTable_Index)
                                {
                                    item.cachingGO.SetActive(false);
                                }
                            }
                        }
                    }
                    UnityEngine.Object.Destroy(x.gameObject);
                }
            }
        }
        listAddSkillCustom.Clear();
        // When a FREEZE_BEFORE state ends, the buff returned by GetSkillBuff(5) is applied to this
        // character, with the character itself as caster.
        if (freezeBefore)
        {
            Info_Skill.Master_SkillBuff skillBuff = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuff(5);
            SetBuff(1, 1, this, skillBuff, MAX_BUFF);
        }
        CheckEndEvent(data.iBuffNum);
        // Nulling sStatus makes a second EndBuff on the same slot skip the stat reversal at the
        // top, so the stats are not subtracted twice.
        Buff_Data[index].sStatus = null;
    }

    /// <summary>
    /// Looks up the buff's master entry and, if one exists, passes its iBuffEndEventValue to
    /// CharManager. Unknown buff numbers do nothing.
    /// </summary>
    private void CheckEndEvent(int buff_Index)
    {
        Info_Skill.Master_SkillBuff skillbuff;
        if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(buff_Index, out skillbuff))
        {
            MonoSingleton<CharManager>.instance.ProcessBuffEndCharacter(this, skillbuff.iBuffEndEventValue);
        }
    }

    /// <summary>
    /// Restarts the timer of the buff in slot index without reverting or reapplying its stats. A
    /// null slot is ignored.
    /// </summary>
    private void ResetBuff(int index)
    {
        RealTimeBuff data = Buff_Data[index];
        if (data != null)
        {
            data.ResetBuffTime();
        }
    }

    /// <summary>
    /// Ends every occupied debuff slot (Parent set, bBuff false) through EndTime, walking down from
    /// the last slot. Buff types 7, 26 and 21 are kept even when they are debuffs.
    /// </summary>
    public void Delete_All_Debuff()
    {
        for (int i = MAX_BUFF - 1; i >= 0; i--)
        {
            RealTimeBuff data = Buff_Data[i];
            if (!(null == data.Parent))
            {
                if (data.iBuffType == 7)
                {
                    continue;
                }
                if (data.iBuffType == 26)
                {
                    continue;
                }
                if (data.iBuffType == 21)
                {
                    continue;
                }
                if (!data.bBuff)
                {
                    data.EndTime();
                }
            }
        }
    }

    /// <summary>
    /// With bOnlyBuff false, every occupied slot is ended and detached, and then all stat buffs,
    /// type flags and debuff effects are cleared too. With bOnlyBuff true, only positive buffs that
    /// are neither ability buffs nor debuffs are ended, with their hit effects destroyed, and the
    /// debuff state is left alone. The shield object is removed in both modes.
    /// </summary>
    public void Delete_All_Buff(bool bOnlyBuff = false)
    {
        for (int i = MAX_BUFF - 1; i >= 0; i--)
        {
            RealTimeBuff data = Buff_Data[i];
            if (!(null == data.Parent))
            {
                Info_Skill.Master_SkillBuff skillBuffMaster;
                MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(data.iBuffNum, out skillBuffMaster);
                if (bOnlyBuff)
                {
                    if (skillBuffMaster.IsDebuffSkill())
                    {
                        continue;
                    }
                    if (!skillBuffMaster.bBuff)
                    {
                        continue;
                    }
                    if (skillBuffMaster.isAbilityBuff)
                    {
                        continue;
                    }
                    Info_Skill.Master_Skill sSkillInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(data.iSkillIndex, false);
                    MonoSingleton<EffectManager>.instance.DestroySkillHitEffect(data.iSkillIndex);
                    data.EndTime();
                    // A null Parent marks the slot as empty, which is the test this loop and
                    // Delete_All_Debuff use to skip slots.
                    Buff_Data[i].Parent = null;
                }
                else
                {
                    data.EndTime();
                    Buff_Data[i].Parent = null;
                }
            }
        }
        DestroyShieldObj();
        // immuneType is kept for raid pattern bosses and reset to NONE for every other character.
        if (!isUseRaidPatternBoss)
        {
            immuneType = IMMUNE_TYPE.NONE;
        }
        if (!bOnlyBuff)
        {
            ClearStatusAllDeBuff();
            Clear_Debuff_Effect_Object();
        }
    }

    /// <summary>
    /// Removes the buff share of all 25 statuses at once. nStatus 100 with nBuffStatus 30 becomes
    /// 70, while nStatus 10 with nBuffStatus 40 gives -30, which is raised to 1. nBuffStatus is
    /// then zeroed so that later buffs start from nothing.
    /// </summary>
    public void ClearStatusAllDeBuff()
    {
        for (int i = 0; i < 25; i++)
        {
            float setvalue = Info.nStatus[i] - nBuffStatus[i];
            if (setvalue < 0f)
            {
                setvalue = 1f;
            }
            Set_Status_Value(i, setvalue);
            nBuffStatus[i] = 0f;
        }
        ClearBuffTypeFlags();
    }

    /// <summary>
    /// Clears flags 0 through 40, the same number of slots Init_Debuff_Effect_Object allocates for
    /// Debuff_State_Object.
    /// </summary>
    private void ClearBuffTypeFlags()
    {
        for (int i = 0; i < 41; i++)
        {
            bBuffType[i] = false;
        }
    }

    /// <summary>
    /// Empties the list of shown debuff objects and allocates a fresh array of 41 empty slots. Old
    /// entries are not deactivated here.
    /// </summary>
    public void Init_Debuff_Effect_Object()
    {
        listDebuffStateObject.Clear();
        Debuff_State_Object = new CharEffectInst[41];
    }

    public void Clear_Debuff_Effect_Object()
    {
        DebuffEffect_SetDeactiveAll();
    }

    /// <summary>
    /// Destroys the skill base components, the buff slot components and Skill_Object held by this
    /// character, skipping nulls. The arrays still hold the destroyed references afterwards.
    /// </summary>
    public void Clear_Skill_Effect_Object()
    {
        for (int i = 0; i < iSkillBaseObject_Count; i++)
        {
            if (SkillBaseData[i] != null)
            {
                UnityEngine.Object.DestroyObject(SkillBaseData[i]);
            }
        }
        for (int i = 0; i < MAX_BUFF; i++)
        {
            if (Buff_Data[i] != null)
            {
                UnityEngine.Object.DestroyObject(Buff_Data[i]);
            }
        }
        if (Skill_Object != null)
        {
            UnityEngine.Object.DestroyObject(Skill_Object);
        }
    }

    /// <summary>
    /// Applies (bStart true) or removes (bStart false) one skill's stat changes across the 25
    /// status slots, skipping slot 3. Each nonzero entry becomes an amount through
    /// Get_BuffStatAddValue and is passed to Set_BuffStatus_Value, negated on removal. Removal
    /// recomputes the amount from the current base stat instead of reusing the amount from the
    /// start.
    /// </summary>
    public void Set_BuffStatus(Char charCast, int iSkillIndex, Info_Skill.sValue[] statusdata, bool bStart = true)
    {
        Info_Skill info = MonoSingleton<Info_Manager>.instance.Skill;
        Info_Skill.Master_Skill sSkillInfo = info.GetSkillData(iSkillIndex, false);
        Info_Skill.Master_SkillBuff skillbuff = info.GetSkillBuff(sSkillInfo.iBuffTable_Index);
        bool noAddText = false;
        int ability_skill_pid = sSkillInfo.iAbilitySkillPID;
        // A skill tied to an ability and not to an aura shows the ability effect and ability text.
        // noAddText then suppresses the per-stat floating text below.
        if (ability_skill_pid > 0 && sSkillInfo.iAuraBuffTable_Index == 0)
        {
            if (sSkillInfo.bAbilityEffectShow)
            {
                MonoSingleton<AbilityEffectManager>.instance.PlayAbilityEffect(charCast, this, ability_skill_pid);
            }
            if (!skillbuff.bHideBuffEffectText)
            {
                Add_AbilityText(ref sSkillInfo);
            }
            noAddText = true;
        }
        for (int j = 0; j < 25; j++)
        {
            if (j != 3)
            {
                if (statusdata[j].fValPer != 0f || statusdata[j].nValPlus != 0f)
                {
                    float fNewValue = Get_BuffStatAddValue(j, statusdata[j]);
                    if (bStart)
                    {
                        Set_BuffStatus_Value(skillbuff, j, fNewValue);
                        if (!noAddText)
                        {
                            Show_Buff_Text(j, fNewValue);
                        }
                    }
                    else
                    {
                        Set_BuffStatus_Value(skillbuff, j, -fNewValue);
                    }
                }
            }
        }
    }

    /// <summary>
    /// amount = base stat * fValPer + nValPlus. A base of 200 with fValPer 0.1 and nValPlus 5 gives
    /// 25.
    /// </summary>
    private float Get_BuffStatAddValue(int iStatus, Info_Skill.sValue skilldata)
    {
        float fStat = Info.GetBaseStat(iStatus);
        float num = fStat * skilldata.fValPer + skilldata.nValPlus;
        return num;
    }

    /// <summary>
    /// Adds fValue to the running total in nBuffStatus and applies it to the status. Slot 3 also
    /// moves MaxHP by the truncated amount. For slots 23 and 4, a negative resulting move speed or
    /// attack resets the running total to 0, so ClearStatusAllDeBuff will not subtract it later;
    /// the status itself is not changed here.
    /// </summary>
    public void Set_BuffStatus_Value(Info_Skill.Master_SkillBuff buffInfo, int iStatusIndex, float fValue)
    {
        nBuffStatus[iStatusIndex] += fValue;
        Change_StatusValue(0, iStatusIndex, fValue, false);
        if (iStatusIndex == 3)
        {
            MaxHP += (int)fValue;
        }
        else if (iStatusIndex == 23)
        {
            float fMoveSpeed = GetMoveSpeed();
            if (fMoveSpeed < 0f)
            {
                nBuffStatus[iStatusIndex] = 0f;
            }
        }
        else if (iStatusIndex == 4)
        {
            float fAttack = GetAttack();
            if (fAttack < 0f)
            {
                nBuffStatus[iStatusIndex] = 0f;
            }
        }
    }

    /// <summary>
    /// Matches on skill PIDs stored as values, not on keys, so the lookup scans the whole
    /// dictionary.
    /// </summary>
    public bool IsPassiveSkillContains(int iSkillIndex)
    {
        return ApplyPassive.ContainsValue(iSkillIndex);
    }

    public void Add_List_PassiveSkill(int iSkillIndex, int iSkillLevel)
    {
        try
        {
            // The key is this object's hash plus the skill PID, so hash 1000 and PID 42 give 1042.
            // Adding the same skill again throws ArgumentException, which is swallowed, so a
            // repeat call does nothing.
            ApplyPassive.Add(GetHashCode() + iSkillIndex, iSkillIndex);
            ApplyPassive_Level.Add(GetHashCode() + iSkillIndex, iSkillLevel);
        }
        catch (ArgumentException)
        {
        }
    }

    /// <summary>
    /// Regenerated characters keep their existing passives. The order matters: passives are
    /// collected first, then applied to statuses, and regenMaxHP is read only after their MaxHP
    /// changes.
    /// </summary>
    private void InitPassiveSkill()
    {
        if (isRegenedChar)
        {
            return;
        }
        Add_PassiveSkill();
        SetPassiveValue();
        regenMaxHP = MaxHP;
    }

    private void Add_PassiveSkill()
    {
        int skillLevel = 1;
        Info_Map.Master_StageMonster StageMonsterInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageMonster();
        int openSkillCount = Def.ValCheck.GetOpenSkillCount(StageMonsterInfo.byEnhance, Info.UnitSkillSlot.Length);
        PlayerCharInfo playerInfo = Info.playerInfo;
        int length = Info.UnitSkillSlot.Length;
        for (int i = 0; i < length; i++)
        {
            int skillPID = Info.UnitSkillSlot[i];
            // Player-owned cards take skill levels from the player's slot and skip empty slots.
            // Otherwise the stage monster decides: slots at or past openSkillCount are disabled,
            // so with 2 open of 4 slots, slots 2 and 3 are skipped, and open slots use
            // bySkillLevels.
            if (playerInfo.nCard_UID > 0L)
            {
                skillLevel = playerInfo.SkillSlot[i].iSkillLevel;
                if (playerInfo.SkillSlot[i].iSkillPID <= 0)
                {
                    continue;
                }
            }
            else if (i >= openSkillCount)
            {
                skillPID = -1;
                skillLevel = 1;
            }
            else
            {
                skillLevel = StageMonsterInfo.bySkillLevels[i];
            }
            if (skillPID > 0)
            {
                Info_Skill.Master_Skill skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
                // Guardian-type skills are kept only for guardian objects. Any other skill counts
                // only if it is a passive skill with no trigger table.
                if (skill.eUseType == Info_Skill.eSKILL_USE_TYPE.GUARDIAN)
                {
                    if (CharObjectType != CharManager.CHAR_OBJECT_TYPE.GUARDIAN)
                    {
                        continue;
                    }
                }
                else
                {
                    if (skill.eUseType != Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
                    {
                        continue;
                    }
                    if (skill.iTriggerTable_Index != 0)
                    {
                        continue;
                    }
                }
                try
                {
                    ApplyPassive.Add(GetHashCode() + skillPID, skillPID);
                    ApplyPassive_Level.Add(GetHashCode() + skillPID, skillLevel);
                }
                catch (ArgumentException)
                {
                }
            }
        }
        // The ability skill is added at level 1 under the same rule: a passive skill with no
        // trigger table.
        Info_Skill.Master_Skill abilitySkill = Info.AbilitySkillMaster;
        if (null != abilitySkill && abilitySkill.iTriggerTable_Index == 0 && abilitySkill.eUseType == Info_Skill.eSKILL_USE_TYPE.PASSIVE_SKILL)
        {
            try
            {
                ApplyPassive.Add(GetHashCode() + abilitySkill.iPID, abilitySkill.iPID);
                ApplyPassive_Level.Add(GetHashCode() + abilitySkill.iPID, 1);
            }
            catch (ArgumentException)
            {
            }
        }
    }

    /// <summary>
    /// Applies every collected passive at its stored level, defaulting to 1, and recomputes the
    /// statuses after each one.
    /// </summary>
    private void SetPassiveValue()
    {
        Dictionary<int, int>.Enumerator enumerator = ApplyPassive.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> pair = enumerator.Current;
            int key = pair.Value;
            int currentLevel = 1;
            if (ApplyPassive_Level.ContainsKey(pair.Key))
            {
                currentLevel = ApplyPassive_Level[pair.Key];
            }
            addPassiveValue(key, currentLevel);
            UpdateStatusValue();
        }
    }

    /// <summary>
    /// Adds passives from the caller's map at level 1, skipping PIDs that are already applied. Only
    /// skills whose buff table is found are recorded, under the caller's key. That key must not
    /// already be in ApplyPassive, because Add throws on a duplicate key and nothing here catches
    /// it. Add_PassiveSkill_ETC effects are applied even when the skill is not recorded.
    /// </summary>
    public void SetPassiveValue(Dictionary<int, int> dicAddSkill)
    {
        Dictionary<int, int>.Enumerator enumerator = dicAddSkill.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> pair = enumerator.Current;
            int value = pair.Value;
            if (ApplyPassive.ContainsValue(value))
            {
                continue;
            }
            int skillLevel = 1;
            if (addPassiveValue(value, skillLevel))
            {
                int key = pair.Key;
                ApplyPassive.Add(key, value);
                ApplyPassive_Level.Add(key, skillLevel);
            }
        }
    }

    /// <summary>
    /// Applies a passive's special effects, then adds each nonzero stat entry of its buff table to
    /// the status, including the per-level bonus for iSkillLevel. The bonus is added only to
    /// components that are already nonzero. Returns false when the skill has no buff table or the
    /// table entry is missing.
    /// </summary>
    private bool addPassiveValue(int skillPID, int iSkillLevel)
    {
        Info_Skill.Master_Skill skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
        Add_PassiveSkill_ETC(skill);
        int skillBuffPID = skill.iBuffTable_Index;
        if (skillBuffPID == 0)
        {
            return false;
        }
        Info_Skill.Master_SkillBuff skillbuff;
        if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(skillBuffPID, out skillbuff))
        {
            return false;
        }
        Info_Skill.Master_SkillBuff skillBuff = skillbuff;
        for (int i = 0; i < skillBuff.iBuff_Count; i++)
        {
            Info_Skill.sBuffValue buffValue = skillBuff.sBuffInfo[i];
            if (buffValue.sBuffStatus.fValPer != 0f || buffValue.sBuffStatus.nValPlus != 0f)
            {
                Info_Skill.sValue skilldata = new Info_Skill.sValue(ref buffValue.sSkillLevel_AddStatus, iSkillLevel);
                if (buffValue.sBuffStatus.fValPer != 0f)
                {
                    buffValue.sBuffStatus.fValPer += skilldata.fValPer;
                }
                if (buffValue.sBuffStatus.nValPlus != 0f)
                {
                    buffValue.sBuffStatus.nValPlus += skilldata.nValPlus;
                }
                int statusIndex = buffValue.iIndex;
                float num = Get_BuffStatAddValue(statusIndex, buffValue.sBuffStatus);
                // With a base of 200, fValPer 0.1 and a level bonus of 0.02, the amount is 200 *
                // 0.12 = 24 plus any nValPlus. It is stored per status slot in fPassiveBuffValue,
                // which Release_PassiveSkill later reduces.
                fPassiveBuffValue[statusIndex] = num;
                float val = Get_Status_Value(statusIndex) + num;
                Set_Status_Value(statusIndex, val);
            }
        }
        return true;
    }

    /// <summary>
    /// Forgets all passives and zeroes their recorded amounts. The status values they raised are
    /// not lowered here.
    /// </summary>
    public void Clear_PassiveValue()
    {
        Dictionary<int, int>.Enumerator enumerator = ApplyPassive.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> pair = enumerator.Current;
            int key = pair.Value;
        }
        ApplyPassive.Clear();
        ApplyPassive_Level.Clear();
        for (int i = 0; i < 25; i++)
        {
            fPassiveBuffValue[i] = 0f;
        }
    }

    /// <summary>
    /// Sums what each released passive adds at level 1 per status slot, then subtracts the totals
    /// from fPassiveBuffValue and from any status above 0. A PID that is not applied, or has no
    /// buff table, is skipped. Two released passives worth 10 each on slot 4 lower a status of 50
    /// to 30.
    /// </summary>
    public void Release_PassiveSkill(Dictionary<int, int> dicReleaseSkill)
    {
        float[] totalSumStatus = new float[25];
        Dictionary<int, int>.Enumerator enumerator = dicReleaseSkill.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> pair = enumerator.Current;
            int value = pair.Value;
            if (!ApplyPassive.ContainsValue(value))
            {
                continue;
            }
            Info_Skill.Master_Skill skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(value, false);
            int skillBuffPID = skill.iBuffTable_Index;
            if (skillBuffPID == 0)
            {
                continue;
            }
            // Removes by the caller's key while the check above matched by value. This removal
            // only works if both sides used the same key, and ApplyPassive_Level is updated the
            // same way.
            ApplyPassive.Remove(pair.Key);
            ApplyPassive_Level.Remove(pair.Key);
            int skillLevel = 1;
            Info_Skill.Master_SkillBuff skillbuff = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(skillBuffPID);
            for (int i = 0; i < skillbuff.iBuff_Count; i++)
            {
                Info_Skill.sValue data = skillbuff.sBuffInfo[i].sBuffStatus;
                if (data.fValPer != 0f || data.nValPlus != 0f)
                {
                    Info_Skill.sValue skilldata = new Info_Skill.sValue(ref skillbuff.sBuffInfo[i].sSkillLevel_AddStatus, skillLevel);
                    if (data.fValPer != 0f)
                    {
                        data.fValPer += skilldata.fValPer;
                    }
                    if (data.nValPlus != 0f)
                    {
                        data.nValPlus += skilldata.nValPlus;
                    }
                    int statusIndex = skillbuff.sBuffInfo[i].iIndex;
                    float fSumStatus = Get_BuffStatAddValue(statusIndex, data);
                    totalSumStatus[statusIndex] += fSumStatus;
                }
            }
        }

        for (int j = 0; j < 25; j++)
        {
            fPassiveBuffValue[j] -= totalSumStatus[j];
            if (Info.nStatus[j] > 0f)
            {
                float setValue = Info.nStatus[j] - totalSumStatus[j];
                Set_Status_Value(j, setValue);
            }
        }
    }

    /// <summary>
    /// Registers a passive's non-stat effects by its base type: damage dealt and taken change
    /// values, physical or magical immunity with its shield effect, or resurrection. Any other base
    /// type does nothing.
    /// </summary>
    private void Add_PassiveSkill_ETC(Info_Skill.Master_Skill sSkillInfo, int iSkillLevel = 1)
    {
        if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_ADD_DAMAGE)
        {
            Info_Skill.Master_SkillBuff skillBuff = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(sSkillInfo.iBuffTable_Index);
            Info_Skill.sValue skilldata = new Info_Skill.sValue(ref skillBuff.sSkillLevel_AddStatus, iSkillLevel);
            Info.sPhysic_Attack_ChangeValue.AddBuff(ref skillBuff.sPhysicAttack_ChangeValue, ref skilldata, sSkillInfo);
            Info.sMagic_Attack_ChangeValue.AddBuff(ref skillBuff.sMagicAttack_ChangeValue, ref skilldata, sSkillInfo);
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_DECREASE_DAMAGE)
        {
            Info_Skill.Master_SkillBuff skillBuff = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(sSkillInfo.iBuffTable_Index);
            Info_Skill.sValue skilldata = new Info_Skill.sValue(ref skillBuff.sSkillLevel_AddStatus, iSkillLevel);
            Info.sPhysic_Defense_ChangeValue.AddBuff(ref skillBuff.sPhysicDefense_ChangeValue, ref skilldata, sSkillInfo);
            Info.sMagic_Defense_ChangeValue.AddBuff(ref skillBuff.sMagicDefense_ChangeValue, ref skilldata, sSkillInfo);
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY)
        {
            Info.sHaveSkill_PhysicImmunity.AddBuffImmunity(sSkillInfo);
            BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Physic_Shiled);
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY)
        {
            Info.sHaveSkill_MagicImmunity.AddBuffImmunity(sSkillInfo);
            BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Immunity_Magic_Shiled);
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
        {
            Info.sHaveSkill_Resurrection.AddBuffResurrection(sSkillInfo);
        }
    }

    /// <summary>
    /// Resets the whole category for the skill's base type through Init, rather than removing only
    /// this skill's share.
    /// </summary>
    private void Del_PassiveSkill_ETC(Info_Skill.Master_Skill sSkillInfo)
    {
        if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_ADD_DAMAGE)
        {
            Info.sPhysic_Attack_ChangeValue.Init();
            Info.sMagic_Attack_ChangeValue.Init();
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_DECREASE_DAMAGE)
        {
            Info.sPhysic_Defense_ChangeValue.Init();
            Info.sMagic_Defense_ChangeValue.Init();
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_PHYSIC_IMMUNITY)
        {
            Info.sHaveSkill_PhysicImmunity.Init();
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_MAGIC_IMMUNITY)
        {
            Info.sHaveSkill_MagicImmunity.Init();
        }
        else if (sSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
        {
            Info.sHaveSkill_Resurrection.Init();
        }
    }

    /// <summary>
    /// Resets the four damage change values and both immunities. The resurrection data is left as
    /// is.
    /// </summary>
    private void Clear_PassiveSkill_ETC()
    {
        Info.sPhysic_Attack_ChangeValue.Init();
        Info.sMagic_Attack_ChangeValue.Init();
        Info.sPhysic_Defense_ChangeValue.Init();
        Info.sMagic_Defense_ChangeValue.Init();
        Info.sHaveSkill_PhysicImmunity.Init();
        Info.sHaveSkill_MagicImmunity.Init();
    }

    /// <summary>
    /// A hardcoded list of debuff types whose effect is hidden. EndBuff uses the table-based
    /// version below.
    /// </summary>
    private bool Check_NotShow_DebufEffect(int iDebuffType)
    {
        switch (iDebuffType)
        {
            case 8:
            case 9:
            case 12:
            case 19:
            case 21:
            case 22:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Reads notShowDebuffEffect from the state-abnormal table. A type missing from the table
    /// counts as shown.
    /// </summary>
    private bool Check_NotShow_DebufEffectByTable(int iDebuffType)
    {
        Info_Skill.cStateAbnormal table;
        if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetStateAbnormal(iDebuffType, out table))
        {
            return false;
        }
        return table.notShowDebuffEffect;
    }

    /// <summary>
    /// Hardcoded priority per debuff type: 1, 2 or 3 for the listed types, 0 for every other type.
    /// </summary>
    private int GetDebuffPriority(int iDebuffType)
    {
        switch (iDebuffType)
        {
            case 2:
            case 4:
            case 8:
            case 10:
            case 17:
            case 18:
                return 1;
            case 13:
            case 15:
                return 2;
            case 1:
            case 3:
            case 5:
            case 6:
            case 7:
            case 14:
            case 20:
            case 21:
            case 22:
            case 30:
            case 31:
                return 3;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Same lookup through the state-abnormal table. A type missing from it gets priority 0.
    /// </summary>
    private int GetDebuffPriorityByTable(int iDebuffType)
    {
        Info_Skill.cStateAbnormal table;
        if (!MonoSingleton<Info_Manager>.instance.Skill.TryGetStateAbnormal(iDebuffType, out table))
        {
            return 0;
        }
        return table.priority;
    }

    /// <summary>
    /// Reads the same bBuffType[(int)type] flag that EndBuff clears when the state ends.
    /// </summary>
    public bool GetBuffTypeOn(Info_Skill.eSTATE_TYPE type)
    {
        return bBuffType[(int)type];
    }

    public override Char GetChar()
    {
        return this;
    }

    public override DefensiveMatrix GetShieldObj()
    {
        return _shieldObj;
    }

    /// <summary>
    /// Creates the shield component lazily on a child object named DefensiveMatrix under cachingTR,
    /// and returns that same one on later calls.
    /// </summary>
    public DefensiveMatrix MakeShieldObj()
    {
        if (null == _shieldObj)
        {
            GameObject obj_new = new GameObject("DefensiveMatrix");
            obj_new.transform.parent = cachingTR;
            _shieldObj = obj_new.AddComponent<DefensiveMatrix>();
        }
        return _shieldObj;
    }

    /// <summary>
    /// Base and special shields are told that they disappear, and the reference is kept. Any other
    /// shield type has its object destroyed and the reference cleared, so MakeShieldObj builds a
    /// new one next time.
    /// </summary>
    public void DestroyShieldObj()
    {
        if (null != _shieldObj)
        {
            if (Info_Skill.eSkill_Shield_Type.BaseShield == _shieldObj.eShieldType)
            {
                _shieldObj.onBaseShieldDisappear();
            }
            else if (_shieldObj.eShieldType == Info_Skill.eSkill_Shield_Type.SpecialShield)
            {
                _shieldObj.onSkillShieldDisappear();
            }
            else
            {
                UnityEngine.Object.Destroy(_shieldObj.cachingGO);
                _shieldObj = null;
            }
        }
    }

    /// <summary>
    /// While a damage flash is pending, the tint is left as it is; ivk_ResetDamageColor reapplies
    /// it when the flash ends.
    /// </summary>
    private void AdjustAdditiveColor()
    {
        if (IsInvoking("ivk_ResetDamageColor"))
        {
            return;
        }
        doAdjustAdditiveColor();
    }

    /// <summary>
    /// Only one tint shows at a time, chosen in this order: battle-cry target, freeze-before,
    /// invincible, attack slow, and otherwise none.
    /// </summary>
    private void doAdjustAdditiveColor()
    {
        if (eBattleCryTargetOnColor != 0)
        {
            applyBattleCryTargetColor();
        }
        else if (bFreezeBeforeColor)
        {
            applyFreezeBeforeColor();
        }
        else if (bInvincibleColor)
        {
            applyInvincibleStateColor();
        }
        else if (attackSlowColor)
        {
            applyAttackSlowColor();
        }
        else
        {
            _spriteChar.ResetAdditiveColor();
        }
    }

    /// <summary>
    /// Status tints take precedence, and the flash is dropped while any of them is set. Otherwise
    /// the damage color shows for 0.1 seconds, and a new hit restarts the timer instead of stacking
    /// calls. Invoke and CancelInvoke find ivk_ResetDamageColor by its name string, so renaming
    /// that method stops the flash from being reset.
    /// </summary>
    private void SetDamageColor()
    {
        if (bInvincibleColor || bFreezeBeforeColor || attackSlowColor)
        {
            eDamageColor = CharColors.DAMAGE_COLOR.NONE;
            return;
        }
        _spriteChar.SetAdditiveColor(CharColors.GetDamageColor(eDamageColor));
        if (IsInvoking("ivk_ResetDamageColor"))
        {
            CancelInvoke("ivk_ResetDamageColor");
        }
        Invoke("ivk_ResetDamageColor", 0.1f);
    }

    private void ivk_ResetDamageColor()
    {
        eDamageColor = CharColors.DAMAGE_COLOR.NONE;
        doAdjustAdditiveColor();
    }

    /// <summary>
    /// Values 0, 1 and 2 pick red, blue and green; any other value clears the battle-cry target
    /// tint.
    /// </summary>
    private void SetTargetOnColor(int type)
    {
        switch (type)
        {
            case 0:
                eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.RED;
                break;
            case 1:
                eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.BLUE;
                break;
            case 2:
                eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.GREEN;
                break;
            default:
                eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.NONE;
                break;
        }
        AdjustAdditiveColor();
    }

    private void applyBattleCryTargetColor()
    {
        _spriteChar.SetAdditiveColor(CharColors.GetDamageColor(eBattleCryTargetOnColor));
    }

    public void ResetTargetOnColor()
    {
        eBattleCryTargetOnColor = CharColors.DAMAGE_COLOR.NONE;
        AdjustAdditiveColor();
    }

    private void SetFreezeBeforeColor()
    {
        bFreezeBeforeColor = true;
        AdjustAdditiveColor();
    }

    private void SetAttackSlowColor()
    {
        attackSlowColor = true;
        AdjustAdditiveColor();
    }

    private void applyFreezeBeforeColor()
    {
        _spriteChar.SetAdditiveColor(CharColors.GetFreezeBeforeColor());
    }

    private void applyAttackSlowColor()
    {
        _spriteChar.SetAdditiveColor(CharColors.GetFreezeBeforeColor());
    }

    private void ReSetFreezeBeforeColor()
    {
        bFreezeBeforeColor = false;
        AdjustAdditiveColor();
    }

    private void ReSetAttackSlowColor()
    {
        attackSlowColor = false;
        AdjustAdditiveColor();
    }

    private void SetInvincibleStateColor()
    {
        bInvincibleColor = true;
        AdjustAdditiveColor();
    }

    private void applyInvincibleStateColor()
    {
        _spriteChar.SetAdditiveColor(CharColors.GetInvincibleStateColor());
    }

    private void ResetInvincibleStateColor()
    {
        bInvincibleColor = false;
        AdjustAdditiveColor();
    }

    /// <summary>
    /// Does nothing until bMoveMapStartPos is set, so EndBuff cannot force Idle before the
    /// character has reached its map start position.
    /// </summary>
    public void ChangeCharStateToIdle()
    {
        if (!bMoveMapStartPos)
        {
            return;
        }
        ChangeCharState(STATE_TYPE.Idle);
    }

    private void ChangeCharStateToWait()
    {
        ChangeCharState(STATE_TYPE.Wait);
    }

    public void ChangeCharStateToMove()
    {
        ChangeCharState(STATE_TYPE.Move);
    }

    private void ChangeCharStateToFindTarget()
    {
        ChangeCharState(STATE_TYPE.FindTarget);
    }

    public void ChangeCharStateToBattleCry()
    {
        ChangeCharStateToBattleCry(STATE_TYPE_SUB.None);
    }

    public void ChangeCharStateToBattleCry(STATE_TYPE_SUB eSubType)
    {
        ChangeCharState(STATE_TYPE.BattleCry, eSubType);
    }

    public void ChangeCharStateToAttack(STATE_TYPE_SUB eSubType = STATE_TYPE_SUB.None)
    {
        ChangeCharState(STATE_TYPE.Attack, eSubType);
    }

    private void ChangeCharStateToDamage()
    {
        ChangeCharState(STATE_TYPE.Damage);
    }

    private void ChangeCharStateToDead()
    {
        ChangeCharState(STATE_TYPE.Dead);
    }

    private void ChangeCharStateToDebuff(STATE_TYPE_SUB eSubType)
    {
        ChangeCharState(STATE_TYPE.Debuff, eSubType);
    }

    private void ChangeCharStateToCasting()
    {
        ChangeCharState(STATE_TYPE.Casting);
    }

    private void ChangeCharStateToVictory()
    {
        ChangeCharState(STATE_TYPE.Victoy);
    }

    private void ChangeCharStateToVictoryIdle()
    {
        ChangeCharState(STATE_TYPE.Victoy_Idle);
    }
}
