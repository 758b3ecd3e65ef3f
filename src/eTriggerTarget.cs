// What a trigger's iTargetWhat names; SKILL reads iTargetBecome as a skill PID.
public enum eTriggerTarget
{
	SKILL = 6,
}
