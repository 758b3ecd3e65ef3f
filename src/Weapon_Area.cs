/*
 * Runs an area-of-effect skill. SetData caches the prefab's scale, SetWeaponPos prepares one
 * activation (damage, caster facing, timing and any buff-extended duration), and FixedUpdate then
 * drives it on each physics tick. Each tick first waits out the damage-check delay and then counts
 * down the area's lifetime. While the lifetime runs, it hits every target whose hit test overlaps
 * a rectangle centred on the effect, either once or repeatedly at the multi-hit interval, and
 * moves the effect with one of three position handlers chosen by the area data. When the lifetime
 * runs out, PlayEnd takes the weapon off the caster's list and deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;


public class Weapon_Area : Weapon
{
    #region Area Vars.
    /// <summary>
    /// Skill master data for this activation. It supplies the multi-hit interval, the first
    /// damage-check delay and the damage settings.
    /// </summary>
    private Info_Skill.Master_Skill base_Info;
    private Info_Skill.cSkill_Area area_Info;
    /// <summary>
    /// Damage per hit, set once per activation in SetWeaponPos. CheckSkillBaseType may change it in
    /// place during DoDamageProcess, and the changed value carries into later targets and hits.
    /// </summary>
    private float totalDamage = 0;
    /// <summary>
    /// Lifetime of this activation: the area's own total time, or the buff-extended time from
    /// CheckBuffTotalTime_Real when that is positive.
    /// </summary>
    private float fAreaTotalTime = 0;
    private Char[] TargetChar;
    /// <summary>
    /// Guards the single hit used when the multi-hit interval is zero or less. PlayEnd and
    /// InActiveWeapon reset it, so a later activation of this object can hit again.
    /// </summary>
    protected bool bHitDamage = false;
    protected float fSkillDelayTime;
    /// <summary>
    /// Countdown to the next hit while multi-hit is on. It starts at zero, so the first check after
    /// the delay hits at once.
    /// </summary>
    protected float fSkillCheckLoopTime;
    protected float fSkillLimitTime;
    public int TargetCharIndex_FollowTargetOnly;
    /// <summary>
    /// First entry of the target array. Hits on any other character are scaled by
    /// fSubTargetDamagePercent.
    /// </summary>
    public Char TargetChar_RealTarget = null;

    /// <summary>
    /// Maps iAreaUpdatePosition_Type to a movement handler. Awake fills it with keys 0 to 2.
    /// </summary>
    private Dictionary<int, deleUpdatePositionType> dicUpdatePositionType = new Dictionary<int,deleUpdatePositionType>();
    #endregion

    /// <summary>
    /// Prefab scale recorded in SetData. SetWeaponPos mirrors a copy of it rather than the live
    /// scale, so repeated activations never flip an already flipped scale.
    /// </summary>
    protected Vector3 vecRealLocalScale = Vector3.zero;

    public Weapon_Area()
        : base()
    {
    }

    void Awake()
    {
        InitUpdatePositionType();
    }

    public override void SetData(int iSkillLevel, int iLearnSkillLvel, Char_Skill_Object mychar, bool bExistHitEfx, EffectManager.ORDERTYPE hitpos, int skillnum, CharColors.DAMAGE_COLOR dmgColor, Info_Skill.Master_Skill skill_Base, Info_Skill.Master_SkillEffectSoundPair efxSoundPair)
    {
        base.SetData(iSkillLevel, iLearnSkillLvel, mychar, bExistHitEfx, hitpos, skillnum, dmgColor, skill_Base, efxSoundPair);
        vecRealLocalScale = cachingTR.localScale;
    }

    /// <summary>
    /// Prepares one activation. A non-zero ifHitSkillDamage_ overrides the computed damage, and a
    /// buff that extends the area time lengthens this activation only.
    /// </summary>
    public void SetWeaponPos( delegateWeaponDamageEnd deleWeaponDamageEnd_ , Char_Skill_Object castChar_ , Char[] TargetChar_, float fSpd, Info_Skill.Master_Skill base_Info_
        , Info_Skill.cSkill_Area area_Info_, Skill_Base skillBase_, float ifHitSkillDamage_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttackerSkillPID_ = 0)
    {
        cachingTR.localScale = originEffectScale;

        this.DamageCalculateFromCastChar = DamageCalculateFromCastChar_;

        ReActionFromAttacker_StaticSkillOnly = reActionFromAttacker_;
        iReActionFromAttacker_SkillPID = reActionFromAttackerSkillPID_;

        Speed = fSpd;
        deleWeaponDamageEnd = deleWeaponDamageEnd_;

        this.skillBase = skillBase_;

        this.TargetChar = TargetChar_;

        // Only the first entry becomes the main target. A null array or a null first entry leaves
        // the previous TargetChar_RealTarget in place.
        if (TargetChar != null && TargetChar[0] != null)
        {
            TargetChar_RealTarget = TargetChar[0];
        }

        base_Info = base_Info_;
        area_Info = area_Info_;

        // A caller-supplied non-zero damage wins. Otherwise damage is computed from
        // DamageCalculateFromCastChar, falling back to the caster's own character.
        if (ifHitSkillDamage_ != 0)
        {
            totalDamage = ifHitSkillDamage_;
        }
        else
        {
            Char damageCal_char = DamageCalculateFromCastChar;

            if (damageCal_char == null && MyChar != null)
            {
                damageCal_char = MyChar.GetChar();
            }

            totalDamage = skillBase.GetSkill_AttackDamageValue(damageCal_char);
        }

		Char realCastChar = castChar_.GetChar();

		// Without a character behind the caster, facing defaults to 1, the unmirrored direction.
		if (realCastChar == null)
			fCasterFlip = 1f;
		else
			fCasterFlip = realCastChar.GetFlipDirection();

        // Example: a base scale of (2,2,1) with the caster facing -1 gives (-2,2,1).
        Vector3 tempScale = vecRealLocalScale;
        tempScale.x *= fCasterFlip;
        cachingTR.localScale = tempScale;

        // fSkillDelayTime is the multi-hit interval, where zero or less means a single hit.
        // fDamageCheckDelayTime is the wait before any hit. SkillCheckLoop counts both down.
        fSkillDelayTime = base_Info.fMultiHitDamageTime;
        fDamageCheckDelayTime = base_Info.fDamageCheckDelayTime;

        float totalBuffTime = CheckBuffTotalTime_Real();

        // The longer time is kept for this activation only; the shared area_Info object is not changed.
        fAreaTotalTime = area_Info != null ? area_Info.fTotalTime : 0;
        if (totalBuffTime > 0 && area_Info != null)
        {
            fAreaTotalTime = totalBuffTime;
        }

        // Restarting both countdowns makes each activation run its full lifetime, with the first
        // hit due as soon as the damage-check delay ends.
        fSkillCheckLoopTime = 0;
        fSkillLimitTime = fAreaTotalTime;

        Check_SupportSkill();

        // The scaler, when present, receives the caster's facing so that particle direction
        // matches the mirrored scale.
        EffectScaler effectScaler = cachingGO.GetComponent<EffectScaler>();

        if(effectScaler != null)
        {
            effectScaler.Init_EffectScaler(base_Info.bSkillEffect_ParticleDirection, fCasterFlip);
        }

		SetDirectionParticle (cachingGO, fCasterFlip);
    }

    public override void SetWeaponInitPos(Vector3 pos, Skill_Base straightSkill, Vector3 vecAttachPos)
    {
        // Copies only the straight-skill object, its flip and its charge time; pos and
        // vecAttachPos are not used. A charge time of zero or less is stored as 0, so an earlier
        // value never lingers.
        straightSkillWeapon = straightSkill.goStraightWeapon;

        fSkillFlip = straightSkill.fSkillFlip;

        // 270
        // 차지 원반 특화 작업으로 추가 
        if (straightSkill.fSkillChargeTime > 0)
        {
            _fSkillChargeTime_ = straightSkill.fSkillChargeTime;
        }
        else
        {
            _fSkillChargeTime_ = 0;
        }
    }

    /// <summary>
    /// Returns the lifetime granted by the skill's buff when that buff targets AREA_TOTAL_TIME, and
    /// 0 otherwise. Example: fEndTime 2, iBuffCalledRealCount 3, fAddSkillLevel_EndTime 0.5 and
    /// skill level 4 give 2*3 + 0.5*4*3 = 12.
    /// </summary>
    float CheckBuffTotalTime_Real()
    {
        int ID = Info_Manager.instance.Skill.GetSkill_BuffNum(nSkillNum);

        Info_Skill.Master_SkillBuff SkillBuff;

        if (ID > 0 && Info_Manager.instance.Skill.TryGetSkillBuff(ID, out SkillBuff))
        {
            if (SkillBuff.iBuffTotalTimeModitySkillTable == Info_Skill.eBuffTotalTimeModifyDest.AREA_TOTAL_TIME)
            {
                // 여기서 증가량은 1개의 타겟에만 걸린다고 가정함

                return SkillBuff.fEndTime * SkillBuff.iBuffCalledRealCount + SkillBuff.fAddSkillLevel_EndTime * iSkillLevel * SkillBuff.iBuffCalledRealCount;
            }
        }

        return 0;
    }

    protected override void SetStraightSkillID(Info_Skill.Master_Skill base_info, bool bPermissionStraightSkill)
    {
        if (bPermissionStraightSkill == false)
        {
            return;
        }
        
        if (base_info.iStraightSkillID > 0)
        {
            // With this flag, the follow-up skill is queued with StraightSkillManager at once
            // instead of being timed by this weapon.
            if (base_info.bMustNotStraightSkillDestroyTime)
            {
                StraightSkillManager.instance.AddStraightSkillUnit(new StraightSkillUnit(realMyChar as Char, base_info.fStraightSkillCallDelayTime, base_info.iStraightSkillID));
            }
            else
            {
                iStraightSkillID = base_info.iStraightSkillID;
                fStraightSkillTime = base_info.fStraightSkillCallDelayTime;

                // Uses the lifetime stored by the latest SetWeaponPos.
                float totalTime = fAreaTotalTime;

                // A call delay at or beyond the lifetime is pulled back to one frame before the
                // end. Example: a lifetime of 3 s with a delay of 5 s gives 3 minus the current
                // frame time.
                if (fStraightSkillTime >= totalTime)
                {
                    fStraightSkillTime = totalTime - Time.deltaTime;
                }

                bNeedStraightSkillCreate = true;
            }
        }
    }


    /// <summary>
    /// Works as a per-tick state machine: the damage-check delay first, then the lifetime countdown
    /// with hits in between. A lifetime of zero or less skips the whole second stage, so this
    /// method neither hits nor calls PlayEnd.
    /// </summary>
    protected void SkillCheckLoop()
    {
        float dt = TimeUtil.deltaTime;

        if (fDamageCheckDelayTime > 0)
        {
            fDamageCheckDelayTime -= dt;
            return;
        }
        else			// 공격 지연시간이 체크됬다면 //
        {
            if (fSkillLimitTime > 0)
            {
                fSkillLimitTime -= dt;

                // The tick that ends the lifetime ends the weapon without a final hit.
                if (fSkillLimitTime <= 0)
                {
                    PlayEnd();
                }
                else
                {
                    if (fSkillCheckLoopTime > 0)
                    {
                        fSkillCheckLoopTime -= dt;
                    }
                    else
                    {
                        // An interval of zero or less gives one hit per activation, guarded by
                        // bHitDamage. Otherwise each check hits and reloads the countdown; for
                        // example, an interval of 0.5 in a 2 s area gives about four hits.
                        if (fSkillDelayTime <= 0)
                        {
                            if (bHitDamage == false)
                            {
                                AreaDamageCheck();
                                bHitDamage = true;
                            }
                        }
                        else
                        {
                            AreaDamageCheck();
                            fSkillCheckLoopTime = fSkillDelayTime;
                        }
                    }
                }
            }
        }
    }

    private void SetAreaMove()
    {
        // An iAreaUpdatePosition_Type other than 0, 1 or 2 has no entry, so the dictionary lookup
        // throws.
        if (area_Info != null)
            dicUpdatePositionType[area_Info.iAreaUpdatePosition_Type]();
    }

    private void PlayEnd()
    {
        Char pChar = MyChar as Char;

        if (pChar != null)
            pChar.DelUseSkillWeaponList(this);

        // bHitDamage is cleared here so that the next activation starts with its single hit
        // available.
        SetInActiveWeapon(true);
        bHitDamage = false;
    }

    public override void InActiveWeapon()
    {
        base.InActiveWeapon();

        bHitDamage = false;
    }

    private void AreaDamageCheck()
    {
        if (MyChar == null)
            return;

        if (area_Info == null)
            return;

        // With real-time checking, each check replaces the stored targets with the live list for
        // the caster's side. Newcomers can then be hit, and the array passed to SetWeaponPos is
        // discarded.
        if (area_Info.iRealTimeEnemyCheck == 1)
        {
            bool bSeekPlayerSide = MyChar.GetChar().IsPlayerTag();

            TargetChar = CharManager.instance.GetLiveCharList(bSeekPlayerSide, true).ToArray();
        }

        if (TargetChar != null)
        {
            Vector3 pos = cachingTR.position;
            // The rectangle is centred on the effect, and >> 1 halves the integer size, rounding
            // down. Example: iAreaX 301 at x 1000 gives a rectangle starting at 850 that is 301
            // wide.
            Rect area = new Rect(pos.x - (area_Info.iAreaX >> 1) , pos.y - (area_Info.iAreaY >> 1), area_Info.iAreaX, area_Info.iAreaY);

            foreach (Char subChar in TargetChar)
            {
                if (subChar == null)
                {
                    continue;
                }
                
                // 256 :: 히트 판정이 따로 나는 부분이 있어서 클라도 onCharTarget 부분에서 비활성화 체크
                if (subChar.cachingGO.activeSelf == false)
                {
                    continue;
                }
                
                // Overlapping characters get the hit callback and then damage, in list order. A
                // character listed twice is hit twice.
                if (subChar.DamageHitTest(ref area))
                {
                    HitDamageCallFunction(subChar, iSkillLevel);
                    DoDamageProcess(subChar);
                }
			}
		}
    }

    /// <summary>
    /// Applies one hit to one character: hit effect, optional camera shake, damage adjustment,
    /// damage, and then the reaction check.
    /// </summary>
    private void DoDamageProcess(Char subChar)
    {
        Info_Skill.Master_Skill baseSkill = _masterSkillRef;

        PlayHitEffect(subChar,baseSkill,false, Vector3.zero);

        // A shake vector within 0.00001 of zero counts as no shake.
        if (!SR_Global.bIsEqualFloat(ShakeMoveValue, Vector3.zero, 0.00001f))
        {
            CameraEffector.ShakePosition(ShakeMoveValue, ShakeTime, false);
        }

        // SkillBaseType이 HP  비율 데미지인 경우...
        CheckSkillBaseType(subChar, ref totalDamage);

        // Damage is credited to DamageCalculateFromCastChar when given, and to the caster's
        // character otherwise.
        Char damageCalSubChar = DamageCalculateFromCastChar;

        if (damageCalSubChar == null)
            damageCalSubChar = MyChar.GetChar();

        float finalTotalDamage = totalDamage;

        // Attack도 메테오 저하되게 되어 작업 캐릭터와 타겟이 다른 경우에 데미지 통제 작업
        if (subChar != TargetChar_RealTarget)
        {
            // Example: totalDamage 1000 with fSubTargetDamagePercent 0.5 gives 500 to a secondary
            // target, while the main target takes the full 1000.
            finalTotalDamage = totalDamage * baseSkill.fSubTargetDamagePercent;
        }

        if (base_Info.bDamage)
        {
            // Damage is passed as a negative value. When bDamage is off, nResultDamageValue keeps
            // its previous value for the reaction check below.
            nResultDamageValue = subChar.SetDamage(base_Info.iPID,
                                                    base_Info.eDamageStyle,
                                                    -finalTotalDamage,
                                                    true,
                                                    damageCalSubChar,
                                                    base_Info.eDamageColor,
                                                    false,
                                                    false,
                                                    this);
        }

        if (SkillManager.instance.bBtnSkill)
        {
            CharManager.instance.SetSortOrderByCharacter(subChar);
        }

        StartReActionSkillCheck(subChar, nResultDamageValue);
    }















    /// <summary>
    /// Turns off reflection sort-order handling on the current hit effect, if there is one.
    /// </summary>
    private void deleNeedDefaultLayer_HitEffect()
    {
        if(goHitEffect != null)
            ReflectionSortOrderSettingOff(goHitEffect);
    }

    private void InitUpdatePositionType()
    {
        // Clearing first lets a repeated call succeed, because Dictionary.Add throws on a
        // duplicate key.
        dicUpdatePositionType.Clear();

        dicUpdatePositionType.Add(0, deleUpdatePositionType_None);
        dicUpdatePositionType.Add(1, deleUpdatePositionType_FollowCaster);
        dicUpdatePositionType.Add(2, deleUpdatePositionType_FollowTarget);
    }

    private void deleUpdatePositionType_None()
    {
        if (area_Info == null)
            return;

        // A zero offset keeps the area still. Otherwise origin and goal move together each tick,
        // so the area drifts without stopping, mirrored on x by facing. Example: offset (10,0),
        // facing -1, Speed 100 and dt 0.02 move it 2 units left per tick.
        if (area_Info.vecTargetPos.x != 0 || area_Info.vecTargetPos.y != 0)
        {
            Vector3 targetPos = new Vector3(area_Info.vecTargetPos.x, area_Info.vecTargetPos.y, 0);
            targetPos.x *= fCasterFlip;

            Transform tr = cachingTR;
            Vector3 originPos = tr.position;
            tr.position = Vector3.MoveTowards(originPos, originPos + targetPos, Speed * Time.deltaTime);
        }
    }

    private void deleUpdatePositionType_FollowCaster()
    {
        Transform tr = cachingTR;
        // Rebuilds position and rotation from the caster on every tick, so the area stays on the
        // caster's effect point.
        Char cTarget = MyChar.GetChar();
        tr.position = EffectManager.CalculatePos(cTarget , base_Info.eSkillEffectPos);
        tr.rotation = cTarget.trCtrlScale.rotation;
    }

    private void deleUpdatePositionType_FollowTarget()
    {
        Vector3 effectPos = Vector3.zero;

        // Follows the character at TargetCharIndex_FollowTargetOnly in the skill's target list,
        // placed by the skill's own effect-position rules.
        Char cTarget = skillBase.GetTargetCharObject(TargetCharIndex_FollowTargetOnly);

        EffectManager.GetEffectPos(ref effectPos, skillBase.Base_Info.eSkillEffectPos, skillBase.Base_Info.vSkillEffectPos, MyChar.GetChar(), cTarget, MyChar.cachingTR.position);

        cachingTR.position = effectPos;
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Each tick runs charge, follow-up timer, effect time, damage loop, movement and then the
    /// dead-target check. A pause or a missing caster skips all of these.
    /// </summary>
    protected override void FixedUpdate()
    {
        if(bSkillPause)
        {
            return;
        }

        if (MyChar == null)
        {
            return;
        }

        SkillChargeCheck();
        StraightSkillTimeCheck();

        SkillEffectTimeCheck();

        SkillCheckLoop();
        SetAreaMove();

        // 250 :: 영역 스킬 연속으로 쓰면 2번째 스킬부터 영역으로 안찍히는거 체크로직 보완
        CheckTargetDead_InActiveWeapon();
        
    }

    /// <summary>
    /// Overrides the base Update with nothing, so all area work runs in FixedUpdate.
    /// </summary>
    protected override void Update()
    {
    }

    protected override void OnDestroy()
    {
        // Clears the target references before the array and the handler map are released.
        if (TargetChar != null)
        {
            if (TargetChar.Length > 0)
            {
                for (int i = 0; i < TargetChar.Length; i++)
                    TargetChar[i] = null;

                TargetChar = null;
            }
        }

        dicUpdatePositionType = null;

        base.OnDestroy();
    }
}
