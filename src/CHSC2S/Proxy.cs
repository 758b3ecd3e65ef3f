using Nettention.Proud;

namespace CHSC2S
{
	/// <summary>
	/// Client side of the channel-server login.
	/// </summary>
	public class Proxy : RmiProxy
	{
		private const string RmiName_P_Req_CHS_Login = "P_Req_CHS_Login";

		public bool P_Req_CHS_Login(HostID remote, RmiContext rmiContext, SRNet._CommonCHSHeader Hd, SRNet.Req_CHS_Login req)
		{
			return P_Req_CHS_Login(new HostID[] { remote }, rmiContext, Hd, req);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Req_CHS_Login(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCHSHeader Hd, SRNet.Req_CHS_Login req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Req_CHS_Login;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CHS.Write(__msg, Hd);
			SRNet.MyMarshaler_CHS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_CHS_Login, __rmiID);
		}

		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
