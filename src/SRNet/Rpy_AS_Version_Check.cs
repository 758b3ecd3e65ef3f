namespace SRNet
{
	/// <summary>
	/// Version check reply: the account and channel server address, the CDN path and, during maintenance, the
	/// seconds left (iRemain_ServerCheckEndTime). ulIPAddress is the address as a number, strIPAdress as text.
	/// </summary>
	public class Rpy_AS_Version_Check
	{
		public byte byRet;
		public byte byPlatform;
		public string strAppVer;
		public int iBundleVer;
		public uint ulIPAddress;
		public string strIPAdress;
		public short wTcpPort;
		public string strCdnPath;
		public int iRemain_ServerCheckEndTime;
		public byte byPathCDN;

		public Rpy_AS_Version_Check()
		{
		}
	}
}
