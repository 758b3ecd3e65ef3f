/*
 * A remote skill whose pooled weapons are Weapon_MetalChain objects drawn with a LineRenderer. Its
 * overrides hand each weapon the chain data and scale the effect. On each creation tick it picks a
 * random target. If that target is in range, the skill launches the current pool slot from an
 * effect position computed for that target. SetData_SkillObjectMyChar reassigns the owner of every
 * pooled weapon.
 */
using UnityEngine;

public class Skill_Long_MetalChain: Skill_Base
{
    /// <summary>
    /// Gets T from the effect object and registers its 3D-effect destroy time. It then gives the
    /// chain weapon the caster, hit-effect settings, damage color, base info and the LineRenderer
    /// found on the same GameObject.
    /// </summary>
    protected override T getRemoteEffectWeapon<T>(GameObject weaponEffect)
    {
        T weapon = weaponEffect.GetComponent<T>();

        CheckAddEffect3DDestroy_Static(ref weaponEffect, Base_Info.fRemoteEffect3D_DestoryTime);

        Weapon_MetalChain r_weapon = weapon as Weapon_MetalChain;
        LineRenderer lineRenderer = weapon.cachingGO.GetComponent<LineRenderer>();

        r_weapon.SetData_MetalChain(CastChar, isExistHitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info, lineRenderer);
        return weapon;
    }

    /// <summary>
    /// A scale of 0 means the scale is left unchanged. For example, 1.5 turns (2,2,1) into
    /// (3,3,1.5).
    /// </summary>
    protected override void adjustRemoteEffectScale(ref Vector3 vecScale)
    {
        if (Base_Info.fRemoteEffectScale != 0f)
        {
            vecScale = vecScale * Base_Info.fRemoteEffectScale;
        }
    }

    public override void SetData(bool bNeedDestroy = false)
    {
        setData<Weapon_MetalChain>(bNeedDestroy);
    }


    /// <summary>
    /// Applies to every weapon in the pool, not only the active ones.
    /// </summary>
    public override void SetData_SkillObjectMyChar(Char MyChar)
    {
        Weapon_MetalChain weapons = null;

        for (int i = 0; i < listWeaponEffect.Count; ++i)
        {
            weapons = listWeaponEffect[i] as Weapon_MetalChain;

            //사용되고 있는 원거리 무기의 MyChar을 변경시킨다.
            weapons.SetMyCharRealMyChar(MyChar);
        }


    }


    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
        OnCreateSkill();
    }

    protected override void TargetEffectCheck()
    {

        TargetSetting_RealTime();

        if (TargetChar == null || TargetChar.Length <= 0)
        {
            return;
        }


        if (TargetChar == null)
        {
            return;
        }

        // The target is picked at random; a null entry ends this tick without advancing the index.
        int iTargetNum = Random.Range(0, TargetChar.Length);

        if (TargetChar[iTargetNum] == null)
        {
            return;
        }


        Char cCastChar = CastChar.GetChar();

        if (cCastChar == null)
        {
            return;
        }

        {
            float fDistance = cCastChar.Calc_DamageCircle_Distance(TargetChar[iTargetNum]);

            if (checkRangeIn(fDistance) == true)
            {
                // An empty pool returns from the whole method, so the index and delay are not
                // updated on this tick.
                if (listWeaponEffect.Count <= 0)
                {
                    Debug.LogError("Skill_Long : WeaponEffect is null! Check Please");
                    return;
                }

                //그럼 스킬 실행
                MakeRemote(iTargetNum);
            }

        }
        // Runs whether or not the target was in range, so an out-of-range tick still uses up a
        // slot.
        iCurrentCreateSkillIndex++;
        fCurrentCreateSkillTime = fSkillCreateDelayTime;
    }

    /// <summary>
    /// Virtual, so a subclass can replace how a slot is launched.
    /// </summary>
    protected virtual void MakeRemote(int idx)
    {
        int iTargetNum = idx;
        Char TargetCharObject = GetTargetCharObject(iTargetNum);

        // Fills RemoteEffectPos from the effect-position kind and offset, the caster and the
        // target. That field, not GetRemoteEffectPos, becomes the start point below.
        EffectManager.GetEffectPos(ref RemoteEffectPos, Base_Info.eRemoteEffectPos, Base_Info.vRemoteEffectPos, CastChar as Char, TargetCharObject, CastChar.cachingTR.position);

        Vector3 vecTargetPos = TargetChar[iTargetNum].cachingTR.position;

        //비활성화 상태이기에 만든다.
        if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false)
        {
            Weapon_MetalChain weapons = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_MetalChain;
            listWeaponCreated.Add(weapons);
            weapons.SetWeaponPos(TargetChar[iTargetNum], vecTargetPos, GetSkill_AttackDamageValue(CastChar.GetChar()), WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this, true
                                    ,iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
                                );
            CheckSortOrderSkillOn(weapons.gameObject, weapons.deleNeedDefaultSortOrder);
            weapons.InitWeapon(this.Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);
            weapons.SetWeaponInitPos(RemoteEffectPos, this, vecAttachPoint);
            listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
        }
    }
}
