/*
 * Drives a battle character's state machine and its setup. ChangeCharState filters each requested
 * state through guards for death, battle-cry and other blocks, then stores it in StateString and
 * StateSubType. co_MainLoop repeatedly starts the coroutine whose method name matches StateString,
 * so each state is a coroutine that runs once and usually requests the next state. Debuff in turn
 * starts the coroutine named after the sub-type. Update and FixedUpdate run per-frame movement,
 * depth, timers, energy and death handling beside that loop. OnCreateChar and SetAsMySummener
 * reset and initialise a pooled character before it fights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>
	/// Sets the state only when no guard returns early, so callers cannot tell whether the change
	/// happened. The checks run in order. A missing sprite or a current Dead state blocks
	/// everything. A dead or dying character has any request other than Dead or Damage turned into
	/// Dead. Battle-cry animation blocks Wait, Move and Attack. Skill attacks still pass the sprite
	/// battle-cry check that stops Move, FindTarget and plain Attack.
	/// </summary>
	private void ChangeCharState(STATE_TYPE eType, STATE_TYPE_SUB eSubType = STATE_TYPE_SUB.None)
	{
		if (_spriteChar == null)
		{
			return;
		}
		if (StateString == STATE_TYPE.Dead)
		{
			return;
		}
		if ((bDead || IsDeadAnimating) && eType != STATE_TYPE.Dead && eType != STATE_TYPE.Damage)
		{
			eType = STATE_TYPE.Dead;
		}
		if (eType == STATE_TYPE.Wait || eType == STATE_TYPE.Move || eType == STATE_TYPE.Attack)
		{
			if (StageManager.instance.IsBattleCryAnimationing)
			{
				return;
			}
		}
		if (eType == STATE_TYPE.Move || eType == STATE_TYPE.FindTarget || (eType == STATE_TYPE.Attack && eSubType != STATE_TYPE_SUB.Skill))
		{
			if (_spriteChar.Ani_IsPlayingSortOfBattleCry())
			{
				return;
			}
		}
		switch (eType)
		{
		case STATE_TYPE.Idle:
			// Victory states are not dropped back to Idle. An active buff flag at MAX_BUFF also
			// keeps the character in Debuff.
			if (StateString == STATE_TYPE.Victoy || StateString == STATE_TYPE.Victoy_Idle)
			{
				return;
			}
			if (StateString == STATE_TYPE.Debuff && bBuffType[MAX_BUFF])
			{
				return;
			}
			break;
		case STATE_TYPE.Move:
			if (Check_Stop_State(false))
			{
				return;
			}
			break;
		case STATE_TYPE.FindTarget:
			if (!bAttackEnable)
			{
				return;
			}
			break;
		case STATE_TYPE.BattleCry:
			// Start turns on the battle-cry focus and flag. If there is no battle-cry skill, the
			// stage manager is told the battle cry is already done and the state is left
			// unchanged.
			if (eSubType == STATE_TYPE_SUB.Start)
			{
				if (StateString == STATE_TYPE.BattleCry)
				{
					return;
				}
				if (Info.BattleCrySkillMaster == null)
				{
					StageManager.instance.NotifySummonTrainingCharBattleCryDone(IsPlayerTag());
					return;
				}
				Show_BattleCryFocusEffect();
				bUseBattleCryAnimation = true;
			}
			else if (eSubType == STATE_TYPE_SUB.End)
			{
				bUseBattleCryAnimation = false;
				HUD_SetShow(true);
			}
			break;
		case STATE_TYPE.Attack:
		{
			// A skill attack in the GAME scene while the attack delay is still running goes to
			// Idle instead. Outside that scene a skill attack skips every other check here.
			if (eSubType == STATE_TYPE_SUB.Skill)
			{
				if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) && !bAttackEnable)
				{
					ChangeCharStateToIdle();
					return;
				}
				break;
			}
			if (isSummonerSpawning)
			{
				return;
			}
			// A character with no Attack clip cannot attack, so it is sent to Move.
			if (!_spriteChar.Ani_IsValidClip(SpriteAniName.E_TYPE.Attack))
			{
				ChangeCharStateToMove();
				return;
			}
			if (!bAttackEnable)
			{
				return;
			}
			if (Target != null)
			{
				// Faces the target along X only, because Calc_DirectionX zeroes Y and Z.
				Vector3 value = Calc_DirectionX(Target.transform.position, cachingTR.position);
				Set_Direction(ref value);
				break;
			}
			break;
		}
		case STATE_TYPE.Debuff:
			switch (eSubType)
			{
			// LightShell stops the animation and registers the object as an exception target with
			// CharManager. LightShell() clears bExceptionTargetting when the buff ends.
			case STATE_TYPE_SUB.LightShell:
				Ani_Stop();
				bExceptionTargetting = true;
				MonoSingleton<CharManager>.instance.SetExceptionTarget(cachingGO);
				break;
			case STATE_TYPE_SUB.KnockBack:
				if (bBuffType[MAX_BUFF])
				{
					return;
				}
				bSkillUseMotion = false;
				break;
			}
			break;
		}
		StateString = eType;
		StateSubType = eSubType;
	}

	/// <summary>
	/// Runs until the game ends. On each pass it starts the coroutine named after the current state
	/// (for example "Idle" or "FindTarget") and waits for it, then pauses c_fColDist seconds.
	/// BattleCry never gets a coroutine here. Clearing bMainLoopIn on exit lets Update start the
	/// loop again.
	/// </summary>
	protected IEnumerator co_MainLoop()
	{
		for (;;)
		{
			if (StageManager.instance.isGameEnd)
			{
				break;
			}
			if (SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				yield return new WaitForEndOfFrame();
			}
			else
			{
				// A character that is not marked dead but has no HP left goes through the
				// abnormal-death reaction before its state runs.
				if (!IsDead() && !IsAliveHP())
				{
					SetDamageReactionAbnormalDead();
					yield return null;
				}
				if (StateString != STATE_TYPE.BattleCry)
				{
					yield return StartCoroutine(StateString.ToString());
				}
				yield return new WaitForSeconds(c_fColDist);
			}
		}
		bMainLoopIn = false;
	}

	/// <summary>
	/// Moves every frame until initPosition sets bMoveMapStartPos.
	/// </summary>
	private IEnumerator co_MoveToStartPos()
	{
		while (!bMoveMapStartPos)
		{
			CharMove();
			yield return null;
		}
	}

	private void Update()
	{
		// Nothing runs while the battle is waiting.
		if (MonoSingleton<StageManager>.instance.isBattleWait)
		{
			return;
		}
		// When both dead flags are set, the last attacker gets its kill recovery once and the
		// reference is cleared so it is not paid again. The dying flag is then cleared and the
		// object goes through Dead_CharacterObject.
		if (bDead && IsDeadAnimating)
		{
			if (null != LastAttacker)
			{
				LastAttacker.Set_Kill_EnergyRecovery(300f);
				LastAttacker = null;
			}
			IsDeadAnimating = false;
			Dead_CharacterObject();
			return;
		}
		if (IsDeadAnimating)
		{
			return;
		}
		if (SkillManager.instance.IsNeedCharacterPauseState(this))
		{
			return;
		}
		// Counts the card-use delay down to zero and clamps it so it never goes negative. For
		// example, 0.01 minus a 0.016 frame gives 0, not −0.006.
		if (fDelayCardUseTime > 0f)
		{
			fDelayCardUseTime -= Time.deltaTime;
			if (fDelayCardUseTime < 0f)
			{
				fDelayCardUseTime = 0f;
			}
		}
		// At game end the target is dropped so no new attacks start.
		if (StageManager.instance.isGameEnd && StateString != STATE_TYPE.BattleCry)
		{
			Target = null;
			if (bDead)
			{
				ChangeCharStateToDead();
			}
		}
		if (!IsDead())
		{
			if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
			{
				return;
			}
			CharMove();
		}
		UpdateAnimation();
		// Copies Y into Z each frame so depth follows vertical position.
		Transform transform = cachingTR;
		Vector3 position = transform.position;
		position.z = position.y;
		transform.position = position;
		if (!bMainLoopIn)
		{
			StartMainLoop();
		}
		if (IsPlayerTag())
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.CheckCharSkillState(this);
		}
		// Once a regenerated player-loaded character reaches c_MAX_MP, every listed skill that has
		// a valid index and needs gauge is cast through slot 1. Each cast then spends that skill's
		// gauge cost. The method returns after the list is done.
		if (isRegenedChar && IsLoadTypePlayer())
		{
			float mP = GetMP();
			float cMAX_MP = c_MAX_MP;
			if (mP >= cMAX_MP)
			{
				using (List<sUseSkillList>.Enumerator enumerator = UseSkillList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sUseSkillList current = enumerator.Current;
						int iSkillIndex = current.iSkillIndex;
						if (iSkillIndex >= 0 && current.bNeedSkillGauage)
						{
							int num = 1;
							PlayCardSkill(num, iSkillIndex, ref SkillBaseData[num], true);
							int skill_NeedUseGauge = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_NeedUseGauge(iSkillIndex);
							Energy_Decrease(skill_NeedUseGauge);
						}
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// Runs only while the battle is playing, and only ticks the timers and checks between frames.
	/// </summary>
	private void FixedUpdate()
	{
		if (!MonoSingleton<StageManager>.instance.isBattlePlay)
		{
			return;
		}
		if (fUseActiveSkill > 0f)
		{
			fUseActiveSkill -= Time.deltaTime;
		}
		if (fReleaseSkillMotionTime > 0f)
		{
			// When the skill-motion timer reaches zero, the character leaves the skill-motion list
			// unless a battle-cry animation is still running. A battle cry cut off by Damage also
			// removes it.
			fReleaseSkillMotionTime -= Time.deltaTime;
			if (fReleaseSkillMotionTime <= 0f)
			{
				fReleaseSkillMotionTime = 0f;
				if (!bUseBattleCryAnimation)
				{
					MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(this);
				}
			}
		}
		else if (bUseBattleCryAnimation && StateString == STATE_TYPE.Damage)
		{
			bUseBattleCryAnimation = false;
			MonoSingleton<CharManager>.instance.DelSkillMotionPlayer(this);
		}
		if (fShowAbilityTextDelay > 0f)
		{
			// The ability-text delay is frozen during skill pause. It still fires once it reaches
			// zero.
			if (!SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				fShowAbilityTextDelay -= Time.deltaTime;
			}
			if (fShowAbilityTextDelay <= 0f)
			{
				fShowAbilityTextDelay = 0f;
				Show_AbilityText();
				Show_AbilityEffect();
			}
		}
		// Auto gauge is on only when fCheckAutoSkillGauageTime is positive. While MP is below max,
		// elapsed time builds up and each full interval calls Energy_Recovery with MaxMP.
		if (fCheckAutoSkillGauageTime > 0f)
		{
			float mP = GetMP();
			float maxMP = MaxMP;
			if (mP < maxMP)
			{
				fCurrAutoSkillGauageTime += Time.deltaTime;
				if (fCurrAutoSkillGauageTime > fCheckAutoSkillGauageTime)
				{
					fCurrAutoSkillGauageTime = 0f;
					Energy_Recovery(MaxMP, true);
				}
			}
		}
		ResetDamageCircles();
		// A summoned character whose creator is gone or inactive goes through its death process.
		if (IsSummonedChar && !bDead && (null == charCreator || !charCreator.activeSelf))
		{
			SummonedChar_DoDeadProcess(true);
		}
		if (!isUseRaidPatternBoss)
		{
			AutoTimeRecovery();
		}
		if (null != Target && Target.bBuffType[21])
		{
			ChangeCharStateToFindTarget();
		}
	}

	/// <summary>
	/// Only waits out any skill pause. After that the Dead state does nothing more each loop pass.
	/// </summary>
	protected IEnumerator Dead()
	{
		for (;;)
		{
			if (SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
			break;
		}
	}

	/// <summary>
	/// Waits out the attack delay and then sets bAttackEnable. A pending one-shot
	/// fTempAttackDelayTime replaces fAtkDelay and is cleared. For example, a delay of 1.5 with a
	/// temp of 0.4 waits 0.4. Summoners wait no delay at all.
	/// </summary>
	protected IEnumerator co_AttackDelayTime()
	{
		float fAttackDelayTime = fAtkDelay;
		if (fTempAttackDelayTime > 0f)
		{
			if (IsCharObjTypeSummoner())
			{
				fTempAttackDelayTime = 0f;
				fAttackDelayTime = 0f;
			}
			else
			{
				fAttackDelayTime = fTempAttackDelayTime;
				fTempAttackDelayTime = 0f;
			}
		}
		for (;;)
		{
			yield return null;
			// The delay does not count down during a skill pause. The target is refreshed every
			// frame meanwhile, and null references from that refresh are ignored.
			if (!SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				if (null != Target)
				{
					try
					{
						RenewTarget(false);
					}
					catch (NullReferenceException)
					{
					}
				}
				fAttackDelayTime -= Time.deltaTime;
				if (fAttackDelayTime <= 0f)
				{
					break;
				}
			}
		}
		bAttackEnable = true;
	}

	/// <summary>
	/// Clears the skill, summon and dash flags that other states set. The loop body always runs
	/// once and ends with yield break.
	/// </summary>
	protected IEnumerator Idle()
	{
		isSummonerUsingCard = false;
		isSummonerSpawning = false;
		isSkillMotining = false;
		IsMovelToSkillTarget = false;
		searchDelayTime = 0f;
		isUsingDashSkill = false;
		for (;;)
		{
			if (IsDeadAnimating)
			{
				yield break;
			}
			if (!IsAliveHP())
			{
				SetDamageReactionAbnormalDead();
				yield break;
			}
			if (null != Target && !Target.gameObject.activeSelf)
			{
				Target = null;
			}
			if (isUsingDashSkill)
			{
				yield break;
			}
			// With no target, Idle goes to FindTarget during battle once the attack delay is over.
			// Outside battle it goes to Wait.
			if (null == Target)
			{
				if (MonoSingleton<StageManager>.instance.isBattlePlay)
				{
					if (bAttackEnable)
					{
						ChangeCharStateToFindTarget();
					}
				}
				else
				{
					ChangeCharStateToWait();
				}
			}
			else
			{
				if (Target.StateString == STATE_TYPE.Dead || !IsAliveHP())
				{
					yield break;
				}
				// Attacks only when the target is in range and the delay is over. Otherwise it
				// stays Idle until the main loop runs again.
				bool flag = Check_AttackRange_Move();
				if (flag && bAttackEnable)
				{
					ChangeCharStateToAttack(STATE_TYPE_SUB.None);
				}
			}
			yield break;
		}
	}

	/// <summary>
	/// Holds for 0.1 seconds of non-paused time, then returns to Idle. It changes state only if
	/// nothing else has replaced Wait in the meantime.
	/// </summary>
	protected IEnumerator Wait()
	{
		searchDelayTime = 0f;
		float fWaitTime = 0.1f;
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (!SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				fWaitTime -= Time.deltaTime;
				if (fWaitTime <= 0f)
				{
					break;
				}
			}
		}
		if (StateString == STATE_TYPE.Wait)
		{
			ChangeCharStateToIdle();
		}
	}

	/// <summary>
	/// Runs once. A new target leads to Attack if it is in range, or to Wait if it is already dead.
	/// With no target, player characters go to Wait when facing a boss or when there is nothing to
	/// target. Others go to Move, or to Idle when nothing can be targeted.
	/// </summary>
	protected IEnumerator FindTarget()
	{
		searchDelayTime = 0f;
		for (;;)
		{
			if (RenewTarget(true))
			{
				if (Target.StateString == STATE_TYPE.Dead)
				{
					ChangeCharStateToWait();
					yield return null;
					yield break;
				}
				bool bCheck = Check_AttackRange_Move();
				if (bCheck && bAttackEnable)
				{
					ChangeCharStateToAttack(STATE_TYPE_SUB.None);
				}
			}
			else
			{
				if (IsPlayerTag())
				{
					if (isBossMonster || bHaveNotTargetMonster)
					{
						ChangeCharStateToWait();
					}
					break;
				}
				if (!bHaveNotTargetMonster)
				{
					ChangeCharStateToMove();
				}
				else
				{
					ChangeCharStateToIdle();
				}
			}
			break;
		}
	}

	/// <summary>
	/// Loads the search delay used while attacking. Once any skill pause is over, the state only
	/// checks whether the target is gone or dead and drops back to Idle.
	/// </summary>
	protected IEnumerator Attack()
	{
		searchDelayTime = MonoSingleton<CharManager>.instance.AttackStateSearchDelayTime;
		for (;;)
		{
			if (SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
			if (null == Target)
			{
				ChangeCharStateToIdle();
				break;
			}
			if (TargetIsDead())
			{
				ChangeCharStateToIdle();
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Refreshes the target every frame until the character dies, runs out of HP, enters a Fear,
	/// KnockBack or Stop sub-state, or gets a target in range while able to attack.
	/// </summary>
	protected IEnumerator Move()
	{
		searchDelayTime = 0f;
		for (;;)
		{
			if (IsDead())
			{
				break;
			}
			if (!IsAliveHP())
			{
				SetDamageReactionAbnormalDead();
				break;
			}
			if (ExceptionCharState())
			{
				break;
			}
			RenewTarget(true);
			if (null != Target)
			{
				bool bCheck = Check_AttackRange_Move();
				if (bCheck && bAttackEnable)
				{
					ChangeCharStateToAttack(STATE_TYPE_SUB.None);
					break;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		yield return null;
	}

	private bool ExceptionCharState()
	{
		if (STATE_TYPE_SUB.Fear == StateSubType)
		{
			return true;
		}
		if (STATE_TYPE_SUB.KnockBack == StateSubType)
		{
			return true;
		}
		if (STATE_TYPE_SUB.Stop == StateSubType)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns to Idle once the skill motion is no longer running, after waiting out any pause.
	/// </summary>
	protected IEnumerator Skill()
	{
		for (;;)
		{
			if (SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
			if (!isSkillMotining)
			{
				ChangeCharStateToIdle();
			}
			break;
		}
	}

	/// <summary>
	/// Stays stopped while buff flag 8 is set, checking every frame outside skill pause, then goes
	/// to Wait.
	/// </summary>
	protected IEnumerator Stop()
	{
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				continue;
			}
			if (!bBuffType[8])
			{
				break;
			}
		}
		ChangeCharStateToWait();
	}

	/// <summary>
	/// Ends when buff flag 25 clears. The character then goes to Wait and becomes targetable again.
	/// </summary>
	protected IEnumerator LightShell()
	{
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (SkillManager.instance.IsNeedSkillPauseTime(this))
			{
				continue;
			}
			if (!bBuffType[25])
			{
				break;
			}
		}
		ChangeCharStateToWait();
		bExceptionTargetting = false;
	}

	/// <summary>
	/// Flees in a fixed direction by side: player characters go left and monsters go right. Only
	/// the sign survives normalising, so if iFearSpeed is 0 the direction is zero.
	/// </summary>
	protected IEnumerator Fear()
	{
		if (null == Attacker)
		{
			Debug.Log("error...not target");
			yield return null;
		}
		Vector3 dir = Vector3.zero;
		if (IsPlayerTag())
		{
			dir = Vector3.left * iFearSpeed * Time.deltaTime;
		}
		else if (IsMonsterTag())
		{
			dir = Vector3.right * iFearSpeed * Time.deltaTime;
		}
		vDirection = dir.normalized;
		// Leaves fear only when no button skill is active, the character is not in a damage state,
		// the walk animation is playing and the MAX_BUFF flag is clear. It then goes Idle and
		// resets the fear speed.
		for (;;)
		{
			yield return new WaitForEndOfFrame();
			if (SkillManager.instance.bBtnSkill)
			{
				continue;
			}
			if (bIsDamageState())
			{
				continue;
			}
			if (!Ani_IsPlaying(SpriteAniName.E_TYPE.Walk))
			{
				continue;
			}
			if (!bBuffType[MAX_BUFF])
			{
				break;
			}
		}
		ChangeCharStateToIdle();
		iFearSpeed = 0;
	}

	/// <summary>
	/// Waits on the sub-state coroutine named after StateSubType. Only Fear, KnockBack and
	/// LightShell have one.
	/// </summary>
	protected IEnumerator Debuff()
	{
		if (STATE_TYPE_SUB.Fear == StateSubType)
		{
			yield return StartCoroutine(StateSubType.ToString());
		}
		if (STATE_TYPE_SUB.KnockBack == StateSubType)
		{
			yield return StartCoroutine(StateSubType.ToString());
		}
		if (STATE_TYPE_SUB.LightShell == StateSubType)
		{
			yield return StartCoroutine(StateSubType.ToString());
		}
		yield return null;
	}

	protected IEnumerator Casting()
	{
		yield return null;
	}

	/// <summary>
	/// Returns to Idle once the damage reaction has ended, unless the state has already moved on.
	/// </summary>
	protected IEnumerator Damage()
	{
		if (!bIsDamageState() && StateString == STATE_TYPE.Damage)
		{
			ChangeCharStateToIdle();
		}
		yield return null;
	}

	protected IEnumerator KnockBack()
	{
		if (null == Attacker)
		{
			Debug.Log("error...not target");
			yield break;
		}
		// Does nothing if no knockback entry exists for iKnockBackIndex.
		Info_Skill.cSkill_Buff_KnockBack result;
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillBuffKnockBack(iKnockBackIndex, out result))
		{
			Transform trThis = cachingTR;
			Vector3 posThis = trThis.position;
			Vector3 position = Attacker.cachingTR.position;
			Vector3 dir = Vector3.zero;
			Vector3 goalPos = Vector3.zero;
			// Flag 1 sets the goal 50 units from the attacker along the line through this
			// character. Flag 0 asks GetStageScreenArea for a point fKnockBackRange along the push
			// direction, and DIR_FLIP keeps only the X part of that direction.
			if (result.iKnockBackFlag == 1)
			{
				dir = Vector3.Normalize(posThis - position) * 50f;
				goalPos = position + dir;
			}
			else if (result.iKnockBackFlag == 0)
			{
				dir = Vector3.Normalize(posThis - position);
				if (result.KnockBackStyle == Info_Skill.eKnockBackStyle.DIR_FLIP)
				{
					dir.y = 0f;
					dir.z = 0f;
				}
				goalPos = GetStageScreenArea(dir, result.fKnockBackRange);
			}
			// Builds a cubic Bezier from the start to the goal, with the two middle points raised
			// by the entry's heights. The speed is multiplied by the time scale twice.
			myBezier = new Bezier_Base();
			Vector3 pointA = posThis;
			Vector3 pointB = new Vector3(posThis.x, posThis.y + result.fPointB_Height, posThis.z);
			Vector3 pointC = new Vector3(goalPos.x, goalPos.y + result.fPointC_Height, goalPos.z);
			Vector3 pointD = goalPos;
			float moveSpeed = result.fSpeed * TimeUtil.timeScale * TimeUtil.timeScale;
			myBezier.InitBezier(deleEndBezierProcess, pointA, pointB, pointC, pointD, moveSpeed, 0f);
			// Collects the living teammates other than this character. Each one can be hit at most
			// once per knockback.
			List<Char> myTeamList = new List<Char>();
			myTeamList = MonoSingleton<CharManager>.instance.GetLiveCharList(IsPlayerTag(), false);
			myTeamList.Remove(this);
			Ani_Play(SpriteAniName.E_TYPE.DamageByAttack, false);
			for (;;)
			{
				yield return new WaitForEndOfFrame();
				if (null == myBezier)
				{
					ChangeCharStateToIdle();
					yield break;
				}
				// The transform keeps the goal's Y and only the sprite's local Y carries the arc
				// height. For example, a Bezier Y of 7 against a goal Y of 2 draws the sprite 5
				// units up.
				myBezier.UpdatePlay(ref posThis);
				Vector3 posChar = posThis;
				posChar.y = goalPos.y;
				trThis.position = posChar;
				float posSpriteY = posThis.y - goalPos.y;
				_spriteChar.SetTransformLocalPosY(posSpriteY);
				if (result.fKnockBackDamage > 0f)
				{
					for (int i = myTeamList.Count - 1; i >= 0; i--)
					{
						Char otherChar = myTeamList[i];
						Vector3 posOtherChar = otherChar.cachingTR.position;
						// Teammates touched by the flying character take fKnockBackDamage as
						// physical damage, passed as a negative amount, and are removed from the
						// list.
						if (DamageHitTest(ref posOtherChar, otherChar._spriteChar.GetWidth()))
						{
							otherChar.SetDamage(-1, Info_Skill.eDAMAGE_STYLE.PHYSIC, (int)(-result.fKnockBackDamage), true, null, CharColors.DAMAGE_COLOR.NONE);
							myTeamList.RemoveAt(i);
						}
					}
				}
				// Ends early when buff flag 12 clears or the sub-state changes. The Bezier end
				// handler is then called by hand.
				if (!bBuffType[12] || StateSubType != STATE_TYPE_SUB.KnockBack)
				{
					ChangeCharStateToIdle();
					deleEndBezierProcess();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Resets flags and stats before building the sprite. The HUD, shadow and direction setup use
	/// _spriteChar, so they must come after InitSpriteChar. Animation starts paused if the game is
	/// already paused.
	/// </summary>
	public void OnCreateChar(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType, PlayerCharInfo playerInfo, bool bWaitSpawnChar, bool bHideHudHP)
	{
		resetFlags();
		SetInfo(card_UID, card_PID, loadType, playerInfo);
		InitSpriteChar(card_PID);
		InitLoadSkill_Buff();
		Init_Use_Skill_List();
		_spriteChar.CreateHudAndShadow(this, bWaitSpawnChar, bHideHudHP);
		InitCharDirection();
		Target = null;
		bGoldDrop = false;
		InitGuildBuff();
		if (MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
		{
			Ani_Pause();
		}
	}

	public void ReuseAsSummonedChar(Char parentChar, Info_Skill.Master_Skill baseInfo, long nCard_UID, int iCard_PID, Info_Char.E_LOAD_TYPE loadType, PlayerCharInfo playerInfo, bool bAlterEgo, float spriteInitScale)
	{
		OnCreateChar(nCard_UID, iCard_PID, loadType, playerInfo, false, bAlterEgo);
		SetAsSummonedChar(parentChar, baseInfo, bAlterEgo, spriteInitScale);
	}

	/// <summary>
	/// Restores full HP, drops the target and puts the character back into the battle-cry state
	/// with the spawn effect.
	/// </summary>
	public void ReCure()
	{
		bEnableCineBattleCry = false;
		SetHP(MaxHP);
		target = null;
		_spriteChar.Ani_StopAndResetFrame();
		ChangeCharStateToBattleCry();
		_spriteChar.Ani_PlayBattleCryStart();
		BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Spawn);
		ReleaseWeaponList();
	}

	/// <summary>
	/// Clears the death and spawn flags, then derives battle values from the calculated status. HP
	/// comes from index 3, attack delay from 22, and move speed limit from twice index 23. Range
	/// comes from the base skill.
	/// </summary>
	private void SetInfo(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType, PlayerCharInfo playerInfo)
	{
		bDead = false;
		IsDeadAnimating = false;
		bPauseAnimation = false;
		bSkill_PlayMotion_Flag = false;
		bBattleCryEventDelayFlag = false;
		isSummonerSpawning = false;
		summonerSpawnDone = false;
		CalculateStatus(card_UID, card_PID, loadType, playerInfo);
		MaxHP = Info.nStatus[3];
		SetHP(MaxHP);
		fAtkDelay = Info.nStatus[22];
		iLimitMoveSpeed = Info.nStatus[23] * 2f;
		Info_Skill.Master_Skill baseSkillMaster = Info.BaseSkillMaster;
		nRangeMin = baseSkillMaster.nRangeMin;
		nRangeMax = baseSkillMaster.nRangeMax;
		iCharLevel = Info.playerInfo.iLevel;
		isZombie = GetMasterCharInfo().bZombie;
	}

	protected void CalculateStatus(long card_UID, int card_PID, Info_Char.E_LOAD_TYPE loadType, PlayerCharInfo playerInfo)
	{
		// A missing player info is replaced with an empty one for the PID, so the card's battle
		// power can still be calculated.
		if (playerInfo == null)
		{
			playerInfo = PlayerCharInfo.CreateEmptyInfo(card_PID);
		}
		Info.Init(card_UID, playerInfo);
		LoadType = loadType;
		iBattlePower = playerInfo.Calc_BattlePower_Card();
	}

	private void InitHPAsGuildDungeonMonster()
	{
		Info_Manager instance = MonoSingleton<Info_Manager>.instance;
		int pID = Info.PID;
		MaxHP = instance.GuildJourney.GetMonsterInitHP(pID);
		Info.nStatus[3] = instance.GuildJourney.GetMonsterCurrHP(pID);
	}

	private void Set_Status_Value(int iStatusIndex, float fValue)
	{
		Info.nStatus[iStatusIndex] = fValue;
	}

	/// <summary>
	/// Adds passive stat buffs to the status array. For example, STR 10 adds 180 to HP and MaxHP.
	/// With an AGI main stat and AGI 5, index 4 gains 5 + 5×0.4 = 7. Each call adds on top again.
	/// </summary>
	private void UpdateStatusValue()
	{
		float str = fPassiveBuffValue[0];
		float agi = fPassiveBuffValue[1];
		float intel = fPassiveBuffValue[2];
		float num = str * 18f;
		Info.nStatus[3] += num;
		MaxHP += (int)num;
		float num2 = 0f;
		switch (Info.masterRef.MainStat)
		{
		case Info_Char.E_MAIN_STAT.AGI:
			num2 = agi;
			break;
		case Info_Char.E_MAIN_STAT.INT:
			num2 = intel;
			break;
		case Info_Char.E_MAIN_STAT.STR:
			num2 = str;
			break;
		}
		Info.nStatus[4] += num2 + agi * 0.4f;
		Info.nStatus[5] += intel * 2.4f;
		Info.nStatus[6] += str * 0.15f + agi * 0.08f;
		Info.nStatus[7] += intel * 0.1f;
		Info.nStatus[8] += agi * 0.4f;
	}

	protected void InitSpriteChar(int iPID)
	{
		// The first call creates the sprite, collider, buff arrays and a Skill_Object child, then
		// starts in Idle. Reuse only reactivates the sprite and plays idle. Both paths reset the
		// play speed.
		if (_spriteChar == null)
		{
			_spriteChar = SpriteCharScene.Create(this, iPID);
			_rigidBody = _spriteChar.AddSphereCollider(cachingGO, out _colSphere, true);
			nBuffStatus = new float[25];
			fPassiveBuffValue = new float[25];
			Buff_Data = new RealTimeBuff[MAX_BUFF];
			Skill_Object = new GameObject("Skill_Object");
			Transform transform = Skill_Object.transform;
			transform.parent = cachingTR;
			transform.localPosition = Vector3.zero;
			Init_Debuff_Effect_Object();
			ChangeCharStateToIdle();
		}
		else
		{
			SetActiveSpriteChar(true);
			_spriteChar.Ani_PlayIdle();
		}
		_spriteChar.Ani_ResetPlaySpeed();
	}

	/// <summary>
	/// Skill and buff load failures are logged with the PID and do not stop setup. The second load
	/// still runs if the first one fails.
	/// </summary>
	protected void InitLoadSkill_Buff()
	{
		try
		{
			LoadSkill();
		}
		catch
		{
			Debug.LogErrorFormat("LoadSkill() Error!! PID : [{0}]\n", Info.PID);
		}
		try
		{
			LoadBuff();
		}
		catch
		{
			Debug.LogErrorFormat("LoadBuff() Error!! PID : [{0}]\n", Info.PID);
		}
	}

	/// <summary>
	/// Player characters face right and others face left at spawn.
	/// </summary>
	protected void InitCharDirection()
	{
		if (IsPlayerTag())
		{
			vDirection = Vector3.right;
		}
		else
		{
			vDirection = Vector3.left;
		}
		Set_Sprite_Direction();
	}

	private void InitGuildBuff()
	{
		// Player characters use their own guild's attribute buffs and match-mode opponents use the
		// match user's. Each of the 6 attribute slots gets its percent, or 0 when missing. Any
		// other case clears all 6 slots.
		Info_Manager instance = MonoSingleton<Info_Manager>.instance;
		Dictionary<Def.E_ATTRIBUTE, float> dictionary = null;
		if (IsPlayerTag())
		{
			dictionary = instance.Guild.GetMyGuildAttributeEnhanceBuffList();
		}
		else if (MonoSingleton<Info_Manager>.instance.Map.Check_MatchMode())
		{
			dictionary = instance.InGame.GetMatchUserGuildBuffList();
		}
		if (dictionary != null && dictionary.Count > 0)
		{
			for (int i = 0; i < 6; i++)
			{
				float value2 = 0f;
				dictionary.TryGetValue((Def.E_ATTRIBUTE)i, out value2);
				attrPlusPercent[i] = value2;
			}
			return;
		}
		for (int j = 0; j < 6; j++)
		{
			attrPlusPercent[j] = 0f;
		}
	}

	/// <summary>
	/// Keeps only the X part of the difference, for facing. For example, (5,2,0) minus (3,7,0)
	/// gives (2,0,0).
	/// </summary>
	public Vector3 Calc_DirectionX(Vector3 VecA, Vector3 VecB)
	{
		Vector3 zero = Vector3.zero;
		zero = VecA - VecB;
		zero.y = 0f;
		zero.z = 0f;
		return zero;
	}

	public void LinkSummonInfo(SummonInfo si)
	{
		_summonInfo = si;
	}

	public void LinkOwnerSummonInfo(SummonInfo si, int idxSlot)
	{
		_summonInfo = si;
		iCard_SpawnSlotIndex = idxSlot;
	}

	/// <summary>
	/// Marks the start position as reached, which ends co_MoveToStartPos.
	/// </summary>
	private void initPosition()
	{
		AddPositionOffsetX(0f);
		Vector3 pos = cachingTR.localPosition;
		Set_MoveNextPos(ref pos);
		bMoveMapStartPos = true;
	}

	private void setSpriteInitScale(float spriteInitScale)
	{
		if (_spriteChar != null)
		{
			_spriteChar.SetSpriteInitScale(spriteInitScale, MonoSingleton<Info_Manager>.instance.InGame.isSummonTrainingMode);
		}
	}

	public void SetAsSummoner(eBossMonsterType bossMobType = eBossMonsterType.None)
	{
		CharObjectType = CharManager.CHAR_OBJECT_TYPE.SUMMONER;
		_bossMobType = bossMobType;
	}

	/// <summary>
	/// Sets up the player's own summoner with the scale chosen for it. It clears the dead flags and
	/// any temp attack delay, places it at its start position and shows the HUD.
	/// </summary>
	public void SetAsMySummener()
	{
		SetAsSummoner(eBossMonsterType.None);
		setSpriteInitScale(MonoSingleton<Info_Manager>.instance.InGame.myCharScale);
		bDead = false;
		IsDeadAnimating = false;
		fTempAttackDelayTime = 0f;
		initPosition();
		HUD_SetShow(true);
	}
}
