// In-game event keys for EventSysManager.inGameEvent (the Info_NavigationData.ECONDITION_INGAME_TYPE numbers).
public static class EVENT_ID
{
	// The per-update game state check.
	public const byte INGAME_GAMESTATE = (byte)Info_NavigationData.ECONDITION_INGAME_TYPE.NONE;
}
