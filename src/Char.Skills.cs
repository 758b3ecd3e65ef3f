/*
 * Part of Char that spends and refills the skill gauge (MP), decides and runs battle-cry skills,
 * starts card and raid skills, and measures and closes the distance to the target before
 * attacking. It also exposes boss flags, tag helpers and stat getters. Skill starts and endings
 * share iUseSkillSlot/iUseSkillIndex, the skill-motion flag and the character state: PlayCardSkill
 * sets them, and Do_BattleCrySkill, CancelRaidSkill and SkillActionStateEnd reset them.
 * SkillTable_InitSkillCustomCheck walks every skill the master data links to and caches each
 * linked skill in dicAddSkillCustomSkillBase. GetSkillCustomSkillBase reads from that cache, and
 * DestroySkillCustom empties it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using DG.Tweening;
using MEC;
using Unity.Linq;
using ClientCommon;
using ProudNetClient.Common;
using ProudNetClient;

/// <summary>
/// Contract a character object offers to HUD, effect and cinematic battle-cry code: life checks,
/// identity, master data, and the transforms that HUD elements and effects attach to.
/// </summary>
public interface ICharObj
{
	bool IsDead();
	bool IsAlive();
	bool IsAliveHP();
	bool IsPlayerTag();
	bool IsCharObjTypeSummoner();
	bool CheckUseEndingSlowDead();
	int GetPID();
	long GetUID();
	Def.E_ATTRIBUTE GetAttribute();
	Info_Char.Master_Char GetMasterCharInfo();
	PlayerCharInfo GetPlayerCharInfo();
	SpriteDataPack HandOverSpriteDataPack();
	void CalcPosUI(Transform trHudSet);
	void Notify_DeadMotionDone();
	void Notify_EffectPlayOnceDone(CharEffectInstPlayOnce effPlayOnceDone);
	void OnCineBattleCryEfxStart(Transform trTempParent);
	void OnCineBattleCryEfxFinish();
	void OnCineBattleCryEfxForceQuitByUI();
	int sortingOrder { get; }
	Transform trCharObj { get; }
	Transform trHudTarget { get; }
	Transform trEffectTopHudRoot { get; }
	Transform trEffectTopRoot { get; }
	Transform trEffectCenterRoot { get; }
	Transform trEffectBottomRoot { get; }
	Transform trEffectGroundRoot { get; }
}

// What the sprite reports back to its owner (a battle Char or a menu CharUI).
public interface ICharAniCtrl
{
	bool IsEnableAniEventProcess();
	void OnAnimationComplete(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled);
	void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY);
	void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY);
	void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY);
	void OnAniEvent_SummonerSpawn();
}

/// <summary>
/// Needs only a death check; Char satisfies it with the IsDead defined further down.
/// </summary>
public interface ISkillAccountCustom
{
	bool IsDead();
}

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	#region character effect
	/// <summary>
	/// 에너지를 감소 시킵니다.
	/// </summary>
	public void Energy_Decrease(float iMP)
	{
		// Clamps at zero instead of going negative: with MP 30 and a cost of 50 MP becomes 0, not
		// -20. Equal values take the else branch and also give 0.
		if (GetMP() > iMP)
		{
			Info.nStatus.MP -= iMP;
		}
		else
		{
			Info.nStatus.MP = 0f;
		}

		// The Use_Magic trigger fires for any positive amount, even if MP was already lower than
		// it. A negative amount passes the first test, raises MP through the subtraction, and
		// fires no trigger.
		if (iMP > 0f)
		{
			TriggerManager.instance.SetEvent(this, null, Info_Trigger.eTRIGGER_WHEN.TW_Received_Magic_by_Skill, 1, Info_Trigger.eL2.Use_Magic);
		}
	}

	/// <summary>
	/// Returns whether Do_BattleCrySkill should create the battle-cry skill. Before returning it
	/// can register a resurrection buff and add a stage aura buff.
	/// </summary>
	private bool Check_BattleCry_Skill()
	{
		Info_Skill.Master_Skill sBattleCrySkill = Info.BattleCrySkillMaster;
		if (sBattleCrySkill == null)
		{
			return false;
		}
		if (sBattleCrySkill.iUseNotBattleCrySkill == 1)
		{
			return false;
		}
		if (sBattleCrySkill.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
		{
			// The resurrection buff is registered before the damage test below, so it is kept even
			// when this method then returns false.
			Info.sHaveSkill_Resurrection.AddBuffResurrection(sBattleCrySkill);
			if (sBattleCrySkill.iBuffTable_Index == 0 && sBattleCrySkill.iAuraBuffTable_Index == 0)
			{
				// && binds tighter than ||, so this rejects the skill when either the physical
				// pair or the magic pair is all zero. Example: physical plus 0 and percent 0 with
				// magic plus 100 still returns false.
				if (sBattleCrySkill.sDamage.nValPlus == 0 && sBattleCrySkill.sDamage.fValPer == 0
					|| sBattleCrySkill.sMagicDamage.nValPlus == 0 && sBattleCrySkill.sMagicDamage.fValPer == 0)
				{
					return false;
				}
			}
		}

		// The aura buff is added for any skill type that has an aura index, always with buff set
		// 1.
		if (sBattleCrySkill.iAuraBuffTable_Index > 0)
		{
			int buff_set_index = 1;
			CharManager.instance.Add_StageBuff(this, sBattleCrySkill.iPID, buff_set_index);
		}

		return true;
	}

	/// <summary>
	/// A null table or an empty action list returns before any component is looked up. Otherwise an
	/// existing SkillActionPlay is reused, or one is added to cachingGO, and then it is initialised
	/// with this character as owner.
	/// </summary>
	public void StartSkillAction(
		SkillActionTableData skillActionTableData, 
		Info_Skill.Master_Skill skillBase = null)
	{
		if (skillActionTableData == null || skillActionTableData.listSkillAction.Count <= 0)
		{
			return;
		}

		// 스킬액션 플레이 컴포넌트가 없으면 추가 해준다.
		mSkillActionPlay = GetComponent<SkillActionPlay>();
		if (mSkillActionPlay == null)
		{
			mSkillActionPlay = cachingGO.AddComponent<SkillActionPlay>();
		}

		mSkillActionPlay.InitSkillActionPlay(skillActionTableData, skillBase, this);
	}

	public void Set_Kill_EnergyRecovery(float iEnergy)
	{
		// The stage mode adjusts the amount first. The clamp, the trigger and the popup text all
		// use the adjusted value.
		iEnergy = StageManager.instance.InGame_Adjust_AddMP_ByStageMode(iEnergy, IsMonsterTag());

		float value = Info.nStatus.MP + iEnergy;
		// Clamped to MaxMP: with MP 80, MaxMP 100 and an adjusted gain of 30, MP becomes 100.
		if (MaxMP < value)
		{
			Info.nStatus.MP = MaxMP;
		}
		else
		{
			Info.nStatus.MP += iEnergy;
		}

		TriggerManager.instance.SetEvent(this, null, Info_Trigger.eTRIGGER_WHEN.TW_Received_Magic_by_Skill, 1, Info_Trigger.eL2.Get_Magic);

		StringBuilder sbVariationInfo = new StringBuilder();
		// The popup shows the rounded adjusted gain (12.6 shows 13), not the amount actually added
		// after clamping.
		sbVariationInfo.AppendFormat("Stat45+\n+Stat5+{0}", Mathf.RoundToInt(iEnergy));
		SetVariationState(sbVariationInfo.ToString());

		UI_InGameUI_Manager.instance.CheckCharState(this);
	}
		
	#endregion

	#region character animation control

	/// <summary>
	/// Checks run in a fixed order. The stop-state check comes before the plain motion-flag check
	/// so that a stopped character also gets a lingering skill-motion flag cleared, not just
	/// refused.
	/// </summary>
	public bool Check_Use_Skill_Able()
	{
		if (StageManager.instance.isGameEnd)
		{
			return false;
		}

		if (bAttackEnable == false)
			return false;

		if (Check_Stop_State(true))
		{
			/// 죽으면서 카드 놨을때 모션이 꺼지지 않는 문제 해결
			if ( isSkillMotining )
			{
				Set_SkillUseMotion_Flag(false);
			}

			return false;
		}

		if (IsMovelToSkillTarget)
			return false;

		if (isSkillMotining)
			return false;
		if (IsTriggerUseable)
		{
			return false;
		}

		if (_spriteChar.Ani_IsPlayingSortOfBattleCry() == true)
		{
			return false;
		}

		if (UI_InGameUI_Manager.instance.IsMoveSummonCard() == true)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Appends to UseSkillList without clearing it, so a second call adds the entries again. Slot
	/// indices stored are 1-based: UnitSkillSlot {10, -1, 12} yields slot 1 with skill 10 and slot
	/// 3 with skill 12.
	/// </summary>
	public void Init_Use_Skill_List()
	{
		bool bAutoPlayFirstSlot = false;
		PlayerCharInfo playerInfo = Info.playerInfo;
		int slotCount = Info.UnitSkillSlot.Length;
		for (int i = 0; i < slotCount; i++)
		{
			int iSkillIndex = Info.UnitSkillSlot[i];
			if (iSkillIndex < 0)
				continue;

			// When the skill-open option is off, a card character (nCard_UID > 0) skips any slot
			// its player data leaves without a skill PID.
			if (!SR_Global.instance.bSkillOpenCount && playerInfo.nCard_UID > 0 && playerInfo.SkillSlot[i].iSkillPID <= 0)
				continue;

			sUseSkillList useSkill = new sUseSkillList();
			useSkill.iSlotIndex = 1 + i;
			useSkill.iSkillIndex = iSkillIndex;
			useSkill.bUsePauseAnimation = false;
			useSkill.bNeedSkillGauage = false;
			useSkill.bUseAutoPlay = true;
			// Only the first slot needs the gauge and pauses animation, and it does not auto-play.
			// Every other slot auto-plays.
			if (i == 0)
			{
				useSkill.bUseAutoPlay = bAutoPlayFirstSlot;
				useSkill.bNeedSkillGauage = true;
				useSkill.bUsePauseAnimation = true;
			}
			UseSkillList.Add(useSkill);
		}
	}

	/// <summary>
	/// Knockback distances are scaled by the character's Weight: 20 with weight 1.5 gives 30. A
	/// zero value in the skill, or a skill missing from the data, leaves the previous distance
	/// unchanged.
	/// </summary>
	public void Set_Damage_KnockBackDistance(int iSkillIndex)
	{
		Info_Skill.Master_Skill sSkill;
		if (!Info_Manager.instance.Skill.TryGetSkillData(iSkillIndex, out sSkill))
			return;

		float fWeight = Info.Weight;
		if (sSkill.iDamageKnockBack > 0)
		{
			iDamageKnockBack = sSkill.iDamageKnockBack * fWeight;
		}
		if (sSkill.iDeadKnockBack > 0)
		{
			iDeadKnockBack = sSkill.iDeadKnockBack * fWeight;
		}
	}

	public void Add_TotalAttackDamageValue(int addAtkDmg)
	{
		totalAttackDamage += addAtkDmg;
	}

	public void Clear_Energy()
	{
		Info.nStatus.MP = 0f;
	}

	/// <summary>
	/// Passes the negated current HP to HP_Decrease. A boss gets half, so HP 1000 passes -500,
	/// while a non-boss passes -1000.
	/// </summary>
	public void Set_FatalBlow_Damage()
	{
		if (!isBossMonster)
		{
			float fDamage = GetHP() * -1f;
			HP_Decrease(0, fDamage, false, false, false, 0f, null);
		}
		else
		{
			float fDamage = GetHP() / 2f * -1f;
			HP_Decrease(0, fDamage, false, false, false, 0f, null);
		}
	}

	private void Show_SkillPlayEffect()
	{
		BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Skill_Play);
	}

	private void Show_BattleCryFocusEffect()
	{
		// The attribute enum value minus one picks the focus effect, so attribute 1 maps to focus
		// number 0.
		iBattleCryFocusEffectNumber = (int)Info_Manager.instance.Char.GetCharAttribute(Info.PID) - 1;
		CharEffectLinker.E_BASE_EFFECT eFocusEffect = CharEffectLinker.GetSkillFocus_BaseEffect(iBattleCryFocusEffectNumber);
		BaseEffect_SetActive(eFocusEffect);
	}

	/// <summary>
	/// The delay flag is set first, even when the game has ended. In that case only the cinematic
	/// battle-cry character's sprite is sent to idle, and nothing else is reset.
	/// </summary>
	private void Do_BattleCrySkill()
	{
		bBattleCryEventDelayFlag = true;

		if (StageManager.instance.isGameEnd)
		{
			if (_spriteChar != null && CineBattleCryEfxMgr.IsCineBattleCryChar(this))
			{
				_spriteChar.Ani_PlayIdle();
			}
			return;
		}

		// A pending trigger skill takes priority over the battle-cry slot. The trigger branch does
		// not clear the skill-motion flag or leave the skill-motion player list; only the
		// battle-cry branch does.
		if (IsTriggerUseable)
		{
			Play_TriggerActEffect();
			SkillManager.instance.CreateSkill(this, iTriggerSkillSlot, iTriggerSkillID, true);
			IsTriggerUseable = false;
		}
		else if (Info.Skill_BattleCrySlot > 0)
		{
			bool bUseBattleCry = Check_BattleCry_Skill();
			if (bUseBattleCry)
			{
				// The battle-cry skill is created on slot 5, the same slot
				// GetSkilIDandSkillSlotIndexByTriggerID returns for the battle-cry PID.
				SkillManager.instance.CreateSkill(this, 5, Info.Skill_BattleCrySlot, true);
			}
			IsTriggerUseable = false;
			Set_SkillUseMotion_Flag(false);
			CharManager.instance.DelSkillMotionPlayer(this);
		}

		// The character goes to the battle-cry end state unless the stage is still playing a
		// battle-cry animation, in which case it is held in the debuff stop state.
		if (!StageManager.instance.IsBattleCryAnimationing)
		{
			ChangeCharStateToBattleCry(STATE_TYPE_SUB.End);
		}
		else
		{
			ChangeCharStateToDebuff(STATE_TYPE_SUB.Stop);
		}

		// Resets the in-use skill so that later checks see no skill running.
		iUseSkillSlot = -1;
		iUseSkillIndex = -1;
	}

	public void ShowSkillTooltip(int skillindex)
	{
		_spriteChar.HUD_SkillTooltip(skillindex);
	}

	/// <summary>
	/// Refused when dead, stopped, or when buff flag 15 is set. It runs with bPause false, so slot
	/// 1 does not pause animation. SkillBaseData is indexed directly here, without the bounds check
	/// GetSkillBaseData applies.
	/// </summary>
	public bool PlayRaidSkill(int iSkillSlot, int iSkillPID)
	{
		if (IsDead())
			return false;

		if (Check_Stop_State(false))
			return false;

		if (bBuffType[15])
			return false;

		bool bPlay = PlayCardSkill(iSkillSlot, iSkillPID, ref SkillBaseData[iSkillSlot], false);
		if (!bPlay)
			return false;

		return true;
	}

	/// <summary>
	/// Resets the skill fields to their idle values: use slot, use index and wait index go to -1,
	/// but the wait slot goes to 0.
	/// </summary>
	public void CancelRaidSkill()
	{
		isUsePatternSkill = false;
		iUseSkillSlot = -1;
		iUseSkillIndex = -1;
		iWaitSkillIndex = -1;
		iWaitSkillSlot = 0;
		BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Skill_Play);
		Ani_PlayIdle();
		ReleaseSkillState();
		ChangeCharStateToIdle();
	}

	/// <summary>
	/// Slot, index and the motion flag are written before the dash and sheep checks, so a false
	/// return leaves them set. Returns true once the skill has been started.
	/// </summary>
	public bool PlayCardSkill(int iSkillSlot, int iSkillPID, ref Skill_Base sSkillBaseData, bool bPause = true)
	{
		Vector3 vCurPos = cachingTR.position;
		Set_MoveNextPos(ref vCurPos);

		iUseSkillSlot = iSkillSlot;
		iUseSkillIndex = iSkillPID;
		Set_SkillUseMotion_Flag(true);

		bool bDashSkill = false;
		if (sSkillBaseData.Base_Info.bDashSkill)
		{
			// A dash skill can start only while moving or in the default state, and only if
			// SkillManager reports a target.
			if (StateString != STATE_TYPE.Move && StateString != default(STATE_TYPE))
				return false;

			if (SkillManager.instance.bIsEmptyTargetCharacter(this))
				return false;

			bDashSkill = true;
		}

		if (isSheepState)
			return false;

		Show_SkillPlayEffect();

		// A dash skill is created at once. Other skills play their motion and fall back to the
		// plain attack animation when the motion is Unknown or the clip is missing.
		if (bDashSkill)
		{
			SkillManager.instance.CreateSkill(this, iUseSkillSlot, iUseSkillIndex, false);
		}
		else if (sSkillBaseData.Base_Info.eMotionName == SpriteAniName.E_TYPE.Unknown)
		{
			Ani_PlayAttack();
		}
		else if (!Ani_Play(sSkillBaseData.Base_Info.eMotionName, true))
		{
			Debug.LogError(name + " - No AniClip : " + sSkillBaseData.Base_Info.eMotionName.ToString());
			Ani_PlayAttack();
		}

		if (bDashSkill)
		{
			// A dash skill enters the attack state only if its first stored target exists. A
			// non-dash skill always enters it.
			if (sSkillBaseData.TargetChar != null && sSkillBaseData.TargetChar[0] != null)
			{
				bAttackEnable = true;
				ChangeCharStateToAttack(STATE_TYPE_SUB.Skill);
			}
		}
		else
		{
			bAttackEnable = true;
			ChangeCharStateToAttack(STATE_TYPE_SUB.Skill);
		}

		// The slot is passed to UseSkillSlotMemorize zero-based (slot 1 becomes 0).
		UseSkillSlotMemorize(iSkillPID, iSkillSlot - 1);

		if (!bDashSkill && iSkillSlot == 1)
		{
			iUseSkillIndex = iSkillPID;
			if (bPause)
			{
				Skill_PauseAnimation();
			}
		}

		return true;
	}

	/// <summary>
	/// Checks the base skill, every unit skill PID, the battle-cry skill and the ability skill.
	/// Unit PIDs have no &gt;0 test here; the int overload drops any PID with no skill data.
	/// </summary>
	private void SkillTable_InitSkillCustomCheck()
	{
		Info_Char.Master_Char masterChar = Info.masterRef;
		if (masterChar.BaseSkillPID > 0)
		{
			CheckNeedInitSkillCustom(masterChar.masterBaseSkill);
		}
		for (int i = 0; i < masterChar.UnitSkillPIDs.Count; i++)
		{
			CheckNeedInitSkillCustom(masterChar.UnitSkillPIDs[i]);
		}
		if (masterChar.BattleCrySkillPID > 0)
		{
			CheckNeedInitSkillCustom(masterChar.masterBattleCrySkill);
		}
		if (masterChar.AbilitySkillPID > 0)
		{
			CheckNeedInitSkillCustom(masterChar.masterAbilitySkill);
		}
	}

	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for an unknown trigger ID. A unit-skill
	/// match gives its 1-based slot: with UnitSkillPIDs {100, 200} and a trigger mapped to 200, the
	/// slot is 2.
	/// </summary>
	public void GetSkilIDandSkillSlotIndexByTriggerID(int iTriggerID, ref int iSkillID, ref int iSlotIndex)
	{
		Info_Char.Master_Char masterChar = Info.masterRef;
		iSkillID = dicTriggerInfo[iTriggerID];
		for (int i = 0; i < masterChar.UnitSkillPIDs.Count; i++)
		{
			if (iSkillID == masterChar.UnitSkillPIDs[i])
			{
				iSlotIndex = i + 1;
				break;
			}
		}

		// The fallback works only if the caller passed -1 in iSlotIndex. Then the ability skill
		// maps to 6 and the battle-cry skill to 5; otherwise the caller's value is kept.
		if (iSlotIndex == -1)
		{
			if (iSkillID == masterChar.AbilitySkillPID)
			{
				iSlotIndex = 6;
			}
			else if (iSkillID == masterChar.BattleCrySkillPID)
			{
				iSlotIndex = 5;
			}
		}
	}

	public void CheckNeedInitSkillCustom(int skillPID)
	{
		Info_Skill.Master_Skill skillInfo;
		if (Info_Manager.instance.Skill.TryGetSkillData(skillPID, out skillInfo))
		{
			CheckNeedInitSkillCustom(skillInfo);
		}
	}

	/// <summary>
	/// Walks each skill that this skill links to. Each linked PID is first checked recursively and
	/// then cached through AddSkillCustomSkillBaseListFunction, so chains of linked skills are all
	/// cached.
	/// </summary>
	public void CheckNeedInitSkillCustom(Info_Skill.Master_Skill skillInfo)
	{
		if (skillInfo == null)
			return;

		if (skillInfo.iCharAniEventUseSkillPID > 0)
		{
			CheckNeedInitSkillCustom(skillInfo.iCharAniEventUseSkillPID);
			AddSkillCustomSkillBaseListFunction(skillInfo.iCharAniEventUseSkillPID);
		}

		int[] reActionSkills = new int[3];
		// For a reaction-style skill the walk ends after the animation-event link, and none of the
		// links below are followed.
		if (skillInfo.IsReActionSkillStyle(ref reActionSkills))
			return;

		if (skillInfo.iStraightSkillID > 0)
		{
			CheckNeedInitSkillCustom(skillInfo.iStraightSkillID);
			// The straight skill is also handed to ObjectSkillManager for object-skill setup.
			ObjectSkillManager.instance.CheckObjectSkill_Init(this, Info_Manager.instance.Skill.GetSkillData(skillInfo.iStraightSkillID, false));
			AddSkillCustomSkillBaseListFunction(skillInfo.iStraightSkillID);
		}

		if (skillInfo.skillActionTableData != null)
		{
			List<int> listSkillPID = skillInfo.skillActionTableData.GetSkillPIDAllList();
			for (int i = 0; i < listSkillPID.Count; i++)
			{
				CheckNeedInitSkillCustom(listSkillPID[i]);
				AddSkillCustomSkillBaseListFunction(listSkillPID[i]);
			}
		}

		if (skillInfo.iSummon_Card_Index > 0 && skillInfo.iSummon_End_CallSkillID > 0)
		{
			CheckNeedInitSkillCustom(skillInfo.iSummon_End_CallSkillID);
			AddSkillCustomSkillBaseListFunction(skillInfo.iSummon_End_CallSkillID);
		}

		if (skillInfo.iDefensiveMatrixDestroy_CallSkillID > 0)
		{
			CheckNeedInitSkillCustom(skillInfo.iDefensiveMatrixDestroy_CallSkillID);
			AddSkillCustomSkillBaseListFunction(skillInfo.iDefensiveMatrixDestroy_CallSkillID);
		}

		if (skillInfo.iTriggerTable_Index > 0)
		{
			Info_Trigger.Master_Trigger triggerInfo = Info_Manager.instance.Trigger.GetTriggerInfo(skillInfo.iTriggerTable_Index);
			if (triggerInfo.iCalledSkillPID > 0)
			{
				CheckNeedInitSkillCustom(triggerInfo.iCalledSkillPID);
				AddSkillCustomSkillBaseListFunction(triggerInfo.iCalledSkillPID);
			}
			// Only when iTargetWhat is 6 is iTargetBecome treated as a skill PID and cached.
			if (triggerInfo.iTargetWhat == 6)
			{
				CheckNeedInitSkillCustom(triggerInfo.iTargetBecome);
				AddSkillCustomSkillBaseListFunction(triggerInfo.iTargetBecome);
			}
		}
	}

	/// <summary>
	/// Ignores non-positive PIDs and PIDs already cached. The skill base is found by this
	/// character's PID, the skill PID and this object's tag. A null result is not stored, so a
	/// later call tries again.
	/// </summary>
	public void AddSkillCustomSkillBaseListFunction(int customSkillPID)
	{
		if (customSkillPID <= 0)
			return;

		if (!dicAddSkillCustomSkillBase.ContainsKey(customSkillPID))
		{
			Skill_Base skillBase = SpawnObjectManager.instance.Find_Skill(Info.PID, customSkillPID, tag);
			if (skillBase == null)
				return;

			dicAddSkillCustomSkillBase.Add(customSkillPID, skillBase);
		}
	}

	/// <summary>
	/// Returns null for a PID that was never cached or failed to resolve.
	/// </summary>
	public Skill_Base GetSkillCustomSkillBase(int customSkillPID)
	{
		if (!dicAddSkillCustomSkillBase.ContainsKey(customSkillPID))
			return null;

		return dicAddSkillCustomSkillBase[customSkillPID];
	}

	/// <summary>
	/// Copies the values to a list before destroying each component. After a call with bAddRoot
	/// true the dictionary is null, so the add and get methods above must not run on this character
	/// again.
	/// </summary>
	public void DestroySkillCustom(bool bAddRoot = false)
	{
		List<Skill_Base> listSkillBase = dicAddSkillCustomSkillBase.Values.ToList();
		for (int i = listSkillBase.Count - 1; i >= 0; i--)
		{
			Destroy(listSkillBase[i]);
		}

		if (bAddRoot)
		{
			dicAddSkillCustomSkillBase = null;
		}
		else
		{
			dicAddSkillCustomSkillBase.Clear();
		}
	}

	/// <summary>
	/// Clearing bExceptionTargetting lets Set_Target_Direction turn the character again.
	/// </summary>
	public void SkillActionStateEnd()
	{
		Set_SkillUseMotion_Flag(false);
		Ani_PlayIdle();
		ChangeCharStateToWait();
		bExceptionTargetting = false;
	}

	public float Calc_DamageCircle_Distance()
	{
		return Calc_DamageCircle_Distance(Target);
	}

	/// <summary>
	/// Returns 0 for a null target. z is ignored and the y gap is halved before measuring, then
	/// both sprite radii are subtracted unless x is exactly equal. Example: a gap of (300, 100)
	/// becomes (300, 50), length about 304.1, minus radii 40 and 60 gives about 204.1. A gap of (0,
	/// 100) gives 50. Overlapping sprites give a negative distance.
	/// </summary>
	public float Calc_DamageCircle_Distance(Char charTarget)
	{
		if (charTarget == null)
			return 0f;

		Vector3 vMyPos = cachingTR.position;
		Vector3 vTargetPos = charTarget.cachingTR.position;
		float fMyRadius = SpriteRadius;
		float fTargetRadius = charTarget.SpriteRadius;

		Vector3 vDiff = vTargetPos - vMyPos;
		vDiff.z = 0f;
		vDiff.y *= 0.5f;

		float fDistance = vDiff.magnitude;
		if (vDiff.x != 0f)
		{
			fDistance -= fMyRadius;
			fDistance -= fTargetRadius;
		}
		return fDistance;
	}

	/// <summary>
	/// Returns false only for a null or empty array. The first element is taken as target up front,
	/// and on equal distances the earlier element stays.
	/// </summary>
	public bool SelectSetTargetWithNearestEnemy(Char[] TargetChars)
	{
		if (TargetChars == null || TargetChars.Length <= 0)
			return false;

		float fMinDistance = 9999f;
		float fDistance = 0f;
		Target = TargetChars[0];
		for (int i = 0; i < TargetChars.Length; i++)
		{
			fDistance = Calc_DamageCircle_Distance(TargetChars[i]);
			if (fMinDistance > fDistance)
			{
				fMinDistance = fDistance;
				Target = TargetChars[i];
			}
		}
		return true;
	}

	public bool Check_AttackRange_Move()
	{
		return Check_AttackRange_Move(nRangeMin, nRangeMax);
	}

	/// <summary>
	/// Returns true when the target is in range. Otherwise it starts a move and marks
	/// IsMovelToSkillTarget, then returns false. A summoner that is not a movable raid boss always
	/// counts as in range.
	/// </summary>
	public bool Check_AttackRange_Move(int iMinRange, int iMaxRange)
	{
		if (Target == null)
			return false;

		if (isSheepState)
			return false;

		if (IsCharObjTypeSummoner() && !isMovableRaidBoss)
			return true;

		// While already heading to a skill target that has stopped, a moving character keeps
		// moving and returns false. A character that is not moving is switched to Move and
		// measured again.
		if (IsMovelToSkillTarget)
		{
			if (Target.StateString != STATE_TYPE.Move)
			{
				if (StateString == STATE_TYPE.Move)
					return false;

				StateString = STATE_TYPE.Move;
			}
		}

		float fDistance = Calc_DamageCircle_Distance(Target);
		Vector3 vMyPos = cachingTR.position;
		Vector3 vDir = Vector3.Normalize(Target.cachingTR.position - vMyPos);

		// Too close: with minimum 100 and distance 60, the move is the direction times -40, so the
		// character steps 40 back from the target and then another 35 on x away from it.
		if (fDistance < iMinRange)
		{
			Vector3 vMove = vDir * (fDistance - iMinRange);
			Vector3 vDestPos = vMyPos + vMove;
			float fOffsetX = 0f;
			if (vDir.x > 0f)
			{
				fOffsetX = 35f;
				vDestPos.x -= fOffsetX;
			}
			else
			{
				fOffsetX = 35f;
				vDestPos.x += fOffsetX;
			}
			MoveToPosition(ref vDestPos);
			IsMovelToSkillTarget = true;
			return false;
		}

		// Too far: with maximum 200 and distance 260, the character moves 60 along the direction
		// toward the target and then another 35 on x toward it.
		if (fDistance > iMaxRange)
		{
			Vector3 vMove = vDir * (fDistance - iMaxRange);
			Vector3 vDestPos = vMyPos + vMove;
			float fOffsetX = 0f;
			if (vDir.x > 0f)
			{
				fOffsetX = 35f;
				vDestPos.x += fOffsetX;
			}
			else
			{
				fOffsetX = 35f;
				vDestPos.x -= fOffsetX;
			}
			MoveToPosition(ref vDestPos);
			IsMovelToSkillTarget = true;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Uses the same distance without moving. A null Target measures 0, so it passes whenever the
	/// minimum is 0 or less.
	/// </summary>
	public bool Check_AttackRange_NotMove(int iMinRange, int iMaxRange)
	{
		float fDistance = Calc_DamageCircle_Distance(Target);
		if (fDistance < iMinRange)
			return false;

		if (fDistance > iMaxRange)
			return false;

		return true;
	}

	/// <summary>
	/// Does nothing for a null target or while bExceptionTargetting is set.
	/// </summary>
	public void Set_Target_Direction(Char targetChar)
	{
		if (targetChar == null)
			return;

		if (bExceptionTargetting)
			return;

		Vector3 vDirection = Calc_DirectionX(targetChar.cachingTR.position, cachingTR.position);
		Set_Direction(ref vDirection);
	}

	/// <summary>
	/// Finds the spell linked to the skill and reads an enhance level for it. Players always use
	/// their own spell info. In the arena-type modes monsters use spellDeckInfo; in other modes
	/// they use the current stage boss's summon deck. Any missing piece leaves the level at 0.
	/// </summary>
	public float GetSpellEnhanceValue(int skillPID)
	{
		float fEnhanceValue = 0f;
		int spellPID = Info_Manager.instance.Spell.GetSpellInfoBySkillPID(skillPID);
		Info_Spell.Master_Spell sSpellInfo;
		Info_Manager.instance.Spell.TryGetSpellInfo(spellPID, out sSpellInfo);
		if (sSpellInfo == null)
		{
			Debug.Log("sSpellInfo is null");
			return 0f;
		}

		byte byEnhance = 0;
		switch (Info_Manager.instance.Map.GetLastGameMode())
		{
		case Def.EGAME_MODE_TYPE.ARENA:
		case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
		case Def.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
		case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
			if (charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
			{
				PlayerSpellInfo mySpell = sSpellInfo.GetMySpellInfo();
				if (mySpell != null)
				{
					byEnhance = mySpell.byEnhance;
				}
				else
				{
					Debug.Log("mySepll is null");
				}
			}
			else if (charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
			{
				byEnhance = spellDeckInfo.byEnhance;
			}
			break;
		default:
			if (charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
			{
				PlayerSpellInfo mySpell = sSpellInfo.GetMySpellInfo();
				if (mySpell != null)
				{
					byEnhance = mySpell.byEnhance;
				}
			}
			else if (charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
			{
				Info_Map.Master_SpawnMonster bossMob = StageManager.instance.Get_CurrentStageMonster().BossMonster;
				if (bossMob != null)
				{
					Info_Summon_Deck.Master_SummonDeck sDeckTableInfo = bossMob.GetSummonDeckInfo();
					if (sDeckTableInfo != null)
					{
						byEnhance = sDeckTableInfo.bySpell_Enhance;
					}
					else
					{
						Debug.Log("sDeckTableInfo is null");
					}
				}
				else
				{
					Debug.Log("bossMob is null");
				}
			}
			break;
		}

		// Truncated to int before being returned as float, so 12.7 becomes 12.
		fEnhanceValue = (int)sSpellInfo.GetEnhanceValue(byEnhance);
		return fEnhanceValue;
	}

	public Skill_Base GetSkillBaseData(int index)
	{
		// Out-of-range indices return null instead of throwing.
		return (index < 0 || index >= SkillBaseData.Length) ? null : SkillBaseData[index];
	}

	public void Set_UseActiveSkill(float useActiveSkillFrame)
	{
		fUseActiveSkill = useActiveSkillFrame;
	}

	public bool Find_UseActiveSkill()
	{
		// Any positive stored value means an active skill is pending.
		return fUseActiveSkill > 0f;
	}

	public void SetDelayCardUseTime(float fDelay)
	{
		fDelayCardUseTime = fDelay;
	}
	
	#endregion

	#region character ready state etc

	public bool isBossMonster { get { return _bossMobType != eBossMonsterType.None; } }
	public bool isNormalBossMonster { get { return _bossMobType == eBossMonsterType.Normal; } }
	public bool isAkaUndeadBoss { get { return _bossMobType == eBossMonsterType.AkaUndead; } }
	public bool isHeavenlyIslandBoss { get { return _bossMobType == eBossMonsterType.HeavenlyIsland; } }
	public bool isGuildDungeonBoss { get { return _bossMobType == eBossMonsterType.GuildDungeon; } }
	/// <summary>
	/// Raid-pattern bosses are the three raid types; the movable ones are a subset. A Normal boss
	/// counts as a boss but as neither.
	/// </summary>
	public bool isUseRaidPatternBoss { get { return isAkaUndeadBoss || isHeavenlyIslandBoss || isGuildDungeonBoss; } }
	public bool isMovableRaidBoss { get { return isHeavenlyIslandBoss || isGuildDungeonBoss; } }

	public Char Target { get { return target;  } set { target = value; } }

	public float colliderRadius { get { return _colSphere == null ? 0f : _colSphere.radius; } }
	public Transform trCtrlScale { get { return _spriteChar.trCtrlScale; } }
	public bool isSheepState { get { return _spriteChar.isSheepState;  } }
	public float SpriteRadius { get { return _spriteChar == null ? 0f : _spriteChar.spriteRadius; } }
	public bool isMoveMapStartPos { get { return bMoveMapStartPos; } }

	/// <summary>
	/// Reports -1 cast to the shield enum when no shield object exists.
	/// </summary>
	public Info_Skill.eSkill_Shield_Type eShieldType { get { return (_shieldObj == null) ? (Info_Skill.eSkill_Shield_Type)(-1) : _shieldObj.eShieldType; } }

	#endregion

	#region character skill use

	public int iBattlePower
	{
		get;
		private set;
	}

	public bool isSkillMotining
	{
		get { return bSkillUseMotion; }
		set { bSkillUseMotion = value; }
	}

	public bool IsMovelToSkillTarget
	{
		get { return targetToMoveSkill; }
		set { targetToMoveSkill = value; }
	}

	public bool bExceptionTargetting
	{
		get { return _bExceptionTargetting; }
		set
		{
			_bExceptionTargetting = value;
		}
	}

	public bool bExceptionCollisionPassOption
	{
		get; 
		set;
	}

	public int TotalAttackDamage { get { return totalAttackDamage; } }

	#endregion

	#region character battle cry

	public bool bUseBattleCryAnimation
	{
		get;
		private set;
	}

	#endregion

	public bool EnableTargeted
	{
		get { return enableTargeted; }
		set { enableTargeted = value; }
	}

	public int charLevel
	{
		get { return iCharLevel; }
	}
	public Char charCreator
	{
		get;
		private set;
	}

	public bool IsSummonedChar
	{
		get;
		private set;
	}

	public int iSummonChar_CallSkillID
	{
		get;
		private set;
	}

	public static string PlayerTag { get { return c_tagPlayer; } }
	public static string MonsterTag { get { return c_tagMonster; } }
	public static string ObjectTag { get { return c_tagObject; } }
	public static string AccountTag { get { return c_tagAccount; } }

	/// <summary>
	/// Equals is called on the argument, so a null tag throws NullReferenceException.
	/// </summary>
	public static bool IsPlayerTag(string ckTag) { return ckTag.Equals(c_tagPlayer); }
	public static bool IsMonsterTag(string ckTag) { return ckTag.Equals(c_tagMonster); }
	public static bool IsObjectTag(string ckTag) { return ckTag.Equals(c_tagObject); }
	public static Info_Char.E_LOAD_TYPE GetLoadTypeByFlag(bool bPlayer) { return bPlayer ? Info_Char.E_LOAD_TYPE.PLAYER : Info_Char.E_LOAD_TYPE.MONSTER; }

	/// <summary>
	/// True if the dead flag is set, a death animation is running, or the state is Dead.
	/// </summary>
	public bool IsDead() { return bDead || IsDeadAnimating || StateString == STATE_TYPE.Dead; }
	public bool IsAlive() { return !IsDead(); }

	public void SetActiveSpriteChar(bool bActive)
	{
		_spriteChar.SetActive(bActive);
	}

	public void ChangeSpriteCharToVariation(bool bToSheep, int type = 0)
	{
		_spriteChar.ChangeToVariation(bToSheep, type);
	}

	public void SetBattleCryMotionDelay(float delay)
	{
		fBattleCryMotionDelay = delay;
	}

	public float GetBattleCryMotionDelay()
	{
		return fBattleCryMotionDelay;
	}

	/// <summary>
	/// Checks and then spends. The test is &gt;=, so MP equal to the cost passes and drops MP to 0.
	/// </summary>
	bool IsSkillUseNeedGaugeCheck(int needGauge)
	{
		if (IsSkillUseNeedGauge(needGauge))
		{
			Energy_Decrease(needGauge);

			return true;
		}

		return false;
	}

	public bool IsSkillUseNeedGauge(int needGauge)
	{
		return GetMP() >= needGauge;
	}

	public void AddSkillUseNeedGauge(float addValue)
	{
		Energy_Recovery(addValue);
	}

	/// <summary>
	/// 데미지를 받았을 때 에너지 회복은 여기로.
	/// </summary>
	protected void AddSkillUseNeedGauge_Damage(float damage_)
	{
		// Returns with no gain when MaxHP is 0. Only positive computed gains are added.
		if (MaxHP == 0)
			return;

		float iAddEnergy = UtilStatus.EnergyRecovery(damage_, MaxHP, Info.Position);

		if (iAddEnergy > 0)
			Energy_Recovery(iAddEnergy);
	}

	void OnDrawGizmos()
	{
	}

	#region character status & sel info

	/// <summary>
	/// 인덱스 번호에 따른 몬스터 스테이터스 값을 반환한다.
	/// </summary>
	public float Get_Status_Value(int iStatusIndex)
	{
		// Valid indices are 0 to 24. Anything else returns -999999 instead of throwing.
		if (iStatusIndex < 0 || iStatusIndex >= 25)
		{
			return -999999;
		}

		return Info.nStatus[iStatusIndex];
	}

	public float Get_Status_Value(Info_Stat.ECHAR_STAT_TYPE eStatusIndex)
	{
		return Get_Status_Value((int)eStatusIndex);
	}

	public void GetHP_Energy_RatioForCardUI(out float ratioHP, out float ratioEnergy)
	{
		ratioHP = GetHP()/MaxHP;
		ratioEnergy = GetMPRatioForCardUI();
	}

	public float GetMPRatioForCardUI()
	{
		// The ratio is against the constant c_MAX_MP, not MaxMP. If that constant were 100, MP 50
		// would give 0.5.
		return GetMP()/c_MAX_MP;
	}

	public float GetHP() { return Info.nStatus.HP; }

	public bool IsAliveHP()
	{
		// Counts as alive at 0 HP while the EnterBuff_BallofLightCrystal buff flag is set.
		bool bFlag = false;
		if (GetHP() > 0f) { bFlag = true; }
		if (bBuffType[(int)Info_Skill_Calculate.CalcType.EnterBuff_BallofLightCrystal]) { bFlag = true; }

		return bFlag;
	}

	public float GetMP() 
	{ 
		return Info.nStatus.MP; 
	}

	public float GetAttack() { return Info.nStatus.Attack; }
	public float Get_MagicAttack() { return Info.nStatus.Magic_Attack; }
	public float GetDefense() { return Info.nStatus.Defense; }
	public float Get_MagicDefense() { return Info.nStatus.Magic_Defense; }

	public float GetPhysicCritical() { return Info.nStatus.Ciritical; }	
	public float GetDefPen() { return Info.nStatus.DefPen;	}	// 방관력.
	public float GetMagicCritical() { return Info.nStatus.MagicCiritical; }
	public float GetHealIncrease() { return Info.nStatus.HealIncrease; }
	public float GetAttackSpeed() { return Info.nStatus.AttackSpeed; }				// 공격속도.
	public float GetAttackDelay() { return Info.nStatus.AttackDelay;	}
	public float GetMoveSpeed() { return Info.nStatus.MoveSpeed;	}
	public float GetLifeDrain() { return Info.nStatus.LifeDrain; }		// 흡혈.
	public float GetReducedDamage() { return nBuffStatus[(int)Info_Skill_Calculate.CalcType.DamageReduction]; }

	#endregion

	#region character health

	/// <summary>
	/// Returns a fraction, not a percentage: 250 of 1000 gives 0.25.
	/// </summary>
	public float GetHP_Persent()
	{
		float hpTemp = GetHP();

		return hpTemp / MaxHP;
	}

	#endregion
}
