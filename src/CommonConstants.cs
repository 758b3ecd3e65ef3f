public static class CommonConstants
{
	// Buff flags by the names the targeting code uses; the values are Info_Skill.eSTATE_TYPE.
	public enum eBUFF_TYPE
	{
		STEALTH = (int)Info_Skill.eSTATE_TYPE.HIDE_CHARACTER,
	}
}
