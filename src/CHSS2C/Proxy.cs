using Nettention.Proud;

namespace CHSS2C
{
	/// <summary>
	/// Server side of the channel-server login reply: the channel list.
	/// </summary>
	public class Proxy : RmiProxy
	{
		private const string RmiName_P_Rpy_CHS_Login = "P_Rpy_CHS_Login";

		public bool P_Rpy_CHS_Login(HostID remote, RmiContext rmiContext, SRNet._CommonCHSHeader Hd, SRNet.Rpy_CHS_Login rpy)
		{
			return P_Rpy_CHS_Login(new HostID[] { remote }, rmiContext, Hd, rpy);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Rpy_CHS_Login(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCHSHeader Hd, SRNet.Rpy_CHS_Login rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Rpy_CHS_Login;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CHS.Write(__msg, Hd);
			SRNet.MyMarshaler_CHS.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_CHS_Login, __rmiID);
		}

		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
