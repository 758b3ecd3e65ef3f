using System;
using System.Collections.Generic;

/// <summary>
/// The card trigger table: which battle event (kind, detail, sub-detail) fires a character's
/// trigger skill, on whom, how often and with what delay. TriggerManager holds the runtime copies.
/// </summary>
public class Info_Trigger : InfoType
{
	const string c_Trigger_Table = "Skill/Trigger_Table";

	/// <summary>
	/// Who the trigger applies to, as the table's Target number.
	/// </summary>
	public enum eTriggerMainTarget
	{
		NONE = -1,
		SELF = 0,
		MY_SUMMONER = 1,
		OTHER_SUMMONER = 2,
		MY_TEAM = 4,
		MY_TEAM_CARD = 5,
		ENEMY_TEAM = 6,
		ENEMY_TEAM_CARD = 7,
		TARGET_ALL = 8,
		TARGET_ALL_CARD = 9,
	}

	// Target numbers as the condition checks name them.
	public static class Define_TargetData
	{
		public const int SELF = 0;
		public const int onlyMe = 1;			// 내 쪽에서 일어난 이벤트.
		public const int otherALL = 2;			// 상대 쪽에서 일어난 이벤트.
		public const int YOUR_TEAM = 4;
		public const int YOUR_ENEMY_TEAM = 6;
	}

	// Event kinds (DataKind1).
	public static class Define_KindData
	{
		public const int KIND_CHAR = 3;					// 캐릭터 생성 or 삭제
		public const int KIND_STAT = 4;					// 스탯 변화
		public const int KIND_CHAR_COUNT = 5;			// 캐릭터 수
		public const int KIND_PERCENT = 6;				// 확률
		public const int KIND_ATTACK_DAMAGE = 7;		// 공격 대미지
		public const int KIND_START_ATTACK = 8;			// 공격 시작
		public const int KIND_START_USECARD = 9;		// 카드 사용
		public const int KIND_USE_SKILL = 10;			// 스킬 사용
		public const int KIND_USE_LIFEDRAIN_SKILL = 11;	// 라이프 드레인 스킬 사용
		public const int KIND_USE_REVIAL_SKILL = 12;	// 부활 스킬 사용
		public const int KIND_GRAVE = 13;				// 무덤 생성 & 삭제
		public const int KIND_CARD_SUMMON_CHAR = 14;	// 사용 주문력
		public const int KIND_USE_BATTLECRY_END = 15;	// 배틀 크라이 끝
		public const int KIND_USE_SPELLCARD = 16;		// 마법카드 사용
	}

	// Operations of KIND_CHAR and KIND_GRAVE (DataKind2).
	public static class Define_OpData
	{
		public const int CREATE = 0;
		public const int DELETE = 1;
	}

	// Event kinds by the names the character code raises them with.
	public static class eTriggerType
	{
		public const int Attack = Define_KindData.KIND_PERCENT;				// 평타 (공격 확률 0)
		public const int Attack_End = Define_KindData.KIND_START_ATTACK;
		public const int BattleCry = Define_KindData.KIND_USE_BATTLECRY_END;
	}

	public static class eTRIGGER_WHEN
	{
		public const int TW_Received_Magic_by_Skill = Define_KindData.KIND_STAT;
	}

	// Sub-detail of a mana change.
	public static class eL2
	{
		public const int Get_Magic = 0;
		public const int Use_Magic = 1;
	}

	[Serializable]
	public class Master_Trigger
	{
		public int TriggerID;
		public int Target;
		public int DataKind1;
		public int DataKind2;
		public int DataKind3;
		public Info_Char.CharCardType DetailTargetCardType = new Info_Char.CharCardType();
		public float OPKind;				// 0 '=', 1 '>', 2 '<'
		public float Value;
		public int iDataKind2_1;			// 0 아무나, 1 iDataKind2_2 버프 보유
		public int iDataKind2_2;
		public float fDelayTime;			// FixedUpdate 횟수.
		public int iUseCount = -1;			// 음수는 무제한.
		public int iRuleValue;				// 1: 같은 종족은 한 번만 센다.
		public TriggerManager.eSPECIAL_RULES specialRules = TriggerManager.eSPECIAL_RULES.NONE;
		public int iCastEffectPID;
		public int iCalledSkillPID;
		public int iTargetWhat;
		public int iTargetBecome;

	}

	/// <summary>
	/// One character's copy of a trigger: its remaining delay, uses left and the summon-cost
	/// baseline of cost triggers.
	/// </summary>
	public class RunTime_Trigger
	{
		public readonly Master_Trigger masterRef;
		public float fDelayTime;
		public int iUseCount;
		public int iUseSummonCost;

		public RunTime_Trigger(Master_Trigger master)
		{
			masterRef = master;
			fDelayTime = 0f;
			iUseCount = master.iUseCount;
			iUseSummonCost = 0;
		}
	}

	private Dictionary<int, Master_Trigger> _dicTrigger = new Dictionary<int, Master_Trigger>();

	public override void Data_Init()
	{
		SetTriggerTable(LoadFile<List<Master_Trigger>>(c_Trigger_Table));
	}

	public override void Data_Release()
	{
		_dicTrigger.Clear();
	}

	public void SetTriggerTable(List<Master_Trigger> lstTrigger)
	{
		_dicTrigger.Clear();
		if (lstTrigger == null)
			return;
		foreach (Master_Trigger trigger in lstTrigger)
			_dicTrigger[trigger.TriggerID] = trigger;
	}

	public bool ContainsTriggerKey(int iTriggerID)
	{
		return _dicTrigger.ContainsKey(iTriggerID);
	}

	/// <summary>
	/// True for a trigger that fires on characters coming and going (KIND_CHAR).
	/// </summary>
	public bool Check_CreateDelete(int iTriggerID)
	{
		Master_Trigger trigger = GetTriggerInfo(iTriggerID);
		return trigger != null && trigger.DataKind1 == Define_KindData.KIND_CHAR;
	}

	/// <summary>
	/// Null for an ID the table does not hold.
	/// </summary>
	public Master_Trigger GetTriggerInfo(int iTriggerID)
	{
		Master_Trigger trigger;
		_dicTrigger.TryGetValue(iTriggerID, out trigger);
		return trigger;
	}
}
