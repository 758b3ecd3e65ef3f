/*
 * A remote skill that fires target-less Weapon projectiles from its own FixedUpdate. SetData sizes
 * the pool from the attack effect count, five times larger when skill objects are multi-use, and
 * capped at 20. After each delay, multi-use mode scans forward to the next inactive slot, while
 * single-use mode fires the current slot only if it is inactive. Firing stops once the index
 * reaches the effect count or the pool size.
 */
using UnityEngine;

public class Skill_Long_NonTarget : Skill_Base
{
    int iMultiEffectCount;

    public override void SetData(bool bNeedDestroy = false)
    {
        // For example, a count of 3 with multi-use gives 15 slots; a count of 5 gives 25, which is
        // capped to 20.
        iMultiEffectCount = Base_Info.iAttackEffect_Count;

        if (Base_Info.bMultiUseSkillObject)
        {
            iMultiEffectCount *= 5;
        }

        if (iMultiEffectCount > 20) iMultiEffectCount = 20;

        setData<Weapon>(iMultiEffectCount, bNeedDestroy);
        // The prefab reference is dropped once setData has built the pool.
        _prefabRemoteEffect = null;
    }

    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
        OnCreateSkill();
    }

    protected override void FixedUpdate()
    {
        // Runs on every fixed step, even when paused or not started.
        SkillBaseDisableCheck();

        if (bIsSkillPause())
        {
            return;
        }

        if (bStartSkillBase == false)
        {
            return;
        }

        // The delay is counted down first; firing happens on a later step, once it is at or below
        // epsilon.
        if (fCurrentCreateSkillTime > SR_Global.fEpsilon)
        {
            fCurrentCreateSkillTime -= Time.deltaTime;
            return;
        }

        float totalAttack = GetSkill_AttackDamageValue(CastChar.GetChar());

        if (Base_Info.bMultiUseSkillObject)
        {
            // Skips busy slots. If none remain below iMultiEffectCount, it returns before the end
            // check at the bottom.
            while (true)
            {
                if (iCurrentCreateSkillIndex >= iMultiEffectCount)
                {
                    return;
                }

                if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf)
                {
                    ++iCurrentCreateSkillIndex;
                }
                else
                {
                    break;
                }
            }

            Weapon weapons = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon;
            listWeaponCreated.Add(weapons);
            weapons.SetWeaponPos_NonTarget(totalAttack
                                , WeaponSpeed, nonTargetTable_Info
                                , Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this,
                                _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
                                );
            CheckSortOrderSkillOn(weapons.gameObject, weapons.deleNeedDefaultSortOrder);
            weapons.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);
            weapons.SetSubTarget();

            Vector3 vecPos = GetRemoteEffectPos(iCurrentCreateSkillIndex);
            weapons.SetWeaponInitPos(vecPos, this, this.vecAttachPoint);
            listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
            // Records the spawn height relative to the caster's position.
            weapons.fAdjustHeightPos = vecPos.y - CastChar.transform.position.y;

            iCurrentCreateSkillIndex++;
            fCurrentCreateSkillTime = fSkillCreateDelayTime;
        }
        else
        {

            //비활성화 상태이기에 만든다.
            if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false)
            {
                Weapon weapons = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon;
                weapons.SetWeaponPos_NonTarget(totalAttack
                                    , WeaponSpeed, nonTargetTable_Info
                                    , Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this,
                                    _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
                                    );
                CheckSortOrderSkillOn(weapons.gameObject, weapons.deleNeedDefaultSortOrder);
                weapons.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);
                weapons.SetSubTarget();

                Vector3 vecPos = GetRemoteEffectPos(iCurrentCreateSkillIndex);
                weapons.fAdjustHeightPos = vecPos.y - CastChar.transform.position.y;
                // The position is set directly here, and UpdateNonTargetAngle is called instead of
                // copying the caster's rotation.
                listWeaponEffect[iCurrentCreateSkillIndex].transform.position = vecPos;

                weapons.UpdateNonTargetAngle();


                iCurrentCreateSkillIndex++;
                fCurrentCreateSkillTime = fSkillCreateDelayTime;
            }
        }

        // The end is measured against iAttackEffect_Count, not the enlarged pool. For example,
        // with a count of 3 and multi-use on, firing ends after the index reaches 3, even though
        // there are 15 slots.
        if (iCurrentCreateSkillIndex >= Base_Info.iAttackEffect_Count || iCurrentCreateSkillIndex >= listWeaponEffect.Count)
        {
            bStartSkillBase = false;
        }
    }
}
