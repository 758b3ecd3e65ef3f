/*
 * Fires remote weapon effects at randomly picked targets. After OnSkill creates the skill, each
 * TargetEffectCheck refreshes the targets, picks one at random, and launches the pooled effect at
 * the current create index only if that target is in range. Once the null checks pass, the index
 * and create delay advance even when nothing is launched.
 */
using UnityEngine;

public class Skill_Long_2 : Skill_Base {

	public override void OnSkill(GameObject skillCastChar)
	{
		base.OnSkill (skillCastChar);
		OnCreateSkill();
	}

	protected override void TargetEffectCheck ()
	{
		// 타겟이 죽었으면 생성되지 않게 체크해준다.
		TargetSetting_RealTime ();

		if (TargetChar == null || TargetChar.Length <= 0) {
			return;
		}
			
		

		// Range with int arguments excludes the maximum, so the index always falls inside
		// TargetChar.
		int targetIndex = UnityEngine.Random.Range(0, TargetChar.Length);
		if( TargetChar[targetIndex] == null  )
		{
			return;
		}
			
		
		
		Char		cChar					= CastChar.GetChar ();

		if (cChar == null) {
			return;
		}

		float	fDistance					= cChar.Calc_DamageCircle_Distance (TargetChar [targetIndex]);
			
		fDistance		= Mathf.Abs (fDistance);
		if (checkRangeIn (fDistance)) {
			MakeRemote (targetIndex);
		}
 
		iCurrentCreateSkillIndex++;
		fCurrentCreateSkillTime = fSkillCreateDelayTime;
	}
	
	protected virtual void MakeRemote (int targetIndex)
	{
		if (targetIndex < 0 || targetIndex >= TargetChar.Length) {
			return;
		}

		var	TargetVec							= TargetChar[targetIndex].cachingTR.position; 
		
		// A slot that is still active is left alone, and its turn passes without a launch.
		if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false) {
			
			Weapon		weaponEffect			= listWeaponEffect[iCurrentCreateSkillIndex].GetComponent<Weapon> ();
			listWeaponCreated.Add (weaponEffect);

			float		fDamageValue			= GetSkill_AttackDamageValue(CastChar.GetChar());

			weaponEffect.SetWeaponPos (TargetChar[targetIndex], TargetVec, fDamageValue, WeaponSpeed, 0,  Random.Range(Base_Info.fMinimumRateRandomSize, 1.0f) , this, true, iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_);
			CheckSortOrderSkillOn(weaponEffect.gameObject, weaponEffect.deleNeedDefaultSortOrder);

			weaponEffect.InitWeapon(Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex , bNeedSkillChangeLayer , true);
			weaponEffect.SetWeaponInitPos (GetRemoteEffectPos(targetIndex), this, vecAttachPoint);
			listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;
		}
	}
}
