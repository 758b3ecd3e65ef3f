namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// </summary>
	public enum RESULT_RAID : byte
	{
		SUCCESS = 1,
		ERR_1 = 2,
		ERR_2 = 3,
		ERR_3 = 4,
		ERR_4 = 5,
		ERR_5 = 6,
		ERR_6 = 7,
	}
}
