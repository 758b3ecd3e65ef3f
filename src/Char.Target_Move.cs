/*
 * Handles target search, movement toward a stored destination, push-apart on collision, buff
 * counting, HP/MP setters, HUD text and teardown for a character. RenewTarget picks the nearest
 * eligible character from CharManager's target list and stores it in Target, then Invoke
 * re-enables renewal after searchDelayTime. Movement runs through MoveNextPos. MoveToPosition and
 * the Set_MoveNextPos overloads write it and clamp it with MapStageInfoMgr, and CharMove steps the
 * transform toward it on each call until it arrives, then falls back to idle or attack.
 * CollisionCheck nudges same-tag characters apart vertically while they stand still, and OnDestroy
 * drops references before calling base.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    /// <summary>
    /// The first loop counts applied buff slots over the bBuffType indices whose bBuff matches
    /// isBuff. When isBuff is true, the second loop adds one for every Buff_Data entry with a magic
    /// or physic immunity flag, whatever the first loop counted. Example: two matching slots and
    /// one immune entry give 3. With isBuff false the second loop adds nothing.
    /// </summary>
    public int GetBuffCount(bool isBuff = true)
    {
        int nCount = 0;

        for(int i = 0; i < bBuffType.Length; i++)
        {
            RealTimeBuff rtBuff = this.GetCurrentApplyBuffInfo(i);
            if(rtBuff != null)
            {
                if(rtBuff.bBuff == isBuff)
                {
                    nCount += 1;
                }
            }
        }

        if(Buff_Data != null)
        {
            for(int i= 0; i < Buff_Data.Length; i++)
            {
                RealTimeBuff curBuff = Buff_Data[i];
                if (curBuff == null)
                    continue;

                if (isBuff && curBuff != null)
                {
                    if(curBuff.bHaveMagicImmunityFlag || curBuff.bHavePhysicImmunityFlag)
                    {
                        nCount += 1;
                    }
                    
                }
            }
        }

        return nCount;
    }

    /// <summary>
    /// Counts distinct iBuffNum values among live debuff entries: non-null, nonzero number, not
    /// ended and bBuff false. Entries numbered 5, 5 and 8 give 2. The list only serves to reject
    /// duplicates by linear scan.
    /// </summary>
    public int GetDeBuffCount()
    {
        List<int> lstData = new List<int>();
        lstData.Clear();
        if (this.Buff_Data != null)
        {
            for (int i = 0; i < this.Buff_Data.Length; i++)
            {
                RealTimeBuff curBuff = Buff_Data[i];
                if (curBuff == null)
                    continue;

                if (curBuff != null && curBuff.iBuffNum != 0 && !curBuff.bBuffEnd && !curBuff.bBuff)
                {                        
                    bool bBuffNum = true;
                    for (int j = 0; j < lstData.Count; j++)
                    {
                        if (lstData[j] == curBuff.iBuffNum)
                        {
                            bBuffNum = false;
                            break;
                        }
                    }

                    if (bBuffNum)
                    {
                        lstData.Add(curBuff.iBuffNum);
                    }
                }
            }
        }
        return lstData.Count;
    }

    /// <summary>
    /// A missing, inactive or Dead target counts as dead. The last two cases also clear Target, so
    /// the next call returns at the first check.
    /// </summary>
    protected bool TargetIsDead()
    {
        if (this.Target == null)
            return true;

        if (this.Target.activeSelf == false)
        {
            Target = null;
            return true;
        }

        if (this.Target.StateString == STATE_TYPE.Dead)
        {
            Target = null;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Assumes there is no target until a candidate within range is accepted below.
    /// </summary>
    protected bool RenewTarget(bool bDetectRange = true)
    {
        if (Check_Not_RenewTarget())
            return false;

        bHaveNotTargetMonster = true;

        List<Char> TargetList = MonoSingleton<CharManager>.instance.GetTargetList(IsPlayerTag());

        if (null == TargetList)
            return false;

        // Exception Targeting Char Remove 
        for (int i = TargetList.Count - 1; i >= 0; i--)
        {
            if (TargetList[i] == null)
                TargetList.RemoveAt(i);
            else if (TargetList[i].bExceptionTargetting == true)
                TargetList.RemoveAt(i);
        }

        // The first non-null entry becomes a fallback, so NewTarget is never null at the distance
        // check even when every entry fails the filters. The 99999 start value marks "no candidate
        // passed".
        Char NewTarget = null;
        float fDist = 99999f;

        for (int i = 0; i < TargetList.Count; i++)
        {
            if ((TargetList[i] != null))
            {
                NewTarget = TargetList[i];
                break;
            }
        }

        if (NewTarget == null)
            return false;

        Transform charTR = this.cachingTR;

        Char oldTarget = Target;

        // Skips dead characters, self, dashing, inactive, stealthed and battle-cry characters, and
        // those whose main loop has not started. The strict comparison keeps the earlier entry on
        // ties.
        foreach (Char iter_char in TargetList)
        {
            if (iter_char == null)
                continue;

            if (iter_char.StateString == STATE_TYPE.Dead)
                continue;

            if (iter_char == this)
                continue;

            if (iter_char.isUsingDashSkill == true)
                continue;

            if (iter_char.cachingGO.activeSelf == false)
                continue;

            if (iter_char.bBuffType[(int)CommonConstants.eBUFF_TYPE.STEALTH] == true)
                continue;

            if(iter_char.IsBattleCryAnimation())
            {
                continue;
            }

            if (iter_char.bMainLoopIn == false)
                continue;

            float fCompareDist = Calc_DamageCircle_Distance(iter_char);
            if (fDist > fCompareDist)
            {
                fDist = fCompareDist;
                NewTarget = iter_char;
            }
        }


        // The distance is truncated to int before the range test, so 300.9 becomes 300 and passes
        // a DetectRange of 300. bDetectRange chooses between Info.DetectRange and nRangeMax.
        int nNewDistance = (int)Calc_DamageCircle_Distance(NewTarget);
        if (bDetectRange == true)
        {
            if (this.Info.DetectRange >= nNewDistance)
            {
                Target = NewTarget;
                bHaveNotTargetMonster = false;
            }
        }
        else
        {
            if (nRangeMax >= nNewDistance)
            {
                Target = NewTarget;
                bHaveNotTargetMonster = false;
            }
        }

        // fDist still holding its start value means no candidate passed the filters, so NewTarget
        // is the fallback first entry; a fallback that was taken, or a dead one, is dropped here.
        if (fDist == 99999f)
        {
            if (NewTarget.StateString == STATE_TYPE.Dead || Target == NewTarget)
                Target = null;

            if (Target == null)
                bHaveNotTargetMonster = true;
        }

        if (Target == charTR)
            Target = null;

        // Move To Skill Target is only working skill action
        if (oldTarget != null && (Target != oldTarget))
        {
            IsMovelToSkillTarget = false;
        }

        // With a target, the character adjusts for attack range and faces it, and renewal is
        // disabled until the invoked callback sets EnableRenewTarget again after searchDelayTime
        // seconds.
        if (Target != null)
        {
            Check_AttackRange_Move();
            Set_Target_Direction(Target);

            EnableRenewTarget = false;

            Invoke("InvokeEnableRenewTarget", searchDelayTime);

            return true;
        }

        return false;
    }

    void InvokeEnableRenewTarget()
    {
        EnableRenewTarget = true;
    }

    /// <summary>
    /// Sets the clamped destination before switching to the move state, so CharMove reads the new
    /// MoveNextPos.
    /// </summary>
    public void MoveToPosition(ref Vector3 pos)
    {        
        Set_MoveNextPos(ref pos);
        ChangeCharStateToMove();
    }
    void Set_MoveNextPos(ref Vector3 vecValue)
    {
        MoveNextPos = vecValue;
        // Clamps the destination to the map bounds with the sprite width.
        adjustPos(ref MoveNextPos);

    }
    /// <summary>
    /// Changes only x and keeps the earlier y and z before clamping.
    /// </summary>
    void Set_MoveNextPosX(float x)
    {
        MoveNextPos.x = x;
        adjustPos(ref MoveNextPos);
    }

    void Set_MoveNextPos(Transform trTarget)
    {
        MoveNextPos = trTarget.position;
        adjustPos(ref MoveNextPos);
    }
    void adjustPos(ref Vector3 pos)
    {
        MapStageInfoMgr.AdjustMapPosXY(ref pos, _spriteChar.GetWidth());
    }

    /// <summary>
    /// Moves one step per call toward MoveNextPos. A skill-driven move is cancelled and the
    /// character idles if its target died.
    /// </summary>
    protected void CharMove()
    {
        if (Check_Not_CharMove())
            return;
        
        Transform charTR = cachingTR;
        Vector3 vecPos = charTR.position;

        
        // target dead stop
        if(IsMovelToSkillTarget && this.Target != null && this.Target.IsDead())
        {
            this.Target = null;
            this.IsMovelToSkillTarget = false;
            ChangeCharStateToIdle();
            return;
        }

        // A purely vertical move leaves dir.x near zero. Facing then falls back to the x direction
        // toward the target, so the sprite still looks at it.
        Vector3 dir = Vector3.Normalize(MoveNextPos - vecPos);
        if (Target != null && SR_Global.bIsEqualFloat(dir.x, 0f))
            dir = Calc_DirectionX(Target.cachingTR.position, vecPos);
        
        Set_Direction(ref dir);

        bool isFinishMove = false;

        // During battle a summoner that is not a movable raid boss does not move. Its destination
        // collapses to its current position and the move counts as finished at once.
        if (MonoSingleton<StageManager>.instance.isBattlePlay == true && IsCharObjTypeSummoner() == true && isMovableRaidBoss == false)
        {
            MoveNextPos = vecPos;
            bMoveMapStartPos = true;
            isFinishMove = true;
        }
        else
        {
            // Speed is capped by iLimitMoveSpeed. A step never exceeds the remaining distance, and
            // within 1 unit the position snaps onto the target. Example: speed 200 and deltaTime
            // 0.02 give 4. At distance 3 the step is 3, and the next call snaps and finishes.
            float fSpeed = Mathf.Min(GetMoveSpeed(), iLimitMoveSpeed);
            float fDist = Mathf.Abs(Vector3.Distance(MoveNextPos, vecPos));
            if (fDist > 1f)
            {
                float aa = Mathf.Min(fSpeed * Time.deltaTime, fDist);
                vecPos = Vector3.MoveTowards(vecPos, MoveNextPos, aa);
            }
            else
            {
                vecPos = MoveNextPos;
                bMoveMapStartPos = true;
                isFinishMove = true;
            }

            charTR.position = vecPos;
        }

        // On arrival the character hides the foot smoke, goes idle and clears the skill motion
        // flag. While the battle waits it forces the Idle animation and drops a pending skill
        // move. Otherwise a pending skill move turns into an attack.
        if (isFinishMove == true)
        {
            BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.FootSmoke_Effect);

            ChangeCharStateToIdle();
            Set_SkillUseMotion_Flag(false);

            if (MonoSingleton<StageManager>.instance.isBattleWait)
            {
                IsMovelToSkillTarget = false;

                StateString = STATE_TYPE.Idle;
                Ani_PlayIdle();
            }
            else
            {
                UpdateAnimation();

                if (IsMovelToSkillTarget == true)
                {
                    IsMovelToSkillTarget = false;
                    ChangeCharStateToAttack();
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 when the x scale is negative and -1 otherwise, zero scale included.
    /// </summary>
    public float GetFlipDirection()
    {
        float curDir = -1f;

        if (this.cachingTR.localScale.x < 0f)
        {
            curDir = 1f;
        }

        return curDir;
    }

    void OnTriggerEnter(Collider col)
    {
        if (_colSphere != null)
            CollisionCheck(col);
    }

    void OnTriggerStay(Collider col)
    {
        if (_colSphere != null)
            CollisionCheck(col);
    }

    /// <summary>
    /// Velocity is zeroed first on every contact so that physics never drifts the character, even
    /// when the pass-throughs below return early.
    /// </summary>
    void CollisionCheck(Collider col)
    {
        if (_rigidBody.velocity.Equals(Vector3.zero) == false)
            _rigidBody.velocity = Vector3.zero;
       
        if (isUsingDashSkill == true)
            return;

        if(bExceptionCollisionPassOption == true)
        {
            return;
        }
        
        Char ChrColChar = col.gameObject.GetComponent<Char>();

        if(ChrColChar != null)
        {
            // 자신도 또한 충돌 예외 이면 pass
            if (ChrColChar.bExceptionCollisionPassOption == true)
                return;

            // 충돌체가 소환수라면 pass
            if (ChrColChar.IsSummonedChar == true)
                return;

            // 적또한 소환사라면 pass
            if (this.IsCharObjTypeSummoner() == true)
                return;
        }

        // Moving, attacking and knocked-back characters are not pushed.
        if (StateString == STATE_TYPE.Move || StateString == STATE_TYPE.Attack)
            return;

        if (StateSubType == STATE_TYPE_SUB.KnockBack)
            return;
        
        Transform myTransform = cachingTR;

        Vector3 vec_Pos = myTransform.position;

        bool arrivedMyTag = cachingGO.CompareTag(col.tag);

        if (arrivedMyTag == true && (this.IsPlayerTag() || this.IsMonsterTag()))
        {
            // Pushes along the vertical axis, chosen by facing. The dot product's sign tells which
            // side of that axis the other collider lies on, and the character moves the other way
            // by radius times c_fColDist. Example: facing right gives down; with the other
            // collider above, the dot is negative and the position moves down.
            Vector3 dist = IsDirectionRight() ? Vector3.down : Vector3.up;
			Vector3 adjustDist = dist * (_colSphere.radius * c_fColDist);
            Vector3 varPos = col.transform.position - vec_Pos;

            float sum = Vector3.Dot(dist, varPos);

            if (sum > 0)
                vec_Pos -= adjustDist;
            else
                vec_Pos += adjustDist;

            adjustPos(ref vec_Pos);
        }

        // z is set to y on every call, pushed or not, so depth follows vertical position.
        vec_Pos.z = vec_Pos.y;
        myTransform.position = vec_Pos;
    }

    /// <summary>
    /// Destroys and nulls every SkillBaseData entry from index 1 on. Index 0 is kept.
    /// </summary>
    public void SetDontUseActiveSkill()
    {
        for (int i = 1; i < SkillBaseData.Length; i++)
        {
            Destroy(SkillBaseData[i]);
            SkillBaseData[i] = null;
        }
    }

    /// <summary>
    /// The first button index stored for a skill stays until ClearSkillSlotMemorize removes it.
    /// Later calls are ignored.
    /// </summary>
    public void UseSkillSlotMemorize(int skillIndex, int skillBtnIndex)
    {
        if(!dicUseSkillSlotMemorize.ContainsKey(skillIndex))
        {
            dicUseSkillSlotMemorize.Add(skillIndex, skillBtnIndex);
        }
    }

    public void ClearSkillSlotMemorize(int skillIndex)
    {
        if (dicUseSkillSlotMemorize.ContainsKey(skillIndex))
        {
            dicUseSkillSlotMemorize.Remove(skillIndex);
        }
    }

    public void RemoveAll()
    {
        _spriteChar = null;
        _colSphere = null;
        _rigidBody = null;
    }

    /// <summary>
    /// Drops references and clears Info before base.OnDestroy runs last. DestroySkillCustom runs
    /// after Skill_Object is already null.
    /// </summary>
    protected override void OnDestroy()
    {
        _spriteChar = null;
        _colSphere = null;
        _rigidBody = null;

        this.Info.Clear();

        target = null;
        Attacker = null;
        SkillBaseData = null;
        Buff_Data = null;
        nBuffStatus = null;
        bBuffType = null;
        fPassiveBuffValue = null;
        Skill_Object = null;
        Debuff_State_Object = null;
        listDebuffStateObject = null;
        ApplyPassive = null;
        ApplyPassive_Level = null;
        dicTriggerInfo = null;
        myBezier = null;
        charCreator = null;
        _shieldObj = null;
        lstAuraBuffIndex = null;
        _baseEffects = null;
        listAddSkillCustom = null;

        // DestroySkillCustom Is Skill_Object In Check
        DestroySkillCustom(true);
        
        deleChar_DeadTime = null;
        currentSkillBase = null;
        dicUseSkillSlotMemorize = null;
        HPHealInfoList = null;
        EnergyHealInfoList = null;
        LastAttacker = null;
        listUseSkillWeapon = null;
        UseSkillList = null;
        lstShowAbilityText = null;

        crazyBuffCnt = 0;
        AttributeIncPer = 0;
	    base.OnDestroy();
    }

    /// <summary>
    /// Runs when the bezier movement ends. It resets the sprite's local y to 0 and looks up the
    /// knockback table by iKnockBackIndex. The end buff applies only when endBuffNum and
    /// endSkillNum are both positive, and any other table entry logs the warning.
    /// </summary>
    void deleEndBezierProcess()
    {
        myBezier = null;
        _spriteChar.SetTransformLocalPosY(0);

        Info_Skill.cSkill_Buff_KnockBack buffKnockBackTb;
        if(MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuffKnockBack(iKnockBackIndex, out buffKnockBackTb) == true)
        {
            if(buffKnockBackTb.endBuffNum > 0 && buffKnockBackTb.endSkillNum > 0)
            {
                Info_Skill.Master_SkillBuff mSkillBuff;
                if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuff(buffKnockBackTb.endBuffNum, out mSkillBuff) == true)
                {
                    SetBuff(1, 1, Attacker, mSkillBuff, buffKnockBackTb.endSkillNum);
                }
            }
            else
            {
                Debug.LogWarning("Error Buff_KnockBackTable!!");
            }
        }
    }
    
    void BuffEndCallBack()
    {
        ChangeCharStateToIdle();
    }

    /// <summary>
    /// A value above MaxHP raises MaxHP rather than being clipped, and the value is written to the
    /// maxHp status slot before the HUD refreshes.
    /// </summary>
    void SetHP(float iValue)
    {
        int hpIndex = (int)(DEFINE.CHARSTATUS_INDEX.maxHp);
        if (iValue > MaxHP)
        {
            MaxHP = iValue;
        }

        Info.nStatus[hpIndex] = iValue;
        HUD_ApplyHP();
    }

    /// <summary>
    /// Unlike SetHP, a value above MaxMP is clipped down to it.
    /// </summary>
    void SetMP(float iValue)
    {
        int mpIndex = (int)(DEFINE.CHARSTATUS_INDEX.maxMp);
        if (iValue > MaxMP)
        {
            iValue = MaxMP;
        }

        Info.nStatus[mpIndex] = iValue;
    }

    /// <summary>
    /// Only player characters are affected, and a tutorial deck MP below zero means no override.
    /// </summary>
    public void SetCharState()
    {
        if (IsPlayerTag())
        {
            int decMp = MonoSingleton<Info_Manager>.instance.InGame.GetMyDeckCard_MP_ForTuto(Info.UID);
            if (decMp > -1)
            {
                SetMP(decMp);
            }
        }
    }

    #region Attribute
    public void SetHealText(int value)
    {
        BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Healing);
        this._spriteChar.HUD_SetHealText(value);
    }

    public void SetVariationMpText(int value)
    {
        this._spriteChar.HUD_SetVariationMP(value);
    }

    public void SetMissText(string text)
    {
        text = MonoSingleton<Info_Manager>.instance.String.GetString(text);
        this._spriteChar.HUD_SetMissText(text, this.IsPlayerTag());
    }

    public void SetVariationState(string text, bool bBuff = true)
    {
        if (IsMonsterTag() == true)
        {
            bBuff = !bBuff;
        }

        // Looks up the text key in the string table before showing it as ability text.
        text = MonoSingleton<Info_Manager>.instance.String.GetString(text);
        this._spriteChar.HUD_Set_AbilitySkillText(text);
    }

    /// <summary>
    /// Inactive characters ignore damage. Otherwise the call forwards to the overload with both
    /// trailing flags false.
    /// </summary>
    public void SetDamage(int iAttackSkillIndex, Info_Skill.eDAMAGE_STYLE dmgType, float value, bool bactioned, Char attackChar, CharColors.DAMAGE_COLOR dmgColor)
    {
        if (cachingGO.activeSelf == false)
            return;

        SetDamage(iAttackSkillIndex, dmgType, value, bactioned, attackChar, dmgColor, false, false);
    }
    #endregion

    #region BackMove
    /// <summary>
    /// Summoners never move back. Player-loaded characters shift 100 units left and others 100
    /// units right, clamped to lie between MapMinX+195 and MapMaxX-270, then tween there with cubic
    /// ease-out. Example: x 150 with MapMinX 0 for a player gives 50, clamped to 195.
    /// </summary>
    public void BackMove()
    {
        Debug.Log("BackMove");

        if (IsCharObjTypeSummoner() == true)
            return;

        float Range = 100f;
        Debug.Log("GetPID(): " + GetPID());

        if (IsLoadTypePlayer() == true)
        {
            Debug.Log("PLAYER");
            Range = -Range;
        }

        else
        {
            Debug.Log("MONSTER");
        }

        Debug.Log("MapStageInfoMgr.MapMinX: " + MapStageInfoMgr.MapMinX);
        Debug.Log("MapStageInfoMgr.MapMaxX: " + MapStageInfoMgr.MapMaxX);

        float posx = this.transform.position.x + Range;
        if (posx <= MapStageInfoMgr.MapMinX + 195f)
        {
            posx = MapStageInfoMgr.MapMinX + 195f;
        }
        if (posx >= MapStageInfoMgr.MapMaxX - 270f)
        {
            posx = MapStageInfoMgr.MapMaxX - 270f;
        }


        iTween.MoveTo(this.gameObject, iTween.Hash("x", posx, "easeType", iTween.EaseType.easeOutCubic));
    }
    #endregion

    #region 스킬 Action 관련

    public void ReleaseSkillState()
    {
        Set_SkillUseMotion_Flag(false);
        bAttackEnable = true;
    }

    public void ReleaseSkillActionPlay()
    {
        if (mSkillActionPlay != null)
        {
            mSkillActionPlay.ExceptionSkillActionPlayEnd();

            mSkillActionPlay = null;
        }
    }

    /// <summary>
    /// Stops the coroutine named after the current state. This only reaches coroutines started by
    /// that string name.
    /// </summary>
    public void StopCurrentCoroutine()
    {
        base.StopCoroutine(StateString.ToString());
    }

    #endregion

    /// <summary>
    /// Get Adjust Position
    /// </summary>
    protected Vector3 GetStageScreenArea(Vector3 direct, float moveValue)
    {
        // Offsets the current position by direct times moveValue, then clamps it to the map like
        // adjustPos.
        Vector3 adjustPos = cachingTR.position + (direct * moveValue);

        MapStageInfoMgr.AdjustMapPosXY(ref adjustPos, this._spriteChar.GetWidth());

        return adjustPos;
    }

    #region TriggerEvnet
    /// <summary>
    /// Activates the character and builds its HUD, fires trigger event 9, starts the battle-cry
    /// state, then schedules the create-character trigger 2 seconds later.
    /// </summary>
    public void OnCardCharSpawnDone()
    {
        SetActive(true);

        if (_spriteChar != null)
            _spriteChar.HUD_Create(this);

        onCharActive(false);

        MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 9, 0, -1);

        ChangeCharStateToBattleCry(STATE_TYPE_SUB.Start);

        StartCoroutine(CoTriggerCreateChar(2f));
    }

    private IEnumerator CoTriggerCreateChar(float timeSec)
    {
        // The loop runs once: it waits timeSec, fires the trigger with Attacker as the source, and
        // breaks.
        while (true)
        {
            yield return new WaitForSeconds(timeSec);
            MonoSingleton<TriggerManager>.instance.SetEvent(this, Attacker, (int)(Info_Skill.eTRIGGER_TYPE.CREATE_CHARACTER), 0, (int)(Info_Skill.eTRIGGER_VALUE.CHAR_ANY));
            break;
        }
    }
#endregion

    #region MainLoop

    /// <summary>
    /// bMainLoopIn is set before the loop starts. RenewTarget skips characters whose flag is still
    /// false, so from here on this character can be targeted.
    /// </summary>
    void StartMainLoop()
    {
        bMainLoopIn = true;

        StartCoroutine("co_MainLoop");
    }
    #endregion
}
