/*
 * Serializes server-to-client reply messages and hands them to the RmiProxy base for sending.
 * Every send method follows one path: it creates a fresh Message, copies the simple-packet mode
 * from the base core, writes the reply's RmiID, then the common header, then the reply body
 * through MyMarshaler, and passes the message to RmiSend with a name field and the same ID. Each
 * reply kind except Card_Enhance has two overloads, one for a single host and one for an array of
 * hosts. For the same header and body, the two overloads write identical bytes.
 */
using SRNet;
using Nettention.Proud;

namespace GameS2C
{
	/// <summary>
	/// S2C RMI.
	/// </summary>
	public partial class Proxy : RmiProxy
	{
		/// <summary>
		/// Wire IDs for the replies, numbered consecutively from 6012 to 6032, one per reply kind.
		/// The ID written at the head of a message and the ID passed to RmiSend come from the same
		/// constant, so editing a value changes both at once. Each value has to stay distinct
		/// within the set so replies can be told apart.
		/// </summary>
		private const RmiID RmiID_Rpy_Card_Enhance = (RmiID)6012;
		private const RmiID RmiID_Rpy_Card_Evolution = (RmiID)6013;
		private const RmiID RmiID_Rpy_Item_Combine = (RmiID)6014;
		private const RmiID RmiID_Rpy_Char_SkillUp = (RmiID)6015;
		private const RmiID RmiID_Rpy_Artifact_Enhance = (RmiID)6016;
		private const RmiID RmiID_Rpy_MarketList = (RmiID)6017;
		private const RmiID RmiID_Rpy_Market_Buy = (RmiID)6018;
		private const RmiID RmiID_Rpy_MailList = (RmiID)6019;
		private const RmiID RmiID_Rpy_Mail_Read = (RmiID)6020;
		private const RmiID RmiID_Rpy_Mail_Take = (RmiID)6021;
		private const RmiID RmiID_Rpy_Mail_Take_All = (RmiID)6022;
		private const RmiID RmiID_Rpy_Item_Use = (RmiID)6023;
		private const RmiID RmiID_Rpy_Item_Sell = (RmiID)6024;
		private const RmiID RmiID_Rpy_Market_Refresh = (RmiID)6025;
		private const RmiID RmiID_Rpy_Arena_MatchUserList = (RmiID)6026;
		private const RmiID RmiID_Rpy_Arena_Start = (RmiID)6027;
		private const RmiID RmiID_Rpy_Arena_Finish = (RmiID)6028;
		private const RmiID RmiID_Rpy_Arena_My_Info = (RmiID)6029;
		private const RmiID RmiID_Rpy_Rank_List = (RmiID)6030;
		private const RmiID RmiID_Rpy_Deck_Set = (RmiID)6031;
		private const RmiID RmiID_Rpy_Attendance_RewardList = (RmiID)6032;

		#region Rpy_Card_Enhance
		/// <summary>
		/// Card_Enhance has only the multi-host form. To reply to one host, the caller builds a
		/// one-element array itself, as the single-host overloads below do internally. The array is
		/// passed to RmiSend as given.
		/// </summary>
		public bool P_Rpy_Card_Enhance(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Enhance rpy)
		{
			// A new Message is built on every call, so no buffer is shared between sends and the
			// method keeps no state of its own.
			Message __msg = new Message();
			// The mode is read from the base core at each send rather than cached, so a change in
			// the core's mode applies to the next message built.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Card_Enhance;
			// The ID goes first, then the header, then the body. The reading side must consume
			// them in this same order. Reordering these writes on one side only would misread
			// every field after the change.
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			// Returns RmiSend's result unchanged. The name and ID passed here accompany the
			// message and must match the ID written at its head.
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Card_Enhance, RmiID_Rpy_Card_Enhance);
		}
		#endregion

		#region Rpy_Card_Evolution
		/// <summary>
		/// Single-host form of the evolution reply. Sending to one host here, or sending to an
		/// array holding only that host, yields the same message tagged 6013.
		/// </summary>
		public bool P_Rpy_Card_Evolution(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Evolution rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Card_Evolution;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			// The array is created after the message is written. That order does not affect the
			// bytes, since the array is only handed to RmiSend.
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Card_Evolution, RmiID_Rpy_Card_Evolution);
		}

		/// <summary>
		/// Array form. One message is built and passed along with the whole array, rather than one
		/// message per host.
		/// </summary>
		public bool P_Rpy_Card_Evolution(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Card_Evolution rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Card_Evolution;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Card_Evolution, RmiID_Rpy_Card_Evolution);
		}
		#endregion

		#region Rpy_Item_Combine
		/// <summary>
		/// Item_Combine reply to one host, tagged 6014. The body goes through the MyMarshaler.Write
		/// overload chosen at compile time for Rpy_Item_Combine.
		/// </summary>
		public bool P_Rpy_Item_Combine(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Combine rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Item_Combine;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			// Wraps the single host so both overloads end in the same RmiSend call shape.
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Item_Combine, RmiID_Rpy_Item_Combine);
		}

		/// <summary>
		/// Multi-host Item_Combine. The header and body are written once, whatever the length of
		/// the array.
		/// </summary>
		public bool P_Rpy_Item_Combine(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Combine rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Item_Combine;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Item_Combine, RmiID_Rpy_Item_Combine);
		}
		#endregion

		#region Rpy_Char_SkillUp
		/// <summary>
		/// Skill-up reply to one host, tagged 6015. The header is written before the body, as in
		/// every reply here.
		/// </summary>
		public bool P_Rpy_Char_SkillUp(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Char_SkillUp rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Char_SkillUp;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Char_SkillUp, RmiID_Rpy_Char_SkillUp);
		}

		/// <summary>
		/// Skill-up reply to several hosts. It is identical to the single-host form except that the
		/// caller's array is used directly.
		/// </summary>
		public bool P_Rpy_Char_SkillUp(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Char_SkillUp rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Char_SkillUp;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Char_SkillUp, RmiID_Rpy_Char_SkillUp);
		}
		#endregion

		#region Rpy_Artifact_Enhance
		/// <summary>
		/// Artifact enhance reply to one host, tagged 6016.
		/// </summary>
		public bool P_Rpy_Artifact_Enhance(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Artifact_Enhance rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Artifact_Enhance;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Artifact_Enhance, RmiID_Rpy_Artifact_Enhance);
		}

		/// <summary>
		/// Artifact enhance reply to an array of hosts. The same two-part payload of header and
		/// body follows the ID.
		/// </summary>
		public bool P_Rpy_Artifact_Enhance(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Artifact_Enhance rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Artifact_Enhance;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Artifact_Enhance, RmiID_Rpy_Artifact_Enhance);
		}
		#endregion

		#region Rpy_MarketList
		/// <summary>
		/// Market list reply to one host, tagged 6017.
		/// </summary>
		public bool P_Rpy_MarketList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MarketList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_MarketList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_MarketList, RmiID_Rpy_MarketList);
		}

		/// <summary>
		/// Market list reply to several hosts. Every recipient passed in is covered by the single
		/// message built here.
		/// </summary>
		public bool P_Rpy_MarketList(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_MarketList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_MarketList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_MarketList, RmiID_Rpy_MarketList);
		}
		#endregion

		#region Rpy_Market_Buy
		/// <summary>
		/// Market purchase reply to one host, tagged 6018.
		/// </summary>
		public bool P_Rpy_Market_Buy(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Buy rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Market_Buy;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Market_Buy, RmiID_Rpy_Market_Buy);
		}

		/// <summary>
		/// Market purchase reply to an array of hosts. RmiSend's boolean result is returned without
		/// change.
		/// </summary>
		public bool P_Rpy_Market_Buy(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Buy rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Market_Buy;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Market_Buy, RmiID_Rpy_Market_Buy);
		}
		#endregion

		#region Rpy_MailList
		/// <summary>
		/// Mail list reply to one host, tagged 6019.
		/// </summary>
		public bool P_Rpy_MailList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_MailList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_MailList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_MailList, RmiID_Rpy_MailList);
		}

		/// <summary>
		/// Mail list reply to several hosts, built the same way as the single-host form.
		/// </summary>
		public bool P_Rpy_MailList(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_MailList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_MailList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_MailList, RmiID_Rpy_MailList);
		}
		#endregion

		#region Rpy_Mail_Read
		/// <summary>
		/// Mail read reply to one host, tagged 6020.
		/// </summary>
		public bool P_Rpy_Mail_Read(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Read rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Mail_Read;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Mail_Read, RmiID_Rpy_Mail_Read);
		}

		/// <summary>
		/// Mail read reply to an array of hosts.
		/// </summary>
		public bool P_Rpy_Mail_Read(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Read rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Mail_Read;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Mail_Read, RmiID_Rpy_Mail_Read);
		}
		#endregion

		#region Rpy_Mail_Take
		/// <summary>
		/// Mail take reply to one host, tagged 6021. Its neighbour Mail_Take_All uses the next ID,
		/// 6022, so the two are told apart only by the leading ID, not by the header.
		/// </summary>
		public bool P_Rpy_Mail_Take(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Mail_Take;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Mail_Take, RmiID_Rpy_Mail_Take);
		}

		/// <summary>
		/// Mail take reply to several hosts.
		/// </summary>
		public bool P_Rpy_Mail_Take(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Mail_Take;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Mail_Take, RmiID_Rpy_Mail_Take);
		}
		#endregion

		#region Rpy_Mail_Take_All
		/// <summary>
		/// Take-all reply to one host, tagged 6022. The body type is Rpy_Mail_Take_All, which is
		/// serialized separately from Rpy_Mail_Take.
		/// </summary>
		public bool P_Rpy_Mail_Take_All(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take_All rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Mail_Take_All;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Mail_Take_All, RmiID_Rpy_Mail_Take_All);
		}

		/// <summary>
		/// Take-all reply to an array of hosts.
		/// </summary>
		public bool P_Rpy_Mail_Take_All(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Mail_Take_All rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Mail_Take_All;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Mail_Take_All, RmiID_Rpy_Mail_Take_All);
		}
		#endregion

		#region Rpy_Item_Use
		/// <summary>
		/// Item use reply to one host, tagged 6023.
		/// </summary>
		public bool P_Rpy_Item_Use(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Item_Use;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Item_Use, RmiID_Rpy_Item_Use);
		}

		/// <summary>
		/// Item use reply to several hosts.
		/// </summary>
		public bool P_Rpy_Item_Use(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Use rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Item_Use;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Item_Use, RmiID_Rpy_Item_Use);
		}
		#endregion

		#region Rpy_Item_Sell
		/// <summary>
		/// Item sell reply to one host, tagged 6024.
		/// </summary>
		public bool P_Rpy_Item_Sell(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Sell rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Item_Sell;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Item_Sell, RmiID_Rpy_Item_Sell);
		}

		/// <summary>
		/// Item sell reply to an array of hosts.
		/// </summary>
		public bool P_Rpy_Item_Sell(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Item_Sell rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Item_Sell;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Item_Sell, RmiID_Rpy_Item_Sell);
		}
		#endregion

		#region Rpy_Market_Refresh
		/// <summary>
		/// Market refresh reply to one host, tagged 6025. It is distinct from the market list reply
		/// at 6017, although both concern the market.
		/// </summary>
		public bool P_Rpy_Market_Refresh(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Refresh rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Market_Refresh;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Market_Refresh, RmiID_Rpy_Market_Refresh);
		}

		/// <summary>
		/// Market refresh reply to several hosts.
		/// </summary>
		public bool P_Rpy_Market_Refresh(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Market_Refresh rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Market_Refresh;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Market_Refresh, RmiID_Rpy_Market_Refresh);
		}
		#endregion

		#region Rpy_Arena_MatchUserList
		/// <summary>
		/// Arena match list reply to one host, tagged 6026.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_MatchUserList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_MatchUserList, RmiID_Rpy_Arena_MatchUserList);
		}

		/// <summary>
		/// Arena match list reply to an array of hosts.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_MatchUserList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_MatchUserList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_MatchUserList, RmiID_Rpy_Arena_MatchUserList);
		}
		#endregion

		#region Rpy_Arena_Start
		/// <summary>
		/// Arena start reply to one host, tagged 6027. The start, finish and own-info arena replies
		/// take the three consecutive IDs 6027 to 6029.
		/// </summary>
		public bool P_Rpy_Arena_Start(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Start rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_Start;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_Start, RmiID_Rpy_Arena_Start);
		}

		/// <summary>
		/// Arena start reply to several hosts.
		/// </summary>
		public bool P_Rpy_Arena_Start(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Start rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_Start;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_Start, RmiID_Rpy_Arena_Start);
		}
		#endregion

		#region Rpy_Arena_Finish
		/// <summary>
		/// Arena finish reply to one host, tagged 6028.
		/// </summary>
		public bool P_Rpy_Arena_Finish(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Finish rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_Finish;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_Finish, RmiID_Rpy_Arena_Finish);
		}

		/// <summary>
		/// Arena finish reply to an array of hosts.
		/// </summary>
		public bool P_Rpy_Arena_Finish(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_Finish rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_Finish;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_Finish, RmiID_Rpy_Arena_Finish);
		}
		#endregion

		#region Rpy_Arena_My_Info
		/// <summary>
		/// Own arena info reply to one host, tagged 6029.
		/// </summary>
		public bool P_Rpy_Arena_My_Info(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_My_Info;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_My_Info, RmiID_Rpy_Arena_My_Info);
		}

		/// <summary>
		/// Own arena info reply to several hosts.
		/// </summary>
		public bool P_Rpy_Arena_My_Info(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Arena_My_Info rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Arena_My_Info;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Arena_My_Info, RmiID_Rpy_Arena_My_Info);
		}
		#endregion

		#region Rpy_Rank_List
		/// <summary>
		/// Rank list reply to one host, tagged 6030.
		/// </summary>
		public bool P_Rpy_Rank_List(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Rank_List rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Rank_List;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Rank_List, RmiID_Rpy_Rank_List);
		}

		/// <summary>
		/// Rank list reply to an array of hosts.
		/// </summary>
		public bool P_Rpy_Rank_List(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Rank_List rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Rank_List;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Rank_List, RmiID_Rpy_Rank_List);
		}
		#endregion

		#region Rpy_Deck_Set
		/// <summary>
		/// Deck set reply to one host, tagged 6031.
		/// </summary>
		public bool P_Rpy_Deck_Set(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Deck_Set rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Deck_Set;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Deck_Set, RmiID_Rpy_Deck_Set);
		}

		/// <summary>
		/// Deck set reply to several hosts.
		/// </summary>
		public bool P_Rpy_Deck_Set(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Deck_Set rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Deck_Set;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Deck_Set, RmiID_Rpy_Deck_Set);
		}
		#endregion

		#region Rpy_Attendance_RewardList
		/// <summary>
		/// Attendance reward list reply to one host, tagged 6032, the highest ID in the set.
		/// </summary>
		public bool P_Rpy_Attendance_RewardList(HostID remote, RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_RewardList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Attendance_RewardList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			// As in every single-host form, this array holds exactly one entry, the host given by
			// the caller.
			HostID[] __remotes = new HostID[1] { remote };
			return RmiSend(__remotes, rmiContext, __msg, RmiName_P_Rpy_Attendance_RewardList, RmiID_Rpy_Attendance_RewardList);
		}

		/// <summary>
		/// Attendance reward list reply to an array of hosts, the last of the send methods. It
		/// follows the same steps as every other method: create the message, write the mode, ID,
		/// header and body, then send.
		/// </summary>
		public bool P_Rpy_Attendance_RewardList(HostID[] remotes, RmiContext rmiContext, _CommonHeader Hd, Rpy_Attendance_RewardList rpy)
		{
			Message __msg = new Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			RmiID __id = RmiID_Rpy_Attendance_RewardList;
			__msg.Write(__id);
			MyMarshaler.Write(__msg, Hd);
			MyMarshaler.Write(__msg, rpy);
			// The name and ID here must belong to the same reply kind as the ID written into the
			// message. Pairing them with another kind's constants would label the call differently
			// from its contents.
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_Attendance_RewardList, RmiID_Rpy_Attendance_RewardList);
		}
		#endregion

	}
}
