// In-game event keys raised by the battle UI for EventSysManager.inGameEvent (Info_NavigationData.ECONDITION_INGAME_TYPE numbers).
public static class EvInGame
{
	// A summon card was picked and is ready to be summoned.
	public const byte SUMMON_SELECTION = (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.ON_SUMMON_CARD;
}
