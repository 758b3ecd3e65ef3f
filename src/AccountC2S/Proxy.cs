/*
 * Turns each of four request calls into a Nettention.Proud Message and hands it to RmiSend from
 * the RmiProxy base. Every method writes the RmiID first, then the _CommonASHeader, then the
 * request body, with the header and body written through MyMarshaler_AS. The receiving side has to
 * read the fields in that same order. Each request has two overloads: one wraps a single HostID in
 * a one-element array, and the other passes the caller's array as given. Apart from that the
 * overloads build identical bytes. The IDs and name strings repeat those in Common, and
 * GetRmiIDList hands back Common.RmiIDList.
 */
using Nettention.Proud;
using SRNet;

namespace AccountC2S
{
	public class Proxy : RmiProxy
	{
		private const string RmiName_P_Req_AS_Login = "P_Req_AS_Login";

		private const string RmiName_P_Req_AS_Change_Account = "P_Req_AS_Change_Account";

		private const string RmiName_P_Req_AS_Version_Check = "P_Req_AS_Version_Check";

		private const string RmiName_P_Req_AS_GMT_Change_Service_State = "P_Req_AS_GMT_Change_Service_State";

		/// <summary>
		/// Holds the same text as the name of the lowest ID, 17001.
		/// </summary>
		private const string RmiName_First = "P_Req_AS_Login";

		public bool P_Req_AS_Login(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Login req)
		{
			Message message = new Message();
			// Copies the packet mode from core before anything is written, so the whole message is
			// built in the mode core reports.
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17001L;
			// The RmiID leads the payload, and the header and request follow it in this fixed
			// order.
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			HostID[] remotes = new HostID[1] { remote };
			// The name string and ID passed here must stay equal to the matching constants in
			// Common and this class; RmiSend's bool result is returned unchanged.
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_Login", (RmiID)17001L);
		}

		/// <summary>
		/// Array form: it writes the same bytes as the single-remote overload and passes remotes
		/// through without copying it.
		/// </summary>
		public bool P_Req_AS_Login(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Login req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17001L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_Login", (RmiID)17001L);
		}

		/// <summary>
		/// Same layout as the login call, with ID 17002 and a Req_AS_Change_Account body.
		/// </summary>
		public bool P_Req_AS_Change_Account(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Change_Account req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17002L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_Change_Account", (RmiID)17002L);
		}

		public bool P_Req_AS_Change_Account(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Change_Account req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17002L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_Change_Account", (RmiID)17002L);
		}

		/// <summary>
		/// Same layout, with ID 17003 and a Req_AS_Version_Check body.
		/// </summary>
		public bool P_Req_AS_Version_Check(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Version_Check req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17003L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_Version_Check", (RmiID)17003L);
		}

		public bool P_Req_AS_Version_Check(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_Version_Check req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17003L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_Version_Check", (RmiID)17003L);
		}

		/// <summary>
		/// Same layout, with ID 17004 and a Req_AS_GMT_Change_Service_State body.
		/// </summary>
		public bool P_Req_AS_GMT_Change_Service_State(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_GMT_Change_Service_State req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17004L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_GMT_Change_Service_State", (RmiID)17004L);
		}

		public bool P_Req_AS_GMT_Change_Service_State(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Req_AS_GMT_Change_Service_State req)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)17004L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, req);
			return RmiSend(remotes, rmiContext, message, "P_Req_AS_GMT_Change_Service_State", (RmiID)17004L);
		}

		/// <summary>
		/// Returns the shared static array itself rather than a copy, so any change to its contents
		/// is seen by every caller.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
