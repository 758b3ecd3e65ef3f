public static class Buffs
{
	// What a skill does to its target; also the battle-cry colour (red, blue, green) and circle.
	public enum BuffType
	{
		DEBUFF = 0,
		BUFF = 1,
		RECOVERY = 2,
	}
}
