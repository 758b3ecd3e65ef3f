/*
 * Two remote-skill variants that fire pooled Weapon_Bezier projectiles. Skill_Long_Bezier builds
 * its pool with that weapon type and launches one projectile per call at the given target, passing
 * the skill's Bezier settings along. Skill_Long_BezierTargetAll fires at targets in index order,
 * one per creation tick, and stops once the index reaches the target count recorded at cast time.
 */
using UnityEngine;

public class Skill_Long_Bezier : Skill_Long_2
{

	public override void SetData(bool bNeedDestroy = false)
	{
		setData<Weapon_Bezier>(bNeedDestroy);
	}

	protected override void MakeRemote(int targetIndex)
	{

		// A null target array, an out-of-range index or a missing target means no shot is fired.
		if (TargetChar == null || targetIndex < 0 || targetIndex >= TargetChar.Length || TargetChar[targetIndex] == null)
		{
			return;
		}

		Vector3 vecTargetPos = TargetChar[targetIndex].transform.position;

		//비활성화 상태이기에 만든다.
		if ( listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false )
		{
			// The pool slot used is iCurrentCreateSkillIndex rather than targetIndex; only an
			// inactive slot is launched.
			Weapon_Bezier weapons = listWeaponEffect[iCurrentCreateSkillIndex] as Weapon_Bezier;
            listWeaponCreated.Add(weapons);
			// When Bezier data is missing, a default instance is created and stored in the field,
			// so later shots reuse it.
			if (Bezier_Info == null)
			{
				Debug.LogWarning("bezierData is null");
				Bezier_Info = new Info_Skill.cSkill_BezierData();
			}
            weapons.SetWeaponPos(TargetChar[targetIndex], vecTargetPos, 
                                      GetSkill_AttackDamageValue(CastChar.GetChar()), 
                                      WeaponSpeed, 0, Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this, Bezier_Info, iCurrentCreateSkillIndex
                                      ,iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
                                );
			CheckSortOrderSkillOn(weapons.gameObject, weapons.deleNeedDefaultSortOrder);
			weapons.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);

			weapons.SetWeaponInitPos(GetRemoteEffectPos(targetIndex), this, this.vecAttachPoint);

		}

	}
}

public class Skill_Long_BezierTargetAll : Skill_Long_Bezier
{
	int iRealTargetCount;

	public override void OnSkill(GameObject skillCastChar)
	{
		base.OnSkill(skillCastChar);
		OnCreateSkill();
		// The target count is read after base.OnSkill has filled TargetChar, and it is fixed for
		// this cast.
		iRealTargetCount = TargetChar.Length;
	}

	protected override void TargetEffectCheck()
	{

		TargetSetting_RealTime();

		if (TargetChar == null || TargetChar.Length <= 0)
		{
			return;
		}

		// The target index and the creation index are the same, so the nth tick aims at the nth
		// target.
		MakeRemote(iCurrentCreateSkillIndex);

		iCurrentCreateSkillIndex++;
		fCurrentCreateSkillTime = fSkillCreateDelayTime;

	}

	protected override void CreateSkillPermissionEnd()
	{
		//발사할 게 없으면 다끝냄
		if (iCurrentCreateSkillIndex >= iRealTargetCount)
		{
			bStartSkillBase = false;
		}
	}
}
