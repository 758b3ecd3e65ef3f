namespace SRNet
{
	/// <summary>
	/// Result codes are bytes: 1 is success everywhere and 100..118 are the errors common to all requests.
	/// </summary>
	public enum RESULT_SUMMONTRAINING : byte
	{
		SUCCESS = 1,
	}
}
