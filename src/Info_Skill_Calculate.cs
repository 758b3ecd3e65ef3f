public static class Info_Skill_Calculate
{
	/// <summary>
	/// Named slots of a character's buff arrays: DamageReduction is a buff status slot
	/// (Info_Stat.ECHAR_STAT_TYPE), EnterBuff_BallofLightCrystal a buff flag (Info_Skill.eSTATE_TYPE).
	/// </summary>
	public enum CalcType
	{
		DamageReduction = (int)Info_Stat.ECHAR_STAT_TYPE.REDUCED_DAMAGE,
		EnterBuff_BallofLightCrystal = (int)Info_Skill.eSTATE_TYPE.IMMORTAL,
	}
}
