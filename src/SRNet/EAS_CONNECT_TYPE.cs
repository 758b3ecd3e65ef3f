namespace SRNet
{
	/// <summary>
	/// Which request NetAS sends once connected to the account server.
	/// </summary>
	public enum EAS_CONNECT_TYPE : byte
	{
		ECONNECT_VERSION_CHECK = 0,
		ECONNECT_LOGIN = 1,
		ECONNECT_CHANGE_ACCOUNT = 2,
	}
}
