namespace SRNet
{
	/// <summary>
	/// State of an event reward step: NOT_YET is reached but not yet taken (EEVENT_REWARD.ALRAM).
	/// </summary>
	public enum EEVENT_REWARD_TYPE : byte
	{
		NOT_YET = 2,
	}
}
