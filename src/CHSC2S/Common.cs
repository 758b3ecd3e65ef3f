using Nettention.Proud;

namespace CHSC2S
{
	/// <summary>
	/// Message numbers of the client's requests to the channel server (11001).
	/// </summary>
	public class Common
	{
		public const RmiID P_Req_CHS_Login = (RmiID)11001;

		public static RmiID[] RmiIDList = new RmiID[]
		{
			P_Req_CHS_Login,
		};
	}
}
