/*
 * Serializes server-to-client replies and notices of the SRNet protocol into Nettention Proud
 * messages and hands them to RmiSend on the base RmiProxy. Every method takes the same path: it
 * creates a Message, copies the simple-packet setting from the shared core, writes the numeric
 * message ID, then Hd, then the payload through SRNet.MyMarshaler, and sends. Each ID from 6113 to
 * 6132 has an overload that takes an array of HostID targets. Every ID except 6113 also has a
 * single-HostID overload that wraps its target in a one-element array and builds the same bytes.
 * The bool result is whatever RmiSend returns.
 */
using Nettention.Proud;
using Nettention;
namespace GameS2C
{
	/// <summary>The proxy class for sending server-to-client messages.</summary>
	public partial class Proxy : RmiProxy
	{

		/// <summary>
		/// Sends message 6113 to every host in remotes. No single-HostID overload is shown for this
		/// ID, so a caller with one target must build the one-element array itself.
		/// </summary>
		public bool P_Rpy_SummonTraining_Reset(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_SummonTraining_Reset rpy)
		{
			// The ID is a constant repeated in each method, and both overloads of a message must
			// use the same value. It has to stay distinct from the other IDs in this proxy,
			// because it is the only thing written to tell one message's bytes from another's.
			const int RmiID = 6113;
			Message msg = new Message();
			// The mode is read from this.core on each call rather than cached, so a change to the
			// core's setting takes effect on the next message built.
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			// The ID is written before anything else, so it is the first thing the receiver reads
			// and uses to decide how to parse the bytes that follow.
			msg.Write((RmiID)RmiID);
			// Hd and then rpy are marshalled in this order. A reader must consume them in the same
			// order, so swapping these two lines changes the wire format.
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			// RmiSend gets the ID and the RmiName_ name as separate arguments, besides the ID
			// already inside msg. Its bool result is returned unchanged.
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_SummonTraining_Reset, (RmiID)RmiID);
		}

		/// <summary>
		/// This is the single-target form of message 6114. Its body matches the array overload
		/// below, except that remote is wrapped before sending.
		/// </summary>
		public bool P_Rpy_ChaosTower_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Info rpy)
		{
			const int RmiID = 6114;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			// Wrapping remote in a one-element array lets both overloads use the same RmiSend
			// call. For example, a target X becomes the array { X }.
			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_ChaosTower_Info, (RmiID)RmiID);
		}
		/// <summary>
		/// This is the array form of 6114. The remotes array goes to RmiSend as given, with no
		/// length or null check here.
		/// </summary>
		public bool P_Rpy_ChaosTower_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Info rpy)
		{
			const int RmiID = 6114;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_ChaosTower_Info, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6115 carries an SRNet.Rpy_ChaosTower_Start payload. Its two overloads write
		/// identical bytes and differ only in how targets are supplied.
		/// </summary>
		public bool P_Rpy_ChaosTower_Start(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Start rpy)
		{
			const int RmiID = 6115;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_ChaosTower_Start, (RmiID)RmiID);
		}
		/// <summary>
		/// For 6115, a caller that already holds several HostIDs uses this form to send one message
		/// to all of them in a single RmiSend call.
		/// </summary>
		public bool P_Rpy_ChaosTower_Start(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Start rpy)
		{
			const int RmiID = 6115;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_ChaosTower_Start, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6116 follows the same steps as the other messages, with an Rpy_ChaosTower_Finish
		/// value as the payload.
		/// </summary>
		public bool P_Rpy_ChaosTower_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Finish rpy)
		{
			const int RmiID = 6116;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_ChaosTower_Finish, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6116, so one message is built for the whole target list.
		/// </summary>
		public bool P_Rpy_ChaosTower_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_ChaosTower_Finish rpy)
		{
			const int RmiID = 6116;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_ChaosTower_Finish, (RmiID)RmiID);
		}

		/// <summary>
		/// With 6117 the payload parameter is named ntf instead of rpy. The serialization and send
		/// steps do not change.
		/// </summary>
		public bool P_Ntf_Event_Heavenly_Island_Open(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Event_Heavenly_Island_Open ntf)
		{
			const int RmiID = 6117;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			// ntf is marshalled last, after Hd, in the same position where the other methods place
			// rpy.
			SRNet.MyMarshaler.Write(msg, ntf);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Ntf_Event_Heavenly_Island_Open, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6117, sending the same ntf bytes to every listed host.
		/// </summary>
		public bool P_Ntf_Event_Heavenly_Island_Open(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Ntf_Event_Heavenly_Island_Open ntf)
		{
			const int RmiID = 6117;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, ntf);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Ntf_Event_Heavenly_Island_Open, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6118 carries an Rpy_Heavenly_Island_Info value after Hd.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Info rpy)
		{
			const int RmiID = 6118;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Heavenly_Island_Info, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6118.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Info rpy)
		{
			const int RmiID = 6118;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Heavenly_Island_Info, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6119 carries an Rpy_Heavenly_Island_Start value. Its constant must stay equal in
		/// both overloads.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Start(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Start rpy)
		{
			const int RmiID = 6119;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Heavenly_Island_Start, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6119.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Start(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Start rpy)
		{
			const int RmiID = 6119;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Heavenly_Island_Start, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6120 carries an Rpy_Heavenly_Island_Finish value.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Finish rpy)
		{
			const int RmiID = 6120;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Heavenly_Island_Finish, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6120.
		/// </summary>
		public bool P_Rpy_Heavenly_Island_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Heavenly_Island_Finish rpy)
		{
			const int RmiID = 6120;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Heavenly_Island_Finish, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6121 carries an Rpy_New_User_Attendance value, written after Hd like every other
		/// payload here.
		/// </summary>
		public bool P_Rpy_New_User_Attendance(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_New_User_Attendance rpy)
		{
			const int RmiID = 6121;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_New_User_Attendance, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6121.
		/// </summary>
		public bool P_Rpy_New_User_Attendance(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_New_User_Attendance rpy)
		{
			const int RmiID = 6121;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_New_User_Attendance, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6122 carries an Rpy_Friend_Arena_Finish value.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Arena_Finish rpy)
		{
			const int RmiID = 6122;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Friend_Arena_Finish, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6122.
		/// </summary>
		public bool P_Rpy_Friend_Arena_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Friend_Arena_Finish rpy)
		{
			const int RmiID = 6122;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Friend_Arena_Finish, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6123 carries an Rpy_Roulette_Gift_Info value.
		/// </summary>
		public bool P_Rpy_Roulette_Gift_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Roulette_Gift_Info rpy)
		{
			const int RmiID = 6123;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Roulette_Gift_Info, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6123.
		/// </summary>
		public bool P_Rpy_Roulette_Gift_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Roulette_Gift_Info rpy)
		{
			const int RmiID = 6123;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Roulette_Gift_Info, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6124 carries an Rpy_Roulette_Gift_Play value.
		/// </summary>
		public bool P_Rpy_Roulette_Gift_Play(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Roulette_Gift_Play rpy)
		{
			const int RmiID = 6124;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Roulette_Gift_Play, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6124.
		/// </summary>
		public bool P_Rpy_Roulette_Gift_Play(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Roulette_Gift_Play rpy)
		{
			const int RmiID = 6124;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_Roulette_Gift_Play, (RmiID)RmiID);
		}

		/// <summary>
		/// The GuildDungeon messages use consecutive IDs from 6125 to 6132. Inserting a new message
		/// among them would shift numbers that the receiving side also has to match.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Info rpy)
		{
			const int RmiID = 6125;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Info, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6125.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Info rpy)
		{
			const int RmiID = 6125;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Info, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6126 carries an Rpy_GuildDungeon_Detail_Info value.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Detail_Info(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Detail_Info rpy)
		{
			const int RmiID = 6126;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Detail_Info, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6126.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Detail_Info(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Detail_Info rpy)
		{
			const int RmiID = 6126;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Detail_Info, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6127 carries an Rpy_GuildDungeon_Open value.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Open(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Open rpy)
		{
			const int RmiID = 6127;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Open, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6127.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Open(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Open rpy)
		{
			const int RmiID = 6127;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Open, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6128 carries an Rpy_GuildDungeon_DeckSet value.
		/// </summary>
		public bool P_Rpy_GuildDungeon_DeckSet(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_DeckSet rpy)
		{
			const int RmiID = 6128;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_DeckSet, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6128.
		/// </summary>
		public bool P_Rpy_GuildDungeon_DeckSet(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_DeckSet rpy)
		{
			const int RmiID = 6128;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_DeckSet, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6129 has its own payload type, Rpy_GuildDungeon_DeckSet_Back, and its own ID,
		/// separate from 6128.
		/// </summary>
		public bool P_Rpy_GuildDungeon_DeckSet_Back(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_DeckSet_Back rpy)
		{
			const int RmiID = 6129;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_DeckSet_Back, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6129.
		/// </summary>
		public bool P_Rpy_GuildDungeon_DeckSet_Back(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_DeckSet_Back rpy)
		{
			const int RmiID = 6129;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_DeckSet_Back, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6130 carries an Rpy_GuildDungeon_Start value.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Start(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Start rpy)
		{
			const int RmiID = 6130;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Start, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6130.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Start(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Start rpy)
		{
			const int RmiID = 6130;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Start, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6131 carries an Rpy_GuildDungeon_Finish value.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Finish(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Finish rpy)
		{
			const int RmiID = 6131;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Finish, (RmiID)RmiID);
		}
		/// <summary>
		/// Array form of 6131.
		/// </summary>
		public bool P_Rpy_GuildDungeon_Finish(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_Finish rpy)
		{
			const int RmiID = 6131;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_Finish, (RmiID)RmiID);
		}

		/// <summary>
		/// Message 6132, the highest ID here, carries an Rpy_GuildDungeon_GiveupList value.
		/// </summary>
		public bool P_Rpy_GuildDungeon_GiveupList(HostID remote, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_GiveupList rpy)
		{
			const int RmiID = 6132;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			HostID[] remotes = new HostID[]{remote};
			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_GiveupList, (RmiID)RmiID);
		}
		/// <summary>
		/// This is the array form of 6132 and the last method of the class. Like every method
		/// above, it returns RmiSend's result without inspecting it.
		/// </summary>
		public bool P_Rpy_GuildDungeon_GiveupList(HostID[] remotes, RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_GuildDungeon_GiveupList rpy)
		{
			const int RmiID = 6132;
			Message msg = new Message();
			msg.SimplePacketMode = this.core.IsSimplePacketMode();
			
			msg.Write((RmiID)RmiID);
			SRNet.MyMarshaler.Write(msg, Hd);
			SRNet.MyMarshaler.Write(msg, rpy);

			return RmiSend(remotes, rmiContext, msg, RmiName_P_Rpy_GuildDungeon_GiveupList, (RmiID)RmiID);
		}
	}

}
