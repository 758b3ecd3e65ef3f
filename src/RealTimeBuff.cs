/*
 * Runs one buff on a character. StartTime stores the owner and slot, then either starts a tick
 * coroutine or applies a one-off HP change from sStatus[3]. When fEndTime is positive it also
 * starts a countdown. Each tick sets bBuffState; Update notices it and starts coroutines that take
 * the applied status back off after iSkillEndCycle seconds. Every countdown pauses while
 * isIgnoreBuffTimeDec is true. EndTime sets bBuffEnd, which ends the tick loop, and asks the
 * parent to end the buff at Index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//----------------------------------------------------------//
//-----------------------[주의]-----------------------------//

// MindmapPath: 3, 3, 3
// Decide PPT: 
// Decide Sheet: 버프, 도트댐, 비지속힐, 지속힐, 추가스킬제어
//               페시브로직-자기버프 - (즉시버프), (일시버프), (지속버프)
//               페시브로직-대상버프 - (즉시버프), (일시버프), (지속버프)
//               변화형스킬-스킬정보 - (변신제어-ChangeModelPID), (버프제어-BuffIDX/HoldTime),(즉시버프-ChangeValueIDX/compareType/addPercent/addPoint/TargetDivide/TriggerPer/ActiveCoolTime/ValueHoldTime),(타대상참조버프-DummyBuffID)
//-----------------------[주의]-----------------------------//
//----------------------------------------------------------//

public class RealTimeBuff : CachingMonoBehaviour
{
    public List<int> listAddSkill_Index = new List<int>();

    public int Index;
    public Char Parent;

    public Char castChar;
    public int iSkillIndex;            // 스킬인덱스
    public int iBuffNum;
    /// <summary>
    /// Per-property values indexed by Info_Skill.eBUF_PROPERTY; each entry scales MaxHP by fValPer
    /// and adds nValPlus where HP is involved.
    /// </summary>
    public Info_Skill.sValue[] sStatus;
    public int iBuffCount;
    public Info_Skill.sBuffValue[] sBuffInfo;

    /// <summary>
    /// Seconds left before the buff ends; co_EndTimeCheck counts it down and ResetBuffTime refills
    /// it.
    /// </summary>
    public float checkEndTime;
    public float fEndTime;             // 종료 시간
    
    public float fTickTime;
    
    public byte iBuffType;
    public bool bBuff;                 // 강화( true ) 약화( false ) 
    public CharColors.DAMAGE_COLOR eDamageColor;     // 데미지 폰트 색상

    /// <summary>
    /// Starts true so EndTime does nothing until StartTime has armed the buff; it is also the exit
    /// condition of the tick loop.
    /// </summary>
    public bool bBuffEnd = true;

    /// 스킬 사용이 끝남 에 따른 제거 딜레이 시간값
    /// 이벤트 텀없이 사용되는 스킬들에 대응을 위해 추가함
    public int iSkillEndCycle;

    /// <summary>
    /// When this is 1 the buff is in random mode: each tick applies one entry picked from
    /// lstBuff_Value instead of sStatus.
    /// </summary>
    public int iBuffStatus_Random_Apply;
    public int iRandomBuff_SelectIndex = 0;

    public List<Buff_Value_Info> lstBuff_Value = new List<Buff_Value_Info>();

    public int iBuffDontControlState;   // 강화(255) 약화(0) 버프중 제어 안될 상태값
    public bool bBuffState;             // 버프 적용 상태( true : 적용 상태 )

    public Info_Skill.sValue sSkillLevel_AddStatus;

    public float fChangeSpriteScale = 1f;

    /// <summary>
    /// 종료 버프에서 사용될 스킬의 소스 PID
    /// </summary>
    public int iEndBuff_CallSkill_PID = -1;

    //특정 종족의 피지컬 데미지는 무시함.
    public bool bHavePhysicImmunityFlag = false;

    //특정 종족의 마법 데미지는 무시함.
    public bool bHaveMagicImmunityFlag = false;

    public int DamageImmuneTribe = 0;

    public void StartTime(Char parent, int index)
    {
        this.Parent = parent;
        this.Index = index;

        this.bBuffEnd = false;

        // Ticking needs a positive fTickTime and both the owner and this object active, because
        // coroutines cannot start on inactive objects.
        if (fTickTime > 0 && parent.activeSelf && cachingGO.activeSelf == true)
        {
            StartCoroutine(co_TickTime());
        }
        else
        {
            float hp = 0;

            bool bApply = false;

            if (bApply == true)
            {
                Char d = castChar;
                hp = d.GetAttack() * sStatus[3].fValPer + sStatus[3].nValPlus;
            }
            else
            {
                // One-off value, for example MaxHP 1000 with fValPer 0.1 and nValPlus 5 gives 105,
                // which goes to SetDamage.
                hp = Parent.MaxHP * sStatus[3].fValPer + sStatus[3].nValPlus;
            }

            if (hp != 0)
            {
                Parent.SetDamage(iSkillIndex, Info_Skill.eDAMAGE_STYLE.PHYSIC, hp, false, null, CharColors.DAMAGE_COLOR.NONE);

                //강제적인 피해 회복량 체크 [1.4f]
                float next_hp = Parent.GetHP() + hp;
                // The recovery text is shown only when adding hp would take current HP above
                // MaxHP.
                if (next_hp > Parent.MaxHP)
                {
                    Parent.Show_Buff_Text((int)Info_Skill.eBUF_PROPERTY.HP_RECOVERY, hp);
                }
            }
        }

        // Buffs with no positive fEndTime never time out here, so something else has to call
        // EndTime.
        if (fEndTime > 0 && parent.gameObject.activeSelf == true && cachingGO.activeSelf == true)
        {
            StartCoroutine(co_EndTimeCheck());
        }
    }

    /// <summary>
    /// Refills the remaining time to the full duration, so a running co_EndTimeCheck continues from
    /// there, and re-adds the UI icon.
    /// </summary>
    public void ResetBuffTime()
    {
        this.checkEndTime = fEndTime;

        if (Parent != null)
        {
            Parent.UI_BuffIconAdd(bBuff, iSkillIndex);
        }
    }

    /// <summary>
    /// True while the skill button state is active or no battle is playing; all countdowns skip
    /// their decrement on such frames.
    /// </summary>
    bool isIgnoreBuffTimeDec()
    {
        return (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            || (MonoSingleton<StageManager>.instance.isBattlePlaying == false);
    }


    IEnumerator co_TickTime()
    {
        int index = (int)Info_Skill.eBUF_PROPERTY.HP_RECOVERY;
        int iHP_Value = 0;

        // Computed once when the coroutine starts, so later MaxHP changes are not picked up.
        // Example: MaxHP 2000 with fValPer -0.05 gives -100, and Convert.ToInt32 rounds to the
        // nearest integer.
        iHP_Value = System.Convert.ToInt32(Parent.MaxHP * sStatus[index].fValPer + sStatus[index].nValPlus);
        float fCurrentTickTime = this.fTickTime;

        while (bBuffEnd == false)
        {
            if (this.isIgnoreBuffTimeDec() == true)
            {
                yield return new WaitForEndOfFrame();
                continue;
            }

            if (MonoSingleton<CharManager>.instance.Check_IgnoreDamage() == true)
            {
                yield return new WaitForEndOfFrame();
                continue;
            }
            Parent.eDamageColor = eDamageColor;

            if (iBuffStatus_Random_Apply == 1)
            {
            }
            else if (listAddSkill_Index.Count > 0)
            {
                CheckBuffSkill();
            }

            // Only unpaused frames reduce the timer. With fTickTime 1.0, the first effect fires
            // after about one second of play, and the timer then refills.
            fCurrentTickTime -= Time.deltaTime;

            if (fCurrentTickTime > 0)
            {
                yield return new WaitForEndOfFrame();
                continue;
            }
            fCurrentTickTime = this.fTickTime;

            // Setting bBuffState on each tick lets Update schedule the delayed release of the
            // applied status.
            bBuffState = true;

            if (iBuffStatus_Random_Apply == 1)
            {
                // Random.Range with int arguments excludes the upper bound, so any entry can be
                // picked, but lstBuff_Value must not be empty.
                iRandomBuff_SelectIndex = UnityEngine.Random.Range(0, lstBuff_Value.Count);

                // Only the chosen property's slot is filled, so Set_BuffStatus applies just that
                // one. Release_BuffState2 rebuilds the same array from iRandomBuff_SelectIndex to
                // remove it.
                Info_Skill.sValue[] sTempStatus = new Info_Skill.sValue[(int)Info_Skill.eBUF_PROPERTY.MAX];

                Buff_Value_Info sBuffValueInfo = lstBuff_Value[iRandomBuff_SelectIndex];

                if (sBuffValueInfo.iBufforSkill == 1 /*즉시버프*/)
                {
                    sTempStatus[sBuffValueInfo.iBuffSkillIndex] = sBuffValueInfo.BuffValue;
                    Parent.Set_BuffStatus(castChar, iSkillIndex, sTempStatus, true);
                }
                else
                {
                    Add_RandomBuff_Skill();
                }
            }
            else
            {
                // A negative value damages through HP_Decrease and a positive value heals. Zero
                // does neither, but the status is still applied.
                if (0 > iHP_Value)
                {
                    Parent.HP_Decrease(iSkillIndex, iHP_Value, false, false, false, 0, castChar);
                }
                else if (0 < iHP_Value)
                {
                    Parent.HP_Recovery(iHP_Value);
                }
                Parent.Set_BuffStatus(castChar, iSkillIndex, sStatus, true);
            }

            // Stops ticking once this buff's GameObject is deactivated.
            if (cachingGO.activeSelf == false)
                break;
        }
    }

    public void CheckBuffSkill()
    {
        foreach (int item in listAddSkill_Index)
        {
            if (item <= 0)
            {
                continue;
            }

            Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(item);

            if (skillData.TargetCharType.TribeType != Info_Char.eTribe.NONE && skillData.TargetCharType.TribeType != Parent.Info.TribeType)
            {
                continue;
            }
        }
    }

    /// <summary>
    /// Blinking starts once, when the remaining time falls to fBlinkStartTime. If ResetBuffTime
    /// raises the time above it, blinking is re-armed. For example, with fEndTime 10 and a blink
    /// start of 3, the icon blinks after about 7 unpaused seconds.
    /// </summary>
    IEnumerator co_EndTimeCheck()
    {
        this.checkEndTime = fEndTime;

        bool bStartBlink = false;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (this.isIgnoreBuffTimeDec() == true)
            {
                continue;
            }

            this.checkEndTime -= Time.deltaTime;

            if (checkEndTime <= Info_Def.VAL.inGameBuff.fBlinkStartTime)
            {
                if (!bStartBlink)
                {
                    bStartBlink = true;
                    Parent.UI_BuffIconStartBlink(bBuff, iSkillIndex);
                }
            }
            else
            {
                bStartBlink = false;
            }

            if (checkEndTime <= 0)
            {
                EndTime();
                break;
            }
        }
        yield break;
    }

    /// <summary>
    /// The bBuffEnd guard makes repeated calls harmless, because EndBuff is reached only once.
    /// </summary>
    public void EndTime()
    {
        if (bBuffEnd)
            return;

        this.bBuffEnd = true;
        StopCoroutine(co_TickTime());
        Parent.EndBuff(Index);    // 버프 종료
    }

    void Update()
    {
        // With a positive end cycle, each tick's bBuffState starts both release timers. Clearing
        // the flag first keeps one tick from starting timers on several frames.
        if (this.iSkillEndCycle > 0)
        {
            if (this.bBuffState == true)
            {
                this.bBuffState = false;
                StartCoroutine(co_Release_BuffStateCheck(this.iSkillEndCycle));
                StartCoroutine(co_Release_BuffState2Check(this.iSkillEndCycle));
            }
        }
        else
        {
            if (fTickTime > 0 && bBuffEnd == false)
            {
                if (this.bBuffState == true)
                {
                    this.bBuffState = false;
                    StartCoroutine(co_Release_BuffState2Check(this.iSkillEndCycle));
                }
            }
        }
    }

    /// <summary>
    /// The delay is in seconds of unpaused play; for example, an endCycle of 2 releases after 2
    /// such seconds. A non-positive endCycle exits at once.
    /// </summary>
    IEnumerator co_Release_BuffStateCheck(int endCycle)
    {
        float fEndCycleTime = endCycle;

        if (fEndCycleTime <= 0) yield break;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (this.isIgnoreBuffTimeDec() == true)
            {
                continue;
            }

            fEndCycleTime -= Time.deltaTime;

            if (fEndCycleTime <= 0)
            {
                Release_BuffState();
                break;
            }
        }
        yield break;
    }

    IEnumerator co_Release_BuffState2Check(int endCycle)
    {
        float fEndCycleTime = endCycle;

        if (fEndCycleTime <= 0) yield break;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (this.isIgnoreBuffTimeDec() == true)
            {
                continue;
            }

            fEndCycleTime -= Time.deltaTime;

            if (fEndCycleTime <= 0)
            {
                Release_BuffState2();
                break;
            }
        }
        yield break;
    }

    /// <summary>
    /// Ends the buff slot through the parent, but only outside random mode.
    /// </summary>
    void Release_BuffState()
    {
        if (iBuffStatus_Random_Apply == 1)
        {
        }
        else
        {
            Parent.EndBuff(Index, false);
        }
    }

    /// <summary>
    /// Undoes the status the tick applied by calling Set_BuffStatus with false and the same values
    /// used when applying.
    /// </summary>
    void Release_BuffState2()
    {
        if (iBuffStatus_Random_Apply == 1)
        {
            Info_Skill.sValue[] sTempStatus = new Info_Skill.sValue[(int)Info_Skill.eBUF_PROPERTY.MAX];

            Buff_Value_Info sBuffValueInfo = lstBuff_Value[iRandomBuff_SelectIndex];

            if (sBuffValueInfo.iBufforSkill == 1 /*즉시버프*/)
            {
                sTempStatus[sBuffValueInfo.iBuffSkillIndex] = sBuffValueInfo.BuffValue;
                Parent.Set_BuffStatus(castChar, iSkillIndex, sTempStatus, false);
            }
        }
        else
        {
            Parent.Set_BuffStatus(castChar, iSkillIndex, sStatus, false);
        }
    }

    public void Add_RandomBuff_Skill()
    {
        if (Parent.gameObject == null)
        {
            return;
        }

        Buff_Value_Info sBuffValueInfo = lstBuff_Value[iRandomBuff_SelectIndex];

        Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(sBuffValueInfo.iBuffSkillIndex);

        if (skillData.TargetCharType.TribeType != Info_Char.eTribe.NONE && skillData.TargetCharType.TribeType != Parent.Info.TribeType)
        {
            return;
        }
    }
}
