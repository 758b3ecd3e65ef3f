namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// </summary>
	public enum RESULT_EXPLORE_FARM : byte
	{
		FAIL = 0,
		FARM_SLOT = 2,
		MISS_TARGET_INFO = 3,
		MAX_EXPLORE = 4,
		INVITE_FAIL = 5,
		EXPLORE_FARM_LOOKUP_FAIL = 6,
		EXPLORE_UID = 7,
	}
}
