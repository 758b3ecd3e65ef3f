// Slots of a character's status array by name (the order of Info_Stat.ECHAR_STAT_TYPE).
public enum STATUS_INDEX
{
	HP = (int)Info_Stat.ECHAR_STAT_TYPE.HP,
	ATTACK = (int)Info_Stat.ECHAR_STAT_TYPE.ATK,
	MAGIC_ATTACK = (int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK,
	MOVESPEED = (int)Info_Stat.ECHAR_STAT_TYPE.MOV_SPEED,
}
