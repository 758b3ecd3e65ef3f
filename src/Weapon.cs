/*
 * Drives one skill object from launch to end. It flies from its caster toward a target, either
 * straight, along a Bezier homing arc, or in a fixed direction when there is no target, then deals
 * damage, plays hit effects and can start follow-up skills. The expected setup is SetData, then
 * InitWeapon, then one of the SetWeaponPos variants. After that, Update moves the object,
 * FixedUpdate runs the timers (effect fade phases, explosion delay, repeat hits, delayed effect
 * release, target death) and LateUpdate freezes or resumes its animation while paused. Normal
 * endings go through SetInActiveWeapon, which turns off the effect, fires the damage-end callback
 * and the on-hit skill, and removes static-skill registrations. Forced endings go through
 * InActiveWeapon, which skips the callback, hit skill and release delay. The shared gates are
 * bDamageEnd, which limits a hit to once, and dicNonTargetMultiHitCheck, which holds a hit
 * cooldown for each target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Weapon : SkillObject
{
    /// <summary>
    /// Phases of a timed effect animation. SkillEffectTimeFadeIn enters FADE_IN with controller
    /// suffix "_1", SkillEffectTimeCheck moves to LOOP with "_2" and then to FADE_OUT with "_3",
    /// and NONE means no timed phases run.
    /// </summary>
    public enum eWEAPON_EFFECT_FADE_STATE
    {

        NONE = 0,
        FADE_IN,
        LOOP,
        FADE_OUT,
    }

    /// <summary>
    /// Chooses which effect/sound pair of the Master_Skill row this object uses: CastEfx, SkillEfx,
    /// RemoteEfx or HitEfx. Only SetWeaponEffectDurationTime handles Hit; InitWeapon's switch has
    /// no Hit case, so a Hit weapon is activated with a null pair.
    /// </summary>
    public enum eWEAPON_EFFECT_KIND
    {
        Cast = 0,
        Skill,
        Remote,
        Hit,
    }

    /// <summary>
    /// Assigned in InitWeapon before SetWeaponEffectDurationTime reads it, so the fade durations
    /// come from the pair of the same kind.
    /// </summary>
    eWEAPON_EFFECT_KIND eWeaponEffectKind;
    /// <summary>
    /// Holds only the file name part of the prefab path. ChangeSkillEffectAnimation joins it to
    /// strWeaponEffectPath plus a phase suffix to find the animator controller.
    /// </summary>
    public string strWeaponPrefabEffectName;

    /// <summary>
    /// Set only by SetWeaponPos_StartPosition. When it is non-null it also replaces MyChar, so
    /// movement and caster lookups start from that character.
    /// </summary>
    protected Char startMyChar;
    /// <summary>
    /// Destination of the flight. UpdateTargetPos recomputes it every frame while tracking, and the
    /// Bezier end point follows it.
    /// </summary>
    protected Vector3 TargetPos;
    protected bool bExistHitEffect;
    protected GameObject goHitEffect;
    /// <summary>
    /// Body anchor on a character used both for the tracked destination and for the default hit
    /// effect position.
    /// </summary>
    protected EffectManager.ORDERTYPE eHitPos;
    /// <summary>
    /// Values below 3 make UpdateAngle measure the angle from the caster's anchor; other values
    /// measure from the weapon's own position.
    /// </summary>
    protected EffectManager.ORDERTYPE eRomotePos;
    protected float fHitEffectScale;
    /// <summary>
    /// Splash candidates. FillSubTarget or SubTargetDamageCheck fills it with live characters, and
    /// each entry is range-tested before it takes damage.
    /// </summary>
    protected Char[] SubTarget;
    /// <summary>
    /// Turns splash on only together with iSplashRange &gt; 0; with a zero range, only the main
    /// target is hit.
    /// </summary>
    protected bool bSubTarget = false;
    protected float Speed;
    public bool bAngleOption = true;
    public bool bRotateOption;
    /// <summary>
    /// Base damage per hit. Other characters in a splash get it scaled by fSubTargetDamagePercent,
    /// and CheckSkillBaseType can overwrite it through its ref parameter, so later hits reuse the
    /// overwritten value.
    /// </summary>
    public float nDamage;
    public CharColors.DAMAGE_COLOR eDamageColor;
    /// <summary>
    /// Set by SetWeaponPos_NonTargetPrivate. It selects Update's directional branch, which has no
    /// target tracking.
    /// </summary>
    private bool bNonTargetWeapon;
    /// <summary>
    /// Seconds this non-target weapon has existed, compared each frame against
    /// nonTargetTable.fSustainmentTime.
    /// </summary>
    private float fNonTargetSkill_SustainmentTime;
    /// <summary>
    /// Non-null marks a non-target launch. It also makes CallWeaponDamaged return before spawning
    /// the on-hit skill, because non-target hits spawn it per character through
    /// StartReActionSkillCheck.
    /// </summary>
    protected Info_NonTargetSkill.cNonTargetSkillInfo nonTargetTable;
    public float fAdjustHeightPos;
    public Weapon straightSkillWeapon;
    public float fSkillFlip;

    /// <summary>
    /// Created by SetBezierHomingPattern and advanced by Update only while iHomingPattern &gt; 0.
    /// </summary>
    private Bezier_Base bezier_Base;
    private int iHomingPattern;
    private int iHomingValue;

    /// <summary>
    /// Multiplier on the Bezier arc height. Its sign decides whether the control points sit above
    /// or below the path.
    /// </summary>
    private int iHomingUp;

    /// <summary>
    /// Full width of the splash square or circle; the hit tests use half of it times
    /// fRateWeaponSize.
    /// </summary>
    protected int iSplashRange = 0;

    /// <summary>
    /// While true, CheckEffectReleaseDelayTime counts fEffectReleaseDelayTime down and turns the
    /// effect off only when it reaches zero.
    /// </summary>
    protected bool bApplyEffectReleaseDelayTime;
    protected float fEffectReleaseDelayTime;

    /// <summary>
    /// Seconds between repeated hits. Zero or less means a single hit, after which the weapon ends
    /// or stops checking.
    /// </summary>
    protected float fDamageMultiHitTime;

    /// <summary>
    /// Overwritten from the skill row in SetData; a zero vector disables the camera shake on hit.
    /// </summary>
    public Vector3 ShakeMoveValue = new Vector3(5f, 5f, 0f);
    public float ShakeTime = 0.8f;
    public bool bDamage = true;
    /// <summary>
    /// +1 or -1 factor on the x of the non-target direction and on EffectScaler setup, so one
    /// direction table serves both facings.
    /// </summary>
    protected float fCasterFlip = 1f;
    /// <summary>
    /// Travel direction of a non-target weapon. It comes from the table or is built from a random
    /// angle as (cos, sin), and Update scales it by Speed each frame.
    /// </summary>
    private Vector2 vecNonTargetDirection = Vector2.zero;
    public float fRateWeaponSize = 1f;
    /// <summary>
    /// Keys are hit characters' GameObjects and values are the cooldown seconds left before that
    /// character can be hit again by this non-target weapon.
    /// </summary>
    protected Dictionary<GameObject, float> dicNonTargetMultiHitCheck = new Dictionary<GameObject, float>();
    protected string strWeaponEffectPath = "Prefab/Effect/GraphicPrefab/Anims/";
    public int iLearnSkillLevel = 1;

    private bool damageEnd = false;

    /// <summary>
    /// Single-hit gate checked before dealing damage. While bDontWeaponDamageEnd is true the setter
    /// always stores false, so the weapon keeps hitting every time its hit condition holds.
    /// </summary>
    public bool bDamageEnd
    {
        get
        {
            return damageEnd;
        }
        set
        {
            if (bDontWeaponDamageEnd)
            {
                damageEnd = false;
            }
            else
            {
                damageEnd = value;
            }
        }
    }

    public float nResultDamageValue;

    /// <summary>
    /// Called by CallWeaponDamaged with this GameObject and whether the current caster's GameObject
    /// still exists. It is dropped after the first call unless bDontWeaponDelegateEnd keeps it.
    /// </summary>
    protected delegateWeaponDamageEnd deleWeaponDamageEnd;

    protected bool bDontWeaponDamageEnd = false;

    protected bool bDontWeaponDelegateEnd = false;

    /// <summary>
    /// Marks a pending follow-up skill that has not been created yet. StraightSkillProcess clears
    /// it, and it is checked on inactivation and at the end of fade-out so the follow-up is not
    /// lost when the weapon ends early.
    /// </summary>
    protected bool bNeedStraightSkillCreate = false;

    protected int iStraightSkillID = 0;

    /// <summary>
    /// Seconds left before StraightSkillTimeCheck fires the follow-up. Zero means there is no timed
    /// firing.
    /// </summary>
    protected float fStraightSkillTime = 0f;

    protected eWEAPON_EFFECT_FADE_STATE eWeaponEffectFadeState = eWEAPON_EFFECT_FADE_STATE.NONE;

    /// <summary>
    /// Remaining seconds of each fade phase. SkillEffectTimeCheck counts these down in place, so
    /// they must be reloaded by SetWeaponEffectDurationTime before reuse.
    /// </summary>
    protected float fWeaponEffectFadeInTime;
    protected float fWeaponEffectLoopTime;
    protected float fWeaponEffectFadeOutTime;

    /// <summary>
    /// Countdown to the non-target explosion. Zero or less means it is not armed, and
    /// NonTargetExplosionLoop acts only while it is positive.
    /// </summary>
    protected float fNonTargetExplosionTime;
    /// <summary>
    /// Armed by MultiHitDamageLoopCheck. MultiHitDamageLoop then repeats damage every
    /// fDamageMultiHitTime seconds using fMultiHitDamageCheckTime as the countdown.
    /// </summary>
    protected bool bMultiHitDamageCheck;
    protected float fMultiHitDamageCheckTime;

    public int iSkillSlot;

    #region 유도연산 관련
    /// <summary>
    /// While positive, the weapon does not track its target; Update moves it straight along the
    /// caster's facing until the time runs out.
    /// </summary>
    protected float fNonHomingTime;
    /// <summary>
    /// Caster facing captured at launch in SetWeaponPos; multiplied by 1000 to make a far point on
    /// the x axis to move toward during the non-homing time.
    /// </summary>
    protected float fMySkillNonHomingDirection;

    /// <summary>
    /// SetWeaponPos resets localScale to this before SetRateSize multiplies it, so repeated
    /// SetWeaponPos calls do not compound the scale.
    /// </summary>
    public Vector3 originEffectScale = Vector3.zero;
    #endregion

    #region 스킬연출 관련

    /// <summary>
    /// When true, FixedUpdate adds elapsed time to fSkillChargeTime every tick; the value has no
    /// upper limit here.
    /// </summary>
    private bool bStraightSkillChargeApply;

    public float _fCasterFlip_
    {
        get
        {
            return fCasterFlip;
        }
        set
        {
            fCasterFlip = value;
        }
    }

    /// <summary>
    /// Objects that Set_EffectActive reports through AddNeedDestroyNcAttachPrefabObject;
    /// DestroyNcAttachPrefabObject destroys them when the weapon ends.
    /// </summary>
    protected List<GameObject> listNeedDestroyAttachPrefabObject =
    new List<GameObject>();

    /// <summary>
    /// Remembers whether LateUpdate already set the animation speed to 0 for a pause, so the speed
    /// changes once per pause or resume and not every frame.
    /// </summary>
    private bool bSetSkillObject_Animation = false;
    #endregion
    public Char GetTarget()
    {
        return Target;
    }

    protected override void OnDestroy()
    {
        // The reference fields and both collections are cleared and nulled before base cleanup, so
        // no member may touch this weapon's lists after destruction.
        deleWeaponDamageEnd = null;
        startMyChar = null;
        Target = null;
        dicNonTargetMultiHitCheck.Clear();
        dicNonTargetMultiHitCheck = null;

        listNeedDestroyAttachPrefabObject.Clear();
        listNeedDestroyAttachPrefabObject = null;

        base.OnDestroy();
    }
    public override int GetSkillNum()
    {
        return nSkillNum;
    }

    /// <summary>
    /// Called by name through Invoke after fMaxHitEffectDestroyTime. It removes the static-skill
    /// entry from the reaction attacker, keyed by iReActionFromAttacker_SkillPID, or otherwise from
    /// the real caster, keyed by nSkillNum, and then destroys the GameObject.
    /// </summary>
    void DestroyWeapon()
    {
        if (skillBase != null && skillBase.Base_Info != null)
        {
            if (skillBase.Base_Info.bReActionSkill && ReActionFromAttacker_StaticSkillOnly != null)
            {
                MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(ReActionFromAttacker_StaticSkillOnly.cachingGO,
                                                                              iReActionFromAttacker_SkillPID);
            }
            else
            {
                MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(realMyChar.cachingGO, nSkillNum);
            }
        }
        Destroy(cachingGO);
    }

    /// <summary>
    /// Same registry cleanup as DestroyWeapon but without destroying anything. When the reaction
    /// owner's entry is not found, DelListStaticSkill returns false and the caster's entry is
    /// removed instead.
    /// </summary>
    void DestroySkillStaticEffect()
    {
        if (skillBase != null && skillBase.Base_Info != null)
        {
            if (skillBase.Base_Info.bReActionSkill && ReActionFromAttacker_StaticSkillOnly != null)
            {
                bool value =
                    MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(ReActionFromAttacker_StaticSkillOnly.cachingGO,
                                                                                  iReActionFromAttacker_SkillPID);
                //처리도중 기존주인을 찾지못했다면.??
                if (value == false)
                {
                    //기존주인 카스팅자에있는놈 제거..
                    MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(realMyChar.cachingGO, nSkillNum);
                }
            }
            else
            {
                MonoSingleton<SkillStaticManager>.instance.DelListStaticSkill(realMyChar.cachingGO, nSkillNum);
            }
        }
    }

    /// <summary>
    /// Forced ending, used when the target dies or a maintained skill is released. Unlike
    /// SetInActiveWeapon it does not fire the pending follow-up, the damage callback or the on-hit
    /// skill, and it turns the effect off at once even if a release delay is set. Any exception is
    /// logged and swallowed.
    /// </summary>
    public virtual void InActiveWeapon()
    {
        try
        {
            MonoSingleton<SkillManager>.instance.Set_EffectActive(cachingGO, null, false, false, true, null);

            //Skill Pause Check Remove..
            if (MonoSingleton<SkillObjectPauseManager>.instance != null)
            {
                MonoSingleton<SkillObjectPauseManager>.instance.DelPauseSkillCheck(MyChar.cachingGO, this);
            }

            // Zeroing the timer keeps StraightSkillTimeCheck from firing a pending follow-up after
            // this point.
            fStraightSkillTime = 0;

            // Clears the caster's skill-motion flag here; SetInActiveWeapon does not do this.
            MyChar.GetChar().isSkillMotining = false;

            bSkillPause = false;

            if (bNeedInActiveDestroy)
            {
                Invoke("DestroyWeapon", MonoSingleton<Info_Manager>.instance.Skill.fMaxHitEffectDestroyTime);
            }

            DestroySkillStaticEffect();

            DestroyNcAttachPrefabObject();
        }
        catch
        {
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Weapon.cs :: InActiveWeapon() Error");
        }
    }

    /// <summary>
    /// Normal ending after a hit, arrival or expiry. The pending follow-up skill is created first,
    /// while the caster links are still set up. Then the effect is turned off, either now or after
    /// fEffectReleaseDelayTime, the pause check is removed, the callback and on-hit skill run, and
    /// the registries and attached prefabs are cleaned up. Passing true suppresses only the on-hit
    /// skill.
    /// </summary>
    public void SetInActiveWeapon(bool bNonReActionSkill = false)
    {
        try
        {
            if (bNeedStraightSkillCreate && iStraightSkillID > 0)
            {
                StraightSkillProcess();
            }

            // A positive delay leaves the effect visible; CheckEffectReleaseDelayTime will turn it
            // off later from FixedUpdate.
            if (fEffectReleaseDelayTime > 0f)
            {
                bApplyEffectReleaseDelayTime = true;
            }
            else
            {
                MonoSingleton<SkillManager>.instance.Set_EffectActive(cachingGO, null, false, false, true, null);
            }
            //Skill Pause Check Remove..
            if (MonoSingleton<SkillObjectPauseManager>.instance != null)
            {
                MonoSingleton<SkillObjectPauseManager>.instance.DelPauseSkillCheck(MyChar.cachingGO, this);
            }

            // Runs before destruction is scheduled, so the callback still receives a live
            // GameObject.
            CallWeaponDamaged(bNonReActionSkill);

            if (bNeedInActiveDestroy)
            {
                Invoke("DestroyWeapon", MonoSingleton<Info_Manager>.instance.Skill.fMaxHitEffectDestroyTime);
            }

            DestroySkillStaticEffect();

            DestroyNcAttachPrefabObject();
        }
        catch (System.Exception e)
        {
            // Errors here are logged and not passed on to the caller.
            SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "Weapon.cs :: SetInActiveWeapon() Error : {0}", e);
        }
    }

    /// <summary>
    /// Fires the damage-end callback, then spawns the skill's on-hit skill at this transform for a
    /// targeted weapon. MultiHitDamageLoop also calls this once per repeat, so each repeat can
    /// spawn another on-hit skill.
    /// </summary>
    protected void CallWeaponDamaged(bool bNonReActionSkill = false)
    {
        if (deleWeaponDamageEnd != null)
        {
            deleWeaponDamageEnd(cachingGO, (MyChar.cachingGO == null ? false : true));

            // With bDontWeaponDelegateEnd set, the callback stays and fires again on every later
            // call.
            if (bDontWeaponDelegateEnd == false)
            {
                deleWeaponDamageEnd = null;
            }
        }

        if (nonTargetTable != null)
        {
            return;
        }
        if (skillBase != null && skillBase.Base_Info.iIFHitSkill_CreateSkill_ID > 0 && bNonReActionSkill == false)
        {
            //HitSkillDamage
            MonoSingleton<SkillManager>.instance.goHitSkill_CreateSkillCastChar = MyChar.GetChar();

            // The on-hit skill goes to the current target unless bIfSkillDestMyChar redirects it
            // to the caster.
            Char TargetCharForHitSkill = Target;
            if (skillBase.Base_Info.bIfSkillDestMyChar)
            {
                TargetCharForHitSkill = MyChar.GetChar();
            }

            float damageForHitSkill = 0;
            // The passed damage is the last hit's result times the integer factor; for example, a
            // result of 200 with a factor of 2 gives 400. A factor of 0 leaves the value 0.
            if (skillBase.Base_Info.iIFHitSkill_TossDamage != 0)
            {
                damageForHitSkill = nResultDamageValue * skillBase.Base_Info.iIFHitSkill_TossDamage;
            }

            // The damage calculation character is passed only when the row asks for the caster's
            // stats; otherwise it is null.
            Char damageCalCharForHitSkill = null;
            if (skillBase.Base_Info.bDamageCalculateFromCastCharacter == true)
            {
                damageCalCharForHitSkill = realMyChar as Char;
            }

            MonoSingleton<SkillManager>.instance.CreateSkillCustom(TargetCharForHitSkill, skillBase.Base_Info.iIFHitSkill_CreateSkill_ID, null, null,
                                                                   transform, damageForHitSkill, damageCalCharForHitSkill, realMyChar as Char,
                                                                   nSkillNum);
        }
    }

    public void ResetDamageEnd()
    {
        bDamageEnd = false;
    }

    /// <summary>
    /// Adds pause time to the skill once per pausing character. The first call stores that
    /// character's hash, repeated calls with the same hash add nothing, and a call with a different
    /// hash adds time again and stores the new hash. For example, A, A, then B adds time twice.
    /// </summary>
    public override void SetSkillPause(int hashChar)
    {
        if (skillBase == null)
        {
            return;
        }

        bSkillPause = true;

        if (skillBase.bDelayedSkillModify == false)
        {
            skillBase.AddPauseTime();
            skillBase.bDelayedSkillModify = true;
            skillBase.iHashSkillPauseChar = hashChar;
        }
        else if (skillBase.iHashSkillPauseChar != hashChar)
        {
            skillBase.AddPauseTime();
            skillBase.iHashSkillPauseChar = hashChar;
        }
    }

    /// <summary>
    /// Clears the stored hash and flag so the next pause from any character adds time again, then
    /// tells the real caster that the pause finished.
    /// </summary>
    public override void SetResumePause()
    {
        if (skillBase == null)
        {
            return;
        }

        bSkillPause = false;

        skillBase.bDelayedSkillModify = false;
        skillBase.iHashSkillPauseChar = 0;

        if (realMyChar != null)
        {
            realMyChar.GetChar().OnSkillPauseFinish();
        }
    }

    /// <summary>
    /// Prepares the effect for one launch. The kind must be set before SetWeaponEffectDurationTime
    /// and the durations before SkillEffectTimeFadeIn, so this order matters. Passing
    /// bOnceStraightSkill false skips follow-up setup. The weapon is registered in the caster's
    /// weapon list and with the pause manager only when MyChar exists.
    /// </summary>
    public void InitWeapon(Info_Skill.Master_Skill base_info, eWEAPON_EFFECT_KIND weaponKind, string prefabName, int skillCount_Number = 0, bool bNeedChangeLayer = false, bool bOnceStraightSkill = true)
    {
        iSkillNumber = skillCount_Number;

        eWeaponEffectKind = weaponKind;
        strWeaponPrefabEffectName = Path.GetFileName(prefabName);

        // SetStraightSkillID reads bNonTargetWeapon and nonTargetTable, so its sustainment clamp
        // applies only if a non-target setup already ran before this call.
        SetStraightSkillID(base_info, bOnceStraightSkill);

        SetWeaponEffectDurationTime(base_info);

        fNonTargetExplosionTime = 0f;

        SkillEffectTimeFadeIn();

        if (MyChar != null)
        {
            castMyChar = MyChar as Char;
            if (castMyChar != null)
            {
                castMyChar.AddUseSkillWeaponList(this);
            }

            MonoSingleton<SkillObjectPauseManager>.instance.AddPauseSkillCheck(MyChar.cachingGO, this);
        }
        else
        {
            //MyChar 가 null 일때.
        }

        // Emptied before Set_EffectActive so its callback collects only this activation's attached
        // objects.
        listNeedDestroyAttachPrefabObject.Clear();

        _masterEffectSoundPairRef = null;

        switch (weaponKind)
        {
            case eWEAPON_EFFECT_KIND.Cast:
                _masterEffectSoundPairRef = base_info.CastEfx;
                break;

            case eWEAPON_EFFECT_KIND.Skill:
                _masterEffectSoundPairRef = base_info.SkillEfx;
                break;

            case eWEAPON_EFFECT_KIND.Remote:
                _masterEffectSoundPairRef = base_info.RemoteEfx;
                break;
        }

        MonoSingleton<SkillManager>
            .instance.Set_EffectActive(
            cachingGO,
            _masterEffectSoundPairRef,
            true,
            true,
            true,
            AddNeedDestroyNcAttachPrefabObject);
    }

    /// <summary>
    /// Callback passed to Set_EffectActive, called once for each attached prefab transform it
    /// reports.
    /// </summary>
    void AddNeedDestroyNcAttachPrefabObject(Transform trans)
    {
        listNeedDestroyAttachPrefabObject.Add(trans.gameObject);
    }

    /// <summary>
    /// Walks backwards and skips entries that Unity reports as null because they are already
    /// destroyed, then empties the list.
    /// </summary>
    void DestroyNcAttachPrefabObject()
    {
        if (listNeedDestroyAttachPrefabObject != null)
        {
            for (int i = listNeedDestroyAttachPrefabObject.Count - 1; i >= 0; i--)
            {
                if (listNeedDestroyAttachPrefabObject[i] != null)
                {
                    Destroy(listNeedDestroyAttachPrefabObject[i]);
                }
            }

            listNeedDestroyAttachPrefabObject.Clear();
        }
    }

    /// <summary>
    /// Loads the fade-in, loop and fade-out seconds from the effect of the weapon's kind. If the
    /// pair or its effect is missing, all three stay 0, so no timed phases run.
    /// </summary>
    void SetWeaponEffectDurationTime(Info_Skill.Master_Skill Base_Info)
    {
        fWeaponEffectFadeInTime = fWeaponEffectLoopTime = fWeaponEffectFadeOutTime = 0f;

        Info_Skill.Master_SkillEffectSoundPair masterSkillEffectSoundPair = null;

        switch (eWeaponEffectKind)
        {
            case eWEAPON_EFFECT_KIND.Cast:
                masterSkillEffectSoundPair = Base_Info.CastEfx;
                break;

            case eWEAPON_EFFECT_KIND.Skill:
                masterSkillEffectSoundPair = Base_Info.SkillEfx;
                break;

            case eWEAPON_EFFECT_KIND.Remote:
                masterSkillEffectSoundPair = Base_Info.RemoteEfx;
                break;

            case eWEAPON_EFFECT_KIND.Hit:
                masterSkillEffectSoundPair = Base_Info.HitEfx;
                break;
        }

        Info_Skill.Master_SkillEffect masterSkillEffect =
            masterSkillEffectSoundPair == null ? null : masterSkillEffectSoundPair.GetMasterSkillEffect();

        if (masterSkillEffect != null)
        {
            fWeaponEffectFadeInTime = masterSkillEffect.fFadeInTime;
            fWeaponEffectLoopTime = masterSkillEffect.fLoopTime;
            fWeaponEffectFadeOutTime = masterSkillEffect.fFadeOutTime;
        }
        else
        {
            fWeaponEffectFadeInTime = 0f;
            fWeaponEffectLoopTime = 0f;
            fWeaponEffectFadeOutTime = 0f;
        }
    }

    /// <summary>
    /// Starts the phase cycle only when fade-in time is positive; otherwise the state is left as it
    /// was.
    /// </summary>
    void SkillEffectTimeFadeIn()
    {
        if (fWeaponEffectFadeInTime > 0)
        {
            eWeaponEffectFadeState = eWEAPON_EFFECT_FADE_STATE.FADE_IN;
            ChangeSkillEffectAnimation("_1");
        }
    }

    /// <summary>
    /// Builds the controller path from the effect folder, the prefab file name and a phase suffix.
    /// For example, the name "Fire" with "_2" becomes "Prefab/Effect/GraphicPrefab/Anims/Fire_2".
    /// The current controller is kept if there is no Animator or the load fails.
    /// </summary>
    void ChangeSkillEffectAnimation(string strNumber)
    {
        Animator ani = cachingGO.GetComponent<Animator>();
        if (ani != null)
        {
            string strResouce = strWeaponEffectPath + strWeaponPrefabEffectName + strNumber;

            RuntimeAnimatorController rac =
                SR_Global.Resource_Load_Prefab(strResouce, true) as RuntimeAnimatorController;
            if (rac != null)
            {
                ani.runtimeAnimatorController = rac;
            }
        }
    }

    /// <summary>
    /// For skills that the character keeps up, tells the caster to release its object skill and
    /// then force-ends this weapon. Other skills are left alone.
    /// </summary>
    public void CheckCharMaintainSkill()
    {
        if (skillBase == null)
        {
            return;
        }

        if (skillBase.Base_Info.bCharUseMaintainSkill)
        {
            if (castMyChar != null)
            {
                castMyChar.CheckReleaseObjectSkill();
            }
            InActiveWeapon();
        }
    }

    /// <summary>
    /// Places a follow-up weapon created from straightSkill and copies its parent weapon, flip and
    /// charge time. Toss type 0 uses pos, or vecAttachPos when that is not the zero vector
    /// (tolerance 0.00001). Toss type 1 starts at the parent weapon's position, and any other type
    /// leaves the position unchanged.
    /// </summary>
    public virtual void SetWeaponInitPos(Vector3 pos, Skill_Base straightSkill, Vector3 vecAttachPos)
    {
        straightSkillWeapon = straightSkill.goStraightWeapon;
        fSkillFlip = straightSkill.fSkillFlip;

        if (straightSkill.fSkillChargeTime > 0f)
        {
            _fSkillChargeTime_ = straightSkill.fSkillChargeTime;
        }
        else
        {
            _fSkillChargeTime_ = 0f;
        }

        switch (skillBase.Base_Info.iStraightSkillTossType)
        {
            case 0:

                if (SR_Global.bIsEqualFloat(Vector3.zero, vecAttachPos, 0.00001f))
                {
                    cachingTR.position = pos;
                }
                else
                {
                    cachingTR.position = vecAttachPos;
                }
                break;

            case 1:

                cachingTR.position = straightSkillWeapon.cachingTR.position;
                break;
        }
    }

    /// <summary>
    /// Sets up the follow-up skill. Rows with bMustNotStraightSkillDestroyTime queue it at once
    /// with the StraightSkillManager, so it runs on that delay whatever happens to this weapon.
    /// Otherwise the id and delay are stored here and fired later by the timer, by
    /// SetInActiveWeapon or at the end of fade-out.
    /// </summary>
    protected virtual void SetStraightSkillID(Info_Skill.Master_Skill base_info, bool bPermissionStraightSkill)
    {
        if (bPermissionStraightSkill == false)
        {
            return;
        }

        if (base_info.iStraightSkillID > 0)
        {
            if (base_info.bMustNotStraightSkillDestroyTime)
            {
                //즉발!!!.
                MonoSingleton<StraightSkillManager>.instance.AddStraightSkillUnit(new StraightSkillUnit(realMyChar as Char,
                                                     base_info.fStraightSkillCallDelayTime, base_info.iStraightSkillID));
            }
            else
            {
                iStraightSkillID = base_info.iStraightSkillID;
                fStraightSkillTime = base_info.fStraightSkillCallDelayTime;

                //논타겟 사용시 캐릭터 죽어버리면 안됙
                if (bNonTargetWeapon && nonTargetTable != null && fStraightSkillTime >= nonTargetTable.fSustainmentTime)
                {
                    // Keeps the follow-up inside a non-target weapon's lifetime. With a
                    // sustainment of 3.0 and a delay of 3.5, the delay becomes 3.0 minus one
                    // frame, so it fires before the weapon expires.
                    fStraightSkillTime = nonTargetTable.fSustainmentTime - Time.deltaTime;
                }

                bNeedStraightSkillCreate = true;
            }
        }
    }

    /// <summary>
    /// Copies the skill configuration into the weapon and hides the GameObject until a launch
    /// activates it. MyChar and realMyChar start as the same caster; SetWeaponPos_StartPosition may
    /// later replace only MyChar. A camera shake value of 5 becomes a shake vector of (5, 5, 0).
    /// </summary>
    public virtual void SetData(int iSkillLevel, int iLearnSkillLevel, Char_Skill_Object mychar, bool bExistHitEfx, EffectManager.ORDERTYPE hitpos, int skillnum, CharColors.DAMAGE_COLOR dmgColor, Info_Skill.Master_Skill skill_Base, Info_Skill.Master_SkillEffectSoundPair efxSoundPair)
    {
        this.MyChar = mychar;
        realMyChar = mychar;

        bExistHitEffect = bExistHitEfx;
        eHitPos = hitpos;

        Info_Skill.Master_Skill base_Info = skill_Base;

        eRomotePos = base_Info.eRemoteEffectPos;

        ShakeMoveValue = new Vector3(base_Info.iCameraShake, base_Info.iCameraShake, 0);
        ShakeTime = base_Info.fCameraShakeTime;

        this.nSkillNum = skillnum;

        _masterSkillRef = base_Info;
        _masterEffectSoundPairRef = efxSoundPair;

        bDamage = base_Info.bDamage;

        cachingGO.SetActive(false);

        fHitEffectScale = base_Info.fHitEffectScale;

        eDamageColor = dmgColor;

        iHomingPattern = skill_Base.iHomingAttackPattern;
        iHomingValue = skill_Base.iHomingValue;

        //splash
        iSplashRange = skill_Base.nSplashRange;

        //Effect ReleaseDelayTime
        fEffectReleaseDelayTime = skill_Base.fEffectReleaseDelayTime;

        //multi damagehit setting
        fDamageMultiHitTime = skill_Base.fMultiHitDamageTime;

        //StraightSkill ChargeApply
        bStraightSkillChargeApply = skill_Base.bStraightSkillChargeApply;
    }

    /// <summary>
    /// Turns on splash damage; it still does nothing while iSplashRange is 0.
    /// </summary>
    public void SetSubTarget()
    {
        bSubTarget = true;
    }

    /// <summary>
    /// Builds a cubic Bezier from the caster to TargetPos, so SetWeaponPos sets TargetPos and
    /// iHomingUp before calling this. The arc height is the horizontal distance bucketed down to
    /// 400, 300, 200, 100 or 50 (250 gives 200, 40 gives 50, 900 gives 400), plus a random integer
    /// from 0 to iHomingValue inclusive. SetWeaponDamageCheck is passed as the callback that deals
    /// the damage.
    /// </summary>
    public void SetBezierHomingPattern()
    {
        bezier_Base = new Bezier_Base();

        int randomValue = Random.Range(0, iHomingValue + 1);

        switch (iHomingPattern)
        {
            case 1:
                Vector3 p1 = MyChar.cachingTR.position;
                float throwHeight1 = Mathf.Abs(p1.x - TargetPos.x);
                if (throwHeight1 >= 400)
                {
                    throwHeight1 = 400;
                }
                else if (throwHeight1 >= 300)
                {
                    throwHeight1 = 300;
                }
                else if (throwHeight1 >= 200)
                {
                    throwHeight1 = 200;
                }
                else if (throwHeight1 >= 100)
                {
                    throwHeight1 = 100;
                }
                else
                {
                    throwHeight1 = 50;
                }

                Vector3 A1 = p1;
                Vector3 B1 = new Vector3(p1.x,
                    p1.y + (throwHeight1 + randomValue) * iHomingUp, p1.z);
                Vector3 C1 = new Vector3(TargetPos.x,
                    TargetPos.y + (throwHeight1 + randomValue) * iHomingUp, TargetPos.z);
                bezier_Base.InitBezier(SetWeaponDamageCheck, A1, B1, C1, TargetPos);
                break;

            case 2:
                Vector3 p2 = MyChar.cachingTR.position;
                float throwHeight2 = Mathf.Abs(p2.x - TargetPos.x);
                if (throwHeight2 >= 400)
                {
                    throwHeight2 = 400;
                }
                else if (throwHeight2 >= 300)
                {
                    throwHeight2 =300;
                }
                else if (throwHeight2 >= 200)
                {
                    throwHeight2 = 200;
                }
                else if (throwHeight2 >= 100)
                {
                    throwHeight2 = 100;
                }
                else
                {
                    throwHeight2 = 50;
                }

                // Pattern 2 uses a downward factor of -0.6 when iHomingUp is zero or negative.
                // With 210 that moves the control points 126 below, so the arc dips under the
                // line.
                float val = iHomingUp;
                if (val <= 0)
                {
                    val = -0.6f;
                }

                Vector3 A2 = p2;

                Vector3 B2 = new Vector3(p2.x,
                    p2.y + (throwHeight2 + randomValue) * val, p2.z);

                Vector3 C2 = new Vector3(TargetPos.x,
                    TargetPos.y + (throwHeight2 + randomValue) * val, TargetPos.z);

                bezier_Base.InitBezier(SetWeaponDamageCheck, A2, B2, C2, TargetPos);
                break;
        }
    }

    /// <summary>
    /// Rotates a non-target weapon to face its travel. The x of the direction is multiplied by the
    /// caster flip and negated, acos of its dot with the right axis gives 0 to 180 degrees, and the
    /// angle is negated when the original y is positive. Direction (1,0) with flip 1 gives 180, and
    /// (0,1) gives -90.
    /// </summary>
    public void UpdateNonTargetAngle()
    {
        if (nonTargetTable != null)
        {
            Vector2 localForward = vecNonTargetDirection;
            localForward.x *= fCasterFlip;
            localForward.x *= -1f;

            float rootAngle = Vector3.Dot((Vector3)localForward, Vector3.right);
            float angle = Mathf.Acos(rootAngle) * Mathf.Rad2Deg;
            if (vecNonTargetDirection.y > 0)
            {
                angle *= -1f;
            }

            cachingTR.localEulerAngles = new Vector3(0f, 0f, angle);
        }
    }

    /// <summary>
    /// Counts down with TimeUtil.deltaTime only while the timer is positive, and fires the
    /// follow-up once when it crosses zero.
    /// </summary>
    protected void StraightSkillTimeCheck()
    {
        if (fStraightSkillTime > 0)
        {
            fStraightSkillTime -= TimeUtil.deltaTime;
            if (fStraightSkillTime <= 0 && iStraightSkillID > 0)
            {
                fStraightSkillTime = 0;
                StraightSkillProcess();
            }
        }
    }

    /// <summary>
    /// Creates the follow-up skill from this weapon. Outside battle it returns with the pending
    /// flag still set. It also does nothing when the caster has blocked this id or is dead and the
    /// row forbids firing after death. The pending flag is cleared whenever a caster exists, even
    /// if creation returned null.
    /// </summary>
    protected void StraightSkillProcess()
    {
        if (MonoSingleton<StageManager>.instance.isBattlePlay == false)
        {
            return;
        }

        if (MyChar != null)
        {
            if (castMyChar != null)
            {
                if (castMyChar.NoExcuteStraightSkillID == iStraightSkillID)
                {
                    return;
                }

                if (castMyChar.IsDead() && skillBase.Base_Info.bStraightSkill_IFCastCharDead_NotStraight)
                {
                    return;
                }
            }

            //스킬이 이펙트를 따라가지 않도록 다른 레이어로 바꾼다..
            if (MonoSingleton<SkillObjectPauseManager>.instance.IsNeedChangeLayer(MyChar.cachingGO, nSkillNum))
            {
                MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer(MyChar.cachingGO, iStraightSkillID);
            }

            Skill_Base sBase = MonoSingleton<SkillManager>.instance.CreateSkillStraight(this, iStraightSkillID,
                                                                                        DamageCalculateFromCastChar, skillBase.TargetTossChars);

            if (sBase == null)
            {
                Debug.LogWarning("not straight skill use..");
            }

            bNeedStraightSkillCreate = false;
        }
        else
        {
            Debug.LogWarning("dont straight skill use..");
        }
    }

    /// <summary>
    /// Advances the fade phases each FixedUpdate with Time.deltaTime. With fade-in 0.5, loop 2 and
    /// fade-out 0.3, the "_2" controller loads at 0.5 s, "_3" at 2.5 s, and the object hides at 2.8
    /// s. A phase whose time is 0 does not advance out of that state.
    /// </summary>
    protected void SkillEffectTimeCheck()
    {
        switch (eWeaponEffectFadeState)
        {
            case eWEAPON_EFFECT_FADE_STATE.FADE_IN:

                if (fWeaponEffectFadeInTime > 0)
                {
                    fWeaponEffectFadeInTime -= Time.deltaTime;
                    if (fWeaponEffectFadeInTime <= 0)
                    {
                        ChangeSkillEffectAnimation("_2");
                        fWeaponEffectFadeInTime = 0;
                        eWeaponEffectFadeState = eWEAPON_EFFECT_FADE_STATE.LOOP;
                    }
                }
                break;

            case eWEAPON_EFFECT_FADE_STATE.LOOP:
                if (fWeaponEffectLoopTime > 0)
                {
                    fWeaponEffectLoopTime -= Time.deltaTime;
                    if (fWeaponEffectLoopTime <= 0)
                    {
                        ChangeSkillEffectAnimation("_3");
                        fWeaponEffectLoopTime = 0;
                        eWeaponEffectFadeState = eWEAPON_EFFECT_FADE_STATE.FADE_OUT;
                    }
                }
                break;

            case eWEAPON_EFFECT_FADE_STATE.FADE_OUT:
                if (fWeaponEffectFadeOutTime > 0)
                {
                    fWeaponEffectFadeOutTime -= Time.deltaTime;
                    if (fWeaponEffectFadeOutTime <= 0)
                    {
                        // The end of fade-out hides the weapon directly instead of calling
                        // SetInActiveWeapon, so no damage callback or on-hit skill runs here. A
                        // pending follow-up is still fired first.
                        if (castMyChar != null)
                        {
                            castMyChar.DelUseSkillWeaponList(this);
                        }

                        if (bNeedStraightSkillCreate && iStraightSkillID > 0)
                        {
                            StraightSkillProcess();
                        }

                        cachingGO.SetActive(false);


                        if (MonoSingleton<SkillObjectPauseManager>.instance != null)
                        {
                            MonoSingleton<SkillObjectPauseManager>.instance.DelPauseSkillCheck(MyChar.cachingGO, this);
                        }
                    }
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Runs the per-tick timers in a fixed order: charge, fade phases, explosion, repeat hits,
    /// effect release, target death. Pausing or losing the caster freezes all of them.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        if (bSkillPause)
        {
            return;
        }

        if (MyChar == null)
        {
            return;
        }

        SkillChargeCheck();

        SkillEffectTimeCheck();

        NonTargetExplosionLoop();

        MultiHitDamageLoop();

        CheckEffectReleaseDelayTime();

        CheckTargetDead_InActiveWeapon();
    }

    /// <summary>
    /// Force-ends the weapon through InActiveWeapon when the row asks for it and the target died,
    /// so no damage callback fires.
    /// </summary>
    protected void CheckTargetDead_InActiveWeapon()
    {
        if (Target != null)
        {
            if (skillBase.Base_Info.bIfTargetDead_DestroySkillObject == true && Target.IsDead() == true)
            {
                InActiveWeapon();
            }
        }
    }

    /// <summary>
    /// Completes a release delayed by SetInActiveWeapon, turning the effect off once when the
    /// countdown reaches zero.
    /// </summary>
    protected void CheckEffectReleaseDelayTime()
    {
        if (bApplyEffectReleaseDelayTime == true)
        {
            fEffectReleaseDelayTime -= Time.deltaTime;
            if (fEffectReleaseDelayTime <= 0f)
            {
                MonoSingleton<SkillManager>
                    .instance.Set_EffectActive(cachingGO, null, false, false, true, null);

                bApplyEffectReleaseDelayTime = false;
            }
        }
    }

    protected void SkillChargeCheck()
    {
        if (bStraightSkillChargeApply)
        {
            fSkillChargeTime += Time.deltaTime;
        }
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        if (bSkillPause)
        {
            return;
        }

        if (MyChar == null)
        {
            return;
        }

        // Movement mode is chosen in priority order: Bezier homing, non-target direction, flight
        // to the last point when the target is gone, and target tracking. The follow-up timer is
        // checked first in all modes.
        StraightSkillTimeCheck();
        if (iHomingPattern > 0)
        {
            // A homing weapon whose target is gone ends at once, without a hit.
            if (MyChar == null || Target == null)
            {
                SetInActiveWeapon();
            }
            else
            {
                // During the non-homing time a Bezier weapon does not move at all; the arc starts
                // only after the time runs out.
                if (fNonHomingTime <= 0)
                {
                    UpdateTargetPos();
                    UpdateAngle();

                    // The arc's end point is moved to the target every frame so the curve bends
                    // toward a moving target. Damage comes from the callback given to InitBezier,
                    // not from the distance check further down.
                    bezier_Base.SetPointD(TargetPos);
                    Vector3 positionForBezier = cachingTR.position;
                    bezier_Base.UpdatePlay(ref positionForBezier);
                    cachingTR.position = positionForBezier;
                }
            }
        }
        else if (bNonTargetWeapon)
        {
            UpdateNonTargetPos();
            UpdateNonTargetAngle();

            Vector3 newPos = cachingTR.position;
            // Steps along the direction scaled by Speed and frame time; the flip applies to x
            // only. Direction (0.6, 0.8) with flip -1, Speed 500 and a frame of 0.02 moves by (-6,
            // +8).
            newPos.Set(newPos.x + vecNonTargetDirection.x * fCasterFlip * 
                Speed * TimeUtil.deltaTime,
            newPos.y + vecNonTargetDirection.y * 
                Speed * TimeUtil.deltaTime, 1);
            // z is set to the same value as y.
            newPos.z = newPos.y;
            cachingTR.position = newPos;

            // Sustained weapons (sustainment time > 0) deal damage every frame until their time
            // runs out. Other weapons travel until they reach their goal lines or leave the
            // screen, then arm a random explosion delay.
            if (nonTargetTable.fSustainmentTime > 0)
            {
                //$ 유지시간이 있는 타입의 데미지 체크
                if (fNonTargetSkill_SustainmentTime >= nonTargetTable.fSustainmentTime)
                {
                    SetInActiveWeapon();
                }
                else
                {
                    if (bDamage && bDamageEnd == false)
                    {
                        SetWeaponDamage_NonTargetCheck();
                    }

                    fNonTargetSkill_SustainmentTime += TimeUtil.deltaTime;
                }
            }
            else
            {
                // Armed only while the explosion timer is not running. If Random.Range returns
                // exactly 0 the timer stays unarmed, and this check runs again on the next frame.
                if (NonTargetGoalPosition() && fNonTargetExplosionTime <= 0f)
                {
                    //터진다..							
                    fNonTargetExplosionTime = Random.Range(0, nonTargetTable.fExplosionDelayRandomTime);
                }
            }
        }
        else if (MyChar == null || Target == null)
        {
            // With no target, the weapon flies to the last stored point. MoveTowards lands exactly
            // on it, so the equality test ends the weapon without a hit.
            cachingTR.position = Vector3.MoveTowards(cachingTR.position, TargetPos, Speed * TimeUtil.deltaTime);

            if (cachingTR.position == TargetPos)
            {
                if (castMyChar != null)
                {
                    castMyChar.DelUseSkillWeaponList(this);
                }

                SetInActiveWeapon();
            }
        }
        else
        {
            if (fNonHomingTime <= 0)
            {
                UpdateTargetPos();
                UpdateAngle();
                cachingTR.position = Vector3.MoveTowards(cachingTR.position, TargetPos, Speed * TimeUtil.deltaTime);
            }
            else
            {
                if (skillBase.Base_Info.byNonHomingTimeOption == 1)
                {
                    UpdateAngle(true);
                }
                else if (skillBase.Base_Info.byNonHomingTimeOption == 2)
                {
                    UpdateAngle(false);
                }

                Vector3 tt = cachingTR.position;
                // Moves toward a point 1000 units along x in the caster's facing. The step is
                // still Speed times frame time, so this is a straight horizontal flight.
                tt.x += fMySkillNonHomingDirection * 1000f;
                cachingTR.position = Vector3.MoveTowards(cachingTR.position, tt, Speed * TimeUtil.deltaTime);
            }

            // Arrival within 1 unit deals damage once. If bDontWeaponDamageEnd keeps bDamageEnd
            // false, damage repeats every frame while the weapon stays within that distance.
            if (SR_Global.bIsEqualFloat(cachingTR.position, TargetPos, 1f) && bDamageEnd == false)
            {
                SetWeaponDamage();
                bDamageEnd = true;
            }
        }
		
        if (fNonHomingTime > 0)
        {
            fNonHomingTime -= TimeUtil.deltaTime;
        }
    }

    /// <summary>
    /// Sets the object's animation speed to 0 once when a pause starts and back to 1 once when it
    /// ends. It runs even without a caster.
    /// </summary>
    void LateUpdate()
    {
        if (bSkillPause)
        {
            if (bSetSkillObject_Animation == false)
            {
                SetSkillObject_Animation(cachingTR, 0f);
                bSetSkillObject_Animation = true;
            }
        }
        else
        {
            if (bSetSkillObject_Animation == true)
            {
                SetSkillObject_Animation(cachingTR, 1f);
                bSetSkillObject_Animation = false;
            }
        }
    }

    /// <summary>
    /// Multiplies the object's current scale, so calling it twice compounds: a scale of 1 with rate
    /// 1.5 becomes 1.5, then 2.25.
    /// </summary>
    protected void SetRateSize(GameObject go)
    {
        Transform trans = go.transform;
        Vector3 localScale = trans.localScale;
        localScale *= fRateWeaponSize;
        trans.localScale = localScale;
    }

    /// <summary>
    /// Sets the weapon position.
    /// </summary>
    public virtual void SetWeaponPos(Char target, Vector3 targetpos, float damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_, bool bUpdateTransform = true, float ifHitSkillDamage_ = 0, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttacker_SkillPID_ = 0)
    {
        // Launch setup for a targeted flight. skillBase must be assigned first because the lines
        // after it read Base_Info. Damage is chosen in priority order: an explicit on-hit skill
        // damage, then a recalculation from DamageCalculateFromCastChar's stats, then the damage
        // argument.
        skillBase = skillBase_;
        fNonHomingTime = skillBase.Base_Info.fNonHomingTime;

        this.DamageCalculateFromCastChar = DamageCalculateFromCastChar_;
        this.ReActionFromAttacker_StaticSkillOnly = reActionFromAttacker_;
        this.iReActionFromAttacker_SkillPID = reActionFromAttacker_SkillPID_;

        cachingTR.localScale = originEffectScale;

        Target = target;
        Speed = fSpd;

        if (ifHitSkillDamage_ != 0f)
        {
            nDamage = ifHitSkillDamage_;
        }
        else if (DamageCalculateFromCastChar != null)
        {
            nDamage = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(nSkillNum, DamageCalculateFromCastChar, iSkillLevel);
        }
        else
        {
            nDamage = damage;
        }

        // Aims at once only when tracking starts right away. The angle uses the tracked anchor
        // point, which is then replaced by targetpos below.
        if (Target != null && fNonHomingTime <= 0 && bUpdateTransform)
        {
            UpdateTargetPos();
            if (skillBase.Base_Info.byNonHomingTimeOption == 1)
            {
                UpdateAngle(true);
            }
            else if (skillBase.Base_Info.byNonHomingTimeOption == 2)
            {
                UpdateAngle(false);
            }
        }

        // Stores the real caster's facing for the non-homing flight in Update.
        if (MyChar != null && Target != null)
        {
            fMySkillNonHomingDirection = realMyChar.GetChar().GetFlipDirection();
        }

        TargetPos = targetpos;
        fDamageCheckDelayTime = skillBase.Base_Info.fDamageCheckDelayTime;
        iHomingUp = homingUp_;

        // Built only after TargetPos and iHomingUp are set, because SetBezierHomingPattern reads
        // both.
        if (iHomingPattern > 0)
        {
            SetBezierHomingPattern();
        }

        // Reopens the single-hit gate for this launch.
        bDamageEnd = false;
        fRateWeaponSize = fRateSize;
        SetRateSize(cachingGO);

        //ChangeTimeLayer 처리
        Check_SupportSkill();

        EffectScaler scaler = cachingGO.GetComponent<EffectScaler>();
        if (scaler != null)
        {
            scaler.Init_EffectScaler(skillBase.Base_Info.bRemoteEffect_ParticleDirection, fCasterFlip);
        }
    }

    /// <summary>
    /// Stores the table first because SetWeaponPos_NonTargetPrivate reads it for the direction,
    /// flip and splash setup.
    /// </summary>
    public virtual void SetWeaponPos_NonTarget(float damage,
                              float fSpd,
                              Info_NonTargetSkill.cNonTargetSkillInfo nonTargetTable_,
                              float fRateSize,
                              Skill_Base skillBase_, Char reactionFromAttacker = null, int reactionFromAttacker_SkillPID = 0)
    {
        nonTargetTable = nonTargetTable_;

        SetWeaponPos_NonTargetPrivate(damage, fSpd, fRateSize, skillBase_, reactionFromAttacker, reactionFromAttacker_SkillPID);
    }

    void SetWeaponPos_NonTargetPrivate(float damage,
                              float fSpd,
                              float fRateSize,
                              Skill_Base skillBase_, Char reActionFromAttacker_ = null, int reactionFromAttacker_SkillPID = 0)
    {

        // Activates the object and marks it non-target, which switches Update to directional
        // movement. The sustainment counter and the per-target cooldowns are reset, so each launch
        // starts fresh.
        skillBase = skillBase_;
        Speed = fSpd;
        nDamage = damage;

        UpdateNonTargetPos();
        UpdateNonTargetAngle();

        cachingGO.SetActive(true);
        bDamageEnd = false;
        bNonTargetWeapon = true;

        fRateWeaponSize = fRateSize;
        SetRateSize(cachingGO);
        fNonTargetSkill_SustainmentTime = 0f;
        fDamageCheckDelayTime = skillBase.Base_Info.fDamageCheckDelayTime;

        ReActionFromAttacker_StaticSkillOnly = reActionFromAttacker_;
        this.iReActionFromAttacker_SkillPID = reactionFromAttacker_SkillPID;

        if (nonTargetTable != null)
        {
            vecNonTargetDirection = nonTargetTable.vecEffectDirection;
            SetNonTargetSkillFlip();

            // A zero direction in the table means a random angle between the min and max. For
            // example, 30 degrees gives about (0.866, 0.5).
            if ((Vector2)nonTargetTable.vecEffectDirection == Vector2.zero)
            {
                float angle = Random.Range(nonTargetTable.fEffectAngleMin, nonTargetTable.fEffectAngleMax);
                vecNonTargetDirection.x = Mathf.Cos(angle * Mathf.Deg2Rad);
                vecNonTargetDirection.y = Mathf.Sin(angle * Mathf.Deg2Rad);
            }
        }

        // Collects splash candidates at launch; sustained weapons test this same list every frame.
        FillSubTarget();

        dicNonTargetMultiHitCheck.Clear();
    }

    /// <summary>
    /// Launches from another character (startChar_ replaces MyChar) toward a target with a callback
    /// to fire at the end. The two flags let the weapon keep hitting (bDontWeaponDamageEnd) and
    /// keep its callback after the first call (bDontWeaponDelegateEnd).
    /// </summary>
    public void SetWeaponPos_StartPosition(delegateWeaponDamageEnd deleWeaponDamageEnd_, Char startChar_,
                                           Char target, Vector3 targetpos, float damage,
                                           float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_,
                                           bool bDontWeaponDamageEnd_ = false, bool bDontWeaponDelegateEnd_ = false)
    {
        skillBase = skillBase_;

        startMyChar = startChar_;
        if (startMyChar != null)
        {
            MyChar = startMyChar;
        }
        Target = target;
        Speed = fSpd;
        nDamage = damage;
        if (Target != null)
        {
            UpdateTargetPos();
            UpdateAngle();
        }

        TargetPos = targetpos;
        fDamageCheckDelayTime = skillBase.Base_Info.fDamageCheckDelayTime;
        cachingGO.SetActive(true);

        iHomingUp = homingUp_;
        if (iHomingPattern > 0)
        {
            SetBezierHomingPattern();
        }

        bDamageEnd = false;
        deleWeaponDamageEnd = deleWeaponDamageEnd_;

        fRateWeaponSize = fRateSize;
        SetRateSize(cachingGO);

        // Set after bDamageEnd was reset, so they take effect from the next assignment to
        // bDamageEnd onward.
        bDontWeaponDamageEnd = bDontWeaponDamageEnd_;
        bDontWeaponDelegateEnd = bDontWeaponDelegateEnd_;
    }

    /// <summary>
    /// Type 1 copies the caster's facing into fCasterFlip. Type 2 mirrors the direction's x
    /// directly when the caster faces left and leaves fCasterFlip as it is. Any other type fixes
    /// fCasterFlip at +1.
    /// </summary>
    private void SetNonTargetSkillFlip()
    {
        Char CastChar = MyChar.GetChar();
        if (CastChar == null)
        {
            return;
        }

        switch (nonTargetTable.iNonTarget_DirectionType)
        {
            case 1: //target
                fCasterFlip = CastChar.GetFlipDirection();
                break;

            case 2: //방향에 상관없이 좌우 반전
                float flipVal = 1;
                if (CastChar.IsDirectionLeft())
                {
                    flipVal = -1;
                }

                vecNonTargetDirection.x *= flipVal;
                break;

            default: //자신
                fCasterFlip = 1; //무조건 오른쪽방향
                break;

        }
    }

    /// <summary>
    /// With no repeat time, one damage pass closes the gate, so a sustained weapon hits only once.
    /// </summary>
    void SetWeaponDamage_NonTargetCheck()
    {
        SetWeaponDamage_NonTarget_Process();

        if (fDamageMultiHitTime <= 0f)
        {
            bDamageEnd = true;
        }
    }

    /// <summary>
    /// Splash mode range-tests every live candidate against half the scaled range around the
    /// weapon. Otherwise only a live main target is hit, and per-target cooldowns still apply in
    /// both modes.
    /// </summary>
    private void SetWeaponDamage_NonTarget_Process()
    {
        if (bSubTarget && iSplashRange > 0)
        {
            if (SubTarget == null)
            {
                return;
            }
            if (SubTarget.Length > 0)
            {
                // Range 200 at size rate 1.5 gives a test size of 300 and a half of 150.
                float checkRangeSize = iSplashRange * fRateWeaponSize;
                float checkRangeSizeHalf = checkRangeSize * 0.5f;
                Vector3 skillvector = cachingTR.position;
                IEnumerator eSubTarget = SubTarget.GetEnumerator();
                while (eSubTarget.MoveNext() == true)
                {
                    Char SubChar_ = eSubTarget.Current as Char;
                    if (SubChar_.IsDead())
                    {
                        continue;
                    }
                    if (SubChar_ == null)
                    {
                        continue;
                    }
                    if (SubChar_.DamageHitTest(ref skillvector, checkRangeSizeHalf) == true)
                    {
                        SetDamage_NonTarget(SubChar_);
                    }
                }
            }
        }
        else if (Target != null && Target.IsDead() == false)
        {
            SetDamage_NonTarget(Target);
        }
    }

    /// <summary>
    /// The first contact deals damage and stores a cooldown of fDamageMultiHitTime. Later calls
    /// only count that cooldown down with frame time, and once it reaches zero the entry is removed
    /// so the next call hits again. With a cooldown of 0.5, a character standing in the area is hit
    /// roughly every half second.
    /// </summary>
    void SetDamage_NonTarget(Char SubChar_)
    {
        if (dicNonTargetMultiHitCheck.ContainsKey(SubChar_.cachingGO) == false)
        {
            Info_Skill.Master_Skill Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum);
            Char SubChar = SubChar_;
            SubChar.eDamageColor = eDamageColor;
            // Skill-type rules may rewrite nDamage here before the sub-target scaling.
            CheckSkillBaseType(SubChar, ref nDamage);
            Char Attacker = DamageCalculateFromCastChar;
            if (Attacker == null)
            {
                Attacker = MyChar.GetChar();
            }
            float damage = nDamage;
            // Non-main targets take a fraction; for example, 1000 with fSubTargetDamagePercent 0.5
            // gives 500.
            if ((Object)SubChar_ != (Object)Target)
            {
                damage = nDamage * Skill.fSubTargetDamagePercent;
            }
            // SetDamage receives the amount negated.
            nResultDamageValue = SubChar.SetDamage(nSkillNum, Skill.eDamageStyle, -damage, true, Attacker, eDamageColor,
                false, false, this);
            {
                if (MonoSingleton<SkillManager>.instance.bBtnSkill)
                {
                    MonoSingleton<CharManager>.instance.SetSortOrderByCharacter(SubChar);
                }
                if (Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION)
                {
                    SubChar.Char_Infection(Skill.TargetCharType.TribeType);
                }
            }

            HitDamageCallFunction(SubChar, iSkillLevel);

            dicNonTargetMultiHitCheck.Add(SubChar_.cachingGO, fDamageMultiHitTime);

            // The on-hit skill is spawned per character hit, using that character's result damage.
            StartReActionSkillCheck(SubChar, nResultDamageValue);
        }
        else
        {
            dicNonTargetMultiHitCheck[SubChar_.cachingGO] -= TimeUtil.deltaTime;
            if (dicNonTargetMultiHitCheck[SubChar_.cachingGO] <= 0f)
            {
                dicNonTargetMultiHitCheck.Remove(SubChar_.cachingGO);
            }
        }
    }

    /// <summary>
    /// Lists live characters using the caster's player tag. The second argument is false for
    /// MY_TEAM targets and true for ENEMY_ALL and every other target type.
    /// </summary>
    protected void FillSubTarget()
    {
        if (MyChar != null)
        {
            bool bPart = MyChar.GetChar().IsPlayerTag();
            if (skillBase.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.MY_TEAM)
            {
                SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(bPart, false).ToArray();
            }
            else if (skillBase.Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL)
            {
                SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(bPart, true).ToArray();
            }
            else
            {
                SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(bPart, true).ToArray();
            }
        }
    }

    /// <summary>
    /// Given to CheckSortOrderSkillOn so the hit effect's sort order can be switched off later, if
    /// the effect still exists.
    /// </summary>
    void deleNeedDefaultLayer_HitEffect()
    {
        if (goHitEffect != null)
            ReflectionSortOrderSettingOff(goHitEffect);
    }

    /// <summary>
    /// Splash for a targeted hit. The list is rebuilt from the main target's tag, and characters
    /// inside a square of the scaled range centred on the weapon are hit. The main target is
    /// skipped unless bCheckME is true, because SetWeaponDamage hits it separately.
    /// </summary>
    public void SubTargetDamageCheck(bool bCheckME = false)
    {
        if (Target == null)
        {
            return;
        }

        if (bSubTarget && iSplashRange > 0)
        {
            Info_Skill.Master_Skill Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum);
            SubTarget = MonoSingleton<CharManager>.instance.GetLiveCharList(Target.IsPlayerTag(), false).ToArray();
            Vector3 skillvector = cachingTR.position;
            // iSplashRange / 2 is integer division before scaling: a range of 201 at rate 1 at the
            // origin gives the rect (-100, -100, 201, 201).
            Rect r = new Rect(skillvector.x - iSplashRange / 2 * fRateWeaponSize, skillvector.y - iSplashRange / 2 * fRateWeaponSize, iSplashRange * fRateWeaponSize, iSplashRange * fRateWeaponSize);
            IEnumerator eSubTarget = SubTarget.GetEnumerator();
            while (eSubTarget.MoveNext() == true)
            {
                Char SubChar_ = eSubTarget.Current as Char;
                if (SubChar_.IsDead())
                {
                    continue;
                }
                if (SubChar_ == null)
                    continue;
                if (bCheckME == false && SubChar_ == Target)
                {
                    continue;
                }
                if (r.Contains(SubChar_.cachingTR.position) == true)
                {
                    CheckSkillBaseType(SubChar_, ref nDamage);
                    Char Attacker = DamageCalculateFromCastChar;
                    if (Attacker == null)
                    {
                        Attacker = MyChar.GetChar();
                    }
                    float damage = nDamage;
                    if ((Object)SubChar_ != (Object)Target)
                    {
                        damage = nDamage * Skill.fSubTargetDamagePercent;
                    }
                    nResultDamageValue = SubChar_.SetDamage(Skill.iPID, Skill.eDamageStyle, -damage, true, Attacker, eDamageColor, false,
                        false, this);

                    HitDamageCallFunction(SubChar_, iSkillLevel);

                    StartReActionSkillCheck(SubChar_, nResultDamageValue);
                }

            }
        }
    }

    /// <summary>
    /// Spawns the on-hit skill for one hit character. Unlike CallWeaponDamaged it always passes
    /// DamageCalculateFromCastChar and does not check for a non-target table.
    /// </summary>
    protected void StartReActionSkillCheck(Char target, float resultDamage)
    {
        if (skillBase.Base_Info.iIFHitSkill_CreateSkill_ID > 0)
        {
            //HitSkillDamage
            MonoSingleton<SkillManager>.instance.goHitSkill_CreateSkillCastChar = MyChar.GetChar();

            Char TargetCharForHitSkill = target;
            if (skillBase.Base_Info.bIfSkillDestMyChar)
            {
                TargetCharForHitSkill = MyChar.GetChar();
            }

            float damageForHitSkill = 0;
            if (skillBase.Base_Info.iIFHitSkill_TossDamage != 0)
            {
                // Result damage 150 with a factor of 3 sends 450 to the new skill.
                damageForHitSkill = resultDamage * skillBase.Base_Info.iIFHitSkill_TossDamage;
            }

            MonoSingleton<SkillManager>.instance.CreateSkillCustom(TargetCharForHitSkill, skillBase.Base_Info.iIFHitSkill_CreateSkill_ID, null, null,
                                                                   transform, damageForHitSkill, DamageCalculateFromCastChar, realMyChar as Char,
                                                                   nSkillNum);
        }
    }

    /// <summary>
    /// Parameterless wrapper passed as the Bezier completion callback.
    /// </summary>
    public void SetWeaponDamageCheck()
    {
        SetWeaponDamage();
    }

    public void SetWeaponDamage()
    {
        SetWeaponDamage(true);
    }

    /// <summary>
    /// Applies a targeted hit. If the target or the skill data is missing, it resets the skill
    /// state and ends the weapon. Otherwise it plays the hit effect, shakes the camera, damages
    /// splash targets and then the main target, runs the hit hook and either arms repeat hits or
    /// ends the weapon. With bRealDamage false the visuals and hooks run but no damage is dealt.
    /// The local skillBase here is the data row, not the Skill_Base field.
    /// </summary>
    public void SetWeaponDamage(bool bRealDamage)
    {
        Info_Skill.Master_Skill skillBase = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum, true);
        if (Target == null || skillBase == null)
        {
            MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_NONE;

            if (castMyChar != null)
            {
                castMyChar.DelUseSkillWeaponList(this);
            }
            SetInActiveWeapon();

            return;
        }

        PlayHitEffect(Target, skillBase, true, default(Vector3));

        if (SR_Global.bIsEqualFloat(ShakeMoveValue, Vector3.zero, 0.00001f) == false)
        {
            CameraEffector.ShakePosition(ShakeMoveValue, ShakeTime, false);
        }

        if (bDamage && bRealDamage)
        {
            SubTargetDamageCheck();

            if (Target.activeSelf)
            {
                Char SubChar = Target;
                if (SubChar != null)
                {
                    SubChar.eDamageColor = eDamageColor;
                    CheckSkillBaseType(Target, ref nDamage);
                    Char Attacker = DamageCalculateFromCastChar;
                    if (Attacker == null)
                    {
                        Attacker = MyChar.GetChar();
                    }
                    nResultDamageValue = SubChar.SetDamage(skillBase.iPID, skillBase.eDamageStyle, -nDamage, true,
                        Attacker, eDamageColor, false, false, this);
                    if (skillBase.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION)
                    {
                        SubChar.Char_Infection(skillBase.TargetCharType.TribeType);
                    }
                }
            }
        }


        MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_NONE;

        HitDamageCallFunction(Target, iSkillLevel);

        // Ends the weapon now, or keeps it alive for repeat hits when fDamageMultiHitTime is
        // positive.
        MultiHitDamageLoopCheck();
    }

    /// <summary>
    /// Plays the hit effect using the Master_Skill cached by SetData instead of looking the row up
    /// again.
    /// </summary>
    public void PlayHitEffect(Char TargetChar, bool bAppointedTarget, Vector3 Pos = default(Vector3))
    {
        if (bExistHitEffect == false)
        {
            return;
        }

        Info_Skill.Master_Skill skillBase = _masterSkillRef;

        if (skillBase != null)
        {
            PlayHitEffect(TargetChar, skillBase, bAngleOption, Pos);
        }
        else
        {
            Debug.LogWarning(string.Format("Skill.TryGetSkillData({0}) fail!!", nSkillNum));
        }
    }

    /// <summary>
    /// The effect position is an explicit non-zero Pos first, then the hit anchor on the Target
    /// field (not TargetChar), then the row's position rule. A Pos of exactly zero therefore falls
    /// through to the other choices.
    /// </summary>
    public void PlayHitEffect(Char TargetChar, Info_Skill.Master_Skill sSkillInfo, bool bAppointedTarget, Vector3 Pos = default(Vector3))
    {
        if (bExistHitEffect == false)
        {
            return;
        }

        if (sSkillInfo == null)
        {
            return;
        }
        Vector3 EfxPos = new Vector3();

        EfxPos = default(Vector3);
        if (Pos != Vector3.zero)
        {
            EfxPos = Pos;
        }
        else if (bAppointedTarget)
        {
            EfxPos = EffectManager.CalculatePos(Target, eHitPos);
        }
        else
        {
            EffectManager.GetEffectPos(ref EfxPos, sSkillInfo.eHitEffectPos, sSkillInfo.vHitEffectPos, castMyChar, TargetChar,
                MyChar.cachingTR.position);
        }
        Vector3 EfxScale = Vector3.zero;

        // GetHitEffect fills EfxScale; that value then replaces the object's scale below.
        GameObject EfxObj = MonoSingleton<EffectManager>.instance.GetHitEffect(nSkillNum, sSkillInfo, ref EfxScale,
                                                                               MonoSingleton<SkillManager>.instance.DestroyNcAttachPrefabObject_HitEffect);
        if (EfxObj == null)
        {
            return;
        }

        Transform rTS = EfxObj.transform;

        MonoSingleton<SkillManager>
            .instance.Set_EffectActive(
            EfxObj,
            sSkillInfo.HitEfx,
            false,
            true,
            false,
            MonoSingleton<SkillManager>.instance.AddNeedDestroyAttachPrefabObject_HitEffect);

        rTS.position = EfxPos;
        MonoSingleton<SkillManager>.instance.SetParent(EfxObj);

        // Reads the Skill_Base field for the 3D destroy time, not the sSkillInfo parameter.
        CheckAddEffect3DDestroy(castMyChar, TargetChar, ref EfxObj, 
            skillBase.Base_Info.fHitEffect3D_DestoryTime, skillBase.bNeedDestroy_HitEffect);

        // When the row asks for it, a tracker keeps the effect on its anchor. Account skills
        // anchor both ends on the target; other skills use the caster and the target.
        if (skillBase.Base_Info.bHitEffectUpdatePosition)
        {
            UpdateEffectPosition ue = EfxObj.AddComponent<UpdateEffectPosition>();
            if (sSkillInfo.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
            {
                ue.Init(sSkillInfo.eHitEffectPos, sSkillInfo.vHitEffectPos, TargetChar, TargetChar);
            }
            else
            {
                ue.Init(sSkillInfo.eHitEffectPos, sSkillInfo.vHitEffectPos, MyChar as Char, TargetChar);
            }
        }

        SetRateSize(EfxObj);

        // Faces the effect the same way as the Target field, or TargetChar when Target is null.
        // EfxScale (2,2,1) with direction -1 becomes (-2,2,1), and fHitEffectScale 1.5 then makes
        // it (-3,3,1.5).
        float direction = 1f;
        if (Target != null)
        {
            direction = Target.GetFlipDirection();
        }
        else if (TargetChar != null)
        {
            direction = TargetChar.GetFlipDirection();
        }

        EfxScale.x *= direction;
        rTS.localScale = EfxScale;

        if (fHitEffectScale != 0)
        {
            rTS.localScale *= fHitEffectScale;
        }

        SetDirectionParticle(EfxObj, direction);

        CheckSortOrderSkillOn(EfxObj, deleNeedDefaultLayer_HitEffect);

        EffectScaler scaler = EfxObj.GetComponent<EffectScaler>();
        if (scaler != null)
        {
            scaler.Init_EffectScaler(skillBase.Base_Info.bSkillEffect_ParticleDirection, direction);
        }
    }

    /// <summary>
    /// Resets the child named "DIR_PAR" to no rotation, then turns it 180 degrees about y only when
    /// the flip is exactly -1.
    /// </summary>
    public void SetDirectionParticle(GameObject hitEffect, float flipDir)
    {
        Transform dirParticle = hitEffect.transform.FindChild("DIR_PAR");
        if (dirParticle != null)
        {
            dirParticle.rotation = Quaternion.identity;
            if (flipDir == -1)
            {
                dirParticle.Rotate(new Vector3(0, 1, 0), 180);
            }
        }
    }

    /// <summary>
    /// Explosion of a non-target weapon at its own position. The splash list is rebuilt at that
    /// moment and every live character within half the scaled range takes damage and the skill's
    /// buff, or only the main target when splash is off. The weapon always ends afterwards, with no
    /// repeat hits.
    /// </summary>
    public void SetWeaponDamage_NonTarget()
    {
        PlayHitEffect(Target, true, cachingTR.position);

        if (SR_Global.bIsEqualFloat(ShakeMoveValue, Vector3.zero, 0.00001f) == false)
        {
            CameraEffector.ShakePosition(ShakeMoveValue, ShakeTime, false);
        }

        if (bDamage)
        {
            if (bSubTarget && iSplashRange > 0)
            {
                FillSubTarget();
                if (SubTarget == null)
                {
                    SetInActiveWeapon();
                    return;
                }
                if (SubTarget.Length > 0)
                {
                    float checkRangeSize = iSplashRange * fRateWeaponSize;
                    float checkRangeSizeHalf = checkRangeSize * 0.5f;
                    Vector3 skillvector = cachingTR.position;
                    IEnumerator eSubTarget = SubTarget.GetEnumerator();
                    while (eSubTarget.MoveNext() == true)
                    {
                        Char SubChar_ = eSubTarget.Current as Char;
                        if (SubChar_.IsDead())
                        {
                            continue;
                        }
                        if (SubChar_ == null)
                            continue;
                        if (SubChar_.DamageHitTest(ref skillvector, checkRangeSizeHalf) == true)
                        {
                            DoNonTargetDamageProcess(SubChar_);
                        }
                    }
                }
            }
            else if (Target != null)
            {
                DoNonTargetDamageProcess(Target);
            }
        }

        MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_NONE;

        if (castMyChar != null)
        {
            castMyChar.DelUseSkillWeaponList(this);
        }

        SetInActiveWeapon();
    }

    /// <summary>
    /// Damage and buff for one explosion hit. Unlike the other damage paths it does not call
    /// CheckSkillBaseType, so nDamage is used as set at launch. Characters other than the main
    /// target get the sub-target percent.
    /// </summary>
    private void DoNonTargetDamageProcess(Char subChar)
    {
        Info_Skill.Master_Skill Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum);
        subChar.eDamageColor = eDamageColor;
        Char Attacker = DamageCalculateFromCastChar;
        if (Attacker == null)
        {
            Attacker = MyChar.GetChar();
        }
        float damage = nDamage;
        if ((Object)subChar != (Object)Target)
        {
            damage = nDamage * Skill.fSubTargetDamagePercent;
        }
        nResultDamageValue = subChar.SetDamage(Skill.iPID, Skill.eDamageStyle, -damage, true, Attacker, eDamageColor,
            false, false, this);
        if (Skill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION)
        {
            subChar.Char_Infection(Skill.TargetCharType.TribeType);
        }

        //buff
        int iBuffID = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_BuffNum(nSkillNum);
        // A buff id of 0 or less means the skill has no buff. The buff row is fetched as a clone
        // before it is handed to SetBuff.
        if (iBuffID > 0)
        {
            Info_Skill.Master_SkillBuff BuffInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(iBuffID);
            Char Attaker = null;
            if (MyChar != null)
            {
                Attaker = MyChar.GetChar();
            }

            subChar.SetBuff(iSkillLevel, 1,
                Attaker, BuffInfo, nSkillNum, skillBase);
        }
    }

    /// <summary>
    /// 타겟의 위치를 구합니다. 
    /// </summary>
    protected virtual void UpdateTargetPos()
    {
        // Destination is the target's hit anchor plus the row's vHitEffectPos offset, so a moving
        // target keeps being tracked.
        Vector3 targetpos = EffectManager.CalculatePos(Target, eHitPos);

        TargetPos = targetpos + (Vector3)skillBase.Base_Info.vHitEffectPos;
    }

    void UpdateNonTargetPos()
    {
    }

    /// <summary>
    /// The goal is reached when both the x and y goal lines of the table contain the position, or
    /// as soon as the weapon leaves the screen rect.
    /// </summary>
    protected bool NonTargetGoalPosition()
    {
        bool bX = false, bY = false;

        if (nonTargetTable.IsIn_XLine(cachingTR.position.x))
        {
            bX = true;
        }
        if (nonTargetTable.IsIn_YLine(cachingTR.position.y))
        {
            bY = true;
        }

        if (bX && bY)
        {
            return true;
        }

        if(CheckScreenArea_OutOfRange())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses a fixed 2560 x 1440 rect centred on the game camera; with the camera at (0,0) it spans
    /// x from -1280 to 1280 and y from -720 to 720. Rect.Contains with a Vector3 tests only x and
    /// y.
    /// </summary>
    bool CheckScreenArea_OutOfRange()
    {
        Vector3 gcPos = CameraEffector.GetGameCameraPosition();
        gcPos.z = gcPos.y;

        int fWidth = 2560;
        int fHeight = 1440;

        Rect r = new Rect((float)gcPos.x - (fWidth * 0.5f),
                          (float)gcPos.y - (fHeight * 0.5f),
                          (float)fWidth, 
                          (float)fHeight);
        return !r.Contains(cachingTR.position);
    }

    /// <summary>
    /// 스킬의 각도를 타겟에 따라 수정
    /// </summary>
    protected virtual void UpdateAngle(bool bOnlyFlip = false)
    {
        // Skips rows marked DONT_UPDATE. A rotating weapon spins 30 degrees about z per call. An
        // aimed weapon measures acos of the normalized start-minus-target vector against the right
        // axis, negated when the start is below the target, and applies it as a y rotation. A
        // start at (0,0) with the target at (100,0) gives 180.
        if (skillBase.Base_Info.eUpdateAngleRemoteType == Info_Skill.eRemoteAngleType.DONT_UPDATE)
        {
            return;
        }

        if (bRotateOption)
        {
            cachingTR.localEulerAngles = new Vector3(0, 0, cachingTR.localEulerAngles.z + 30);
        }
        else if (bAngleOption)
        {
            Vector3 vStartPos;
            if ((int)eRomotePos < 3)
            {
                if (castMyChar != null)
                {
                    vStartPos = EffectManager.CalculatePos(castMyChar, eHitPos);
                }
                else
                {
                    vStartPos = MyChar.cachingTR.position;
                }
            }
            else
            {
                vStartPos = cachingTR.position;
            }
            float rootAngle = Vector3.Dot(Vector3.Normalize(vStartPos - TargetPos), Vector3.right);
            float angle = Mathf.Acos(rootAngle) * Mathf.Rad2Deg;
            if (vStartPos.y < TargetPos.y)
            {
                angle *= -1;
            }

            // Snapping keeps only a left or right mirror: -30 becomes 0 and 150 becomes 180.
            if (skillBase.Base_Info.iRemoteIndex > 0 || bOnlyFlip
                || skillBase.Base_Info.eUpdateAngleRemoteType == Info_Skill.eRemoteAngleType.ONLY_FLIP)
            {
                if (angle >= -90f && angle < 90f)
                {
                    angle = 0f;
                }
                else
                {
                    angle = 180f;
                }
            }

            cachingTR.localEulerAngles = new Vector3(0, angle, 0);
        }
    }

    /// <summary>
    /// Arms the repeat-hit countdown when a period is set; otherwise the weapon is removed from the
    /// caster's list and ended.
    /// </summary>
    protected virtual void MultiHitDamageLoopCheck()
    {
        if (fDamageMultiHitTime > 0f)
        {
            bMultiHitDamageCheck = true;

            fMultiHitDamageCheckTime = fDamageMultiHitTime;
        }
        else
        {
            if (castMyChar != null)
            {
                castMyChar.DelUseSkillWeaponList(this);
            }
            SetInActiveWeapon();
        }
    }

    /// <summary>
    /// Each time the period elapses it fires the callback and on-hit skill, deals damage again and
    /// restarts the countdown. There is no hit count here; it repeats while bMultiHitDamageCheck
    /// stays true and FixedUpdate keeps running.
    /// </summary>
    protected virtual void MultiHitDamageLoop()
    {
        if (bMultiHitDamageCheck)
        {
            if (fMultiHitDamageCheckTime > 0f)
            {
                // The timer goes down by elapsed time, so fMultiHitDamageTime is spent as seconds
                // here, as in SetDamage_NonTarget.
                fMultiHitDamageCheckTime -= Time.deltaTime;

                if (fMultiHitDamageCheckTime <= 0f)
                {
                    CallWeaponDamaged();

                    MultiHitDamage();

                    fMultiHitDamageCheckTime = fDamageMultiHitTime;
                }
            }
        }
    }

    /// <summary>
    /// Deals one repeat hit to the main target only, with no splash. The hit hook runs before the
    /// damage here, while SetWeaponDamage runs it after.
    /// </summary>
    protected virtual void MultiHitDamage()
    {
        Info_Skill.Master_Skill Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum);

        if (Target == null)
        {
            return;
        }

        Char SubChar = Target;

        if (SubChar == null)
        {
            return;
        }

        HitDamageCallFunction(Target, iSkillLevel);

        CheckSkillBaseType(Target, ref nDamage);

        Char Attacker = DamageCalculateFromCastChar;
        if (Attacker == null)
        {
            Attacker = MyChar.GetChar();
        }

        nResultDamageValue = SubChar.SetDamage(Skill.iPID, Skill.eDamageStyle, -nDamage, true, Attacker, eDamageColor,
            false, false, this);
    }

    /// <summary>
    /// Runs in FixedUpdate but counts down with TimeUtil.deltaTime. It explodes once, because
    /// bDamageEnd is set right after.
    /// </summary>
    void NonTargetExplosionLoop()
    {
        if (fNonTargetExplosionTime > 0f)
        {
            fNonTargetExplosionTime -= TimeUtil.deltaTime;
            if (fNonTargetExplosionTime <= 0f && bDamageEnd == false)
            {
                SetWeaponDamage_NonTarget();
                bDamageEnd = true;
            }
        }
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// 타격시 스킬과 관련한 처리.
    /// </summary>
    public void CheckSkillBaseType(Char TargetChar, ref float damage)
    {
        // Applies the rules of special skill types through the ref damage value. The result
        // replaces the caller's value, usually nDamage, for later hits too.
        Info_Skill.Master_Skill Skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum);
        switch (Skill.eSkillBaseType)
        {
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_TOMBSTONE_FIRE:
                MonoSingleton<GraveManager>.instance.DeleteGrave(TargetChar, true);
                break;

            case Info_Skill.eSKILL_BASE_TYPE.SKILL_HP_DAMAGE_RATE:
                if (TargetChar != null)
                {
                    // Damage is a share of missing HP. MaxHP 1000 and HP 400 with rate 10 plus
                    // level 3 times 2 gives 16%, so 600 * 0.16 = 96.
                    float diffHp = TargetChar.MaxHP - TargetChar.GetHP();
                    float DamageValueRate = 0;
                    DamageValueRate = (Skill.fHPDamageValueRate + iSkillLevel * Skill.fHPDamageValue_SkillLevel) / 100f;

                    if (TargetChar.isUseRaidPatternBoss)
                    {
                        damage = 0f;
                    }
                    else
                        damage = diffHp * DamageValueRate;
                }
                break;

            case Info_Skill.eSKILL_BASE_TYPE.SKILL_RANDOM_DAMAGE:
                if (TargetChar != null)
                {
                    // Reads as (raid mode and raid boss) or guardian; either case deals 0 damage.
                    if (MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode() && TargetChar.isUseRaidPatternBoss || TargetChar.IsCharObjTypeGuardian())
                    {
                        damage = 0f;
                    }
                    else
                    {
                        // A random percent of max HP between 10 and level times rate plus 30.
                        // Level 2 and rate 5 give an upper bound of 40, and a roll of 25 on MaxHP
                        // 2000 deals 500.
                        float maxRandomValue = iSkillLevel * Skill.fHPDamageValueRate + 30f;
                        float randomResult = Random.Range(10f, maxRandomValue);
                        damage = TargetChar.MaxHP * randomResult * 0.01f;
                    }
                }
                break;
        }
    }
}
