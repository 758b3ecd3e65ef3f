/*
 * Resolves hits and heals on a character and runs the summoned-character and sprite helpers around
 * them. SetDamage takes a signed value: positive heals, zero only shows a zero, negative is
 * damage. Damage passes through early exits, immunity and raid-pattern checks, defense and
 * penetration, skill modifiers, critical, element and last-attack scaling, an evasion roll,
 * reduction, zeroing buffs and shields. It then reaches Change_StatusValue and the reactions and
 * trigger events. fCurrSpriteScale and fEndSpriteScale are shared by SetSpriteScaleTime,
 * Loop_SpriteScale and SetRealTimeScale, and currentSkillBase links SetBuffSomeEvent to
 * deleCharDeadTimeProcess.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class Char : Char_Skill_Object , ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Returns the HP change actually applied: the heal amount, a negative damage value, or 0 when
	/// the hit is dropped, missed or fully absorbed. Negative values stay negative through every
	/// step below.
	/// </summary>
	public float SetDamage(int iAttackSkillIndex, Info_Skill.eDAMAGE_STYLE dmgType, float value, bool bactioned, Char attackChar, CharColors.DAMAGE_COLOR dmgColor, bool bMustQuakeEffect, bool bRealDamage = true, Weapon weapon = null)
	{
		if (value == 0f)
		{
			// A zero value still shows a zero on the HUD, but no stat changes and no events fire.
			this._spriteChar.HUD_SetDamage(0f, false);
			return 0f;
		}
		if (value > 0f)
		{
			// Heals skip all mitigation and go straight to status 3, which Change_StatusValue
			// handles as HP.
			this.Change_StatusValue(iAttackSkillIndex, 3, value, false, false, false, 0f);
			return value;
		}
		// These guards return 0 silently with no miss text: the target refuses damage, is outside
		// the main loop, or its GameObject is inactive.
		if (this.Check_Not_Damage())
		{
			return 0f;
		}
		if (!this.bMainLoopIn)
		{
			return 0f;
		}
		if (!this.cachingGO.activeSelf)
		{
			return 0f;
		}
		if (attackChar != null && (attackChar.IsDead() || !attackChar.activeSelf))
		{
			return 0f;
		}
		if (attackChar != null)
		{
			// While a battle cry is playing on this character, or it is the current battle-cry
			// character, incoming hits are dropped.
			if (this.IsBattleCryAnimation())
			{
				return 0f;
			}
			if (MonoSingleton<SkillManager>.instance.currentBattleCryChar == this.GetChar())
			{
				return 0f;
			}
			if (!MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
			{
				MonoSingleton<CharManager>.instance.RestorePauseMotionPlayer(attackChar);
			}
		}
		Info_Skill.eDAMAGE_STYLE eDAMAGE_STYLE = dmgType;
		bool isNeedHitQuake = true;
		// isNeedHitQuake is true only for skill indices ending in 0. For example, 4200 % 10 = 0
		// keeps it true, while 4201 % 10 = 1 turns it off. It gates life drain, the
		// defensive-matrix path, raid check type 3 and the damage reaction.
		int num = iAttackSkillIndex % 10;
		if (num != 0)
		{
			isNeedHitQuake = false;
		}
		this.eDamageColor = dmgColor;
		float frate = 0f;
		float num2 = 0f;
		if (attackChar != null)
		{
			// Buff slot 13 on the attacker turns every one of its hits on this target into a miss.
			if (attackChar.bBuffType[13])
			{
				this.SetMissText("Stat17");
				return 0f;
			}
			if (this.Info.sHaveSkill_PhysicImmunity.bFlag && eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
			{
				this.SetMissText("Stat6+Stat27");
				return 0f;
			}
			if (this.Info.sBuff_PhysicDamage_Immunity.bFlag)
			{
				bool flag = this.Check_SkillCondition(attackChar, this.Info.sBuff_PhysicDamage_Immunity.iTargetTableIndex, this.Info.sBuff_PhysicDamage_Immunity.CardType);
				if (flag && eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
				{
					this.SetMissText("Stat6+Stat27");
					return 0f;
				}
			}
			if (this.Info.sHaveSkill_MagicImmunity.bFlag && eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.MAGIC)
			{
				this.SetMissText("Stat7+Stat27");
				return 0f;
			}
			if (this.Info.sBuff_MagicDamage_Immunity.bFlag)
			{
				// Magic buff immunity is unconditional when iTargetTableIndex is 0 or less. The
				// physical buff immunity above always consults Check_SkillCondition.
				bool flag2 = true;
				if (this.Info.sBuff_MagicDamage_Immunity.iTargetTableIndex > 0)
				{
					flag2 = this.Check_SkillCondition(attackChar, this.Info.sBuff_MagicDamage_Immunity.iTargetTableIndex, this.Info.sBuff_MagicDamage_Immunity.CardType);
				}
				if (flag2 && eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.MAGIC)
				{
					this.SetMissText("Stat7+Stat27");
					return 0f;
				}
			}
		}
		float num3 = value;
		// On a raid-pattern boss, damagePatternType picks a single acceptance test, and a failed
		// test shows the miss text and returns 0. The immune-tribe check then runs whatever the
		// pattern type is.
		if (this.isUseRaidPatternBoss)
		{
			int num4 = Mathf.RoundToInt(Math.Abs(num3));
			if (MonoSingleton<RaidManager>.instance.mainPattern.damagePatternType == 1)
			{
				if (!MonoSingleton<RaidManager>.instance.mainPattern.IsEnableDamagePattern(ref this.bBuffType))
				{
					this._spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"), true);
					return 0f;
				}
			}
			else if (MonoSingleton<RaidManager>.instance.mainPattern.damagePatternType == 2)
			{
				if (!MonoSingleton<RaidManager>.instance.mainPattern.IsFixedDamagePattern(ref num4))
				{
					this._spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"), true);
					return 0f;
				}
			}
			else if (MonoSingleton<RaidManager>.instance.mainPattern.damagePatternType == 3)
			{
				if (!MonoSingleton<RaidManager>.instance.mainPattern.CheckSpecificAttack(iAttackSkillIndex, isNeedHitQuake))
				{
					this._spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"), true);
					return 0f;
				}
			}
			else if (MonoSingleton<RaidManager>.instance.mainPattern.damagePatternType == 4)
			{
				int attributeIdx = (int)attackChar.Info.attributeType;
				if (!MonoSingleton<RaidManager>.instance.mainPattern.CheckSpecificAttribute(attributeIdx))
				{
					this._spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"), true);
					return 0f;
				}
			}
			if (attackChar != null && attackChar.GetTribe() == MonoSingleton<RaidManager>.instance.mainPattern.immuneTribeIdx)
			{
				this._spriteChar.HUD_SetMissText(MonoSingleton<Info_Manager>.instance.String.GetString("Stat27"), true);
				return 0f;
			}
		}
		if (value < 0f)
		{
			Info_Skill.Master_Skill skillData;
			// Straight charge skills scale by the weapon's charge time. For example, -100 with
			// _fSkillChargeTime_ 1.5 becomes -150.
			if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iAttackSkillIndex, out skillData) && skillData.bStraightSkillChargeDamage && weapon != null)
			{
				num3 *= weapon._fSkillChargeTime_;
			}
			float num5 = 0f;
			try
			{
				num5 = (float)Math.Abs(num3);
			}
			catch
			{
				Debug.LogErrorFormat("Math.Abs Error : {0}", new object[]
				{
					num3
				});
			}
			float num6 = 0f;
			// Defense is chosen by damage style. FIXED, and any other style, keeps 0, and negative
			// defense is floored at 0.
			if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
			{
				num6 = this.GetDefense();
			}
			else if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.MAGIC)
			{
				num6 = this.Get_MagicDefense();
			}
			else if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.FIXED)
			{
				num6 = 0f;
			}
			if (num6 < 0f)
			{
				num6 = 0f;
			}
			if (attackChar != null)
			{
				// Every non-physical style, FIXED included, goes through MagicalPenetration with
				// the attacker's MAGIC_DEF_PEN.
				if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
				{
					num6 = UtilStatus.PhysicalPenetration(num6, attackChar.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.DEF_PEN));
				}
				else
				{
					num6 = UtilStatus.MagicalPenetration(num6, attackChar.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF_PEN));
				}
				if (num6 < 0f)
				{
					num6 = 0f;
				}
			}
			// CalculateDamage works on the magnitude, and the result is turned back to negative. A
			// result of 0 becomes -1, so damage that reaches this point deals at least 1.
			num3 = UtilStatus.CalculateDamage(num5, num6);
			if (num3 > 0f)
			{
				num3 *= -1f;
			}
			if (num3 >= 0f)
			{
				num3 = -1f;
			}
		}
		bool flag3 = false;
		// Defender-side change shrinks the magnitude. For example, -100 with fValPer 0.2 and
		// nValPlus 5 gives -80 + 5 = -75. Convert.ToInt32 rounds to the nearest integer.
		if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
		{
			if (this.Info.sPhysic_Defense_ChangeValue.bFlag)
			{
				bool flag4 = this.Check_SkillCondition(attackChar, this.Info.sPhysic_Defense_ChangeValue.iTargetTableIndex, this.Info.sPhysic_Defense_ChangeValue.CardType);
				if (flag4)
				{
					float num7 = num3;
					num7 *= 1f - this.Info.sPhysic_Defense_ChangeValue.sValue.fValPer;
					num7 += (float)((int)this.Info.sPhysic_Defense_ChangeValue.sValue.nValPlus);
					num3 = (float)Convert.ToInt32(num7);
				}
			}
		}
		else if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.MAGIC && this.Info.sMagic_Defense_ChangeValue.bFlag)
		{
			bool flag5 = this.Check_SkillCondition(attackChar, this.Info.sMagic_Defense_ChangeValue.iTargetTableIndex, this.Info.sMagic_Defense_ChangeValue.CardType);
			if (flag5)
			{
				float num8 = num3;
				num8 *= 1f - this.Info.sMagic_Defense_ChangeValue.sValue.fValPer;
				num8 += (float)((int)this.Info.sMagic_Defense_ChangeValue.sValue.nValPlus);
				num3 = (float)Convert.ToInt32(num8);
			}
		}
		if (attackChar != null)
		{
			// Attacker-side change grows the magnitude. For example, -100 with fValPer 0.2 and
			// nValPlus 5 gives -120 - 5 = -125. The condition is tested against this character,
			// using this character's own CardType.
			if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
			{
				if (attackChar.Info.sPhysic_Attack_ChangeValue.bFlag)
				{
					bool flag6 = this.Check_SkillCondition(this, attackChar.Info.sPhysic_Attack_ChangeValue.iTargetTableIndex, this.Info.masterRef.CardType);
					if (flag6)
					{
						float num9 = num3;
						num9 *= 1f + attackChar.Info.sPhysic_Attack_ChangeValue.sValue.fValPer;
						num9 -= (float)((int)attackChar.Info.sPhysic_Attack_ChangeValue.sValue.nValPlus);
						num3 = (float)Convert.ToInt32(num9);
					}
				}
			}
			else if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.MAGIC && attackChar.Info.sMagic_Attack_ChangeValue.bFlag)
			{
				bool flag7 = this.Check_SkillCondition(this, attackChar.Info.sMagic_Attack_ChangeValue.iTargetTableIndex, this.Info.masterRef.CardType);
				if (flag7)
				{
					float num10 = num3;
					num10 *= 1f + attackChar.Info.sMagic_Attack_ChangeValue.sValue.fValPer;
					num10 -= (float)((int)attackChar.Info.sMagic_Attack_ChangeValue.sValue.nValPlus);
					num3 = (float)Convert.ToInt32(num10);
				}
			}
			// Area reduction uses the same formula as the defender-side change and applies only
			// when the attacking skill is a wide-area skill.
			if (this.Info.sArea_Damage_ChangeValue.bFlag)
			{
				Info_Skill.Master_Skill master_Skill;
				MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iAttackSkillIndex, out master_Skill);
				if (master_Skill.IsWideAreaSkill())
				{
					bool flag8 = this.Check_SkillCondition(attackChar, this.Info.sArea_Damage_ChangeValue.iTargetTableIndex, this.Info.sArea_Damage_ChangeValue.CardType);
					if (flag8)
					{
						float num11 = num3;
						num11 *= 1f - this.Info.sArea_Damage_ChangeValue.sValue.fValPer;
						num11 += (float)((int)this.Info.sArea_Damage_ChangeValue.sValue.nValPlus);
						num3 = (float)Convert.ToInt32(num11);
					}
				}
			}
			float critcalParam = 0f;
			if (eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.PHYSIC)
			{
				critcalParam = attackChar.GetPhysicCritical();
			}
			else
			{
				critcalParam = attackChar.GetMagicCritical();
			}
			// Account skills never crit. A crit doubles the damage and truncates toward zero, so
			// -75 becomes -150.
			flag3 = UtilStatus.Calculate_Critical(eDAMAGE_STYLE, critcalParam, attackChar.iCharLevel);
			Info_Skill.Master_Skill skillData2 = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iAttackSkillIndex, false);
			if (skillData2.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
			{
				flag3 = false;
			}
			if (flag3)
			{
				num3 = (float)((int)(num3 * 2f));
				this.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Critical_Effect);
			}
			// Life drain heals the attacker from the post-crit damage. It applies only on
			// isNeedHitQuake hits and never when the attacker is itself a raid-pattern boss.
			if (isNeedHitQuake && !attackChar.isUseRaidPatternBoss)
			{
				float num12 = (float)Math.Abs(num3);
				float lifeDrainStat = attackChar.Info.nStatus[12];
				int eDamage_TYPE = (int)dmgType;
				float num13 = UtilStatus.CaculateLifeDrain(num12, lifeDrainStat, this.iCharLevel, eDamage_TYPE);
				attackChar.HP_Recovery(num13, iAttackSkillIndex);
			}
			// frate is extra element damage and num2 is counter-element damage, both kept separate
			// from num3. A negative frate also gains AttributeIncPer percent of num3. For example,
			// num3 -100 with AttributeIncPer 20 adds -20.
			frate = this.Check_ElementDamage(attackChar.Info.AttrType, num3, attackChar.attrPlusPercent);
			num2 = this.Check_CounterElementDamage(attackChar.Info.AttrType, num3);
			if (frate < 0f)
			{
				float attributeIncPer = attackChar.AttributeIncPer;
				if (attributeIncPer > 0f)
				{
					float num14 = num3 * (attributeIncPer * 0.01f);
					frate += num14;
				}
			}
			// Once the target's HP ratio is at or below fLastAttack_HP_Rate, both num3 and frate
			// are multiplied by fLastAttack_Damage_Rate. For example, HP 30/100 = 0.3 against a
			// 0.3 threshold qualifies.
			if (skillData2.fLastAttack_HP_Rate > 0f)
			{
				float num15 = this.GetHP() / this.MaxHP;
				if (num15 <= skillData2.fLastAttack_HP_Rate)
				{
					frate *= skillData2.fLastAttack_Damage_Rate;
					num3 *= skillData2.fLastAttack_Damage_Rate;
				}
			}
		}
		if (attackChar != null && value < 0f)
		{
			// Evasion combines the AVOID_RATE stat, plus the conditional avoid buff, with the
			// attacker's HIT_RATE to get an accuracy rate. A roll above that rate misses.
			float num16 = this.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.AVOID_RATE);
			if (this.Info.sBuff_Avoid_Increase.bFlag)
			{
				bool flag9 = true;
				flag9 = this.Check_SkillCondition(attackChar, this.Info.sBuff_Avoid_Increase.iTargetTableIndex, this.Info.sBuff_Avoid_Increase.CardType);
				if (flag9)
				{
					num16 += this.Info.sBuff_Avoid_Increase.fValue;
				}
			}
			float num17 = attackChar.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.HIT_RATE);
			int num18 = UtilStatus.AccuracyRate(num16, num17);
			int num19 = SR_Global.Rand(0, 100);
			if (num19 > num18)
			{
				this.SetMissText("Stat17");
				return 0f;
			}
		}
		// With attacker buff slot 30, FIXED damage is multiplied by 10 once per crazyBuffCnt. For
		// example, a count of 2 multiplies it by 100.
		if (attackChar != null && attackChar.bBuffType[30] && eDAMAGE_STYLE == Info_Skill.eDAMAGE_STYLE.FIXED)
		{
			for (int i = 0; i < attackChar.crazyBuffCnt; i++)
			{
				num3 *= 10f;
			}
		}
		float reducedDamage = this.GetReducedDamage();
		// Only reduction fractions in (0, 1] apply. For example, -200 at 0.25 becomes -150, and
		// values outside the range leave damage unchanged.
		if (reducedDamage > 0f && reducedDamage <= 1f)
		{
			float num20 = num3 * reducedDamage;
			num3 -= num20;
		}
		// Each type-37 buff zeroes the damage, either from every attacker or, when
		// DamageImmuneTribe > 0, only from attackers of that tribe.
		if (this.bBuffType[37])
		{
			for (int j = 0; j < this.Buff_Data.Length; j++)
			{
				RealTimeBuff realTimeBuff = this.Buff_Data[j];
				if (realTimeBuff.iBuffType == 37)
				{
					if (realTimeBuff.DamageImmuneTribe > 0)
					{
						if (attackChar != null && (int)attackChar.GetTribe() == realTimeBuff.DamageImmuneTribe)
						{
							num3 = 0f;
						}
					}
					else
					{
						num3 = 0f;
					}
				}
			}
		}
		if (num3 == 0f)
		{
			// Zeroed damage shows the miss text, skips the HP change, and still reaches
			// CheckCharState.
			this.SetMissText("Stat17");
		}
		else
		{
			if (num3 < 0f)
			{
				// isNeedHitQuake hits let the defensive-matrix shield lower num3 by ref. Other
				// hits go to CheckShield, and a true result absorbs the hit whole and returns 0
				// before HP changes.
				if (isNeedHitQuake)
				{
					this.CheckDefensiveMatrixDamage(ref num3, isNeedHitQuake);
				}
				else if (this.CheckShield(isNeedHitQuake, iAttackSkillIndex, true, num3))
				{
					return 0f;
				}
			}
			// finalDamage adds the element extra and removes the counter part. It only feeds the
			// damage totals in onRecvDamage.
			float finalDamage = num3 + frate - num2;
			this.onRecvDamage(finalDamage, attackChar);
			// The main damage carries num2 as its delDamage. After it, at most one extra entry
			// follows: the element extra when frate is negative, otherwise the counter part when
			// num2 is negative.
			this.Change_StatusValue(iAttackSkillIndex, 3, num3, flag3, false, false, num2);
			if (frate < 0f)
			{
				this.Change_StatusValue(iAttackSkillIndex, 3, frate, flag3, true, false, 0f);
			}
			else if (num2 < 0f)
			{
				this.Change_StatusValue(iAttackSkillIndex, 3, num2, flag3, false, true, 0f);
			}
			if (!this.IsAliveHP())
			{
				// A kill by skill 4201 heals the attacker by 10% of its MaxHP. For example, MaxHP
				// 500 gives 50.
				if (iAttackSkillIndex == 4201 && attackChar != null)
				{
					int addVal = Convert.ToInt32(attackChar.MaxHP * 0.1f);
					attackChar.HP_Recovery((float)addVal, 0);
				}
				Info_Skill.Master_Skill skillData3 = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iAttackSkillIndex, false);
				// A no-resurrection kill leaves no grave. It adds 1 to my summon cost for a
				// monster-type target, or to the enemy summon cost for a player-type target.
				if (skillData3.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_NO_RESURRECTION)
				{
					this.isCreateGrave = false;
					if (this.IsLoadTypeMonster())
					{
						MonoSingleton<StageManager>.instance.Add_MySummonCost(1);
					}
					else if (this.IsLoadTypePlayer())
					{
						MonoSingleton<StageManager>.instance.Add_EnemySummonCost(1);
					}
				}
			}
			if (num3 < 0f)
			{
				this.AddSkillUseNeedGauge_Damage(num3);
			}
		}
		if (num3 < 0f)
		{
			// Both Am_I_GetDamage events, with sub-values 0 and 1, fire only for actioned hits
			// from a known attacker, and carry num3.
			if (attackChar != null && bactioned)
			{
				MonoSingleton<TriggerManager>.instance.SetEvent(this, attackChar, TriggerManager.EVENT_TIME_TYPE.Am_I_GetDamage, 0, 0, new object[]
				{
					num3
				});
				MonoSingleton<TriggerManager>.instance.SetEvent(this, attackChar, TriggerManager.EVENT_TIME_TYPE.Am_I_GetDamage, 1, 0, new object[]
				{
					num3
				});
			}
			bool flag10 = !this.IsAliveHP();
			// isAkaUndeadBoss is never treated as killed here, even at zero HP.
			if (this.isAkaUndeadBoss)
			{
				flag10 = false;
			}
			if (flag10)
			{
				if (attackChar != null)
				{
					this.LastAttacker = attackChar;
				}
				this.SetDamageReaction(isNeedHitQuake, flag10, flag3);
			}
			else
			{
				bool flag11 = !this.bDead && this.StateString != STATE_TYPE.Dead;
				bool flag12 = false;
				// Reactions are suppressed while spawning, during skill-use motion, or under buff
				// slots 2, 16 or 24. If the character is busy with an attack, skill or spawn
				// animation, it only shakes.
				if (this.isSummonerSpawning || this.bSkillUseMotion || this.bBuffType[2] || this.bBuffType[16] || this.bBuffType[24])
				{
					flag12 = true;
				}
				if (flag11 && !flag12)
				{
					this.SetDamageColor();
					if (this.isSkillMotining || this.Check_CardSpawnMotion() || this._spriteChar.Ani_IsPlayingSortOfAttackOrSkill() || this.Check_Not_DamageAction())
					{
						this._spriteChar.ShakeByState(5f, 0.3f);
					}
					else if (!MonoSingleton<CharManager>.instance.Find_SkillMotion_Player(this))
					{
						this.SetDamageReaction(isNeedHitQuake, flag10, flag3);
					}
				}
			}
		}
		// Every path that does not return early ends here, misses included.
		MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharState(this, attackChar);
		return num3;
	}

	/// <summary>
	/// Only negative damage counts. Its rounded magnitude is credited to the attacker's total, and
	/// to the raid-boss UI when this is the undead boss.
	/// </summary>
	private void onRecvDamage (float finalDamage, Char attackChar)
	{
		if (finalDamage < 0f)
		{
			int num = Mathf.RoundToInt(Math.Abs(finalDamage));
			if (attackChar != null)
			{
				attackChar.Add_TotalAttackDamageValue(num);
			}
			if (this.isAkaUndeadBoss)
			{
				MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_RecvDamage(num);
			}
		}
	}

	private void CheckSlowMotion()
	{
		if (this.CheckUseEndingSlowDead())
		{
			MonoSingleton<CharManager>.instance.isSummonerDead = true;
			MonoSingleton<StageManager>.instance.StartEndingSlow(this.IsLoadTypePlayer());
		}
	}

	/// <summary>
	/// Returns false when there is no shield object. Otherwise the shield may lower finalDamage by
	/// ref.
	/// </summary>
	private bool CheckDefensiveMatrixDamage(ref float finalDamage, bool bBaseAttack)
	{
		return !(this._shieldObj == null) && this._shieldObj.SetDamage(ref finalDamage, bBaseAttack, this);
	}

	public void SetHUDSheildDamage(float value)
	{
		this._spriteChar.HUD_SetDamage(value, false);
	}

	/// <summary>
	/// Returns the first buff with a nonzero iBuffNum of the given type, or null when none matches
	/// or Buff_Data is null.
	/// </summary>
	public RealTimeBuff GetCurrentApplyBuffInfo(int typeIdx)
	{
		if (this.Buff_Data != null)
		{
			for (int i = 0; i < this.Buff_Data.Length; i++)
			{
				RealTimeBuff realTimeBuff = this.Buff_Data[i];
				if (!(realTimeBuff == null))
				{
					if (realTimeBuff != null && realTimeBuff.iBuffNum != 0 && realTimeBuff.iBuffType == typeIdx)
					{
						return realTimeBuff;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// For some-buff state 1, this registers deleCharDeadTimeProcess as the caster's
	/// deleChar_DeadTime callback. It replaces whatever callback was set before.
	/// </summary>
	private void SetBuffSomeEvent(Char castMyBuffChar, Skill_Base skillBase)
	{
		this.currentSkillBase = skillBase;
		int num = this.iBuff_SomeBuffState;
		if (num == 1)
		{
			castMyBuffChar.deleChar_DeadTime = new deleDeadTimeCallBack(this.deleCharDeadTimeProcess);
		}
	}

	private void deleCharDeadTimeProcess()
	{
		// The adjustment applies only while the stored skill base exists and reports a cool-time
		// delay.
		if (this.currentSkillBase != null && this.currentSkillBase.IsCoolTimeDelay)
		{
			this.currentSkillBase.AdjustSomeEvent(this.iBuff_SomeBuffValue, this.iBuff_SomeBuffAdjust);
		}
	}

	/// <summary>
	/// Status 3 is the HP path. Overheal raises MaxHP to fit: HP 80, MaxHP 100 and +50 make MaxHP
	/// 130 before the recovery. Every other index adds fValue to nStatus directly.
	/// </summary>
	public void Change_StatusValue(int skillPID, int iStatus, float fValue, bool bCritical, bool bAddDamage = false, bool bDelDamage = false, float delDamage = 0f)
	{
		if (iStatus == 3)
		{
			if (fValue < 0f)
			{
				this.HP_Decrease(skillPID, fValue, bCritical, bAddDamage, bDelDamage, delDamage, null);
			}
			else if (fValue > 0f)
			{
				float num = this.GetHP() + fValue;
				if (num > this.MaxHP)
				{
					this.MaxHP = num;
				}
				this.HP_Recovery(fValue, skillPID);
			}
			this.HUD_ApplyHP();
			if (!this.IsAliveHP())
			{
				this.SetDamageReactionAbnormalDead();
			}
		}
		else
		{
			float num2 = this.Info.nStatus[iStatus] + fValue;
			this.Set_Status_Value(iStatus, num2);
		}
	}

	public void OnSummonedCharActive(float fSummon_LifeTime)
	{
		this.Add_TriggerInfo(false);
		if (fSummon_LifeTime > 0f)
		{
			// A lifetime of zero or less starts no countdown, so the summon is not expired by this
			// method.
			base.StartCoroutine(this.co_SummonedChar_UpdateLifeTime(fSummon_LifeTime));
		}
	}

	/// <summary>
	/// Counts down once per frame and pauses while skill pause time applies to this character. A
	/// missing or dead creator ends the lifetime immediately.
	/// </summary>
	private IEnumerator co_SummonedChar_UpdateLifeTime(float fLifeTime)
	{
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				if (this.charCreator == null || this.charCreator.IsDead())
				{
					fLifeTime = 0f;
				}
				else
				{
					fLifeTime -= Time.deltaTime;
				}
				if (fLifeTime <= 0f)
				{
					break;
				}
			}
		}
		this.SummonedChar_DoDeadProcess(false);
		yield break;
	}

	public void SummonedChar_DoDeadProcess(bool bIgnoreEnd = false)
	{
		// Stopping all coroutines also ends the lifetime countdown and any running scale loop on
		// this character.
		base.StopAllCoroutines();
		MonoSingleton<TriggerManager>.instance.Delete_CharObject(this);
		bool isMyEnemyID = this.IsPlayerTag();
		MonoSingleton<CharManager>.instance.DelListLiveCharacterInStage(this, isMyEnemyID);
		this.IsDeadAnimating = true;
		this.ChangeCharStateToDead();
		this.ChangeCharStateToDebuff(STATE_TYPE_SUB.Stop);
		this.SetActiveSpriteChar(false);
		// With bIgnoreEnd, bDead is set at once. Otherwise the summon's end skill is cast if it
		// exists, and bDead waits fSummon_DelayedDestroyTime seconds.
		if (!bIgnoreEnd)
		{
			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.iSummonChar_CallSkillID, false);
			if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(skillData.iSummon_End_CallSkillID))
			{
				MonoSingleton<SkillManager>.instance.CreateSkillCustom(this, skillData.iSummon_End_CallSkillID, null, null, null, 0f, null, null, 0, null);
			}
			base.StartCoroutine(this.co_SummonEndProcess(skillData.fSummon_DelayedDestroyTime));
		}
		else
		{
			this.bDead = true;
		}
	}

	private IEnumerator co_SummonEndProcess(float summon_DelayedDestroyTime)
	{
		yield return new WaitForSeconds(summon_DelayedDestroyTime);
		this.bDead = true;
		yield break;
	}

	public void SetZombieMode(bool bZombie)
	{
		this._spriteChar.SetZombieMode(bZombie);
	}

	public void SetSpriteColor(Color col)
	{
		this._spriteChar.SetSpriteColor(col);
	}

	public void SetSpriteAlpha(float fAlpha)
	{
		this._spriteChar.SetSpriteAlpha(fAlpha);
	}

	public float GetSpriteAlpha()
	{
		return this._spriteChar.GetSpriteAlpha();
	}

	public Color GetSpriteColor()
	{
		return this._spriteChar.GetSpriteColor();
	}

	public void SetRealTimeScale(float scale)
	{
		// Equal scales are skipped. fCurrSpriteScale always follows the scale actually applied.
		if (this._spriteChar.scaleRealTime == scale)
		{
			return;
		}
		this._spriteChar.SetRealTimeScale(scale);
		this.fCurrSpriteScale = scale;
	}

	public void SetSpriteScaleTime(float scale, float time = 1f)
	{
		// The target is offset from the current scale and clamped to [1, 1.5]. For example,
		// current 1.2 with scale 1.5 gives 1.7, which is clamped to 1.5.
		this.fEndSpriteScale = scale - 1f + this.fCurrSpriteScale;
		if (this.fEndSpriteScale > 1.5f)
		{
			this.fEndSpriteScale = 1.5f;
		}
		if (this.fEndSpriteScale < 1f)
		{
			this.fEndSpriteScale = 1f;
		}
		if (this._spriteChar.scaleRealTime == this.fEndSpriteScale)
		{
			return;
		}
		// Coroutines are started and stopped by name, so a new request replaces a running tween.
		base.StopCoroutine("Loop_SpriteScale");
		base.StartCoroutine("Loop_SpriteScale", time);
	}

	private IEnumerator Loop_SpriteScale(float fEndTime)
	{
		float fWaitTime = fEndTime;
		// The direction is fixed at start. Each unpaused frame moves the scale by deltaTime /
		// fEndTime, capped at the target. With fEndTime 2, a 0.5 change finishes after 1 second
		// and then holds. Time spent paused does not count.
		float fDiffScale = this.fEndSpriteScale - this.fCurrSpriteScale;
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				fWaitTime -= Time.deltaTime;
				float fScaleRate = Time.deltaTime / fEndTime;
				float fChangeScale = 0f;
				if (fDiffScale > 0f)
				{
					fChangeScale = this.fCurrSpriteScale + fScaleRate;
					if (fChangeScale > this.fEndSpriteScale)
					{
						fChangeScale = this.fEndSpriteScale;
					}
				}
				else
				{
					fChangeScale = this.fCurrSpriteScale - fScaleRate;
					if (fChangeScale < this.fEndSpriteScale)
					{
						fChangeScale = this.fEndSpriteScale;
					}
				}
				this.SetRealTimeScale(fChangeScale);
				if (fWaitTime <= 0f)
				{
					break;
				}
			}
		}
		// Snaps to the exact target once the time runs out.
		this.SetRealTimeScale(this.fEndSpriteScale);
		yield break;
	}

	public float GetLocalTopY()
	{
		return this._spriteChar.GetLocalTopY();
	}

	public float GetLocalCenterY()
	{
		return this._spriteChar.GetLocalCenterY();
	}

	public void SetRendererSortingOrder(int sortOrder)
	{
		// Cinematic battle-cry characters keep their current sorting order.
		if (CineBattleCryEfxMgr.IsCineBattleCryChar(this))
		{
			return;
		}
		this._spriteChar.SetRendererSortingOrder(sortOrder);
	}

	public void ResetSkillPlayMotionFlag()
	{
		this.bSkill_PlayMotion_Flag = false;
	}

	public void SetRendererSortingOrderAndResetSkillPlayMotionFlag(int nSortOrder)
	{
		this.SetRendererSortingOrder(nSortOrder);
		this.bSkill_PlayMotion_Flag = false;
	}

	public int GetSpriteSortOrder()
	{
		return this._spriteChar.GetSortOrder();
	}

	private void ResetDamageCircles()
	{
		if (this._spriteChar != null)
		{
			this._spriteChar.ResetDamageCircles();
		}
	}

	public bool DamageHitTest(ref Vector3 pos, float radius)
	{
		// Hit tests report no hit when there is no sprite.
		return !(this._spriteChar == null) && this._spriteChar.DamageHitTest(ref pos, radius);
	}

	public bool DamageHitTest(ref Rect rt)
	{
		return !(this._spriteChar == null) && this._spriteChar.DamageHitTest(ref rt);
	}

	public bool DamageHitTest(ref Vector3 pos0, ref Vector3 pos1, float radius0, float radius1, ref Rect areaRectXY, float areaMinZ, float areaMaxZ)
	{
		return !(this._spriteChar == null) && this._spriteChar.DamageHitTest(ref pos0, ref pos1, radius0, radius1, ref areaRectXY, areaMinZ, areaMaxZ);
	}

	public void CheckReleaseObjectSkill()
	{
		// Searches every Char_Object in the scene on each call and disables those this character
		// created.
		Char_Object[] array = UnityEngine.Object.FindObjectsOfType<Char_Object>();
		Char_Object @char = null;
		for (int i = 0; i < array.Length; i++)
		{
			@char = array[i];
			if (@char.CreatorChar == this)
			{
				@char.SetInitDisable();
			}
		}
	}

	public void ForceKillAfterConditionCheck(int iConditionType, int iValue, int iOPKind)
	{
		// Compares the status at iConditionType with iValue using the operator kind, and forces
		// death on a match.
		bool flag = MonoSingleton<TriggerManager>.instance.Check_ValueCompare(this.Info.nStatus[iConditionType], (float)iValue, iOPKind);
		if (flag)
		{
			this.SetForceDead();
		}
	}
}
