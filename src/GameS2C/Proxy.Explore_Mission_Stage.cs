/*
 * Serializes twenty kinds of reply into messages and sends them from the Proxy, with each kind
 * given a fixed RmiID from 6033 to 6052 in declaration order. Each kind has two overloads. One
 * takes a single HostID and wraps it in a one-element array; the other takes a HostID array and
 * passes it on unchanged. Both overloads build a fresh Message the same way: the RmiID first, then
 * the common header Hd, then the reply body rpy, with the last two written through
 * SRNet.MyMarshaler. The message, the caller's RmiContext, the reply's name constant and the same
 * RmiID then go to the inherited RmiSend, whose bool result is returned as is.
 */
namespace GameS2C
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends an Rpy_Attendance_Reward_Item reply to one host. It builds the message exactly as
		/// the array overload below does and differs only in wrapping remote into an array, so any
		/// change to the message layout has to be made in both overloads to keep them in step.
		/// </summary>
		public bool P_Rpy_Attendance_Reward_Item(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Attendance_Reward_Item rpy )
		{
			// A new Message is created for every call, so no bytes from an earlier reply remain in
			// it.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The packet mode is read from core on each call rather than stored, so a change to
			// core's mode applies from the next message built.
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// 6033 appears twice in this method: here, where it is written into the message, and
			// again as the last argument to RmiSend. Editing one without the other would send a
			// message whose written id differs from the id handed to RmiSend.
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6033);
			// The id goes in before any payload, so it sits at the start of the message body,
			// ahead of the header and the reply.
			__msg.Write(__rmiID);
			// The header is written before the body, and a reader has to take Hd and then rpy in
			// that same order. Swapping these two writes changes the wire layout of this reply.
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			// The single target is put into an array of length one because both overloads call
			// RmiSend with a host array; this is the only step the single-host form adds.
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			// Returns RmiSend's bool unchanged; this method adds no result handling of its own.
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Attendance_Reward_Item, (Nettention.Proud.RmiID)(6033));
		}
		/// <summary>
		/// Array form of the Rpy_Attendance_Reward_Item reply. remotes is handed to RmiSend as the
		/// caller's own array, and the message is serialized once however many hosts it lists. For
		/// example, an array of three hosts still costs one pass through MyMarshaler.
		/// </summary>
		public bool P_Rpy_Attendance_Reward_Item(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Attendance_Reward_Item rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6033);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			// The RmiID literal here has to stay equal to the value written into the message at
			// the start of this method.
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Attendance_Reward_Item, (Nettention.Proud.RmiID)(6033));
		}

		/// <summary>
		/// Sends an Rpy_Explore_Farm_Start reply with RmiID 6034 to one host, using the same id,
		/// header and body order as the other replies in this class.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Farm_Start rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			// 6034 is one above the previous reply's 6033; every reply in this class takes the
			// next id in this run, ending at 6052.
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6034);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			// Wrapping remote here means the single-host call reaches RmiSend in the same shape as
			// an array call holding one element.
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Explore_Farm_Start, (Nettention.Proud.RmiID)(6034));
		}
		/// <summary>
		/// Array form of the Rpy_Explore_Farm_Start reply. The body is written once, before RmiSend
		/// receives the whole remotes array.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Farm_Start rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6034);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Explore_Farm_Start, (Nettention.Proud.RmiID)(6034));
		}

		/// <summary>
		/// Sends an Rpy_Explore_My_Farm_State reply with RmiID 6035 to one host. Only the id, the
		/// name constant and the body type differ from the neighbouring methods.
		/// </summary>
		public bool P_Rpy_Explore_My_Farm_State(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Explore_My_Farm_State rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6035);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			// One-element target array, built fresh on each call, so nothing is shared between
			// sends.
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Explore_My_Farm_State, (Nettention.Proud.RmiID)(6035));
		}
		/// <summary>
		/// Array form of the Rpy_Explore_My_Farm_State reply. The targets are whatever remotes
		/// holds when RmiSend receives it, since the array is passed without copying.
		/// </summary>
		public bool P_Rpy_Explore_My_Farm_State(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Explore_My_Farm_State rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6035);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Explore_My_Farm_State, (Nettention.Proud.RmiID)(6035));
		}

		/// <summary>
		/// Sends an Rpy_Explore_Farm_Reward reply with RmiID 6036 to one host by wrapping remote in
		/// a one-element array.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Reward(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Farm_Reward rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6036);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Explore_Farm_Reward, (Nettention.Proud.RmiID)(6036));
		}
		/// <summary>
		/// Array form of the Rpy_Explore_Farm_Reward reply, with the same id 6036 and the same
		/// write order of id, Hd and rpy.
		/// </summary>
		public bool P_Rpy_Explore_Farm_Reward(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Farm_Reward rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6036);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Explore_Farm_Reward, (Nettention.Proud.RmiID)(6036));
		}

		/// <summary>
		/// Sends an Rpy_Explore_Atk_Find reply with RmiID 6037 to one host.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Find(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Atk_Find rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6037);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			// The body follows the header here as in every reply, so a reader can take the header
			// the same way for all twenty ids.
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Explore_Atk_Find, (Nettention.Proud.RmiID)(6037));
		}
		/// <summary>
		/// Array form of the Rpy_Explore_Atk_Find reply. The caller gets one bool from RmiSend for
		/// the whole array, not one result per host.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Find(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Atk_Find rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6037);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Explore_Atk_Find, (Nettention.Proud.RmiID)(6037));
		}

		/// <summary>
		/// Sends an Rpy_Explore_Atk_Start reply with RmiID 6038 to one host.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Start(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Atk_Start rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6038);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Explore_Atk_Start, (Nettention.Proud.RmiID)(6038));
		}
		/// <summary>
		/// Array form of the Rpy_Explore_Atk_Start reply. rmiContext is forwarded untouched, so
		/// whatever the caller set in it governs this send.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Start(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Atk_Start rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6038);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Explore_Atk_Start, (Nettention.Proud.RmiID)(6038));
		}

		/// <summary>
		/// Sends an Rpy_Explore_Atk_Finish reply with RmiID 6039 to one host. Together with 6037
		/// and 6038, it completes three consecutive ids for the Rpy_Explore_Atk replies.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Finish(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Atk_Finish rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6039);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Explore_Atk_Finish, (Nettention.Proud.RmiID)(6039));
		}
		/// <summary>
		/// Array form of the Rpy_Explore_Atk_Finish reply; the id is again written into the message
		/// and passed to RmiSend.
		/// </summary>
		public bool P_Rpy_Explore_Atk_Finish(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Explore_Atk_Finish rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6039);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Explore_Atk_Finish, (Nettention.Proud.RmiID)(6039));
		}

		/// <summary>
		/// Sends an Rpy_MissionList reply with RmiID 6040 to one host.
		/// </summary>
		public bool P_Rpy_MissionList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_MissionList rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6040);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			// The size of the message is set only by how MyMarshaler writes rpy; nothing in this
			// method limits or checks it.
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_MissionList, (Nettention.Proud.RmiID)(6040));
		}
		/// <summary>
		/// Array form of the Rpy_MissionList reply. A list body is serialized once and shared by
		/// every host in remotes.
		/// </summary>
		public bool P_Rpy_MissionList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_MissionList rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6040);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_MissionList, (Nettention.Proud.RmiID)(6040));
		}

		/// <summary>
		/// Sends an Rpy_MissionComplete reply with RmiID 6041 to one host.
		/// </summary>
		public bool P_Rpy_MissionComplete(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_MissionComplete rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6041);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_MissionComplete, (Nettention.Proud.RmiID)(6041));
		}
		/// <summary>
		/// Array form of the Rpy_MissionComplete reply, built in the same id, header, body order.
		/// </summary>
		public bool P_Rpy_MissionComplete(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_MissionComplete rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6041);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_MissionComplete, (Nettention.Proud.RmiID)(6041));
		}

		/// <summary>
		/// Sends an Rpy_WeekDay_Dungeon_Info reply with RmiID 6042 to one host.
		/// </summary>
		public bool P_Rpy_WeekDay_Dungeon_Info(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_WeekDay_Dungeon_Info rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6042);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_WeekDay_Dungeon_Info, (Nettention.Proud.RmiID)(6042));
		}
		/// <summary>
		/// Array form of the Rpy_WeekDay_Dungeon_Info reply; remotes is passed to RmiSend as given.
		/// </summary>
		public bool P_Rpy_WeekDay_Dungeon_Info(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_WeekDay_Dungeon_Info rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6042);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_WeekDay_Dungeon_Info, (Nettention.Proud.RmiID)(6042));
		}

		/// <summary>
		/// Sends an Rpy_Stage reply with RmiID 6043 to one host.
		/// </summary>
		public bool P_Rpy_Stage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Stage rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6043);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Stage, (Nettention.Proud.RmiID)(6043));
		}
		/// <summary>
		/// Array form of the Rpy_Stage reply; as in every array overload, no one-element wrapper is
		/// built.
		/// </summary>
		public bool P_Rpy_Stage(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Stage rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6043);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Stage, (Nettention.Proud.RmiID)(6043));
		}

		/// <summary>
		/// Sends an Rpy_VIP reply with RmiID 6044 to one host.
		/// </summary>
		public bool P_Rpy_VIP(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_VIP rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6044);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_VIP, (Nettention.Proud.RmiID)(6044));
		}
		/// <summary>
		/// Array form of the Rpy_VIP reply, with the same id 6044 in the message and in the RmiSend
		/// call.
		/// </summary>
		public bool P_Rpy_VIP(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_VIP rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6044);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_VIP, (Nettention.Proud.RmiID)(6044));
		}

		/// <summary>
		/// Sends an Rpy_ClearTicket reply with RmiID 6045 to one host.
		/// </summary>
		public bool P_Rpy_ClearTicket(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_ClearTicket rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6045);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_ClearTicket, (Nettention.Proud.RmiID)(6045));
		}
		/// <summary>
		/// Array form of the Rpy_ClearTicket reply.
		/// </summary>
		public bool P_Rpy_ClearTicket(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_ClearTicket rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6045);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_ClearTicket, (Nettention.Proud.RmiID)(6045));
		}

		/// <summary>
		/// Sends an Rpy_Navigation_Comp reply with RmiID 6046 to one host.
		/// </summary>
		public bool P_Rpy_Navigation_Comp(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Navigation_Comp rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6046);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Navigation_Comp, (Nettention.Proud.RmiID)(6046));
		}
		/// <summary>
		/// Array form of the Rpy_Navigation_Comp reply; the packet mode comes from core at call
		/// time, as in the single-host form.
		/// </summary>
		public bool P_Rpy_Navigation_Comp(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Navigation_Comp rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6046);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Navigation_Comp, (Nettention.Proud.RmiID)(6046));
		}

		/// <summary>
		/// Sends an Rpy_App_Quit reply with RmiID 6047 to one host. It is built and sent like every
		/// other reply, and nothing here touches any connection state.
		/// </summary>
		public bool P_Rpy_App_Quit(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_App_Quit rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6047);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_App_Quit, (Nettention.Proud.RmiID)(6047));
		}
		/// <summary>
		/// Array form of the Rpy_App_Quit reply.
		/// </summary>
		public bool P_Rpy_App_Quit(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_App_Quit rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6047);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_App_Quit, (Nettention.Proud.RmiID)(6047));
		}

		/// <summary>
		/// Sends an Rpy_Arena_Record reply with RmiID 6048 to one host.
		/// </summary>
		public bool P_Rpy_Arena_Record(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Arena_Record rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6048);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Arena_Record, (Nettention.Proud.RmiID)(6048));
		}
		/// <summary>
		/// Array form of the Rpy_Arena_Record reply.
		/// </summary>
		public bool P_Rpy_Arena_Record(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Arena_Record rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6048);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Arena_Record, (Nettention.Proud.RmiID)(6048));
		}

		/// <summary>
		/// Sends an Rpy_Icon_List reply with RmiID 6049 to one host.
		/// </summary>
		public bool P_Rpy_Icon_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Icon_List rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6049);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Icon_List, (Nettention.Proud.RmiID)(6049));
		}
		/// <summary>
		/// Array form of the Rpy_Icon_List reply.
		/// </summary>
		public bool P_Rpy_Icon_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Icon_List rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6049);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Icon_List, (Nettention.Proud.RmiID)(6049));
		}

		/// <summary>
		/// Sends an Rpy_Icon_Change reply with RmiID 6050 to one host, the id right after the
		/// Rpy_Icon_List reply.
		/// </summary>
		public bool P_Rpy_Icon_Change(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd, SRNet.Rpy_Icon_Change rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6050);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Icon_Change, (Nettention.Proud.RmiID)(6050));
		}
		/// <summary>
		/// Array form of the Rpy_Icon_Change reply.
		/// </summary>
		public bool P_Rpy_Icon_Change(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Rpy_Icon_Change rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6050);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Icon_Change, (Nettention.Proud.RmiID)(6050));
		}

		/// <summary>
		/// Sends an Rpy_ResetEvent reply with RmiID 6051 to one host.
		/// </summary>
		public bool P_Rpy_ResetEvent(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_ResetEvent rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6051);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_ResetEvent, (Nettention.Proud.RmiID)(6051));
		}
		/// <summary>
		/// Array form of the Rpy_ResetEvent reply.
		/// </summary>
		public bool P_Rpy_ResetEvent(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_ResetEvent rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6051);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_ResetEvent, (Nettention.Proud.RmiID)(6051));
		}

		/// <summary>
		/// Sends an Rpy_Friend_My_List reply to one host. RmiID 6052 is the last id in this class's
		/// run, so a reply added after it would take 6053 only if that id is not already in use
		/// elsewhere.
		/// </summary>
		public bool P_Rpy_Friend_My_List(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,SRNet._CommonHeader Hd,SRNet.Rpy_Friend_My_List rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6052);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
			__remote[0] = remote;
			return RmiSend(__remote,rmiContext, __msg, Proxy.RmiName_P_Rpy_Friend_My_List, (Nettention.Proud.RmiID)(6052));
		}
		/// <summary>
		/// Array form of the Rpy_Friend_My_List reply. The list body is serialized once for all
		/// hosts in remotes, and the result is RmiSend's single bool.
		/// </summary>
		public bool P_Rpy_Friend_My_List(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd,SRNet.Rpy_Friend_My_List rpy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)(6052);
			__msg.Write(__rmiID);
			SRNet.MyMarshaler.Write(__msg, Hd );
			SRNet.MyMarshaler.Write(__msg, rpy );
			return RmiSend(remotes, rmiContext,__msg, Proxy.RmiName_P_Rpy_Friend_My_List, (Nettention.Proud.RmiID)(6052));
		}
	}
}
