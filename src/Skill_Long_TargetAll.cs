/*
 * A remote skill that aims one Weapon_NonHoming at each target in turn and repeats the whole sweep
 * several times. The number of sweeps comes from the caster's remaining animation time. OnSkill
 * records the target count and the number of sweeps. TargetEffectCheck fires one shot per tick and
 * reloads the delay only after the last target of a sweep. CreateSkillPermissionEnd wraps the
 * index back to 0 and ends the skill after iSkillDelayCount sweeps.
 */
using UnityEngine;

public class Skill_Long_TargetAll : Skill_Long_2
{
    int iRealTargetCount;
	int iSkillDelayCount;
	int iSkillDelayCount_CheckCount;
		
	public override void SetData(bool bNeedDestroy = false)
    {
        setData<Weapon_NonHoming>(bNeedDestroy);
    }


    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
        OnCreateSkill();
		DelayTargetSetting();
	}

	private void DelayTargetSetting()
	{
		// Recorded once per cast; later real-time refreshes of TargetChar do not change it.
		iRealTargetCount = TargetChar.Length;

		if (Base_Info.fDamageDelay > 0)
			{
				float clipTimeSecond = CastChar.GetChar().Ani_GetClipRemainTimeSecond();
				// For example, 1.2 s remaining with a 0.5 s delay gives 2.4, truncated to 2
				// sweeps. Below 0.5 s it gives 0, and the skill still ends after one sweep.
				float skillDelay = clipTimeSecond / Base_Info.fDamageDelay;

                iSkillDelayCount = (int)(skillDelay);
            }
			else
			{
				iSkillDelayCount = 1;
			}

			iSkillDelayCount_CheckCount = 0;
	}

    protected override void TargetEffectCheck()
    {
        TargetSetting_RealTime();

        if (TargetChar == null || TargetChar.Length <= 0)
        {
            return;
        }

        MakeNonTargetRemote();

		iCurrentCreateSkillIndex++;

		// Shots within a sweep leave fCurrentCreateSkillTime as it is; only the last target of a
		// sweep reloads the delay.
		if(iCurrentCreateSkillIndex >= iRealTargetCount)
		{
			fCurrentCreateSkillTime = this.fSkillCreateDelayTime;
		}
    }

	protected override void CreateSkillPermissionEnd()
	{
		//새로이 시작하는 인덱스로 지정해주어야 한다.
		if (iCurrentCreateSkillIndex >= iRealTargetCount)
		{
			iSkillDelayCount_CheckCount++;

			iCurrentCreateSkillIndex = 0;
			// The count is incremented before this check, so at least one full sweep always runs.
			if (iSkillDelayCount_CheckCount >= iSkillDelayCount)
			{
				bStartSkillBase = false;
			}
		}
	}

    /// <summary>
    /// Returns false when there are no targets or the index has passed the target list. Otherwise
    /// it turns the caster to face the current target along x.
    /// </summary>
    private bool SetTargetSetting()
    {
        if (TargetChar == null)
        {
            return false;
        }

        if (iCurrentCreateSkillIndex >= TargetChar.Length)
        {
            return false;
        }


        // 타겟만 바라보게 방향 설정
		if (TargetChar != null && TargetChar[iCurrentCreateSkillIndex] != null)
		{
			Char cSPChar = CastChar.GetChar();
			if (cSPChar != null)
			{
				Vector3 vDir = Vector3.zero;
				vDir = cSPChar.Calc_DirectionX(TargetChar[iCurrentCreateSkillIndex].transform.position, CastChar.transform.position);
				cSPChar.Set_Direction(ref vDir);
			}
		}

        return true;
    }

    private void MakeNonTargetRemote()
    {
        Vector3 vecTargetPos = Vector3.zero;

        if (SetTargetSetting() == false)
        {
            return;
        }

        vecTargetPos = TargetChar[iCurrentCreateSkillIndex].transform.position;

        //비활성화 상태이기에 만든다.
		float fAttackDamageValue = GetSkill_AttackDamageValue(CastChar.GetChar());

		//이펙트 개수가 스킬 개수보다 높게 나올 때가 미적용 되기 때문에
		if (iCurrentCreateSkillIndex >= 0 && iCurrentCreateSkillIndex < listWeaponEffect.Count)
		{
			if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false)
			{
				Weapon_NonHoming weapons = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_NonHoming;
				weapons.SetWeaponPos(TargetChar[iCurrentCreateSkillIndex], vecTargetPos, fAttackDamageValue, WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this, true
														, iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
														);
				CheckSortOrderSkillOn(weapons.gameObject, weapons.deleNeedDefaultSortOrder);
				weapons.InitWeapon(this.Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);

				weapons.SetbNonHoming(true);
				weapons.SetSubTarget();
				weapons.SetWeaponInitPos(GetRemoteEffectPos(iCurrentCreateSkillIndex), this, this.vecAttachPoint);
				listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
			}
		}
	}

}
