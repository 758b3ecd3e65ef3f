/*
 * Turns each of four reply calls into a Nettention.Proud Message and sends it through the RmiProxy
 * base's RmiSend. The layout mirrors the request proxy: first the RmiID, then the _CommonASHeader,
 * then the reply body, with the last two written by MyMarshaler_AS. A reader has to take the
 * fields in that order. Every reply has one overload for a single HostID, which is wrapped in a
 * one-element array, and one that takes an array of remotes. Both overloads build the same bytes.
 * The literal IDs 18001 to 18004 and the name strings must stay equal to those in Common for the
 * reply numbering to hold.
 */
using Nettention.Proud;
using SRNet;

namespace AccountS2C
{
	public class Proxy : RmiProxy
	{
		private const string RmiName_P_Rpy_AS_Login = "P_Rpy_AS_Login";

		private const string RmiName_P_Rpy_AS_Change_Account = "P_Rpy_AS_Change_Account";

		private const string RmiName_P_Rpy_AS_Version_Check = "P_Rpy_AS_Version_Check";

		private const string RmiName_P_Rpy_AS_GMT_Change_Service_State = "P_Rpy_AS_GMT_Change_Service_State";

		/// <summary>
		/// Holds the same text as the name of the lowest reply ID, 18001.
		/// </summary>
		private const string RmiName_First = "P_Rpy_AS_Login";

		/// <summary>
		/// Single-target login reply, sent with ID 18001.
		/// </summary>
		public bool P_Rpy_AS_Login(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Login rpy)
		{
			Message message = new Message();
			// The packet mode is taken from core before any write, so the message is laid out in
			// the mode core currently reports.
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18001L;
			// The ID is written first; the header and reply body follow in this order, which the
			// receiving side must match.
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			// Wrapping the single remote lets both overloads share the same RmiSend call shape.
			HostID[] remotes = new HostID[1] { remote };
			// Returns whatever bool RmiSend reports for this message.
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_Login", (RmiID)18001L);
		}

		/// <summary>
		/// Array form of the login reply; remotes is passed through as given.
		/// </summary>
		public bool P_Rpy_AS_Login(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Login rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18001L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_Login", (RmiID)18001L);
		}

		/// <summary>
		/// Same layout with ID 18002 and a Rpy_AS_Change_Account body.
		/// </summary>
		public bool P_Rpy_AS_Change_Account(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Change_Account rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18002L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_Change_Account", (RmiID)18002L);
		}

		public bool P_Rpy_AS_Change_Account(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Change_Account rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18002L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_Change_Account", (RmiID)18002L);
		}

		/// <summary>
		/// Same layout with ID 18003 and a Rpy_AS_Version_Check body.
		/// </summary>
		public bool P_Rpy_AS_Version_Check(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Version_Check rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18003L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_Version_Check", (RmiID)18003L);
		}

		public bool P_Rpy_AS_Version_Check(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Version_Check rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18003L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_Version_Check", (RmiID)18003L);
		}

		/// <summary>
		/// Same layout with ID 18004 and a Rpy_AS_GMT_Change_Service_State body.
		/// </summary>
		public bool P_Rpy_AS_GMT_Change_Service_State(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_GMT_Change_Service_State rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18004L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_GMT_Change_Service_State", (RmiID)18004L);
		}

		public bool P_Rpy_AS_GMT_Change_Service_State(HostID[] remotes, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_GMT_Change_Service_State rpy)
		{
			Message message = new Message();
			message.SimplePacketMode = core.IsSimplePacketMode();
			RmiID value = (RmiID)18004L;
			message.Write(value);
			MyMarshaler_AS.Write(message, Hd);
			MyMarshaler_AS.Write(message, rpy);
			return RmiSend(remotes, rmiContext, message, "P_Rpy_AS_GMT_Change_Service_State", (RmiID)18004L);
		}

		/// <summary>
		/// Returns the shared static array by reference, so a change to its contents affects every
		/// user of it.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
	}
}
