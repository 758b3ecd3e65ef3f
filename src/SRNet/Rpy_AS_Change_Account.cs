namespace SRNet
{
	/// <summary>
	/// Account change reply: byRet 1 is switched, 12 is an account already in use.
	/// </summary>
	public class Rpy_AS_Change_Account
	{
		public byte byRet;
		public byte byMemberType;
		public string strUserID;
		public string strMemberID;

		public Rpy_AS_Change_Account()
		{
		}
	}
}
