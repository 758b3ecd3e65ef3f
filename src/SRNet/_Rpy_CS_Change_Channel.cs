namespace SRNet
{
	/// <summary>
	/// Chat channel change results (Rpy_CS_Change_Channel.byRet); the language change reply uses SUCCESS too.
	/// </summary>
	public enum _Rpy_CS_Change_Channel : byte
	{
		SUCCESS = 1,
		ERROR_SERVER = 2,
		WRONG_CHANNELNO = 3,
		ALREADY_CLIENT_MAX = 4,
		NOT_YOUR_CHANNEL = 5,
	}
}
