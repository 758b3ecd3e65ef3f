/*
 * Serializes reply messages and sends them to remote hosts through the Proud RMI layer, adding one
 * send path per reply type to Proxy. Each method creates a new Message and copies the core's
 * simple-packet setting onto it. It then writes the numeric RMI ID, then the common header (every
 * reply except ping has one), then the reply body through SRNet.MyMarshaler, and hands the message
 * to the inherited RmiSend. Most replies have two overloads: one wraps a single HostID in a
 * one-element array, the other passes a caller-supplied array straight through. IDs run
 * consecutively from 6073 to 6093 in the order the methods appear, and nothing is kept between
 * calls.
 */
namespace GameS2C
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		#region ---- Rpy_Guild_List ---- 
		/// <summary>
		/// Sends the guild-list reply to one host. The message is ID 6073, then Hd, then rpy, and
		/// RmiSend's bool result is returned unchanged. A reader of this message must take the
		/// fields in that same order.
		/// </summary>
		public bool P_Rpy_Guild_List(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_List rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// Set before any Write call, from base.core rather than per call, so every message
			// this proxy builds follows the core's current setting.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID goes in first so the receiving side can choose a handler before reading the
			// rest. The value written here must match the ID passed to RmiSend below, 6073 in both
			// places, or the two would describe different calls.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6073);
			__msg.Write(rmiID);



			// The header precedes the body. Swapping these two writes would make a reader take
			// body bytes as the header.
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			// RmiSend only takes an array of targets, so the lone remote is wrapped in a
			// one-element array. Calling this overload with remote builds the same message as
			// calling the array overload with a one-element array holding it.
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_List , (Nettention.Proud.RmiID)(6073));
		}
		/// <summary>
		/// Multi-host form of the guild-list reply. The remotes array goes to RmiSend as given,
		/// with no null or length check here, so what happens on an empty or null array is up to
		/// RmiSend.
		/// </summary>
		public bool P_Rpy_Guild_List(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_List rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// Same ID, 6073, as the single-host overload. If the reply's ID changes, both
			// overloads and both ID uses in each must change together.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6073);
			__msg.Write(rmiID);



			// Field order matches the single-host overload exactly, so a receiver cannot tell
			// which overload produced the message.
			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_List , (Nettention.Proud.RmiID)(6073));
		}
		#endregion

		#region ---- Rpy_Guild_Search ---- 
		/// <summary>
		/// Sends the guild-search reply to one host under ID 6074. Its layout is the same as the
		/// other headed replies: ID, Hd, rpy.
		/// </summary>
		public bool P_Rpy_Guild_Search(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Search rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6074 is one above the guild-list ID. Each reply type in this class has its own
			// consecutive value.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6074);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			// A new array is built for each call, so nothing about the target is shared between
			// sends.
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Search , (Nettention.Proud.RmiID)(6074));
		}
		/// <summary>
		/// Sends the guild-search reply to every host in remotes. One message is built and handed
		/// to a single RmiSend call for the whole array.
		/// </summary>
		public bool P_Rpy_Guild_Search(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Search rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6074);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Search , (Nettention.Proud.RmiID)(6074));
		}
		#endregion

		#region ---- Rpy_Guild_Quit ---- 
		/// <summary>
		/// Sends the guild-quit reply to one host with ID 6075. The result is RmiSend's result; no
		/// retry or error handling happens here.
		/// </summary>
		public bool P_Rpy_Guild_Quit(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Quit rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// ID 6075 identifies the quit reply on the wire and appears again in the RmiSend call
			// below.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6075);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Quit , (Nettention.Proud.RmiID)(6075));
		}
		/// <summary>
		/// Array form of the quit reply. The message body is written once no matter how many hosts
		/// are listed.
		/// </summary>
		public bool P_Rpy_Guild_Quit(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Quit rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6075);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Quit , (Nettention.Proud.RmiID)(6075));
		}
		#endregion

		#region ---- Rpy_Guild_My_Guild_Info ---- 
		/// <summary>
		/// Sends the caller's own-guild info reply to one host under ID 6076. Header and body are
		/// written by the same marshaler, in that order.
		/// </summary>
		public bool P_Rpy_Guild_My_Guild_Info(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_My_Guild_Info rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6076 for the own-guild info reply. It sits between quit (6075) and manage (6077).
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6076);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_My_Guild_Info , (Nettention.Proud.RmiID)(6076));
		}
		/// <summary>
		/// Multi-host form of the own-guild info reply. The ID, field order and name constant are
		/// the same as the single-host form.
		/// </summary>
		public bool P_Rpy_Guild_My_Guild_Info(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_My_Guild_Info rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6076);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_My_Guild_Info , (Nettention.Proud.RmiID)(6076));
		}
		#endregion

		#region ---- Rpy_Guild_Manage ---- 
		/// <summary>
		/// Sends the guild-manage reply to one host with ID 6077. Only the targets differ from the
		/// array overload that follows.
		/// </summary>
		public bool P_Rpy_Guild_Manage(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Manage rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// Written before Hd and rpy. Any reordering of these three writes changes the wire
			// layout the receiver depends on.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6077);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Manage , (Nettention.Proud.RmiID)(6077));
		}
		/// <summary>
		/// Array form of the manage reply. remotes is not copied here, and the array is handed
		/// straight to RmiSend.
		/// </summary>
		public bool P_Rpy_Guild_Manage(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Manage rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6077);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Manage , (Nettention.Proud.RmiID)(6077));
		}
		#endregion

		#region ---- Rpy_Guild_Join ---- 
		/// <summary>
		/// Sends the guild-join reply to one host under ID 6078. Nothing about rpy is checked
		/// before it is marshaled.
		/// </summary>
		public bool P_Rpy_Guild_Join(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Join rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6078 identifies the join reply. The same literal is repeated in the RmiSend call, so
			// the two must be kept equal.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6078);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Join , (Nettention.Proud.RmiID)(6078));
		}
		/// <summary>
		/// Sends the join reply to every listed host, all receiving the same bytes from one
		/// message.
		/// </summary>
		public bool P_Rpy_Guild_Join(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Join rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6078);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Join , (Nettention.Proud.RmiID)(6078));
		}
		#endregion

		#region ---- Rpy_Guild_Donate ---- 
		/// <summary>
		/// Sends the guild-donate reply to one host with ID 6079, in the usual ID, header, body
		/// order.
		/// </summary>
		public bool P_Rpy_Guild_Donate(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Donate rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6079 for the donate reply, one above join.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6079);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Donate , (Nettention.Proud.RmiID)(6079));
		}
		/// <summary>
		/// Multi-host form of the donate reply. As with every array overload here, the caller owns
		/// the remotes array and its contents.
		/// </summary>
		public bool P_Rpy_Guild_Donate(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Donate rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6079);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Donate , (Nettention.Proud.RmiID)(6079));
		}
		#endregion

		#region ---- Rpy_Guild_Levelup ---- 
		/// <summary>
		/// Sends the guild level-up reply to one host under ID 6080, returning whatever RmiSend
		/// reports.
		/// </summary>
		public bool P_Rpy_Guild_Levelup(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Levelup rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// ID 6080 for level-up. It must agree with the RmiSend argument below.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6080);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Levelup , (Nettention.Proud.RmiID)(6080));
		}
		/// <summary>
		/// Array form of the level-up reply, with the same message layout as the single-host form.
		/// </summary>
		public bool P_Rpy_Guild_Levelup(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Levelup rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6080);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Levelup , (Nettention.Proud.RmiID)(6080));
		}
		#endregion

		#region ---- Rpy_Guild_Log ---- 
		/// <summary>
		/// Sends the guild-log reply to one host with ID 6081. The body's own encoding is left
		/// entirely to SRNet.MyMarshaler.
		/// </summary>
		public bool P_Rpy_Guild_Log(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Log rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6081 for the log reply.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6081);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Log , (Nettention.Proud.RmiID)(6081));
		}
		/// <summary>
		/// Sends the log reply to each host in remotes through one RmiSend call.
		/// </summary>
		public bool P_Rpy_Guild_Log(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Log rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6081);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Log , (Nettention.Proud.RmiID)(6081));
		}
		#endregion

		#region ---- Rpy_Guild_Activity_List ---- 
		/// <summary>
		/// Sends the guild activity-list reply to one host under ID 6082.
		/// </summary>
		public bool P_Rpy_Guild_Activity_List(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Activity_List rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6082, written first; the header and body follow.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6082);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Guild_Activity_List , (Nettention.Proud.RmiID)(6082));
		}
		/// <summary>
		/// Multi-host form of the activity-list reply, built the same way as the single-host form.
		/// </summary>
		public bool P_Rpy_Guild_Activity_List(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Guild_Activity_List rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6082);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Guild_Activity_List , (Nettention.Proud.RmiID)(6082));
		}
		#endregion

		#region ---- Rpy_Member_Check ---- 
		/// <summary>
		/// Sends the member-check reply to one host with ID 6083, using the same header-then-body
		/// layout as the guild replies.
		/// </summary>
		public bool P_Rpy_Member_Check(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Member_Check rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// ID 6083 for member check, repeated as the last RmiSend argument.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6083);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Member_Check , (Nettention.Proud.RmiID)(6083));
		}
		/// <summary>
		/// Array form of the member-check reply, with one shared message for all targets.
		/// </summary>
		public bool P_Rpy_Member_Check(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Member_Check rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6083);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Member_Check , (Nettention.Proud.RmiID)(6083));
		}
		#endregion

		#region ---- Rpy_User_Create ---- 
		/// <summary>
		/// Sends the user-create reply to one host under ID 6084. The return value is RmiSend's
		/// bool.
		/// </summary>
		public bool P_Rpy_User_Create(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_User_Create rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6084 for user create.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6084);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_User_Create , (Nettention.Proud.RmiID)(6084));
		}
		/// <summary>
		/// Sends the user-create reply to every host in remotes.
		/// </summary>
		public bool P_Rpy_User_Create(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_User_Create rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6084);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_User_Create , (Nettention.Proud.RmiID)(6084));
		}
		#endregion

		#region ---- Rpy_Billing_Check ---- 
		/// <summary>
		/// Sends the billing-check reply to one host with ID 6085. The header and body come from
		/// the caller and are written unchanged.
		/// </summary>
		public bool P_Rpy_Billing_Check(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Billing_Check rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6085 for billing check, one above user create.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6085);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Billing_Check , (Nettention.Proud.RmiID)(6085));
		}
		/// <summary>
		/// Multi-host form of the billing-check reply.
		/// </summary>
		public bool P_Rpy_Billing_Check(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Billing_Check rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6085);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Billing_Check , (Nettention.Proud.RmiID)(6085));
		}
		#endregion

		#region ---- Rpy_Verify_Receipt ---- 
		/// <summary>
		/// Sends the receipt-verification reply to one host under ID 6086, with the usual ID, Hd,
		/// rpy order.
		/// </summary>
		public bool P_Rpy_Verify_Receipt(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Verify_Receipt rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// ID 6086 for receipt verification. It must match the value passed to RmiSend.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6086);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Verify_Receipt , (Nettention.Proud.RmiID)(6086));
		}
		/// <summary>
		/// Array form of the receipt-verification reply; remotes goes to RmiSend unchanged.
		/// </summary>
		public bool P_Rpy_Verify_Receipt(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Verify_Receipt rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6086);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Verify_Receipt , (Nettention.Proud.RmiID)(6086));
		}
		#endregion

		#region ---- Rpy_Ping ---- 
		/// <summary>
		/// Unlike every other reply here, ping takes no _CommonHeader. Its message is just ID 6087
		/// followed by rpy, so a reader expecting a header before this body would misparse it.
		/// </summary>
		public bool P_Rpy_Ping(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet.Rpy_Ping rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6087 for ping. The ID still comes first even though no header follows.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6087);
			__msg.Write(rmiID);



			// The body comes right after the ID. Adding a header write here would change the
			// layout every ping receiver expects.
			SRNet.MyMarshaler.Write(__msg,rpy);

			// Same single-target wrapping as the headed replies.
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Ping , (Nettention.Proud.RmiID)(6087));
		}
		/// <summary>
		/// Multi-host ping, also without a header. Every listed host gets the same two-field
		/// message.
		/// </summary>
		public bool P_Rpy_Ping(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet.Rpy_Ping rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6087);
			__msg.Write(rmiID);



			// The only field after the ID; no Hd parameter exists on either ping overload.
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Ping , (Nettention.Proud.RmiID)(6087));
		}
		#endregion

		#region ---- Rpy_Event_List ---- 
		/// <summary>
		/// Sends the event-list reply to one host under ID 6088. The headed layout resumes after
		/// ping.
		/// </summary>
		public bool P_Rpy_Event_List(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Event_List rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6088 for the event list, one above ping's 6087.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6088);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Event_List , (Nettention.Proud.RmiID)(6088));
		}
		/// <summary>
		/// Array form of the event-list reply.
		/// </summary>
		public bool P_Rpy_Event_List(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Event_List rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6088);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Event_List , (Nettention.Proud.RmiID)(6088));
		}
		#endregion

		#region ---- Rpy_Event_Reward ---- 
		/// <summary>
		/// Sends the event-reward reply to one host with ID 6089, returning RmiSend's result as is.
		/// </summary>
		public bool P_Rpy_Event_Reward(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Event_Reward rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6089 for event reward.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6089);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Event_Reward , (Nettention.Proud.RmiID)(6089));
		}
		/// <summary>
		/// Sends the event-reward reply to each host in remotes with one message.
		/// </summary>
		public bool P_Rpy_Event_Reward(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Event_Reward rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6089);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Event_Reward , (Nettention.Proud.RmiID)(6089));
		}
		#endregion

		#region ---- Rpy_C2S_Sync ---- 
		/// <summary>
		/// Sends the C2S_Sync reply to one host under ID 6090. This is the same header-plus-body
		/// shape as the other headed replies.
		/// </summary>
		public bool P_Rpy_C2S_Sync(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_C2S_Sync rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// ID 6090, repeated unchanged in the RmiSend call.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6090);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_C2S_Sync , (Nettention.Proud.RmiID)(6090));
		}
		/// <summary>
		/// Multi-host form of the C2S_Sync reply.
		/// </summary>
		public bool P_Rpy_C2S_Sync(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_C2S_Sync rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6090);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_C2S_Sync , (Nettention.Proud.RmiID)(6090));
		}
		#endregion

		#region ---- Rpy_Arena_My_Info_Redis ---- 
		/// <summary>
		/// Sends the Arena_My_Info_Redis reply to one host with ID 6091. Whatever the body holds is
		/// serialized only by MyMarshaler.
		/// </summary>
		public bool P_Rpy_Arena_My_Info_Redis(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Arena_My_Info_Redis rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6091 for Arena_My_Info_Redis.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6091);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Arena_My_Info_Redis , (Nettention.Proud.RmiID)(6091));
		}
		/// <summary>
		/// Array form of the Arena_My_Info_Redis reply.
		/// </summary>
		public bool P_Rpy_Arena_My_Info_Redis(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Arena_My_Info_Redis rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6091);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Arena_My_Info_Redis , (Nettention.Proud.RmiID)(6091));
		}
		#endregion

		#region ---- Rpy_Arena_MatchUserList_Redis ---- 
		/// <summary>
		/// Sends the Arena_MatchUserList_Redis reply to one host under ID 6092.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList_Redis(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Arena_MatchUserList_Redis rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6092, one below the last ID in this class.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6092);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Arena_MatchUserList_Redis , (Nettention.Proud.RmiID)(6092));
		}
		/// <summary>
		/// Sends the Arena_MatchUserList_Redis reply to every host in remotes via a single RmiSend.
		/// </summary>
		public bool P_Rpy_Arena_MatchUserList_Redis(Nettention.Proud.HostID[] remotes ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Arena_MatchUserList_Redis rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6092);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

            // Send
			return RmiSend(remotes,rmiContext,__msg,RmiName_P_Rpy_Arena_MatchUserList_Redis , (Nettention.Proud.RmiID)(6092));
		}
		#endregion

		#region ---- Rpy_Quest_Info ---- 
		/// <summary>
		/// Sends the quest-info reply to one host under ID 6093. Each call builds its own message,
		/// so reaching several hosts with this method means one call and one message per host.
		/// </summary>
		public bool P_Rpy_Quest_Info(Nettention.Proud.HostID remote ,Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Quest_Info rpy)
		{
			// Write Parameters
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 6093, the highest ID in this class.
			Nettention.Proud.RmiID rmiID = (Nettention.Proud.RmiID)(6093);
			__msg.Write(rmiID);



			SRNet.MyMarshaler.Write(__msg,Hd);
			SRNet.MyMarshaler.Write(__msg,rpy);

			// As in the other single-host methods, the target goes into a fresh one-element array
			// for RmiSend.
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;

            // Send
			return RmiSend(__sendTo,rmiContext,__msg,RmiName_P_Rpy_Quest_Info , (Nettention.Proud.RmiID)(6093));
		}
		#endregion

	}



}
