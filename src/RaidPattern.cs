/*
 * Runs one boss's raid script: a list of up to four skill triggers plus a chain of condition
 * changes, loaded by InitPattern from the Info_Raid tables for the current raid type and stage.
 * RaidManager calls UpdatePattern each frame. UpdateRaid refreshes the boss's four skill PIDs and
 * walks the triggers either in sequence or per entry, while UpdateCondition steps through the
 * condition entries. Triggers that fire go through OnUseBossSkill, which checks the battle, the
 * boss and the shared LockRaidSkill flag, may spawn a warning effect, and plays the skill after
 * three seconds. The damage-pattern queries let other code ask how damage to this boss is treated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaidPattern : MonoBehaviour
{
	public enum USE_SKILL_TYPE
	{
		NONE,
		TIME,
		BOSS_DAMAGE,
		SUMMONER_HP,
		SUMMON_COUNT,
		BOSS_HP
	}

	public enum RAID_RETURN_TYPE
	{
		FAILED,
		SUCCESS,
		FAILED_STOP_CC,
		FAILED_DEAD,
		FAILED_NOT_BATTLE,
		FAILED_LOCK,
		FAILED_NO_TARGET
	}

	public enum DAMAGE_TYPE
	{
		NONE,
		DEBUFF,
		FIXED_DAMAGE,
		SPECIFIC_ATTACK,
		SPECIFIC_ATTRIBUTE,
		DEBUFF_MULTIPLY
	}

	public enum CHANGE_TYPE
	{
		NONE,
		DAMAGE,
		TIME
	}

	public enum CONDITION_TYPE
	{
		NONE,
		ATTRIBUTE,
		IMMUNITY
	}

	public enum REPETITION
	{
		NONE,
		SEQUENCE_ONCE,
		INDIVIDUAL_ONCE,
		SEQUENCE_LOOP,
		INDIVIDUAL_LOOP
	}

	private const int MAX_SKILL = 4;

	public RaidManager.PATTERN_TYPE ePatternType;

	public int raidTablePID;

	private REPETITION eRaidRepetition;

	private int currentSkillIdx;

	private int currentSlotIdx;

	private int currentSkillPID;

	private bool isShowWarning;

	public Info_Char.E_TRIBE immuneTribeIdx;

	public int conditionChangePID;

	private int currentConditionIdx;

	/// <summary>
	/// The boss's skill PIDs by slot, refreshed on every UpdateRaid; table UnitSkill values are
	/// 1-based, so slot s reads skillPID[s - 1].
	/// </summary>
	private int[] skillPID = new int[4];

	private int[] skillSlot = new int[4];

	private int[] timeSec = new int[4];

	/// <summary>
	/// Gate for the trigger walk: sequence timers clear it until CoOnceBossSkill fires, and a
	/// one-shot sequence clears it when it ends.
	/// </summary>
	private bool enableSkill = true;

	/// <summary>
	/// Marks individual HP entries that already fired, so each one fires at most once until Reset.
	/// </summary>
	private bool[] usedIndividualHP = new bool[4];

	private IEnumerator[] coroutine_skill = new IEnumerator[4];

	/// <summary>
	/// Up to ten damage-pattern values whose meaning depends on damagePatternType: buff indices for
	/// 1, a fixed damage for 2, an attack kind for 3, attribute indices for 4.
	/// </summary>
	private int[] damagePatternValue = new int[10];

	public int[] immuneIdx = new int[3];

	private bool enableConditionTime = true;

	public List<Info_Raid.sRaidSkill> listRaidSkill = new List<Info_Raid.sRaidSkill>();

	public List<Info_Raid.sRaidCondition> listRaidCondition = new List<Info_Raid.sRaidCondition>();

	public int damagePatternPID { get; private set; }

	public int damagePatternType { get; private set; }

	public float damagePatternMultiply { get; private set; }

	public Char.IMMUNE_TYPE eRaidBossImmune { get; private set; }

	public int countConditionRepetition { get; private set; }

	public void InitPattern(RaidManager.PATTERN_TYPE type)
	{
		ePatternType = type;
		// Reset runs first, so a reused pattern drops the previous table's lists, flags and
		// running coroutines before loading.
		Reset();
		Info_Map map = MonoSingleton<Info_Manager>.instance.Map;
		int currentStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();
		raidTablePID = map.GetRaidTableIndex(RaidManager.eRaidType, currentStageID, (int)ePatternType);
		Info_Raid raid = MonoSingleton<Info_Manager>.instance.Raid;
		raid.GetRaidSkillByListRef(RaidManager.eRaidType, raidTablePID, ref listRaidSkill);
		int raidSkillRepetition = raid.GetRaidSkillRepetition(RaidManager.eRaidType, raidTablePID);
		// -1 means no entry; values 1-4 map in order to the REPETITION members after NONE. Any
		// other value keeps NONE, for which UpdateRaid runs no triggers.
		if (raidSkillRepetition != -1)
		{
			switch (raidSkillRepetition)
			{
			case 1:
				eRaidRepetition = REPETITION.SEQUENCE_ONCE;
				break;
			case 2:
				eRaidRepetition = REPETITION.INDIVIDUAL_ONCE;
				break;
			case 3:
				eRaidRepetition = REPETITION.SEQUENCE_LOOP;
				break;
			case 4:
				eRaidRepetition = REPETITION.INDIVIDUAL_LOOP;
				break;
			}
		}
		damagePatternPID = raid.GetRaidSkillDamagePattern(RaidManager.eRaidType, raidTablePID);
		damagePatternType = raid.GetDamagePatternType(damagePatternPID);
		// Values are read only for a positive type; otherwise the array keeps the zeros written by
		// Reset.
		if (damagePatternType > 0)
		{
			raid.GetDamagePatternValue(damagePatternPID, ref damagePatternValue);
		}
		damagePatternMultiply = raid.GetDamagePatternMultiply(damagePatternPID);
		// The chain state is cleared before the new condition PID is stored; InitCondition then
		// fills the condition list and the repetition count for it.
		ResetCondition();
		conditionChangePID = raid.GetRaidSkillConditionChange(RaidManager.eRaidType, raidTablePID);
		InitCondition();
		int raidSkillImmune = raid.GetRaidSkillImmune(RaidManager.eRaidType, raidTablePID);
		// Same -1 convention; 0-3 map to NONE, CROWD_CONTROL, INDEX and DEBUFF, and other values
		// keep the NONE set by Reset.
		if (raidSkillImmune != -1)
		{
			switch (raidSkillImmune)
			{
			case 0:
				eRaidBossImmune = Char.IMMUNE_TYPE.NONE;
				break;
			case 1:
				eRaidBossImmune = Char.IMMUNE_TYPE.CROWD_CONTROL;
				break;
			case 2:
				eRaidBossImmune = Char.IMMUNE_TYPE.INDEX;
				break;
			case 3:
				eRaidBossImmune = Char.IMMUNE_TYPE.DEBUFF;
				break;
			}
		}
		for (int k = 0; k < 3; k++)
		{
			immuneIdx[k] = raid.GetRaidSkillStateType(RaidManager.eRaidType, raidTablePID, k);
		}
		immuneTribeIdx = raid.GetRaidTribeImmune(RaidManager.eRaidType, raidTablePID);
	}

	public void Destroy()
	{
		// Nulls the arrays, so neither Reset nor UpdatePattern may run on this pattern afterwards;
		// RaidManager calls this only from OnDestroy.
		skillPID = null;
		skillSlot = null;
		timeSec = null;
		coroutine_skill = null;
		Util.ListDeleteAll(ref listRaidSkill);
		Util.ListDeleteAll(ref listRaidCondition);
		damagePatternValue = null;
	}

	private void InitCondition()
	{
		Info_Raid raid = MonoSingleton<Info_Manager>.instance.Raid;
		int changeConditionType = raid.GetChangeConditionType(conditionChangePID);
		raid.GetRaidConditionByListRef(conditionChangePID, ref listRaidCondition);
		int changeConditionRepetition = raid.GetChangeConditionRepetition(conditionChangePID);
		// How many more times UpdateCondition restarts the chain after its third entry; it counts
		// this down.
		countConditionRepetition = changeConditionRepetition;
		int changeConditionNextPattern = raid.GetChangeConditionNextPattern(conditionChangePID);
	}

	public void Reset()
	{
		raidTablePID = 0;
		listRaidSkill.Clear();
		listRaidCondition.Clear();
		currentSkillIdx = 0;
		currentSkillPID = 0;
		currentSlotIdx = 0;
		eRaidRepetition = REPETITION.NONE;
		damagePatternPID = 0;
		damagePatternType = 0;
		for (int i = 0; i < 10; i++)
		{
			damagePatternValue[i] = 0;
		}
		eRaidBossImmune = Char.IMMUNE_TYPE.NONE;
		for (int j = 0; j < 3; j++)
		{
			immuneIdx[j] = 0;
		}
		immuneTribeIdx = Info_Char.E_TRIBE.NONE;
		isShowWarning = false;
		enableSkill = true;
		// StopAllCoroutines cancels pending timed skills and condition timers, but not a pending
		// Invoke of IvkReleaseLock. Condition-chain fields are left to ResetCondition.
		System.Array.Clear(usedIndividualHP, 0, 4);
		StopAllCoroutines();
	}

	private void ResetCondition()
	{
		conditionChangePID = 0;
		currentConditionIdx = 0;
		enableConditionTime = true;
		countConditionRepetition = 0;
	}

	public void UpdatePattern()
	{
		// Each half runs only when its PID is positive, so a pattern can have triggers, a
		// condition chain or both.
		if (raidTablePID > 0)
		{
			UpdateRaid();
		}
		if (conditionChangePID > 0)
		{
			UpdateCondition();
		}
	}

	private void UpdateRaid()
	{
		for (int i = 0; i < 4; i++)
		{
			// Re-read every frame from the boss's PID, so slot lookups follow the boss's current
			// skill set.
			skillPID[i] = MonoSingleton<Info_Manager>.instance.Char.GetCharSkillPID(MonoSingleton<RaidManager>.instance.bossChar.GetPID(), i);
		}
		switch (eRaidRepetition)
		{
		case REPETITION.SEQUENCE_ONCE:
		case REPETITION.SEQUENCE_LOOP:
			OnSequence();
			break;
		case REPETITION.INDIVIDUAL_ONCE:
		case REPETITION.INDIVIDUAL_LOOP:
			OnIndividual();
			break;
		}
	}

	private void OnIndividual()
	{
		if (!enableSkill)
		{
			return;
		}
		for (int i = 0; i < 4; i++)
		{
			// Reads entries 0-3, so listRaidSkill needs at least four entries. Type -1 marks an
			// unused entry, 1 a timer, 2 a damage threshold, 5 an HP threshold, and 0, 3 and 4 are
			// skipped.
			int useSkillType = listRaidSkill[i].useSkillType;
			if (useSkillType == -1)
			{
				continue;
			}
			switch (useSkillType)
			{
			case 1:
				OnIndividualTime(i);
				// Nothing in the individual path sets the gate back, so after the first timer
				// entry starts, later calls return at once until Reset.
				enableSkill = false;
				break;
			case 2:
				OnIndividualBossDamage(i);
				break;
			case 5:
				// Uses the entry at i, as the other individual triggers do.
				OnIndividualBossHP(i);
				break;
			case 0:
			case 3:
			case 4:
				break;
			}
		}
	}

	private void OnIndividualBossHP(int skillIdx)
	{
		// An HP entry is checked every frame until it fires once.
		if (!usedIndividualHP[skillIdx] && UseBossSkillBelowHP(skillIdx))
		{
			usedIndividualHP[skillIdx] = true;
		}
	}

	private void OnIndividualTime(int skillIdx)
	{
		// CoUseBossSkill waits useSkillValue seconds per round. For example, a value of 20 on slot
		// 2 plays skillPID[1] every 20 seconds, each play three more seconds later through
		// CoCurrentBossSkill. For INDIVIDUAL_ONCE the coroutine stops its own enumerator after the
		// first round.
		timeSec[skillIdx] = listRaidSkill[skillIdx].useSkillValue;
		skillSlot[skillIdx] = listRaidSkill[skillIdx].UnitSkill;
		coroutine_skill[skillIdx] = CoUseBossSkill(timeSec[skillIdx], skillIdx);
		StartCoroutine(coroutine_skill[skillIdx]);
	}

	private void OnIndividualBossDamage(int skillIdx)
	{
	}

	private IEnumerator CoUseBossSkill(int timeSec, int idx)
	{
		while (true)
		{
			yield return new WaitForSeconds(timeSec);
			int slotIdx = skillSlot[idx];
			// The slot is 1-based, and the PID is read when the round fires; a zero PID skips that
			// round.
			currentSkillPID = skillPID[slotIdx - 1];
			if (currentSkillPID != 0)
			{
				OnUseBossSkill(slotIdx, currentSkillPID);
			}
			if (eRaidRepetition == REPETITION.INDIVIDUAL_ONCE)
			{
				StopCoroutine(coroutine_skill[idx]);
			}
		}
	}

	private void OnSequence()
	{
		if (!enableSkill)
		{
			return;
		}
		// A timer entry starts a one-shot coroutine, advances and closes the gate until it fires.
		// Damage and HP entries advance only in the frame their threshold is met.
		int useSkillType = listRaidSkill[currentSkillIdx].useSkillType;
		if (useSkillType != -1)
		{
			switch (useSkillType)
			{
			case 1:
				OnSequenceTime();
				enableSkill = false;
				currentSkillIdx++;
				break;
			case 2:
				OnOnSequenceBossDamage();
				break;
			case 5:
				OnOnSequenceBossHP();
				break;
			case 0:
			case 3:
			case 4:
				break;
			}
		}
		// After four entries, SEQUENCE_LOOP wraps to entry 0 and SEQUENCE_ONCE stops until Reset.
		if (currentSkillIdx >= 4)
		{
			if (eRaidRepetition == REPETITION.SEQUENCE_LOOP)
			{
				currentSkillIdx = 0;
			}
			else
			{
				enableSkill = false;
			}
			return;
		}
		// A type-0 entry ends the sequence early. For example, types [1, 2, 0, ...] run two steps
		// and then loop or stop.
		int useSkillType2 = listRaidSkill[currentSkillIdx].useSkillType;
		if (useSkillType2 == 0)
		{
			if (eRaidRepetition == REPETITION.SEQUENCE_LOOP)
			{
				currentSkillIdx = 0;
			}
			else
			{
				enableSkill = false;
			}
		}
	}

	private void OnSequenceTime()
	{
		int num = listRaidSkill[currentSkillIdx].useSkillValue;
		currentSlotIdx = listRaidSkill[currentSkillIdx].UnitSkill;
		isShowWarning = listRaidSkill[currentSkillIdx].warningEffect;
		// Slot and PID are kept in fields that CoOnceBossSkill reads when it fires; the closed
		// gate keeps later sequence steps from changing them meanwhile.
		currentSkillPID = skillPID[currentSlotIdx - 1];
		StartCoroutine(CoOnceBossSkill(num));
	}

	private IEnumerator CoOnceBossSkill(float timeSec)
	{
		while (true)
		{
			yield return new WaitForSeconds(timeSec);
			OnUseBossSkill(currentSlotIdx, currentSkillPID);
			// Reopens the gate, so OnSequence handles the next entry on a later frame; yield break
			// makes the loop run only once.
			enableSkill = true;
			yield break;
		}
	}

	private void OnOnSequenceBossDamage()
	{
		int num = listRaidSkill[currentSkillIdx].useSkillValue;
		// Compares the boss's accumulated TotalAttackDamage with the threshold. For example, a
		// threshold of 50000 fires once the total reaches 50000, and then the step advances.
		if (MonoSingleton<RaidManager>.instance.bossChar.TotalAttackDamage >= num)
		{
			currentSlotIdx = listRaidSkill[currentSkillIdx].UnitSkill;
			isShowWarning = listRaidSkill[currentSkillIdx].warningEffect;
			currentSkillPID = skillPID[currentSlotIdx - 1];
			OnUseBossSkill(currentSlotIdx, currentSkillPID);
			currentSkillIdx++;
		}
	}

	private void OnUseBossSkill(int slotIdx, int skillPID, bool isCondition = false)
	{
		// Checks run in order: battle playing, positive PID, boss present, boss alive. A dead boss
		// also stops every coroutine of this pattern.
		if (!MonoSingleton<StageManager>.instance.isBattlePlay)
		{
			return;
		}
		if (skillPID <= 0)
		{
			Debug.Log("!!! Skill Not Use OnUseBossSkill slotIdx: " + slotIdx + ", skillPID: " + skillPID);
			return;
		}
		if (MonoSingleton<RaidManager>.instance.bossChar == null)
		{
			return;
		}
		if (MonoSingleton<RaidManager>.instance.bossChar.IsDead())
		{
			StopAllCoroutines();
			return;
		}
		// A sub-pattern skill takes the shared lock for three seconds, while a main-pattern skill
		// is dropped if the lock is held. Invoke finds IvkReleaseLock by its name string.
		if (ePatternType == RaidManager.PATTERN_TYPE.SUB)
		{
			MonoSingleton<RaidManager>.instance.LockRaidSkill = true;
			Invoke("IvkReleaseLock", 3f);
		}
		else if (MonoSingleton<RaidManager>.instance.LockRaidSkill)
		{
			return;
		}
		if (isShowWarning)
		{
			// The warning effect is placed at the boss's top HUD root and its Effect3D_Destroy is
			// given a three-second time and the boss as target.
			GameObject gameObject = Object.Instantiate(MonoSingleton<RaidManager>.instance.bossWarningEffectPref);
			if ((bool)gameObject)
			{
				Effect3D_Destroy effect3D_Destroy = gameObject.AddComponent<Effect3D_Destroy>();
				effect3D_Destroy.fDestroyTime = 3f;
				effect3D_Destroy.bDestroy = true;
				effect3D_Destroy.Target = MonoSingleton<RaidManager>.instance.bossChar;
				gameObject.transform.position = MonoSingleton<RaidManager>.instance.bossChar.trEffectTopHudRoot.position;
				MonoSingleton<SkillManager>.instance.SetParent(gameObject);
			}
		}
		// The skill plays after three seconds in CoCurrentBossSkill, and the boss state and lock
		// are checked again then.
		StartCoroutine(CoCurrentBossSkill(slotIdx, skillPID));
	}

	private void IvkReleaseLock()
	{
		MonoSingleton<RaidManager>.instance.LockRaidSkill = false;
	}

	private IEnumerator CoCurrentBossSkill(int slotIdx, int skillPID)
	{
		while (true)
		{
			yield return new WaitForSeconds(3f);
			if (MonoSingleton<RaidManager>.instance.bossChar == null)
			{
				Debug.Log("bossChar is null !!!");
				yield break;
			}
			if (MonoSingleton<RaidManager>.instance.bossChar.IsDead())
			{
				Debug.Log("bossChar is DEAD !!!");
				yield break;
			}
			// The lock is checked again at play time. A main skill queued before a sub skill took
			// the lock is dropped, while a sub skill releases the lock early and still plays.
			bool enableRaidSkill = true;
			if (MonoSingleton<RaidManager>.instance.LockRaidSkill)
			{
				if (ePatternType == RaidManager.PATTERN_TYPE.MAIN)
				{
					enableRaidSkill = false;
				}
				else
				{
					IvkReleaseLock();
				}
			}
			if (enableRaidSkill)
			{
				MonoSingleton<RaidManager>.instance.bossChar.PlayRaidSkill(slotIdx, skillPID);
			}
			yield break;
		}
	}

	public bool IsEnableDamagePattern(ref bool[] buffType)
	{
		// Used only for type 1: 99 matches at once. Every other value, including any 0 left in
		// unused slots, is used as an index into buffType, so each one must be a valid index.
		if (damagePatternType == 1)
		{
			for (int i = 0; i < 10; i++)
			{
				int num = damagePatternValue[i];
				if (num == 99)
				{
					return true;
				}
				if (buffType[num])
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool IsHaveDebuffPattern(ref bool[] buffType)
	{
		// Same scan as above, but with no type check and no 99 case.
		for (int i = 0; i < 10; i++)
		{
			int num = damagePatternValue[i];
			if (buffType[num])
			{
				return true;
			}
		}
		return false;
	}

	public bool IsFixedDamagePattern(ref int damage)
	{
		// For type 2 the first value is the fixed damage, written through ref; otherwise damage is
		// left unchanged.
		if (damagePatternType == 2)
		{
			damage = damagePatternValue[0];
			return true;
		}
		return false;
	}

	public bool CheckSpecificAttack(int skillPID, bool basicAttack)
	{
		if (damagePatternType == 3)
		{
			// For type 3 the first value selects what counts: 1 is any skill that is not an
			// account skill, 2 a basic attack, 3 an account skill; other values match nothing.
			Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
			int num = damagePatternValue[0];
			switch (num)
			{
			case 1:
				if (skillData.eUseType != Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
				{
					return true;
				}
				break;
			case 2:
				if (basicAttack)
				{
					return true;
				}
				break;
			case 3:
				if (skillData.eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
				{
					return true;
				}
				break;
			}
		}
		return false;
	}

	public bool CheckSpecificAttribute(int attributeIndex)
	{
		// For type 4 the result is true when the attribute equals any of the ten values; if any
		// slot holds 0, attribute 0 matches.
		if (damagePatternType == 4)
		{
			for (int i = 0; i < 10; i++)
			{
				if (attributeIndex == damagePatternValue[i])
				{
					return true;
				}
			}
		}
		return false;
	}

	private void UpdateCondition()
	{
		if (conditionChangePID <= 0)
		{
			return;
		}
		// After the third entry, a positive repetition count restarts at entry 0. When the table
		// names a next pattern, the chain switches to it and takes that pattern's own fresh count.
		// With no count left, the chain stays finished.
		if (currentConditionIdx >= 3)
		{
			if (countConditionRepetition > 0)
			{
				countConditionRepetition--;
				currentConditionIdx = 0;
				Info_Raid raid = MonoSingleton<Info_Manager>.instance.Raid;
				int changeConditionNextPattern = raid.GetChangeConditionNextPattern(conditionChangePID);
				if (changeConditionNextPattern > 0)
				{
					ResetCondition();
					conditionChangePID = changeConditionNextPattern;
					InitCondition();
				}
			}
			else
			{
				return;
			}
		}
		int type = listRaidCondition[currentConditionIdx].type;
		int changeValue = listRaidCondition[currentConditionIdx].changeValue;
		// Type 1 fires once the boss's total damage reaches changeValue, checked every frame. Type
		// 2 starts one timer of changeValue seconds and arms no other until it fires.
		if (type == 1)
		{
			if (MonoSingleton<RaidManager>.instance.bossChar.TotalAttackDamage >= changeValue)
			{
				OnChangeCondition();
			}
		}
		else if (type == 2 && enableConditionTime)
		{
			StartCoroutine(CoChnageCondition(changeValue));
			enableConditionTime = false;
		}
	}

	private IEnumerator CoChnageCondition(int timeSec)
	{
		while (true)
		{
			yield return new WaitForSeconds(timeSec);
			OnChangeCondition();
			// The flag is set back only after OnChangeCondition has advanced the index, so the
			// next frame evaluates the next entry.
			enableConditionTime = true;
			yield break;
		}
	}

	private void OnChangeCondition()
	{
		if (MonoSingleton<RaidManager>.instance.bossChar == null)
		{
			return;
		}
		int value = listRaidCondition[currentConditionIdx].value;
		Info_Raid raid = MonoSingleton<Info_Manager>.instance.Raid;
		// The chain type decides the effect: 1 sets the boss attribute to value, and 2 plays skill
		// PID value on slot 5 through OnUseBossSkill, with its checks and lock.
		int changeConditionType = raid.GetChangeConditionType(conditionChangePID);
		switch (changeConditionType)
		{
		case 1:
			MonoSingleton<RaidManager>.instance.bossChar.ChangeAttribute(value);
			break;
		case 2:
			OnUseBossSkill(5, value, true);
			break;
		}
		// The index advances even when OnUseBossSkill skipped the skill, but not when the boss is
		// missing.
		currentConditionIdx++;
	}

	private void OnOnSequenceBossHP()
	{
		// The index advances only when the skill fired, so the entry is retried every frame.
		if (UseBossSkillBelowHP(currentSkillIdx))
		{
			currentSkillIdx++;
		}
	}

	// Fires the entry's skill when the boss's HP has fallen below its useSkillValue; true when it fired.
	private bool UseBossSkillBelowHP(int skillIdx)
	{
		int num = listRaidSkill[skillIdx].useSkillValue;
		if (num > 0)
		{
			// The percentage is compared strictly, so a ratio of 30 fires an entry with value 40
			// but not one with value 30; entries with value 0 or less never fire.
			float num2 = MonoSingleton<RaidManager>.instance.bossChar.GetHP() / MonoSingleton<RaidManager>.instance.bossChar.MaxHP * 100f;
			if (num2 < (float)num)
			{
				currentSlotIdx = listRaidSkill[skillIdx].UnitSkill;
				isShowWarning = listRaidSkill[skillIdx].warningEffect;
				currentSkillPID = skillPID[currentSlotIdx - 1];
				OnUseBossSkill(currentSlotIdx, currentSkillPID);
				return true;
			}
		}
		return false;
	}
}
