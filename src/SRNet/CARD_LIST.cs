namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// </summary>
	public enum CARD_LIST : byte
	{
		REF_CARD_LIST_SUCC = 1,
	}
}
