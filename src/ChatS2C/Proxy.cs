/*
 * Sends seven kinds of server-to-client remote calls through the ProudNet RMI proxy base class.
 * Each call has two overloads: one takes a single host and one takes an array of hosts. Each
 * overload builds a fresh message, writes the call's id, then the shared header, then the call's
 * payload, and passes the message to RmiSend along with the call's name and id. No state is kept
 * between calls apart from what the base class holds.
 */
using SRNet;
namespace ChatS2C
{
	/// <summary>
	/// RmiSend and core come from RmiProxy. Each call uses a name constant declared here and an id
	/// read from Common, so a new call needs both.
	/// </summary>
	public class Proxy:Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// The name is handed to RmiSend for identification only. The id, not this string, is what
		/// gets written into the message body.
		/// </summary>
		private const string RmiName_P_Rpy_CS_Login = "P_Rpy_CS_Login";
		/// <summary>
		/// The single-host form wraps the target in a one-element array and then follows the same
		/// send path as the array form.
		/// </summary>
		public bool P_Rpy_CS_Login(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Rpy_CS_Login rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The packet mode is read from core each time a message is built. A change to core's
			// mode therefore affects the next message, not one already sent.
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Rpy_CS_Login;
			// The write order is id, then header Hd, then payload. A receiver must read the three
			// in that same order, or the header bytes would be parsed as the payload.
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			// A one-element array lets this overload reuse the same RmiSend call as the multi-host
			// form.
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			// The bool from RmiSend is returned unchanged. This method adds no retry and catches
			// no exception.
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Rpy_CS_Login , __rmiID );	
		}
		/// <summary>
		/// The message is built once and the remotes array is passed straight to RmiSend. What an
		/// empty or null array does is left to RmiSend.
		/// </summary>
		public bool P_Rpy_CS_Login(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Rpy_CS_Login rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Rpy_CS_Login;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Rpy_CS_Login , __rmiID );	
		}
		/// <summary>
		/// This name is paired with Common.RmiID_P_Ntf_CS_Notice in both notice overloads.
		/// </summary>
		private const string RmiName_P_Ntf_CS_Notice = "P_Ntf_CS_Notice";
		/// <summary>
		/// Same steps as the login reply, except that the payload is an Ntf_CS_Notice written by
		/// MyMarshaler_CS.
		/// </summary>
		public bool P_Ntf_CS_Notice(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_Notice rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_Notice;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Ntf_CS_Notice , __rmiID );	
		}
		/// <summary>
		/// The array form of the notice call; one encoded message goes to every host in remotes.
		/// </summary>
		public bool P_Ntf_CS_Notice(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_Notice rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_Notice;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Ntf_CS_Notice , __rmiID );	
		}
		private const string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat";
		/// <summary>
		/// Sends one chat payload to one host, with the header written before it.
		/// </summary>
		public bool P_Ntf_CS_Chat(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_Chat rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_Chat;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Ntf_CS_Chat , __rmiID );	
		}
		/// <summary>
		/// Sends to several hosts; the header and chat payload are encoded once for all of them.
		/// </summary>
		public bool P_Ntf_CS_Chat(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_Chat rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_Chat;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Ntf_CS_Chat , __rmiID );	
		}
		private const string RmiName_P_Rpy_CS_Change_Channel = "P_Rpy_CS_Change_Channel";
		/// <summary>
		/// The payload is a Rpy_CS_Change_Channel; the id comes from
		/// Common.RmiID_P_Rpy_CS_Change_Channel.
		/// </summary>
		public bool P_Rpy_CS_Change_Channel(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Rpy_CS_Change_Channel rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Rpy_CS_Change_Channel;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Rpy_CS_Change_Channel , __rmiID );	
		}
		/// <summary>
		/// The multi-host channel-change reply; the steps match the single-host form except for the
		/// wrapping array.
		/// </summary>
		public bool P_Rpy_CS_Change_Channel(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Rpy_CS_Change_Channel rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Rpy_CS_Change_Channel;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Rpy_CS_Change_Channel , __rmiID );	
		}
		private const string RmiName_P_Ntf_CS_PlayerGet = "P_Ntf_CS_PlayerGet";
		/// <summary>
		/// The PlayerGet payload goes through the same marshaler overload set as the other calls;
		/// which Write overload runs depends on its static type.
		/// </summary>
		public bool P_Ntf_CS_PlayerGet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_PlayerGet rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_PlayerGet;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Ntf_CS_PlayerGet , __rmiID );	
		}
		/// <summary>
		/// The array form for PlayerGet, returning RmiSend's result for the whole batch.
		/// </summary>
		public bool P_Ntf_CS_PlayerGet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_PlayerGet rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_PlayerGet;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Ntf_CS_PlayerGet , __rmiID );	
		}
		private const string RmiName_P_Rpy_CS_Change_Language = "P_Rpy_CS_Change_Language";
		/// <summary>
		/// Sends the language-change reply to one host after writing id, header and payload in
		/// order.
		/// </summary>
		public bool P_Rpy_CS_Change_Language(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Rpy_CS_Change_Language rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Rpy_CS_Change_Language;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Rpy_CS_Change_Language , __rmiID );	
		}
		/// <summary>
		/// Sends the language-change reply to every host in remotes as one message.
		/// </summary>
		public bool P_Rpy_CS_Change_Language(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Rpy_CS_Change_Language rpy)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Rpy_CS_Change_Language;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, rpy);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Rpy_CS_Change_Language , __rmiID );	
		}
		private const string RmiName_P_Ntf_CS_Save_Guild_Chat = "P_Ntf_CS_Save_Guild_Chat";
		/// <summary>
		/// Unlike the other calls, the payload parameter here is named ntf, but it is written in
		/// the same position after Hd.
		/// </summary>
		public bool P_Ntf_CS_Save_Guild_Chat(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_Save_Guild_Chat ntf)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_Save_Guild_Chat;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, ntf);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1]{remote};
			return RmiSend(__sendTo , rmiContext , __msg , RmiName_P_Ntf_CS_Save_Guild_Chat , __rmiID );	
		}
		/// <summary>
		/// The guild-chat save notice for several hosts; the header and notice are written once and
		/// sent to all.
		/// </summary>
		public bool P_Ntf_CS_Save_Guild_Chat(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , _CommonCSHeader Hd , SRNet. Ntf_CS_Save_Guild_Chat ntf)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = Common.RmiID_P_Ntf_CS_Save_Guild_Chat;
			__msg.Write(__rmiID);
			SRNet.MyMarshaler_CS.Write(__msg, Hd);
			SRNet.MyMarshaler_CS.Write(__msg, ntf);
			return RmiSend(remotes , rmiContext , __msg , RmiName_P_Ntf_CS_Save_Guild_Chat , __rmiID );	
		}
		/// <summary>
		/// Takes the same string value as the login reply's name constant.
		/// </summary>
		private const string RmiName_First = RmiName_P_Rpy_CS_Login;
		/// <summary>
		/// Returns the id list held in Common rather than building one from the ids used in this
		/// class.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
