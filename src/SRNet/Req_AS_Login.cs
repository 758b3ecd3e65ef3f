namespace SRNet
{
	/// <summary>
	/// Account login: the sign-in member id and type with its tokens.
	/// </summary>
	public class Req_AS_Login
	{
		public string strMemberID;
		public byte byMemberType;
		public string strAuthToken;
		public string strEncryptToken;

		public Req_AS_Login()
		{
		}
	}
}
