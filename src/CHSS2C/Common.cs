using Nettention.Proud;

namespace CHSS2C
{
	/// <summary>
	/// Message numbers of the channel server's replies (12001).
	/// </summary>
	public class Common
	{
		public const RmiID P_Rpy_CHS_Login = (RmiID)12001;

		public static RmiID[] RmiIDList = new RmiID[]
		{
			P_Rpy_CHS_Login,
		};
	}
}
