/*
 * Throws a chain, drawn by a LineRenderer, from the caster to a target and then pulls. Update
 * extends the chain tip toward the target's hit point. On arrival it either damages at once, gives
 * up, or switches into the pull phase. FixedUpdate then runs the pull chosen by iMetalChain_Style,
 * which drags the target behind the caster or moves the caster past the target. The pull ends with
 * damage and removal of the skill's buff. The texture scale is reset on each throw and restretched
 * every frame so the links tile along the chain.
 */
using UnityEngine;

public class Weapon_MetalChain : Weapon
{
    private LineRenderer lineRenderer;
    private Material mater;
    /// <summary>
    /// False while the chain is being thrown, and true once it has latched and FixedUpdate runs the
    /// pull.
    /// </summary>
    bool bWeaponDamageEffect = false;

    /// <summary>
    /// Current tip of the chain while it extends toward the target.
    /// </summary>
    private Vector3 vecTargetChain = Vector3.zero;
    /// <summary>
    /// Point the pull moves toward, set by SetWeaponDamageEffect.
    /// </summary>
    private Vector3 vecFinalPosition = Vector3.zero;
    private Vector3 vecTargetRealPosition = Vector3.zero;
    private Vector3 vecTargetLocalPosition = Vector3.zero;

    public Weapon_MetalChain()
        : base()
    {
    }

    public void SetData_MetalChain(Char_Skill_Object mychar, bool bExistHitEfx, EffectManager.ORDERTYPE hitpos,int skillnum, CharColors.DAMAGE_COLOR dmgColor, Info_Skill.Master_Skill base_info, LineRenderer line)
    {
        // The levels come from this object's current iSkillLevel and iLearnSkillLevel fields, and
        // the sound pair from base_info.RemoteEfx.
        base.SetData(iSkillLevel, iLearnSkillLevel, mychar, bExistHitEfx, hitpos, skillnum, dmgColor,base_info, base_info.RemoteEfx);

        lineRenderer = line;
        // Renderer.material gives this renderer its own material instance, so texture-scale
        // changes affect only this chain.
        mater = base.gameObject.GetComponent<Renderer>().material;
    }

    public override void SetWeaponPos(Char target, Vector3 targetpos, float damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_, bool bUpdateTransform = true, float ifHitSkillDamage_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttacker_SkillPID_ = 0)
    {
        // Each throw restarts the tip at the caster with a zero-length line and an untiled
        // texture. TargetPos is set before the base call.
        vecTargetChain = MyChar.cachingTR.position;

        mater.mainTextureScale = Vector2.one;

        lineRenderer.SetPosition(0, MyChar.cachingTR.position);
        lineRenderer.SetPosition(1, MyChar.cachingTR.position);

        TargetPos = EffectManager.CalculatePos(target, eHitPos);

        bWeaponDamageEffect = false;

        base.SetWeaponPos(target, targetpos, damage, fSpd, homingUp_, fRateSize, skillBase_,bUpdateTransform,ifHitSkillDamage_,DamageCalculateFromCastChar_, reActionFromAttacker_, reActionFromAttacker_SkillPID_);
    }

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

        if (bDamageEnd)
        {
            return;
        }


        if (bWeaponDamageEffect && skillBase != null)
        {
            // Style values other than 0 and 1 do nothing during the pull phase.
            switch(skillBase.Base_Info.iMetalChain_Style)	
            {
                case 0: WeaponMetalChainLoop(); break;
                case 1: WeaponMetalChainLoop_GoTarget(); break;
            }
        }

        CheckTargetDead_InActiveWeapon();
    }

    protected override void Update()
    {
        if (bSkillPause)
        {
            return;
        }

        if (MyChar == null)
        {
            return;
        }

        if (bDamageEnd)
        {
            return;
        }


        if (bWeaponDamageEffect == false)
        {
            // If the target is lost, the tip keeps moving to the last known hit point, and then
            // the weapon leaves the caster's list and deactivates.
            if (MyChar == null || Target == null)
            {
                vecTargetChain = Vector3.MoveTowards(vecTargetChain, TargetPos, Speed * TimeUtil.deltaTime);
                // Exact equality works here because MoveTowards returns the goal itself once the
                // goal is within one step.
                if (vecTargetChain == TargetPos)
                {
                    Char pChar = MyChar as Char;

                    if (pChar != null)
                        pChar.DelUseSkillWeaponList(this);

                    SetInActiveWeapon(false);
                }
                return;
            }

            UpdateTargetPos_MetalChain();
            UpdateAngle_MetalChain();

            // On arrival, a target in a no-control state takes damage without being pulled, and an
            // inactive target ends the weapon. Any other target is hit, and the pull begins.
            if (vecTargetChain == TargetPos && bDamageEnd == false)
            {
                if(Target.IsDontControlState())
                {
                    SetWeaponDamage();
                }
				else if ( Target.activeSelf == false )
				{
					InActiveWeapon();
				}
                else
                {
                    HitDamageCallFunction(Target, iSkillLevel);
                    SetWeaponDamageEffect();
                }
            }
        }
    }

    private void UpdateTargetPos_MetalChain()
    {
        TargetPos = EffectManager.CalculatePos(Target, eHitPos);

        vecTargetChain = Vector3.MoveTowards(vecTargetChain, TargetPos, Speed * TimeUtil.deltaTime);

        Vector3 targetPos = vecTargetChain;
        targetPos.z = transform.position.z;

        lineRenderer.SetPosition(0,transform.position);
        lineRenderer.SetPosition(1, vecTargetChain);

        float distance = Vector3.Distance(transform.position, vecTargetChain);
        // The texture tiles follow the chain length. Example: a distance of 500 with an x scale of
        // 50 gives 500/50 - 1 = 9.
        float offsetValue = distance / transform.localScale.x - 1;
        mater.mainTextureScale = new Vector2(offsetValue, 1);
    }

    private void UpdateAngle_MetalChain()
    {
        base.UpdateAngle();
    }

    private void SetWeaponDamageEffect()
    {
        bWeaponDamageEffect = true;

        // tempDir is the unit vector from caster to target. Example: caster at (0,0) and target at
        // (300,0) make style 0 aim at (-100,0), behind the caster, and style 1 at (400,0), past
        // the target.
        Vector3 tempDir = Vector3.Normalize(MyChar.cachingTR.position - TargetPos) * -1;
        vecFinalPosition = MyChar.cachingTR.position - tempDir * 100.0f;

        if(skillBase.Base_Info.iMetalChain_Style == 1)
        {
            vecFinalPosition = Target.transform.position + tempDir * 100.0f;
        }
    }

    /// <summary>
    /// Style 0 drags the target's transform toward the point behind the caster while the target is
    /// active, and draws the line to the target's hit point.
    /// </summary>
    private void WeaponMetalChainLoop()
    {
        Transform targetTr = Target.transform;

        vecTargetRealPosition = targetTr.position;
        vecTargetLocalPosition = EffectManager.CalculateLocalPos(Target, eHitPos);

        vecTargetRealPosition = Vector3.MoveTowards(vecTargetRealPosition, vecFinalPosition, Speed * TimeUtil.deltaTime);

        if (Target.activeSelf)
        {
            targetTr.position = vecTargetRealPosition;
        }

        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, vecTargetRealPosition + vecTargetLocalPosition);

        float distance = Vector3.Distance(transform.position, vecTargetRealPosition + vecTargetLocalPosition);
        float offsetValue = distance / transform.localScale.x - 1;
        mater.mainTextureScale = new Vector2(offsetValue, 1);

        // Arrival is judged by bIsEqualFloat with a tolerance of 10. On arrival, damage lands and
        // the buff ends, and bDamageEnd stops later ticks.
        if (SR_Global.bIsEqualFloat(vecFinalPosition, vecTargetRealPosition, 10.0f))
        {
            SetEndWeaponEffect(true);
            bDamageEnd = true;
        }
    }

    /// <summary>
    /// Style 1 moves the caster toward the point past the target. An inactive target ends the chain
    /// without damage, and bDamageEnd stops later ticks.
    /// </summary>
    private void WeaponMetalChainLoop_GoTarget()
    {
        if (Target.activeSelf == false)
        {
            SetEndWeaponEffect(false);
            bDamageEnd = true;
        }

        TargetPos = EffectManager.CalculatePos(Target, eHitPos);
        MyChar.cachingTR.position = Vector3.MoveTowards(MyChar.cachingTR.position, vecFinalPosition, Speed * TimeUtil.deltaTime);

        Vector3 targetPos = TargetPos;
        targetPos.z = transform.position.z;

        lineRenderer.SetPosition(0, EffectManager.CalculatePos(MyChar, eHitPos));
        lineRenderer.SetPosition(1, targetPos);

        float distance = Vector3.Distance(MyChar.cachingTR.position, TargetPos);
        float offsetValue = distance / transform.localScale.x - 1;
        mater.mainTextureScale = new Vector2(offsetValue, 1);

        if (SR_Global.bIsEqualFloat(vecFinalPosition, MyChar.cachingTR.position, 10.0f))
        {
            SetEndWeaponEffect(true);
            bDamageEnd = true;
        }
    }

    private void SetEndWeaponEffect(bool bDamage = true)
    {
        if (bDamage)
        {
            SetWeaponDamage();
        }

        // The skill's buff is removed from the target whether or not damage is applied.
        Target.EndBuff_BuffNum(skillBase.Buff_Info.nBuffNum);
    }

    protected override void OnDestroy()
    {
        lineRenderer = null;
        mater = null;

        base.OnDestroy();
    }
}
