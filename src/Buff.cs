public static class Buff
{
	/// <summary>
	/// Buff flags of a character (Char.bBuffType) by role; the values are Info_Skill.eSTATE_TYPE.
	/// </summary>
	public enum BuffStateType
	{
		Stunned = (int)Info_Skill.eSTATE_TYPE.STUN,
		Invincible = (int)Info_Skill.eSTATE_TYPE.INVINCIBLE,
		Taunt = (int)Info_Skill.eSTATE_TYPE.AGGRO,
		Control = (int)Info_Skill.eSTATE_TYPE.FASCINATION,
		StunImmunity = (int)Info_Skill.eSTATE_TYPE.CC_IMMUNE,
		GraveCantMonster = (int)Info_Skill.eSTATE_TYPE.RESURRECTION,
		Count = (int)Info_Skill.eSTATE_TYPE.STATE_END,
	}
}
