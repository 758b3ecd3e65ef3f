public static class DEFINE
{
	// Status slots that SetHP/SetMP write (the current values live in the HP and MP slots).
	public enum CHARSTATUS_INDEX
	{
		maxHp = (int)Info_Stat.ECHAR_STAT_TYPE.HP,
		maxMp = (int)Info_Stat.ECHAR_STAT_TYPE.MP,
	}
}
