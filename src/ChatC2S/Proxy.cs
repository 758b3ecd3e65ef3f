using Nettention.Proud;

namespace ChatC2S
{
	/// <summary>
	/// Client side of the chat requests: login, chat, channel change, client dump and language change.
	/// </summary>
	public class Proxy : RmiProxy
	{
		private const string RmiName_P_Req_CS_Login = "P_Req_CS_Login";

		public bool P_Req_CS_Login(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Login req)
		{
			return P_Req_CS_Login(new HostID[] { remote }, rmiContext, Hd, req);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Req_CS_Login(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Login req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Req_CS_Login;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_CS_Login, __rmiID);
		}

		private const string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat";

		public bool P_Ntf_CS_Chat(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Chat ntf)
		{
			return P_Ntf_CS_Chat(new HostID[] { remote }, rmiContext, Hd, ntf);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Ntf_CS_Chat(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Chat ntf)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Ntf_CS_Chat;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, ntf);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_CS_Chat, __rmiID);
		}

		private const string RmiName_P_Req_CS_Change_Channel = "P_Req_CS_Change_Channel";

		public bool P_Req_CS_Change_Channel(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Channel req)
		{
			return P_Req_CS_Change_Channel(new HostID[] { remote }, rmiContext, Hd, req);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Req_CS_Change_Channel(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Channel req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Req_CS_Change_Channel;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_CS_Change_Channel, __rmiID);
		}

		private const string RmiName_P_Ntf_CS_Client_Dump = "P_Ntf_CS_Client_Dump";

		public bool P_Ntf_CS_Client_Dump(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Client_Dump ntf)
		{
			return P_Ntf_CS_Client_Dump(new HostID[] { remote }, rmiContext, Hd, ntf);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Ntf_CS_Client_Dump(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Client_Dump ntf)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Ntf_CS_Client_Dump;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, ntf);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_CS_Client_Dump, __rmiID);
		}

		private const string RmiName_P_Req_CS_Change_Language = "P_Req_CS_Change_Language";

		public bool P_Req_CS_Change_Language(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Language req)
		{
			return P_Req_CS_Change_Language(new HostID[] { remote }, rmiContext, Hd, req);
		}

		// Writes the RmiID, then each argument in order; the stub reads them back in the same order.
		public bool P_Req_CS_Change_Language(HostID[] remotes, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Language req)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			RmiID __rmiID = Common.P_Req_CS_Change_Language;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, req);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Req_CS_Change_Language, __rmiID);
		}

		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
