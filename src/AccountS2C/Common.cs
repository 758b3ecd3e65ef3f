/*
 * Holds the four reply RMI IDs, 18001 to 18004, as named constants and as the array that the Proxy
 * in this namespace returns.
 */
using Nettention.Proud;

namespace AccountS2C
{
	public class Common
	{
		public static RmiID[] RmiIDList = new RmiID[4]
		{
			(RmiID)18001L,
			(RmiID)18002L,
			(RmiID)18003L,
			(RmiID)18004L
		};

		public const RmiID P_Rpy_AS_Login = (RmiID)18001L;

		public const RmiID P_Rpy_AS_Change_Account = (RmiID)18002L;

		public const RmiID P_Rpy_AS_Version_Check = (RmiID)18003L;

		public const RmiID P_Rpy_AS_GMT_Change_Service_State = (RmiID)18004L;
	}
}
