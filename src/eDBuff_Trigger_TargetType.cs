// Trigger targets a debuff follows up on; FollowUp_MonsterBecome turns the target by the skill in iTargetBecome.
public enum eDBuff_Trigger_TargetType
{
	FollowUp_MonsterBecome = (int)eTriggerTarget.SKILL,
}
