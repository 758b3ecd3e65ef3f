/*
 * A remote skill that launches pooled Weapon_NonHoming projectiles with the non-homing flag set.
 * When real-time targeting is off, each tick rolls a random target and fires only if that target
 * is in range. When it is on, the tick fires after picking one enemy, with no range check. Once
 * past the empty-target check, the index and delay advance on every tick.
 */
using UnityEngine;

public class Skill_Long_NonHoming : Skill_Long_2
{

    public override void SetData(bool bNeedDestroy = false)
    {
        setData<Weapon_NonHoming>(bNeedDestroy);
    }

    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
        OnCreateSkill();
    }

    protected override void TargetEffectCheck()
    {
        TargetSetting_RealTime();

        //스킬 타겟이 단 1개도 없으면 return
        if (TargetChar == null || TargetChar.Length <= 0)
        {
            return;
        }

        //타겟 설정할 필요 없는 경우도 있어서 bNeedTargetSetting으로 체크
        if (!bNeedTargetSetting_RealTime)
        {
            //타겟팅 없는 무기이기에 판정을 해보자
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
                    MakeNonTargetRemote();
                }


            }
        }
        else
        {
            MakeNonTargetRemote();
        }
        // Advances even when nothing was fired, so an out-of-range tick uses up a slot.
        iCurrentCreateSkillIndex++;
        fCurrentCreateSkillTime = fSkillCreateDelayTime;
    }

    private void MakeNonTargetRemote()
    {
        //타겟의 위치
        Vector3 vecTargetPos = Vector3.zero;

        // With real-time targeting on, TargetChar is refilled and the shot aims at TargetChar[0]'s
        // position. With it off, the aim point stays the zero vector, although TargetChar[0] is
        // still passed as the target.
        if (bNeedTargetSetting_RealTime)
        {
            SetTargetSetting_EnemyOnce_RealTime();

            if (TargetChar == null || TargetChar[0] == null) return;

            vecTargetPos = TargetChar[0].transform.position;
        }
        // Damage comes from Calc_Skill_TotalAttack, using the skill ID, the caster and the skill
        // level.
        float totalAttack = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(nSkillNum, CastChar.GetChar(), iSkillLevel);

        //비활성화 상태이기에 만든다.
        if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false)
        {
            Weapon_NonHoming weapons = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_NonHoming;
            weapons.SetWeaponPos(TargetChar[0], vecTargetPos, totalAttack, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this, true
                                , iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
                                
                                );
            CheckSortOrderSkillOn(weapons.gameObject, weapons.deleNeedDefaultSortOrder);
            weapons.InitWeapon(this.Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);

            // The non-homing flag and the sub-target are set after InitWeapon and before the start
            // position.
            weapons.SetbNonHoming(true);
            weapons.SetSubTarget();
            // The spawn position always comes from index 0, whatever the slot.
            weapons.SetWeaponInitPos(GetRemoteEffectPos(0), this, vecAttachPoint);
            listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
        }
    }
}
