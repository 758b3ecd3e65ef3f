/*
 * Base component for a skill's scene object. It holds the caster references, the target, skill
 * data and master-table rows that subclasses fill in, and offers virtual hooks for pause, resume,
 * init and skill number that do nothing by default. When a hit lands, HitDamageCallFunction
 * applies a shield, then a gauge bonus, then a buff to the target, using the master skill row and
 * skillBase. Other helpers rescale animation and particle playback, attach a timed destroy
 * component to effects, and raise or reset an effect's sorting order.
 */
using UnityEngine;

public class SkillObject : CachingMonoBehaviour
{
    public int iSkillNumber = -1;
    protected Char castMyChar;
    /// <summary>
    /// Both setter methods assign MyChar and realMyChar together. The _MyChar_ property changes
    /// MyChar alone, so after it is used the two can differ.
    /// </summary>
    protected Char_Skill_Object MyChar;
    protected Char_Skill_Object realMyChar;
    public Char Target;
    protected Char ReActionFromAttacker_StaticSkillOnly;
    protected int iReActionFromAttacker_SkillPID;
    public Skill_Base skillBase;
    public Char DamageCalculateFromCastChar;
    protected bool bSkillPause;
    protected int nSkillNum;
    protected Info_Skill.Master_Skill _masterSkillRef;
    protected Info_Skill.Master_SkillEffectSoundPair _masterEffectSoundPairRef;
    public bool bNeedInActiveDestroy;
    /// <summary>
    /// Starts at 1. SetWeaponBuff overwrites it from skillBase, and the new value stays for later
    /// calls.
    /// </summary>
    protected int iSkillLevel = 1;
    public float fDamageCheckDelayTime;

    protected float fSkillChargeTime;

    public Info_Skill.Master_SkillEffectSoundPair efxSoundPair
    {
        get
        {
            return _masterEffectSoundPairRef;
        }
    }

    public float _fSkillChargeTime_
    {
        get { return fSkillChargeTime; }
        set { fSkillChargeTime = value; }
    }

    /// <summary>
    /// Changes only MyChar. CheckDefensiveMatrix and CheckSortOrderSkillOn read realMyChar, so they
    /// still act for the earlier character.
    /// </summary>
    public Char_Skill_Object _MyChar_
    {
        get { return MyChar; }
        set { MyChar = value; }
    }

    public void SetCharSkillObjectMyChar(Char_Skill_Object charSkillObj)
    {
        MyChar = charSkillObj;
        this.realMyChar = charSkillObj;
    }

    public void SetMyCharRealMyChar(Char_Skill_Object myChar)
    {
        MyChar = myChar;
        realMyChar = myChar;
    }

    /// <summary>
    /// Clears the held references before the base cleanup runs.
    /// </summary>
    protected override void OnDestroy()
    {
        MyChar = null;
        realMyChar = null;
        Target = null;
        ReActionFromAttacker_StaticSkillOnly = null;
        skillBase = null;
        _masterSkillRef = null;
        _masterEffectSoundPairRef = null;
        DamageCalculateFromCastChar = null;

        base.OnDestroy();
    }

    public void SetData_Sub(bool bNeedDestroy)
    {
        bNeedInActiveDestroy = bNeedDestroy;
    }

    public Char_Skill_Object GetRealMyChar()
    {
        return realMyChar;
    }

    public bool GetbSkillPause()
    {
        return bSkillPause;
    }

    /// <summary>
    /// Empty by default, so a subclass that does not override these ignores pause, resume and init
    /// requests, and GetSkillNum reports 0.
    /// </summary>
    public virtual void SetSkillPause(int hashChar)
    {
    }

    public virtual void SetResumePause()
    {
    }

    public virtual void InitSKillObject()
    {
    }

    public virtual int GetSkillNum()
    {
        return 0;
    }

    /// <summary>
    /// Puts this object's own GameObject back at sorting order 0, undoing the order 6 set in
    /// CheckSortOrderSkillOn.
    /// </summary>
    public void deleNeedDefaultSortOrder()
    {
        ReflectionSortOrderSettingOff(base.cachingGO);
    }

    /// <summary>
    /// Walks the children before the node itself, so the whole hierarchy gets the same speed
    /// multiplier. For example, 0.5 halves animation speed. A value of 0 stops animations and
    /// pauses particles, and any positive value sets the speed and plays particles.
    /// </summary>
    public void SetSkillObject_Animation(Transform trans, float time)
    {
        for (var i = 0; i < trans.childCount; ++i)
            SetSkillObject_Animation(trans.GetChild(i), time);

        Animation a = trans.GetComponent<Animation>();

        if (a != null)
        {
            var iter = a.GetEnumerator();

            while (iter.MoveNext())
            {
                var state = iter.Current as AnimationState;
                state.speed = time;
            }
        }

        Animator ar = trans.GetComponent<Animator>();

        if (ar != null)
        {
            ar.speed = time;
        }

        ParticleSystem ps = trans.GetComponent<ParticleSystem>();
        if (ps != null)
        {
            if (time > 0.0f)
            {
                ps.Play();
            }
            else
            {
                ps.Pause();
            }
        }
    }

    /// <summary>
    /// Does nothing unless the effect exists and destroyTime is positive. An existing
    /// Effect3D_Destroy is reused rather than duplicated. skillBase must be set, because its
    /// Base_Info is read.
    /// </summary>
    protected void CheckAddEffect3DDestroy(Char caster, Char targetChar, ref GameObject goEffect, float destroyTime, bool bDestroy = false)
    {
        if (goEffect != null && destroyTime > 0.0f)
        {
            var effect3DDestroy = goEffect.GetComponent<Effect3D_Destroy>();

            if (effect3DDestroy == null)
            {
                effect3DDestroy = goEffect.AddComponent<Effect3D_Destroy>();
            }

            effect3DDestroy.fDestroyTime = destroyTime;
            effect3DDestroy.bHitEffectUpdateEffect = skillBase.Base_Info.bHitEffectUpdatePosition;
            effect3DDestroy.Target = targetChar;
            effect3DDestroy.Caster = caster;
            effect3DDestroy.skillInfo = skillBase.Base_Info;
            effect3DDestroy.bDestroy = bDestroy;
            effect3DDestroy.Init();
            effect3DDestroy.SetFlipStart();
        }
    }

    /// <summary>
    /// Runs in a fixed order: first the shield, then the target gauge, then the buff. The level
    /// argument only reaches the shield step.
    /// </summary>
    public void HitDamageCallFunction(Char TargetChar, int iSkillLevel)
    {
        CheckDefensiveMatrix(TargetChar, iSkillLevel);
        CheckTargetAddGauge(TargetChar);

        SetWeaponBuff(TargetChar);
    }

    /// <summary>
    /// Returns true only when a shield was added. It reads realMyChar, so that must be set first.
    /// </summary>
    protected bool CheckDefensiveMatrix(Char TargetChar, int iSkillLevel)
    {
        if (_masterSkillRef == null)
        {
            return false;
        }
        if (_masterSkillRef.IsShieldSkill())
        {
            int defensiveMatrixHP = _masterSkillRef.iDefensiveMatrixHP;

            var castChar = realMyChar.GetChar();
            int atkFromCaster = 0;
            if (_masterSkillRef.eDamageStyle == Skill.DamageStyle.Attack)
            {
                atkFromCaster = System.Convert.ToInt32(castChar.GetAttack() * _masterSkillRef.sShield_SkillLevel_Value.fValPer * iSkillLevel);
            }
            else
            {
                atkFromCaster = System.Convert.ToInt32(castChar.Get_MagicAttack() * _masterSkillRef.sShield_SkillLevel_Value.fValPer * iSkillLevel);
            }

            // Shield HP is the base HP plus the flat bonus times the level plus the scaled attack.
            // For example, base 100, nValPlus 20, fValPer 0.1, level 2 and attack 500 give 100 +
            // 40 + 100 = 240.
            defensiveMatrixHP += System.Convert.ToInt32(_masterSkillRef.sShield_SkillLevel_Value.nValPlus * iSkillLevel) + atkFromCaster;

            var shiled = TargetChar.MakeShieldObj();
            shiled.AddShield(_masterSkillRef, defensiveMatrixHP, TargetChar);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Only positive gauge values are added, so zero or a negative value changes nothing.
    /// </summary>
    protected void CheckTargetAddGauge(Char TargetChar)
    {
        int iTarget_SkillAddGauge = this.skillBase.Base_Info.iTarget_SkillAddGauge;
        if (iTarget_SkillAddGauge > 0)
        {
            TargetChar.AddSkillUseNeedGauge(iTarget_SkillAddGauge);
        }
    }

    protected void SetWeaponBuff(Char TargetChar)
    {
        if (_masterSkillRef == null)
        {
            return;
        }
        if (_masterSkillRef.iBuffTable_Index > 0)
        {
            int index = _masterSkillRef.iBuffTable_Index;
            // A clone is fetched on each call, so each target gets its own buff instance.
            Info_Skill.Master_SkillBuff buff = Info_Manager.instance.Skill.GetSkillBuffClone(index);

            Char castChar = null;
            // If MyChar is unset, the buff is applied with a null caster.
            if (MyChar != null)
            {
                castChar = MyChar.GetChar();
            }
            if (skillBase != null)
            {
                iSkillLevel = skillBase.Get_SkillLevel();
            }
            TargetChar.SetBuff(iSkillLevel, 1, castChar, buff, nSkillNum, skillBase);
        }
    }

    /// <summary>
    /// Only when the pause manager asks for a layer change does this raise the effect to order 6.
    /// It also subscribes the callback so the manager can later restore the default layer.
    /// </summary>
    public void CheckSortOrderSkillOn(GameObject goEffect, deleCallBackFunction deleCallBack)
    {
        if (SkillObjectPauseManager.instance.IsNeedChangeLayer(realMyChar.cachingGO, GetSkillNum()))
        {
            SortingOrderUtil.SetOrder(goEffect, 6);
            SkillObjectPauseManager.instance.deleNeedDefaultLayerSkillObject += deleCallBack;
        }
    }

    protected void ReflectionSortOrderSettingOff(GameObject goSkill)
    {
        SortingOrderUtil.SetOrder(goSkill, 0);
    }

    protected virtual void Check_SupportSkill()
    {
    }
}
