namespace SRNet
{
	/// <summary>
	/// Account login reply: byRet 1 is success; strUserID is the game account.
	/// </summary>
	public class Rpy_AS_Login
	{
		public byte byRet;
		public byte byMemberType;
		public string strUserID;
		public string strAuthString;

		public Rpy_AS_Login()
		{
		}
	}
}
