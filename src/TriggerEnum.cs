// Trigger event kinds raised by the death and card-draw code, as Info_Trigger kind numbers.
public static class TriggerEnum
{
	public enum TYPE
	{
		BTYPE_EVENT = Info_Trigger.Define_KindData.KIND_CHAR,
		DRAW_CARD = Info_Trigger.Define_KindData.KIND_CARD_SUMMON_CHAR,
	}

	public enum EVENTTYPE
	{
		CREATE = Info_Trigger.Define_OpData.CREATE,
		DEAD = Info_Trigger.Define_OpData.DELETE,
	}
}
