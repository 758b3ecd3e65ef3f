namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// From START_MASTER (240) on are the deck codes of ErrorMessage_Deck_Set.
	/// </summary>
	public enum ERROR_GAME : byte
	{
		REF_ERROR_GAME_OK = 1,
		REF_ERROR_GAME_No_Refine = 2,
		REF_ERROR_GAME_Reset_No_Time = 3,
		REF_ERROR_GAME_Already_Tutorial = 4,
		REF_ERROR_GAME_Unlock_Summon = 5,
		REF_ERROR_GAME_No = 6,
		REF_ERROR_GAME_Exist = 7,
		REF_ERROR_GAME_Kind = 8,
		REF_ERROR_GAME_Filter = 9,
		REF_ERROR_GAME_NoCost = 10,
		REF_ERROR_GAME_Expanded_Slot = 11,
		REF_ERROR_GAME_EMPTY = 12,
		REF_ERROR_GAME_MAX = 13,
		REF_ERROR_GAME_DUP = 14,
		REF_ERROR_GAME_Attend_Cancel_Fail_Select = 15,
		REF_ERROR_GAME_Attend_Cancel_Fail_Arrange = 16,
		REF_ERROR_GAME_CLOSED_DEVDAY = 17,
		START_MASTER = 240,
	}
}
