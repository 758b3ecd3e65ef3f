namespace SRNet
{
	/// <summary>
	/// Why the friend list is asked for; at login it is 0, like SRNetManager's EFRIEND_REFRESH.
	/// </summary>
	public enum TALK_ACT_TYPE : byte
	{
		REF_TALK_ACT_LOGIN = 0,
	}
}
