/*
 * A remote skill that launches pooled Weapon projectiles at a random target within range, one per
 * creation tick. Each shot gets a sign of +1 or -1 as a SetWeaponPos argument. The signs are
 * recorded in listRandomHoming, which is cleared on every cast, so the choice can tip away from a
 * sign that has been used too often.
 */
using System.Collections.Generic;
using UnityEngine;


public class Skill_Long_Homing : Skill_Base
{
    /// <summary>
    /// One recorded sign per MakeRemote call during the current cast.
    /// </summary>
    private List<int> listRandomHoming = new List<int>();

    protected override void OnDestroy()
    {
        if (listRandomHoming != null) listRandomHoming.Clear();
        listRandomHoming = null;

        base.OnDestroy();
    }

    public override void OnSkill(GameObject skillCastChar)
    {
        base.OnSkill(skillCastChar);
        OnCreateSkill();

	    listRandomHoming.Clear();

    }

	protected override void TargetEffectCheck()
	{
		TargetSetting_RealTime();

		if (TargetChar == null || TargetChar.Length <= 0)
		{
			return;
		}


		if (TargetChar == null || TargetChar.Length <= 0)
		{
			return;
		}

		// The target is picked at random, so the same target can be chosen on consecutive ticks.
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

			// When the target is out of range, no shot is fired, but the index still advances and
			// the delay reloads, so that pool slot is used up.
			if (checkRangeIn(fDistance) == true)
			{
				//그럼 스킬 실행
				MakeRemote(iTargetNum);
			}

			iCurrentCreateSkillIndex++;
            fCurrentCreateSkillTime = fSkillCreateDelayTime;

		}

	}

	private void MakeRemote(int targetIndex)
	{

		Vector3 vecTargetPos = TargetChar[targetIndex].cachingTR.position;

		// Stays -1 unless one of the branches below changes it.
		int iReFlectSign = -1;


		//비활성화 상태이기에 만든다.
		if (listWeaponEffect[iCurrentCreateSkillIndex].activeSelf == false)
		{
			if (Base_Info.bDamage == true)
			{
				int iCountMinus = 0;
				int iCountPlus = 0;

				// Entries equal to 1 are counted in iCountMinus and all others in iCountPlus.
				foreach (int currentSign in listRandomHoming)
				{
					if (currentSign == 1)
					{
						++iCountMinus;
					}
					else
					{
						++iCountPlus;
					}
				}

				// The threshold is 70% of the pool size. For example, with 10 slots, eight
				// recorded 1s force -1, while seven (7 > 7.0 is false) fall through to the random
				// pick.
				if (iCountMinus > listWeaponEffect.Count * 0.7f)
				{
					iReFlectSign = -1;
				}
				else if (iCountPlus > listWeaponEffect.Count * 0.7f)
				{
					iReFlectSign = 1;
				}
				else
				{
					// A roll of 0 gives +1; a roll of 1 keeps -1.
					int iTypeSign = UnityEngine.Random.Range(0, 2);

					if (iTypeSign == 0)
					{
						iReFlectSign = 1;
					}


				}
			}
			else
			{
				// Skills with no damage always use +1.
				iReFlectSign = 1;
			}

			Weapon weapon = listWeaponEffect[iCurrentCreateSkillIndex].GetComponent<Weapon>();
			listWeaponCreated.Add(weapon);
			weapon.SetWeaponPos(TargetChar[targetIndex], vecTargetPos, GetSkill_AttackDamageValue(CastChar.GetChar()), WeaponSpeed
									, iReFlectSign, Random.Range(Base_Info.fMinimumRateRandomSize, 1f), this, true
                                    ,iIFHit_DamageValue, _DamageCalculateFromCastChar_, _ReActionFromAttacker_, _iReActionFromAttackerSkillPID_
								);
			CheckSortOrderSkillOn(weapon.gameObject, weapon.deleNeedDefaultSortOrder);

			weapon.InitWeapon(this.Base_Info, Weapon.eWEAPON_EFFECT_KIND.Remote, Base_Info.strRemoteEffect, iCurrentCreateSkillIndex, bNeedSkillChangeLayer);
            
            weapon.SetWeaponInitPos(GetRemoteEffectPos(targetIndex), this, this.vecAttachPoint);
            // The projectile copies the caster's rotation.
            listWeaponEffect[iCurrentCreateSkillIndex].transform.rotation = CastChar.transform.rotation;


        }

        // The sign is recorded even when the slot was still active and nothing was launched.
        listRandomHoming.Add(iReFlectSign);
	}

}
