/*
 * Picks and starts a character's active skill, runs the dash skill as a per-frame coroutine, and
 * applies HP and energy gains or losses from heal tables, ticks and passive regeneration.
 * Check_UseActiveSkill scans the usable-skill list and stores the chosen slot and skill in
 * iUseSkillSlot and iUseSkillIndex. The dash, cancel and finish paths reset both fields to -1.
 * Dash, tick heals and pause handling all skip frames while SkillManager reports a skill pause for
 * this character, so timed effects freeze during skill cut-ins. HP and energy go through
 * HP_Recovery, HP_Decrease and Energy_Recovery, which clamp values and raise trigger events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Returns true only if a skill was actually started this call. Candidates are taken in list
	/// order and the first one that passes every filter and SkillManager.Check_ActiveSkill wins.
	/// </summary>
	protected bool Check_UseActiveSkill()
	{
		if (!this.Check_Use_Skill_Able())
		{
			return false;
		}
		if (this.Check_CardSpawnMotion())
		{
			return false;
		}
		// Arena mode later suppresses the player skill-pause animation (flag6).
		bool flag = MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode(true);
		bool flag2 = this.IsPlayerTag();
		bool bDashSkill = false;
		bool flag3 = false;
		bool flag4 = false;
		for (int i = 0; i < this.UseSkillList.Count; i++)
		{
			Char.sUseSkillList ssUseSkillList = this.UseSkillList[i];
			bool flag5 = true;
			int iSkillIndex = ssUseSkillList.iSkillIndex;
			if (iSkillIndex >= 0)
			{
				// For player characters, only entries flagged bUseAutoPlay are tried unless auto
				// play is on; non-player characters try every entry.
				if (!flag2 || Info_InGame.isAutoPlayMode || ssUseSkillList.bUseAutoPlay)
				{
					// Gauge skills skip the cooldown test below (flag5 is false). They also give
					// way when another character currently owns the battle-cry turn.
					if (ssUseSkillList.bNeedSkillGauage)
					{
						flag5 = false;
						if (!this.IsSkillUseNeedGauge(MonoSingleton<Info_Manager>.instance.Skill.GetSkill_NeedUseGauge(iSkillIndex)))
						{
							continue;
						}
						if (MonoSingleton<SkillManager>.instance.currentBattleCryChar != null && MonoSingleton<SkillManager>.instance.currentBattleCryChar != this)
						{
							continue;
						}
					}
					// A no-control state aborts the whole scan, not just this entry.
					if (this.IsDontControlState())
					{
						return false;
					}
					int iSlotIndex = ssUseSkillList.iSlotIndex;
					if (this.SkillBaseData[iSlotIndex] == null)
					{
						continue;
					}
					Skill_Base skill_Base = this.SkillBaseData[iSlotIndex];
					// Triggered, non-active, aura-buff and guardian skills are never started from
					// here.
					if (skill_Base.Base_Info.iTriggerTable_Index != 0)
					{
						continue;
					}
					if (skill_Base.Base_Info.eUseType != Info_Skill.eSKILL_USE_TYPE.ACTIVE_SKILL)
					{
						continue;
					}
					if (skill_Base.Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)
					{
						continue;
					}
					if (skill_Base.Base_Info.eUseType == Info_Skill.eSKILL_USE_TYPE.GUARDIAN)
					{
						continue;
					}
					// Select skills pick their random target first; a resurrection skill is
					// dropped when no grave can be selected.
					if (skill_Base.Base_Info.iSelectSkill == 1)
					{
						if (skill_Base.Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION && !MonoSingleton<CharManager>.instance.RandomSelectGrave(this.IsPlayerTag()))
						{
							continue;
						}
						if (skill_Base.Base_Info.bAddCharSelectSkill)
						{
							MonoSingleton<CharManager>.instance.RandomSelectChar(this.IsPlayerTag());
						}
					}
					if (flag5 && skill_Base.IsCoolTimeDelay)
					{
						continue;
					}
					// While a raid pattern boss has normal skills stopped, only a pending pattern
					// skill counts as usable, and the slot fields are left as they were.
					if (this.isUseRaidPatternBoss && MonoSingleton<RaidManager>.instance.StopNormalSkill)
					{
						flag4 = this.isUsePatternSkill;
					}
					else
					{
						flag4 = MonoSingleton<SkillManager>.instance.Check_ActiveSkill(this, iSlotIndex, skill_Base.Base_Info.iPID, false, false);
					}
					// Moving toward a skill target aborts even after the skill was judged usable.
					if (this.IsMovelToSkillTarget)
					{
						return false;
					}
					if (flag4)
					{
						if (!this.isUseRaidPatternBoss || !MonoSingleton<RaidManager>.instance.StopNormalSkill)
						{
							this.iUseSkillSlot = iSlotIndex;
							this.iUseSkillIndex = skill_Base.Base_Info.iPID;
						}
						if (!ssUseSkillList.bUsePauseAnimation)
						{
							flag3 = true;
						}
						if (skill_Base.Base_Info.bDashSkill)
						{
							bDashSkill = true;
						}
						// A dash skill with no target is abandoned and the scan goes on to the
						// next entry, resetting both the chosen slot and the dash flag.
						if (bDashSkill && MonoSingleton<SkillManager>.instance.bIsEmptyTargetCharacter(this))
						{
							this.iUseSkillSlot = -1;
							this.iUseSkillIndex = -1;
							bDashSkill = false;
							continue;
						}
						break;
					}
				}
			}
		}
		if (flag4)
		{
			// Dash skills bypass the attack animation and state change; the skill object is
			// created directly and drives co_Dash.
			if (bDashSkill)
			{
				Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.iUseSkillIndex, false);
				this.IsSkillUseNeedGaugeCheck(skillData.iSkillNeedUseGauge);
				MonoSingleton<SkillManager>.instance.CreateSkill(this, this.iUseSkillSlot, this.iUseSkillIndex, false);
				this.Show_SkillPlayEffect();
				MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL, 1);
				return true;
			}
			if (this.iUseSkillIndex < 0)
			{
				return false;
			}
			Info_Skill.Master_Skill skillData2 = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.iUseSkillIndex, false);
			// Falls back to the generic attack animation when the skill has no motion or its
			// motion fails to play.
			if (skillData2.eMotionName == SpriteAniName.E_TYPE.Unknown)
			{
				this.Ani_PlayAttack();
			}
			else if (!this.Ani_Play(skillData2.eMotionName, true))
			{
				this.Ani_PlayAttack();
			}
			this.ChangeCharStateToAttack(Char.STATE_TYPE_SUB.Skill);
			this.Show_SkillPlayEffect();
			// Only the player's own characters, or objects created by a player character, get the
			// UI pause animation.
			bool flag6 = false;
			if (base.IsPlayerTag())
			{
				flag6 = true;
			}
			else if (base.IsObjectTag())
			{
				Char_Object component = this.cachingGO.GetComponent<Char_Object>();
				if (component != null && component.CreatorChar.IsPlayerTag())
				{
					flag6 = true;
				}
			}
			if (flag)
			{
				flag6 = false;
			}
			// Gauge is consumed here only for skills that use the pause animation, the only ones
			// that need gauge; the others cost none.
			if (!flag3)
			{
				this.IsSkillUseNeedGaugeCheck(skillData2.iSkillNeedUseGauge);
			}
			// Skills chosen from entries without the pause animation never trigger the UI pause.
			if (flag3)
			{
				flag6 = false;
			}
			if (flag6)
			{
				MonoSingleton<UI_InGameUI_Manager>.instance.DoSkillPauseAnimation(this);
			}
			this.Set_SkillUseMotion_Flag(true);
			MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL, 1);
			// Clears the pending pattern-skill request so it fires only once.
			if (this.isUseRaidPatternBoss && MonoSingleton<RaidManager>.instance.StopNormalSkill)
			{
				this.isUsePatternSkill = false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Handle of the running dash so CancelDashState can stop it; Dash overwrites it without
	/// stopping an earlier one.
	/// </summary>
	private Coroutine runningDashCoroutine;

	public Coroutine Dash(Skill_Base skillBase)
	{
		this.runningDashCoroutine = this.StartCoroutine(this.co_Dash(skillBase));
		return this.runningDashCoroutine;
	}

	/// <summary>
	/// Moves the caster toward the first skill target each unpaused frame. Characters it passes
	/// through take contact damage once each and get knocked aside. On arrival it deals the full
	/// skill damage and may buff the target, then both bounce apart on bezier paths.
	/// </summary>
	protected IEnumerator co_Dash(Skill_Base skillBase)
	{
		this.isUsingDashSkill = true;
		Info_Skill.Master_Skill base_Info = skillBase.Base_Info;
		// No target ends the dash at once and restores a waiting, attack-enabled state.
		if (skillBase.TargetChar[0] == null)
		{
			this.iUseSkillSlot = -1;
			this.iUseSkillIndex = -1;
			this.isUsingDashSkill = false;
			this.Set_SkillUseMotion_Flag(false);
			this.ChangeCharStateToWait();
			this.bAttackEnable = true;
			yield break;
		}
		this.Target = skillBase.TargetChar[0];
		if (this.Target == null)
		{
			Debug.Log("Error...Not Targeting.");
			this.iUseSkillSlot = -1;
			this.iUseSkillIndex = -1;
			this.isUsingDashSkill = false;
			this.Set_SkillUseMotion_Flag(false);
			this.ChangeCharStateToWait();
			this.bAttackEnable = true;
			yield break;
		}
		// Bystanders are the live characters on the target's side, minus the target, each paired
		// with a did-hit flag at the same index.
		List<Char> listOtherCharacterGroup = new List<Char>();
		MonoSingleton<CharManager>.instance.FillLiveCharList(listOtherCharacterGroup, this.Target.IsMonsterTag());
		if (listOtherCharacterGroup.Contains(this.Target))
		{
			listOtherCharacterGroup.Remove(this.Target);
		}
		List<bool> listAttackedDamage = new List<bool>();
		for (int i = 0; i < listOtherCharacterGroup.Count; i++)
		{
			listAttackedDamage.Add(false);
		}
		Transform trThis = base.cachingTR;
		// Start point is kept so the caster's recoil can be aimed back along the dash line.
		this.vStartDashPos = trThis.position;
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				continue;
			}
			if (this.Target == null)
			{
				this.iUseSkillSlot = -1;
				this.iUseSkillIndex = -1;
				this.isUsingDashSkill = false;
				Debug.Log("Error...Char.Dash() Not Target");
				break;
			}
			// Reads the target's position every frame, so the dash follows a moving target.
			this.Set_MoveNextPos(this.Target.cachingTR);
			SphereCollider targetCollider = this.Target.GetComponent<SphereCollider>();
			SphereCollider myCollider = base.GetComponent<SphereCollider>();
			// Either character lacking a SphereCollider stops the dash without dealing damage or
			// resetting the skill slot fields.
			if (null == targetCollider || null == myCollider)
			{
				break;
			}
			Vector3 posThis = trThis.position;
			float fdist = Vector3.Distance(this.MoveNextPos, posThis);
			float fCollisionCharacterSize = targetCollider.radius + myCollider.radius;
			// Keeps moving until within the two collider radii plus 80 units. For example, radii
			// 30 and 40 give an arrival distance of 150.
			if (fdist >= fCollisionCharacterSize + 80f)
			{
				Vector3 normal = Vector3.Normalize(this.MoveNextPos - posThis);
				this.vDirection = normal;
				// Speed is in units per second; MoveTowards never overshoots the target point.
				float fmovespeed = base_Info.fDashSpeed * TimeUtil.deltaTime;
				trThis.position = Vector3.MoveTowards(posThis, this.MoveNextPos, fmovespeed);
				for (int j = 0; j < listOtherCharacterGroup.Count; j++)
				{
					if (j >= listOtherCharacterGroup.Count)
					{
						break;
					}
					if (j >= listAttackedDamage.Count)
					{
						break;
					}
					// Each bystander is hit at most once per dash because its flag is set after
					// the first contact.
					if (!listAttackedDamage[j])
					{
						if (null != listOtherCharacterGroup[j])
						{
							Char otherCharacter = listOtherCharacterGroup[j];
							float fDistanceOtherCharacter = Vector3.Distance(otherCharacter.cachingTR.position, base.cachingTR.position);
							float fCollisionOtherCharacterSize = otherCharacter.colliderRadius + myCollider.radius;
							if (fDistanceOtherCharacter < fCollisionOtherCharacterSize)
							{
								// Damage is passed as a negative value, the sign convention
								// SetDamage and HP_Decrease use for loss.
								float iDamage = -1f * base_Info.sDamage.nValPlus;
								otherCharacter.SetDamage(skillBase.Base_Info.iPID, Info_Skill.eDAMAGE_STYLE.PHYSIC, iDamage, true, this, this.eDamageColor, true, true, null);
								listAttackedDamage[j] = true;
								// Surviving bystanders are knocked along the dash's horizontal
								// direction unless a bezier is already moving them.
								if (otherCharacter.IsAliveHP())
								{
									if (otherCharacter.GetBoundCustomBezier() == null)
									{
										CustomBezier dashBezier = otherCharacter.AddBoundCustomBezier();
										dashBezier.InitCustomBezier(new delegateBezierEnd(this.deleEndCustomBezier), otherCharacter, this.vDirection.x);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				Char targetChar = this.Target;
				if (null != targetChar)
				{
					// Skill levels from playerInfo are shifted by one before the attack
					// calculation.
					int iskillLevel = this.Info.playerInfo.GetSkillLevel(skillBase.nSkillNum) + 1;
					float nvalue = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(skillBase.nSkillNum, this, iskillLevel);
					targetChar.SetDamage(base_Info.iPID, Info_Skill.eDAMAGE_STYLE.PHYSIC, -nvalue, true, this, this.eDamageColor, true, true, null);
					// A skill with a buff table also buffs the target and forces it back to idle.
					if (skillBase.Base_Info.iBuffTable_Index > 0)
					{
						targetChar.SetBuff(1, 1, this, skillBase.Buff_Info, skillBase.Base_Info.iPID, skillBase);
						targetChar.Ani_PlayIdle();
						targetChar.Set_SkillUseMotion_Flag(false);
					}
				}
				this.Set_SkillUseMotion_Flag(false);
				this.ChangeCharStateToIdle();
				this.iUseSkillSlot = -1;
				this.iUseSkillIndex = -1;
				this.isUsingDashSkill = false;
				if (targetChar != null)
				{
					if (targetChar.IsAliveHP())
					{
						if (this.GetBoundCustomBezier() == null)
						{
							CustomBezier castMyBezier = this.AddBoundCustomBezier();
							// Caster recoils 70 units opposite the dash direction, over 15 steps,
							// only if the target survived the hit.
							Vector3 dir = Vector3.Normalize(this.MoveNextPos - this.vStartDashPos) * -1f;
							Vector3 targetPos = castMyBezier.cachingTR.localPosition + dir * 70f;
							castMyBezier.InitCustomBezier(new delegateBezierEnd(this.deleEndCustomBezier), this, targetPos, 15, Char.c_fColDist);
						}
						if (targetChar.GetBoundCustomBezier() == null)
						{
							CustomBezier dashBezier = targetChar.AddBoundCustomBezier();
							dashBezier.InitCustomBezier(new delegateBezierEnd(this.deleEndCustomBezier), targetChar, this.vDirection.x);
						}
					}
				}
				break;
			}
		}
		// Clearing the list entries drops the references this coroutine held to other characters.
		this.isUsingDashSkill = false;
		for (int k = 0; k < listOtherCharacterGroup.Count; k++)
		{
			listOtherCharacterGroup[k] = null;
		}
		yield break;
	}

	/// <summary>
	/// Beziers live on the sprite's Y-control child object, so at most one is looked up per
	/// character there.
	/// </summary>
	public CustomBezier GetBoundCustomBezier()
	{
		return this._spriteChar.goCtrlPosY.GetComponent<CustomBezier>();
	}

	public CustomBezier AddBoundCustomBezier()
	{
		return this._spriteChar.goCtrlPosY.AddComponent<CustomBezier>();
	}

	/// <summary>
	/// Stops the stored dash coroutine and applies the same reset as a targetless dash.
	/// </summary>
	public void CancelDashState()
	{
		if (this.runningDashCoroutine != null)
		{
			base.StopCoroutine(this.runningDashCoroutine);
			this.runningDashCoroutine = null;
		}
		this.iUseSkillSlot = -1;
		this.iUseSkillIndex = -1;
		this.isUsingDashSkill = false;
		this.Set_SkillUseMotion_Flag(false);
		this.ChangeCharStateToWait();
		this.bAttackEnable = true;
	}

	/// <summary>
	/// Destroying the component lets GetBoundCustomBezier return null again, so a later hit can
	/// attach a new knockback.
	/// </summary>
	private void deleEndCustomBezier(CustomBezier bezier, Char targetChar)
	{
		UnityEngine.Object.Destroy(bezier);
	}

	/// <summary>
	/// Uniform Catmull-Rom interpolation between p1 and p2, with p0 and p3 as neighbours. At t = 0
	/// the weights are 0, 1, 0, 0, giving p1; at t = 1 they are 0, 0, 1, 0, giving p2.
	/// </summary>
	private Vector3 Catmull_Rom_Splines(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		Vector3 result = default(Vector3);
		float num = (-t + 2f) * t - 1f;
		num *= t;
		num *= 0.5f;
		float num2 = (3f * t - 5f) * t * t + 2f;
		num2 *= 0.5f;
		float num3 = (-3f * t + 4f) * t + 1f;
		num3 *= t;
		num3 *= 0.5f;
		float num4 = (t - 1f) * t * t;
		num4 *= 0.5f;
		result.x = p0.x * num + p1.x * num2 + p2.x * num3 + p3.x * num4;
		result.y = p0.y * num + p1.y * num2 + p2.y * num3 + p3.y * num4;
		result.z = p0.z * num + p1.z * num2 + p2.z * num3 + p3.z * num4;
		return result;
	}

	/// <summary>
	/// Clearing the flag also returns the character to idle, except during a battle cry or while it
	/// is moving to a skill target.
	/// </summary>
	public void Set_SkillUseMotion_Flag(bool bValue)
	{
		this.isSkillMotining = bValue;
		if (!bValue && this.StateString != Char.STATE_TYPE.BattleCry && !this.IsMovelToSkillTarget)
		{
			this.ChangeCharStateToIdle();
		}
	}

	public void SetSummonAnimation_AccountSkill(int skillIndex)
	{
		this.SetRendererSortingOrder(7);
		this.Set_SkillUseMotion_Flag(false);
		this.Ani_PlayCardSpawnAndChangeStateToCasting();
	}

	/// <summary>
	/// With a positive end-motion length the motion flag clears after that delay, otherwise at
	/// once.
	/// </summary>
	public void Skill_ChargeEndAnimation()
	{
		float num = this.Ani_PlayLinkedMotionEnd();
		if (num > 0f)
		{
			base.StartCoroutine(this.Co_SkillChargeEndAnimation(num));
		}
		else
		{
			this.isSkillMotining = false;
		}
	}

	/// <summary>
	/// Time does not count down while a skill button pause is active, so the delay is measured in
	/// unpaused time only.
	/// </summary>
	private IEnumerator Co_SkillChargeEndAnimation(float fTime)
	{
		float delayTime = fTime;
		for (;;)
		{
			yield return new WaitForFixedUpdate();
			if (MonoSingleton<SkillManager>.instance.bBtnSkill)
			{
				continue;
			}
			delayTime -= UnityEngine.Time.deltaTime;
			if (delayTime <= 0f)
			{
				break;
			}
		}
		this.isSkillMotining = false;
		yield break;
	}

	/// <summary>
	/// Battle cry uses fixed slot 5 and the character's battle-cry skill, and does nothing once the
	/// summoner is dead.
	/// </summary>
	public void Skill_PauseAnimationBattleCry()
	{
		if (this.CheckSummonerDead())
		{
			return;
		}
		this.iUseSkillIndex = this.Info.Skill_BattleCrySlot;
		this.iUseSkillSlot = 5;
		this.Skill_PauseAnimation();
	}

	/// <summary>
	/// Ends any running skill action, freezes other skills and characters, raises this character to
	/// sorting layer 7, and sets how long the skill motion holds the pause.
	/// </summary>
	public void Skill_PauseAnimation()
	{
		if (this.mSkillActionPlay != null)
		{
			this.mSkillActionPlay.ExceptionSkillActionPlayEnd();
			this.mSkillActionPlay = null;
		}
		// A character still in a skill motion lets its skill weapons decide whether the maintained
		// skill survives the pause.
		if (this.isSkillMotining)
		{
			using (List<Weapon>.Enumerator enumerator = this.listUseSkillWeapon.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Weapon weapon = enumerator.Current;
					if (!(weapon == null))
					{
						weapon.CheckCharMaintainSkill();
					}
				}
			}
		}
		MonoSingleton<SkillManager>.instance.bBtnSkill = true;
		int newLayer = 7;
		this.bSkill_PlayMotion_Flag = true;
		if (!base.IsObjectTag())
		{
			this.SetRendererSortingOrder(newLayer);
		}
		else
		{
			Debug.Log(string.Empty);
		}
		float num = this._spriteChar.Ani_GetSkillFadeOutEndTime(false);
		MonoSingleton<SkillManager>.instance.SetPauseSkillTime(num);
		MonoSingleton<SkillObjectPauseManager>.instance.PauseAllSkill(base.GetHashCode());
		MonoSingleton<CharManager>.instance.AddSkillMotionPlayer(this, this.iUseSkillIndex, true, true);
		if (MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
		{
			SpriteAniName.E_TYPE battleCryAniName = this.GetBattleCryAniName();
			this.fReleaseSkillMotionTime = this._spriteChar.Ani_GetClipTotalTimeSecond(battleCryAniName) + this.GetBattleCryMotionDelay();
			// A zero battle-cry length falls back to the current clip length, and a negative one
			// to 0.2 seconds.
			if (this.fReleaseSkillMotionTime == 0f)
			{
				this.fReleaseSkillMotionTime = this._spriteChar.Ani_GetClipTotalTimeSecond();
			}
			else if (this.fReleaseSkillMotionTime < 0f)
			{
				this.fReleaseSkillMotionTime = 0.2f;
			}
			bool flag = battleCryAniName == SpriteAniName.E_TYPE.BattleCryCine;
			SpriteDataPackMgr.PlayCineBattleCryEfx(this, flag);
		}
		else
		{
			this.fReleaseSkillMotionTime = num;
			if (this.fReleaseSkillMotionTime <= 0f)
			{
				this.fReleaseSkillMotionTime = this._spriteChar.Ani_GetClipTotalTimeSecond();
			}
		}
		GameObject cachingGO = base.cachingGO;
		MonoSingleton<CharManager>.instance.StartOtherUserPause(this);
		// Reads SkillBaseData at iUseSkillSlot, so the slot must already be set, as
		// Skill_PauseAnimationBattleCry does.
		MonoSingleton<CharManager>.instance.SetSortOrderByTargetCharacter(this, this.iUseSkillIndex, this.SkillBaseData[this.iUseSkillSlot], newLayer);
		MonoSingleton<SkillObjectPauseManager>.instance.AddSkillUsePlayer(cachingGO, this.iUseSkillIndex);
	}

	/// <summary>
	/// Only moves a battle cry to its End sub-state, once.
	/// </summary>
	public void SkillComplete()
	{
		if (this.StateString == Char.STATE_TYPE.BattleCry && this.StateSubType != Char.STATE_TYPE_SUB.End)
		{
			this.ChangeCharStateToBattleCry(Char.STATE_TYPE_SUB.End);
		}
	}

	public GameObject GetSkillObject()
	{
		return this.Skill_Object;
	}

	/// <summary>
	/// Totals an HP amount and an energy amount from the heal table, then applies each as a heal, a
	/// damage or a timed series. HP scales from current or max HP. For example, nValPlus 100 and
	/// fValPer 0.1 on 2000 max HP gives 300 before the level bonuses.
	/// </summary>
	public void Set_HP_Recovery_Table(Char castChar, int iSkillLevel, int iTableIndex, int skillPID = 0)
	{
		int level = this.Info.playerInfo.GetLevel();
		Info_Skill.cSkill_Heal skillHeal = MonoSingleton<Info_Manager>.instance.Skill.GetSkillHeal(iTableIndex);
		float num;
		if (skillHeal.useCurrentHP == 1)
		{
			num = this.GetHP();
		}
		else
		{
			num = this.MaxHP;
		}
		float num2 = skillHeal.sHPRecovery.nValPlus + skillHeal.sHPRecovery.fValPer * num;
		float num3 = skillHeal.sEnergyRecovery.nValPlus + skillHeal.sEnergyRecovery.fValPer * this.MaxMP;
		num2 += skillHeal.sHPAddSkillLevel.nValPlus * (float)iSkillLevel + num * (skillHeal.sHPAddSkillLevel.fValPer * (float)iSkillLevel);
		num2 += skillHeal.sHPAddCharLevel.nValPlus * (float)level + num * (skillHeal.sHPAddCharLevel.fValPer * (float)level);
		num3 += skillHeal.sEnergyAddSkillLevel.nValPlus * (float)iSkillLevel + this.MaxMP * (skillHeal.sEnergyAddSkillLevel.fValPer * (float)iSkillLevel);
		num3 += skillHeal.sEnergyAddCharLevel.nValPlus * (float)level + this.MaxMP * (skillHeal.sEnergyAddCharLevel.fValPer * (float)level);
		float num4 = skillHeal.fPhysicAttackRate * castChar.GetAttack();
		float num5 = skillHeal.fMagicAttackRate * castChar.Get_MagicAttack();
		// Spell calc types 1, 2 and 3 add a share of this character's attack, magic attack or max
		// HP. The share grows by the strengthen value per skill level.
		if (skillHeal.iSpellSkill_CalcType >= 1)
		{
			float num6 = 0f;
			float num7 = skillHeal.fSpellSkill_StrengthenMultiplyValue * (float)iSkillLevel + skillHeal.fSpellSkill_CalcValueRate;
			if (skillHeal.iSpellSkill_CalcType == 1)
			{
				num6 = this.GetAttack();
			}
			else if (skillHeal.iSpellSkill_CalcType == 2)
			{
				num6 = this.Get_MagicAttack();
			}
			else if (skillHeal.iSpellSkill_CalcType == 3)
			{
				num6 = this.MaxHP;
			}
			num2 += num6 * num7;
		}
		// Positive HP is boosted by the caster's attack values and status slot 17, then becomes
		// damage instead when iHP_Decrease is set.
		if (num2 > 0f)
		{
			num2 = UtilStatus.HealIncrease(num2, num4, num5, castChar.Info.nStatus[17]);
			if (skillHeal.iHP_Decrease == 0)
			{
				// A heal count above 1 queues that many equal ticks, each the full amount, rather
				// than splitting the total.
				if (skillHeal.iHealCount > 1)
				{
					for (int i = 0; i < skillHeal.iHealCount; i++)
					{
						Char.sHealRecoveryRepeatInfo item = default(Char.sHealRecoveryRepeatInfo);
						item.iValue = num2;
						item.fDelayTime = skillHeal.fHealTickTime;
						this.HPHealInfoList.Add(item);
					}
					if (!this.IsDead())
					{
						base.StartCoroutine(this.HP_TickTime_Recovery(skillPID));
					}
				}
				else
				{
					Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
					if (skillData.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
					{
						// Account skills with useSpellTableValue heal a percentage of max HP given
						// by the caster's spell enhance value, truncated to an integer.
						if (skillHeal.useSpellTableValue == 1)
						{
							float spellEnhanceValue = castChar.GetSpellEnhanceValue(skillPID);
							float d = this.MaxHP * (spellEnhanceValue * 0.01f);
							this.HP_Recovery((int)d, skillPID);
						}
						else
						{
							this.HP_Recovery(num2, skillPID);
						}
					}
					else
					{
						this.HP_Recovery(num2, skillPID);
					}
				}
			}
			else
			{
				this.HP_Decrease(skillPID, -num2, false, false, false, 0f, null);
			}
		}
		else if (num2 < 0f)
		{
			// A negative total is passed straight through as damage.
			this.HP_Decrease(skillPID, num2, false, false, false, 0f, null);
		}
		if (num3 > 0f)
		{
			// Caster attack bonuses are added to energy only when the energy total is positive.
			num3 += num4 + num5;
			if (skillHeal.iEnergy_Decrease == 0)
			{
				if (skillHeal.iHealCount > 1)
				{
					for (int j = 0; j < skillHeal.iHealCount; j++)
					{
						Char.sHealRecoveryRepeatInfo item2 = default(Char.sHealRecoveryRepeatInfo);
						item2.iValue = num3;
						item2.fDelayTime = skillHeal.fHealTickTime;
						this.EnergyHealInfoList.Add(item2);
					}
					base.StartCoroutine(this.Energy_TickTime_Recovery());
				}
				else
				{
					this.Energy_Recovery(num3, true);
				}
			}
			else
			{
				this.Energy_Decrease(num3);
			}
		}
		else if (num3 < 0f)
		{
			this.Energy_Decrease(-num3);
		}
	}

	/// <summary>
	/// The delay starts at 0, so the first queued tick applies on the first unpaused frame and each
	/// later one waits the previous entry's delay. The catch ends the loop if the list was emptied
	/// during the wait.
	/// </summary>
	private IEnumerator HP_TickTime_Recovery(int skillPID)
	{
		float fDelayTime = 0f;
		while (this.HPHealInfoList.Count > 0)
		{
			yield return new WaitForEndOfFrame();
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				continue;
			}
			fDelayTime -= UnityEngine.Time.deltaTime;
			if (fDelayTime <= 0f)
			{
				try
				{
					this.HP_Recovery((float)this.HPHealInfoList[0].iValue, skillPID);
					fDelayTime = this.HPHealInfoList[0].fDelayTime;
					this.HPHealInfoList.RemoveAt(0);
				}
				catch
				{
					break;
				}
			}
		}
		yield return null;
		yield break;
	}

	/// <summary>
	/// Buff 39 turns a heal into a loss and buff 40 halves it. The gain is clamped to max HP. For
	/// example, 900 of 1000 HP healed by 300 sets 1000 and reports 100.
	/// </summary>
	public void HP_Recovery(float fHP, int skillPID = 0)
	{
		if (this.IsDead())
		{
			return;
		}
		if (this.bBuffType[39])
		{
			if (fHP > 0f)
			{
				fHP = -fHP;
			}
		}
		if (this.bBuffType[40])
		{
			fHP *= 0.5f;
		}
		float num = this.GetHP() + fHP;
		float num2 = fHP;
		if (this.MaxHP < num)
		{
			num2 = this.MaxHP - this.GetHP();
			this.SetHP(this.MaxHP);
		}
		else
		{
			num2 = fHP;
			float hp = this.GetHP() + num2;
			this.SetHP(hp);
		}
		// Heal text and effect appear only for a net gain. The effect is skipped when the skill is
		// the character's base skill or no skill is given.
		if (num2 > 0f)
		{
			if (this._spriteChar != null)
			{
				this._spriteChar.HUD_SetHealText(Mathf.RoundToInt(num2));
			}
			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
			if (skillData.iHealingTable_Index > 0)
			{
				if (skillPID != 0 && skillPID != this.GetMasterCharInfo().BaseSkillPID)
				{
					this.Show_HealingEffect();
				}
				else
				{
					Debug.Log("회복 이펙트 표시 안함.");
				}
			}
		}
		this.HUD_ApplyHP();
		MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 0, 1, new object[0]);
	}

	/// <summary>
	/// Grants regeneration in batches once the configured interval has built up. For example,
	/// MP_RECOVERY 30, coefficient 1 and interval 2 seconds give 30 × 1 / 60 × 2 = 1 energy. Time
	/// beyond the interval is discarded when the accumulator resets.
	/// </summary>
	public void AutoTimeRecovery()
	{
		this.recoveryAccumTime += Time.deltaTime;
		float time = Info_Def.VAL.recoveryCoef.time;
		if (this.recoveryAccumTime >= time)
		{
			float num = this.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.MP_RECOVERY);
			float fEnergy = num * Info_Def.VAL.recoveryCoef.MP / 60f * time;
			this.Energy_Recovery(fEnergy, false);
			float num2 = this.Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE.HP_RECOVERY);
			fEnergy = num2 * Info_Def.VAL.recoveryCoef.HP / 60f * time;
			this.HP_Recovery(fEnergy, 0);
			this.recoveryAccumTime = 0f;
		}
	}

	/// <summary>
	/// Passing minus the current HP brings it exactly to zero through the normal damage path.
	/// </summary>
	public void HP_Dead(int skillPID = 0)
	{
		this.HP_Decrease(skillPID, -this.GetHP(), false, false, false, 0f, null);
		this.SetDamageReaction(false, true, false);
	}

	/// <summary>
	/// iHP is negative for damage. Inactive characters, those outside the main loop, those with
	/// buff 7, a shield absorb and the stage's ending slow all cancel the hit before any change.
	/// </summary>
	public void HP_Decrease(int skillPID, float iHP, bool bCritical, bool bAddDamage = false, bool bDelDamage = false, float delDamage = 0, Char castChar = null)
	{
		if (!this.cachingGO.activeSelf)
		{
			return;
		}
		if (!this.bMainLoopIn)
		{
			return;
		}
		if (this.bBuffType[7])
		{
			return;
		}
		bool bCancelFullShield = true;
		// A PID with a nonzero remainder by MAX_BUFF keeps a full shield from being cancelled.
		int skillCustomID = skillPID % Char.MAX_BUFF;
		if (skillCustomID != 0)
		{
			bCancelFullShield = false;
		}
		if (this.CheckShield(bCancelFullShield, skillPID, true, 0f))
		{
			return;
		}
		if (MonoSingleton<StageManager>.instance.isEndingSlow)
		{
			return;
		}
		int arrayIndex = 3;
		bool flag = false;
		// Raid pattern type 5 scales damage from a caster when the pattern's debuff check passes.
		if (castChar != null && isUseRaidPatternBoss && MonoSingleton<RaidManager>.instance.mainPattern.damagePatternType == 5 && MonoSingleton<RaidManager>.instance.mainPattern.IsHaveDebuffPattern(ref bBuffType))
		{
			float damagePatternMultiply = MonoSingleton<RaidManager>.instance.mainPattern.damagePatternMultiply;
			iHP *= damagePatternMultiply;
		}
		if (!this.isAkaUndeadBoss && !flag)
		{
			if (this.GetHP() + iHP > 0f)
			{
				if (!bDelDamage)
				{
					// A negative delDamage offsets the hit. For example, iHP -100 with delDamage
					// -30 applies -70.
					if (delDamage < 0f)
					{
						float num = iHP - delDamage;
						this.Info.nStatus[arrayIndex] += num;
					}
					else
					{
						this.Info.nStatus[arrayIndex] += iHP;
					}
				}
			}
			else
			{
				this.Info.nStatus[arrayIndex] = 0f;
			}
		}
		int num2 = Mathf.RoundToInt(iHP);
		if (this._spriteChar != null)
		{
			this.HUD_ApplyHP();
			if (!bAddDamage && bDelDamage)
			{
				this._spriteChar.HUD_DelDamage(num2);
			}
			else if (bAddDamage)
			{
				this._spriteChar.HUD_AddDamage(num2);
			}
			else if (!bDelDamage)
			{
				this._spriteChar.HUD_SetDamage(iHP, bCritical);
			}
		}
		if (castChar != null)
		{
			this.onRecvDamage(num2, castChar);
		}
		// Survivors fire two trigger events; a lethal hit removes the character's trigger objects
		// once and starts the abnormal death reaction.
		if (this.IsAliveHP())
		{
			int iObj = 0;
			int iParam = 0;
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, iObj, 2, new object[0]);
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, iParam, 0, new object[0]);
		}
		else
		{
			if (!this.IsDead())
			{
				MonoSingleton<TriggerManager>.instance.Delete_CharObject(this);
			}
			this.SetDamageReactionAbnormalDead();
		}
	}

	private void Show_HealingEffect()
	{
		this.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Healing);
	}

	/// <summary>
	/// Same queue and timing rules as HP_TickTime_Recovery, applied to energy ticks.
	/// </summary>
	private IEnumerator Energy_TickTime_Recovery()
	{
		float fDelayTime = 0f;
		while (this.EnergyHealInfoList.Count > 0)
		{
			yield return new WaitForEndOfFrame();
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(this))
			{
				continue;
			}
			fDelayTime -= UnityEngine.Time.deltaTime;
			if (fDelayTime <= 0f)
			{
				try
				{
					this.Energy_Recovery((float)this.EnergyHealInfoList[0].iValue, true);
					fDelayTime = this.EnergyHealInfoList[0].fDelayTime;
					this.EnergyHealInfoList.RemoveAt(0);
				}
				catch
				{
					break;
				}
			}
		}
		yield return null;
		yield break;
	}

	public void Energy_RecoveryAsMax()
	{
		this.Energy_Recovery(this.MaxMP, true);
	}

	/// <summary>
	/// The stage mode adjusts the amount first. Status slot 20 is clamped to MaxMP, and reaching
	/// the maximum releases the skill state.
	/// </summary>
	public void Energy_Recovery(float iEnergy, bool bShowText = true)
	{
		iEnergy = MonoSingleton<StageManager>.instance.InGame_Adjust_AddMP_ByStageMode(iEnergy, this.IsMonsterTag());
		int idx = 20;
		float num = this.Info.nStatus[idx] + iEnergy;
		if (this.MaxMP <= num)
		{
			this.Info.nStatus[idx] = this.MaxMP;
		}
		else
		{
			this.Info.nStatus[idx] = this.Info.nStatus[idx] + iEnergy;
		}
		if (iEnergy > 0f)
		{
			if (bShowText)
			{
				this.SetVariationMpText(Mathf.RoundToInt(iEnergy));
			}
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, 4, 1, 1, new object[0]);
		}
		if (this.Info.nStatus[idx] >= this.MaxMP)
		{
			this.ReleaseSkillState();
		}
	}
}
