namespace SRNet
{
	/// <summary>
	/// Moves the current sign-in to another member id.
	/// </summary>
	public class Req_AS_Change_Account
	{
		public string strMemberID_Cur;
		public byte byMemberType_Cur;
		public string strMemberID_New;
		public byte byMemberType_New;
		public string strAuthToken;
		public string strEncryptToken;

		public Req_AS_Change_Account()
		{
		}
	}
}
