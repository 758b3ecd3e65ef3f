/*
 * Holds the four request RMI IDs, 17001 to 17004, as named constants and as the array that the
 * Proxy in this namespace returns.
 */
using Nettention.Proud;

namespace AccountC2S
{
	public class Common
	{
		public static RmiID[] RmiIDList = new RmiID[4]
		{
			(RmiID)17001L,
			(RmiID)17002L,
			(RmiID)17003L,
			(RmiID)17004L
		};

		public const RmiID P_Req_AS_Login = (RmiID)17001L;

		public const RmiID P_Req_AS_Change_Account = (RmiID)17002L;

		public const RmiID P_Req_AS_Version_Check = (RmiID)17003L;

		public const RmiID P_Req_AS_GMT_Change_Service_State = (RmiID)17004L;
	}
}
