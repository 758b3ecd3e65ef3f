/*
 * Moves a projectile along a Bezier curve from the caster's attach point to a target. SetWeaponPos
 * picks one of two curve types from the bezier data. One is a fixed four-point curve built from
 * offsets around the start and the target. The other is an advanced curve that takes a list of
 * points and can keep its last point on a moving target. Update steps the curve each frame and
 * turns the sprite with one of three angle handlers. The end callbacks clear those handlers, and
 * the advanced curve's callback also deactivates the weapon and plays the hit effect. With
 * pass-through damage on, FixedUpdate also hits sub-targets at a fixed interval.
 */
using UnityEngine;
using System.Collections.Generic;

public class Weapon_Bezier : Weapon
{
    /// <summary>
    /// Curve settings for this flight. When they are null, SetWeaponPos stops before any curve is
    /// built.
    /// </summary>
    private Info_Skill.cSkill_BezierData bezierData;

    /// <summary>
    /// //Bezier2.StartPoint, Bezier2.EndPoint는 SetWeaponPos를 통해서 세팅된다.
    /// </summary>
    private BezierBaseInterface bezierInterface;
    
    /// <summary>
    /// Angle handlers keyed by eBezierAngleType. Each SetWeaponPos rebuilds them and each end
    /// callback empties them, which stops angle updates.
    /// </summary>
    private Dictionary<Info_Skill.eBEZIER_ANGLE_TYPE, deleCallBackFunction> dicUpdateAngleType = new Dictionary<Info_Skill.eBEZIER_ANGLE_TYPE, deleCallBackFunction>();

    /// <summary>
    /// When true, Update pins the curve's last point to the target's current position every frame.
    /// </summary>
    private bool bTargetChar = false;
    /// <summary>
    /// Position before the previous curve step. The flip handler compares against it to find the
    /// direction of travel.
    /// </summary>
    private Vector2 vecOldPos = Vector2.zero;

    /// <summary>
    /// Scale taken after setup. The flip handler mirrors a copy of it.
    /// </summary>
    private Vector3 vecOriginScale = Vector3.zero;

    public Weapon_Bezier()
        : base()
    {
    }

    void InitBezierAngle()
    {
        dicUpdateAngleType.Clear();

        dicUpdateAngleType.Add(Info_Skill.eBEZIER_ANGLE_TYPE.NONE, deleUpdateAngle_None);
        dicUpdateAngleType.Add(Info_Skill.eBEZIER_ANGLE_TYPE.FLIP, deleUpdateAngle_Flip);
        dicUpdateAngleType.Add(Info_Skill.eBEZIER_ANGLE_TYPE.DIRECTION, deleUpdateAngle_Direction);
    }

    public void SetWeaponPos(Char target, Vector3 targetpos, float damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_, Info_Skill.cSkill_BezierData bezierData_, int bezierCount, float ifHitSkillDamage_, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttacker_SkillPID_ = 0)
    {
        // Rebuilt on every call because the end callbacks clear the map.
        InitBezierAngle();

        // bUpdateTransform is passed as false; Update moves the transform along the curve instead.
        base.SetWeaponPos(target, targetpos, damage, fSpd, homingUp_, fRateSize, skillBase_,false,ifHitSkillDamage_,DamageCalculateFromCastChar_,reActionFromAttacker_, reActionFromAttacker_SkillPID_);
        
        bezierData = bezierData_;

        if(bezierData == null)
        {
            Debug.LogWarning("bezierData is null");
            return;
        }

        // For pass-through damage, sub-targets are gathered now and FixedUpdate hits them every
        // fDamageMultiHitTime.
        if (bezierData.bPassedDamage)
        {
            SetSubTarget();
            fMultiHitDamageCheckTime = fDamageMultiHitTime;
        }

        // New-version data always uses the advanced curve with a target-tracking end. Older data
        // uses either the four-point curve or the advanced curve without tracking.
        if(bezierData.bNewVersionBezier)
        {
            SetWeaponBezierPattern_Advance(bezierCount, true);
        }
        else
        {
            if(bezierData.bTargetCharBezier)
                SetWeaponBezierPattern(bezierCount);//260에사용되는부분
            else
                SetWeaponBezierPattern_Advance(bezierCount);
        }
        
        vecOriginScale = cachingTR.localScale;
    }

    private void SetWeaponBezierPattern(int bezierCount)
    {
        Vector3 attachPos = Vector3.zero;

		// A zero attach point means none was set, so the start comes from the skill's remote
		// effect position on the caster.
		if (SR_Global.bIsEqualFloat(skillBase.vecAttachPoint, Vector2.zero, 0.00001f))
        {
            EffectManager.GetEffectPos(ref attachPos, eRomotePos, skillBase.Base_Info.vRemoteEffectPos, MyChar as Char, null, MyChar.cachingTR.position);
        }
        else
            attachPos = skillBase.vecAttachPoint;

		EffectManager.GetEffectPos(ref TargetPos, skillBase.Base_Info.eHitEffectPos, skillBase.Base_Info.vHitEffectPos, Target, null, Vector3.zero );
        bezierInterface = new Bezier_Base();

        // The control points are the start plus offsets 0 and 1, and the target plus offsets 2 and
        // 3. Each point's z takes the same value as its y.
        Vector3 ctrlPoint1 = new Vector3(   attachPos.x + bezierData.listVecPointList[bezierCount][0].x,
                                            attachPos.y + bezierData.listVecPointList[bezierCount][0].y,
                                            attachPos.y + bezierData.listVecPointList[bezierCount][0].y);

        Vector3 ctrlPoint2 = new Vector3(   attachPos.x + bezierData.listVecPointList[bezierCount][1].x,
                                            attachPos.y + bezierData.listVecPointList[bezierCount][1].y,
                                            attachPos.y + bezierData.listVecPointList[bezierCount][1].y);

        Vector3 ctrlPoint3 = new Vector3(	TargetPos.x + bezierData.listVecPointList[bezierCount][2].x,
                                            TargetPos.y + bezierData.listVecPointList[bezierCount][2].y,
                                            TargetPos.y + bezierData.listVecPointList[bezierCount][2].y);

        Vector3 ctrlPoint4 = new Vector3(	TargetPos.x + bezierData.listVecPointList[bezierCount][3].x,
                                            TargetPos.y + bezierData.listVecPointList[bezierCount][3].y,
                                            TargetPos.y + bezierData.listVecPointList[bezierCount][3].y);

        //ctrlPoint2.y 와 ctrlPoint3.y의 좌표를 반대로 변경한다. 돌아가는 패턴으로 돌린다.
        if (bezierData.bRandomBezierUpAndDown && Random.Range(0, 2) == 1)
        {
            // Random.Range(0, 2) returns 0 or 1, so half the time the middle two points mirror
            // their y offsets. Example: a start y of 100 with offset 50 gives 150 normally and 50
            // when mirrored.
            ctrlPoint2.y = attachPos.y - bezierData.listVecPointList[bezierCount][1].y;
            ctrlPoint3.y = TargetPos.y - bezierData.listVecPointList[bezierCount][2].y;
        }

        Bezier_Base bezier = bezierInterface as Bezier_Base;

        // SetWeaponDamageCheck is passed as the end callback, and BezierEnd is added as a further
        // end delegate.
        bezier.InitBezier(new delegateBezierEnd_Void(SetWeaponDamageCheck),
                            ctrlPoint1, ctrlPoint2, ctrlPoint3, ctrlPoint4, 
                            bezierData.fSpeed, bezierData.fAcc );
        bezier.AddBezierEndDelegate(BezierEnd);
    }

    private void SetWeaponBezierPattern_Advance(int bezierCount, bool bTargetChar_ = false)
    {
        if (skillBase == null)
        {
            Debug.LogError("skillBase is Null");
        }

        if (skillBase.Base_Info == null)
        {
            Debug.LogError("skillBase.Base_Info is Null");
        }
            
        bTargetChar = bTargetChar_;
        
        bezierInterface = new Bezier_Advance_Base();

		Vector3 attachPos = Vector3.zero;
		
		if (SR_Global.bIsEqualFloat( skillBase.vecAttachPoint, Vector2.zero, 0.00001f ) )
		{
		    EffectManager.GetEffectPos(ref attachPos, skillBase.Base_Info.eRemoteEffectPos, skillBase.Base_Info.vRemoteEffectPos, MyChar as Char, Target, Vector3.zero);
		}
		else
			attachPos = skillBase.vecAttachPoint;
				
		// Indexes past the point list wrap around. Example: 3 point sets with bezierCount 5 give
		// set 2.
		if (bezierCount >= bezierData.listVecPointList.Count)
		{
			bezierCount = bezierCount % bezierData.listVecPointList.Count;											
		}
        ((bezierInterface as Bezier_Advance_Base)).InitBezierAdvance(new delegateBezierEnd_Void(BezierAdvanceEnd),
			attachPos,
			bezierData.listVecPointList[bezierCount],
            bezierData.fSpeed, bezierData.fAcc);
    }
	

    /// <summary>
    /// A pause, a missing curve, the release delay and a missing caster or target are each handled
    /// before the curve advances.
    /// </summary>
    protected override void Update()
    {
        if(bSkillPause)
        {
            return;
        }

        if (bezierInterface == null)
        {
            return;
        }

        if (bApplyEffectReleaseDelayTime == true)
        {
            // During the release delay, the weapon is held on the last target position.
            cachingTR.position = TargetPos;
            return;
        }

        if (MyChar == null || Target == null)
        {
            SetInActiveWeapon(false);
            return;
        }

        UpdateTargetPos();
        UpdateAngle();

        if (bTargetChar)
        {
            bezierInterface.SetLastPoint(TargetPos);
        }

        // The pre-step position is saved for the next frame's flip check, because UpdateAngle runs
        // before the step.
        Vector3 curPos = cachingTR.position;
        vecOldPos = curPos;

        bezierInterface.UpdatePlay(ref curPos);
        
        cachingTR.position = curPos;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();

        if (bezierData != null && bezierData.bPassedDamage)
        {
            // Ticks down by frame time and fires again once it reaches zero. With an interval of
            // 0.3 s, sub-targets are hit about every 0.3 s during the flight.
            fMultiHitDamageCheckTime -= TimeUtil.deltaTime;

            if (fMultiHitDamageCheckTime <= 0.0f)
            {
                CheckPassedDamage();
                fMultiHitDamageCheckTime = fDamageMultiHitTime;
            }
        }
    }

    private void CheckPassedDamage()
    {
        SubTargetDamageCheck(true);
    }

    void BezierEnd()
    {
        dicUpdateAngleType.Clear();
    }

    /// <summary>
    /// When the advanced curve ends, the weapon deactivates and plays its hit effect on the target.
    /// </summary>
    void BezierAdvanceEnd()
    {
        SetInActiveWeapon(false);
        PlayHitEffect(Target, true, Vector3.zero);

        dicUpdateAngleType.Clear();
    }

    protected override void UpdateAngle(bool bOnlyFlip = false)
    {
        // Guarded by ContainsKey, so once the map is cleared at the end of the curve, the sprite
        // keeps its last angle.
        if(dicUpdateAngleType.ContainsKey(bezierData.eBezierAngleType))
            dicUpdateAngleType[bezierData.eBezierAngleType]();
    }

    void deleUpdateAngle_None()
    {

    }

    /// <summary>
    /// Mirrors x by the sign of the last step. A step with no horizontal movement counts as moving
    /// right.
    /// </summary>
    void deleUpdateAngle_Flip()
    {
        float moveF = cachingTR.position.x - vecOldPos.x;
        moveF = moveF < 0 ? -1 : 1;

        Vector3 tempScale = vecOriginScale;
        tempScale.x *= moveF;
        cachingTR.localScale = tempScale;
    }

    Vector3 backUpScale = Vector3.zero;

    void deleUpdateAngle_Direction()
    {
        // Spin mode adds 30 degrees per frame, whatever the path.
        if(bRotateOption)
        {
            cachingTR.localEulerAngles = new Vector3(0, 0, cachingTR.localEulerAngles.z + 30.0f);
        }
        else
        if (bAngleOption)
        {
            Vector3 vecCurPos = cachingTR.position;
            Vector3 vecPointPos = Vector3.zero;

            if (bezierInterface != null)
            {
                // While the curve has no points, the sprite is hidden with a zero scale. The real
                // scale is saved so it can be restored once points return.
                if(!bezierInterface.bHasBezier())
                {
                    if (cachingTR.localScale != Vector3.zero)
                        backUpScale = cachingTR.localScale;
                    cachingTR.localScale = Vector3.zero;

                    return;
                }
                else if (cachingTR.localScale == Vector3.zero)
                {
                    cachingTR.localScale = backUpScale;
                }

                vecPointPos = bezierInterface.GetNextPosition_PointAtTime();
            }

            // Takes the angle of the vector from the next point to the current one, 0 to 180 from
            // acos, and negates it when the current point is lower. Example: a next point straight
            // above gives -90.
            float fDegree = Vector3.Dot(Vector3.Normalize(vecCurPos - vecPointPos), Vector3.right);
            fDegree = Mathf.Acos(fDegree) * Mathf.Rad2Deg;

            if (vecCurPos.y < vecPointPos.y)
            {
                fDegree *= -1;
            }

            cachingTR.localEulerAngles = new Vector3(0, 0, fDegree);
        }
    }

    protected override void OnDestroy()
    {
        bezierInterface = null;
        dicUpdateAngleType = null;

        base.OnDestroy();
    }
}
