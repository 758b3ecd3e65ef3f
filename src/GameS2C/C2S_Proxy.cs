/*
 * Defines remote-call plumbing over the ProudNet library for a login-server channel: numeric call
 * IDs, senders that serialize calls into messages, and a receiver that decodes and dispatches
 * them. Each Proxy method builds a Message that starts with the call's ID, then writes the header
 * and payload through SRNet.MyMarshaler_LS, and passes it to RmiSend. LSC2S.Stub reads the ID
 * back, reads the same fields in the same order, and invokes a replaceable delegate field. The
 * write order in a Proxy and the read order in a Stub are a shared contract, so changing one
 * without the other corrupts decoding. The file also declares handler signatures for GameS2C.Stub.
 */
using Nettention.Proud;
namespace GameS2C
{
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// Each of these handler types receives the sending host, the call context, a common header
		/// and a reply object, and returns bool.
		/// </summary>
		public delegate bool P_Rpy_UserCash_Package_InfoDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonHeader Hd, 
    		SRNet.Rpy_UserCash_Package_Info rpy);	
		public delegate bool P_Rpy_User_CreateDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonHeader Hd, 
    		SRNet.Rpy_User_Create rpy);	
		public delegate bool P_Rpy_VIPDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonHeader Hd, 
    		SRNet.Rpy_VIP rpy);	
		public delegate bool P_Rpy_Verify_ReceiptDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonHeader Hd, 
    		SRNet.Rpy_Verify_Receipt rpy);	
		public delegate bool P_Rpy_WeekDay_Dungeon_InfoDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonHeader Hd, 
    		SRNet.Rpy_WeekDay_Dungeon_Info rpy);	
		/// <summary>
		/// Unlike the delegates above, this handler carries no header and no marshalled object,
		/// only a string.
		/// </summary>
		public delegate bool Rpy_Ntf_ChatDelegate(
			HostID remote,
			RmiContext rmiContext, 
			string msg);	
	}
}
namespace LSC2S
{
	public class Common
	{
	
		/// <summary>
		/// Both LSC2S.Proxy and LSC2S.Stub return this array from GetRmiIDList, so a new call needs
		/// an entry here as well as a constant below.
		/// </summary>
		public static RmiID[] RmiIDList = new RmiID[]
		{
			P_Req_LS_ServerList,
			P_Ntf_LS_TimeStamp,
			P_Req_Ping_LS,
		};
	/// <summary>
	/// These values are written as the first field of every message and matched by the Stub's
	/// switch, so changing one breaks communication with any peer still using the old number.
	/// </summary>
	public const RmiID P_Req_LS_ServerList = (RmiID)9001;
	public const RmiID P_Ntf_LS_TimeStamp = (RmiID)9002;
	public const RmiID P_Req_Ping_LS = (RmiID)9003;
	}
}
namespace LSS2C
{
	public class Common
	{
	
		public static RmiID[] RmiIDList = new RmiID[]
		{
			P_Rpy_LS_ServerList,
			P_Rpy_Ping_LS,
		};
	/// <summary>
	/// This range, starting at 10001, stays clear of LSC2S's 9001–9003, so IDs from the two sets
	/// cannot collide.
	/// </summary>
	public const RmiID P_Rpy_LS_ServerList = (RmiID)10001;
	public const RmiID P_Rpy_Ping_LS = (RmiID)10002;
	}
}
namespace LSC2S
{
    public class Proxy : RmiProxy
    {
	    #region RMI name string
		/// <summary>
		/// These names are passed to RmiSend with the ID and, on the Stub side, to warnings and
		/// call notifications.
		/// </summary>
		const string RmiName_P_Req_LS_ServerList = "P_Req_LS_ServerList";
		const string RmiName_P_Ntf_LS_TimeStamp = "P_Ntf_LS_TimeStamp";
		const string RmiName_P_Req_Ping_LS = "P_Req_Ping_LS";
		const string RmiName_First = RmiName_P_Req_LS_ServerList;
		#endregion

		#region invocation methods
	    		/// <summary>
	    		/// Single-target overload: wraps remote in a one-element array and returns whatever
	    		/// RmiSend reports for that array.
	    		/// </summary>
	    		public bool P_Req_LS_ServerList(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Req_LS_GameServer_List req)
		{
			// A fresh Message is built for every call, and its packet mode is copied from core so
			// the encoding matches the core's setting.
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Req_LS_ServerList;
			// The ID must be written first, because the Stub reads it first to choose which fields
			// follow.
			__msg__.Write(__rmiID__);
			// Header before request: LSC2S.Stub reads Hd first, then req, and swapping these
			// writes would misparse both.
			SRNet.MyMarshaler_LS.Write(__msg__,Hd);
			SRNet.MyMarshaler_LS.Write(__msg__,req);

			HostID[] __remoteArray__ = new HostID[1];
			__remoteArray__[0] = remote;
			return RmiSend(__remoteArray__, rmiContext, __msg__, RmiName_P_Req_LS_ServerList, Common.P_Req_LS_ServerList);
		}

		/// <summary>
		/// Multicast overload with the same encoding as the single-target version; the caller's
		/// array goes straight to RmiSend.
		/// </summary>
		public bool P_Req_LS_ServerList(
			HostID[] remotes,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Req_LS_GameServer_List req)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Req_LS_ServerList;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,Hd);
			SRNet.MyMarshaler_LS.Write(__msg__,req);

			return RmiSend(remotes, rmiContext, __msg__, RmiName_P_Req_LS_ServerList, Common.P_Req_LS_ServerList);
		}
    		/// <summary>
    		/// Same encoding pattern as P_Req_LS_ServerList: ID, header, then the timestamp object.
    		/// </summary>
    		public bool P_Ntf_LS_TimeStamp(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Ntf_LS_TimeStamp req)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Ntf_LS_TimeStamp;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,Hd);
			SRNet.MyMarshaler_LS.Write(__msg__,req);

			HostID[] __remoteArray__ = new HostID[1];
			__remoteArray__[0] = remote;
			return RmiSend(__remoteArray__, rmiContext, __msg__, RmiName_P_Ntf_LS_TimeStamp, Common.P_Ntf_LS_TimeStamp);
		}

		public bool P_Ntf_LS_TimeStamp(
			HostID[] remotes,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Ntf_LS_TimeStamp req)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Ntf_LS_TimeStamp;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,Hd);
			SRNet.MyMarshaler_LS.Write(__msg__,req);

			return RmiSend(remotes, rmiContext, __msg__, RmiName_P_Ntf_LS_TimeStamp, Common.P_Ntf_LS_TimeStamp);
		}
    		/// <summary>
    		/// Ping messages hold only the ID, with no header or payload, so the receiving case
    		/// reads nothing after the ID.
    		/// </summary>
    		public bool P_Req_Ping_LS(
			HostID remote,
			RmiContext rmiContext)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Req_Ping_LS;
			__msg__.Write(__rmiID__);

			HostID[] __remoteArray__ = new HostID[1];
			__remoteArray__[0] = remote;
			return RmiSend(__remoteArray__, rmiContext, __msg__, RmiName_P_Req_Ping_LS, Common.P_Req_Ping_LS);
		}

		public bool P_Req_Ping_LS(
			HostID[] remotes,
			RmiContext rmiContext)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Req_Ping_LS;
			__msg__.Write(__rmiID__);

			return RmiSend(remotes, rmiContext, __msg__, RmiName_P_Req_Ping_LS, Common.P_Req_Ping_LS);
		}
		#endregion
		
		#region RmiIDList accessor
		/// <summary>
		/// Returns the shared LSC2S.Common.RmiIDList.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
		#endregion
    }
}
namespace LSS2C
{
    /// <summary>
    /// Sends the replies matching LSC2S's requests, using IDs from LSS2C.Common.
    /// </summary>
    public class Proxy : RmiProxy
    {
	    #region RMI name string
		const string RmiName_P_Rpy_LS_ServerList = "P_Rpy_LS_ServerList";
		const string RmiName_P_Rpy_Ping_LS = "P_Rpy_Ping_LS";
		const string RmiName_First = RmiName_P_Rpy_LS_ServerList;
		#endregion

		#region invocation methods
	    		/// <summary>
	    		/// Writes ID, header and the server-list reply in that order; a receiver must read
	    		/// them in the same sequence.
	    		/// </summary>
	    		public bool P_Rpy_LS_ServerList(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Rpy_LS_GameServer_List rpy)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Rpy_LS_ServerList;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,Hd);
			SRNet.MyMarshaler_LS.Write(__msg__,rpy);

			HostID[] __remoteArray__ = new HostID[1];
			__remoteArray__[0] = remote;
			return RmiSend(__remoteArray__, rmiContext, __msg__, RmiName_P_Rpy_LS_ServerList, Common.P_Rpy_LS_ServerList);
		}

		public bool P_Rpy_LS_ServerList(
			HostID[] remotes,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Rpy_LS_GameServer_List rpy)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Rpy_LS_ServerList;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,Hd);
			SRNet.MyMarshaler_LS.Write(__msg__,rpy);

			return RmiSend(remotes, rmiContext, __msg__, RmiName_P_Rpy_LS_ServerList, Common.P_Rpy_LS_ServerList);
		}
    		/// <summary>
    		/// The ping reply carries the reply object but no header, so its layout differs from
    		/// P_Rpy_LS_ServerList.
    		/// </summary>
    		public bool P_Rpy_Ping_LS(
			HostID remote,
			RmiContext rmiContext, 
			SRNet.Rpy_Ping_LS rpy)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Rpy_Ping_LS;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,rpy);

			HostID[] __remoteArray__ = new HostID[1];
			__remoteArray__[0] = remote;
			return RmiSend(__remoteArray__, rmiContext, __msg__, RmiName_P_Rpy_Ping_LS, Common.P_Rpy_Ping_LS);
		}

		/// <summary>
		/// Multicast form of the ping reply, encoded exactly as the single-target overload.
		/// </summary>
		public bool P_Rpy_Ping_LS(
			HostID[] remotes,
			RmiContext rmiContext, 
			SRNet.Rpy_Ping_LS rpy)
		{
			Message __msg__ = new Message();
			__msg__.SimplePacketMode = core.IsSimplePacketMode();
			var __rmiID__ = Common.P_Rpy_Ping_LS;
			__msg__.Write(__rmiID__);
			SRNet.MyMarshaler_LS.Write(__msg__,rpy);

			return RmiSend(remotes, rmiContext, __msg__, RmiName_P_Rpy_Ping_LS, Common.P_Rpy_Ping_LS);
		}
		#endregion
		
		#region RmiIDList accessor
		/// <summary>
		/// Returns LSS2C.Common.RmiIDList, the two reply IDs.
		/// </summary>
		public override RmiID[] GetRmiIDList()
		{
			return Common.RmiIDList;
		}
		#endregion
    }
}
namespace LSC2S
{
    /// <summary>
    /// Decodes incoming LSC2S calls and routes each to a handler stored in a public delegate field.
    /// </summary>
    public class Stub : RmiStub
	{
		#region RmiName string
		const string RmiName_P_Req_LS_ServerList = "P_Req_LS_ServerList";
		const string RmiName_P_Ntf_LS_TimeStamp = "P_Ntf_LS_TimeStamp";
		const string RmiName_P_Req_Ping_LS = "P_Req_Ping_LS";
		const string RmiName_First = RmiName_P_Req_LS_ServerList;
		#endregion

		#region Rmi delegates
		public delegate bool P_Ntf_LS_TimeStampDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Ntf_LS_TimeStamp req);	
		public delegate bool P_Req_LS_ServerListDelegate(
			HostID remote,
			RmiContext rmiContext, 
			SRNet._CommonLSHeader Hd, 
    		SRNet.Req_LS_GameServer_List req);	
		public delegate bool P_Req_Ping_LSDelegate(
			HostID remote,
			RmiContext rmiContext);	
		#endregion

		#region Delegate reference members for RMI Stub
		/// <summary>
		/// The profiling hooks default to empty lambdas, so they can be called without a null check
		/// whenever profiling is on.
		/// </summary>
		static AfterRmiInvocationDelegate m_AfterRmiInvocation = (AfterRmiSummary summary) => { };
		public AfterRmiInvocationDelegate AfterRmiInvocation = m_AfterRmiInvocation;

		static BeforeRmiInvocationDelegate m_BeforeRmiInvocation = (BeforeRmiSummary summary) => { };
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = m_BeforeRmiInvocation;
		
		/// <summary>
		/// The default handler returns false, which makes ProcessReceivedMessage show a
		/// not-implemented warning; assign a handler that returns true to handle the call. The
		/// static default is shared, while the public field can be replaced per instance.
		/// </summary>
		static P_Req_LS_ServerListDelegate m_P_Req_LS_ServerList = (remote,rmiContext, Hd,req) =>
		{
			return false;
		};
		public P_Req_LS_ServerListDelegate P_Req_LS_ServerList = m_P_Req_LS_ServerList;

		static P_Ntf_LS_TimeStampDelegate m_P_Ntf_LS_TimeStamp = (remote,rmiContext, Hd,req) =>
		{
			return false;
		};
		public P_Ntf_LS_TimeStampDelegate P_Ntf_LS_TimeStamp = m_P_Ntf_LS_TimeStamp;

		static P_Req_Ping_LSDelegate m_P_Req_Ping_LS = (remote,rmiContext) =>
		{
			return false;
		};
		public P_Req_Ping_LSDelegate P_Req_Ping_LS = m_P_Req_Ping_LS;
		#endregion
		
		#region Stub methods
		/// <summary>
		/// Returns false, with the read offset restored, when no ID can be read or the ID is not
		/// one of this stub's three; otherwise it returns true, even if the handler returned false.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			// host ID
			HostID remoteHostID = pa.RemoteHostID;
			// A missing host ID only triggers a warning; processing carries on with that ID.
			if (remoteHostID == HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(remoteHostID);
			}

			// message
			Message __msg__ = pa.ReadOnlyMessage;
			// Saved so an unrecognised or unreadable message is left at its original position for
			// other code to parse.
			int __ReadOffsetOfMessagePayload__ = __msg__.ReadOffset;

			RmiID __rmiID__ = RmiID.RmiID_None;
			if(__msg__.Read(out __rmiID__) == false)
			{
				__msg__.ReadOffset = __ReadOffsetOfMessagePayload__;
				return false;
			}
			switch(__rmiID__)
			{
				case Common.P_Req_LS_ServerList:
					{
						// A new context is filled from the received packet for each call, so
						// handlers see its sender, relay flag, host tag, encryption and
						// compression.
						RmiContext __rmiContext__ = new RmiContext();
						__rmiContext__.sentFrom = pa.RemoteHostID;
						__rmiContext__.relayed = pa.IsRelayed;
						__rmiContext__.hostTag = hostTag;
						__rmiContext__.encryptMode = pa.EncryptMode;
						__rmiContext__.compressMode = pa.CompressMode;

						SRNet._CommonLSHeader Hd;
						// Reads mirror the Proxy writes, header then request; the bool results of
						// Read are not checked here, and PostCheckReadMessage is called afterwards
						// with the call's name.
						SRNet.MyMarshaler_LS.Read(__msg__,out Hd);
						SRNet.Req_LS_GameServer_List req;
						SRNet.MyMarshaler_LS.Read(__msg__,out req);

						core.PostCheckReadMessage(__msg__,RmiName_P_Req_LS_ServerList);

						// The notification text is each argument's ToString followed by a comma,
						// e.g. header "H" and request "R" give "H,R,".
						if(enableNotifyCallFromStub)
						{
							string __text__ = "";
							__text__ += Hd.ToString() + ",";
							__text__ += req.ToString() + ",";
							NotifyCallFromStub(Common.P_Req_LS_ServerList, RmiName_P_Req_LS_ServerList, __text__);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary __summary__ = new BeforeRmiSummary();
							__summary__.rmiID = Common.P_Req_LS_ServerList;
							__summary__.rmiName = RmiName_P_Req_LS_ServerList;
							__summary__.hostID = remoteHostID;
							__summary__.hostTag = hostTag;
							BeforeRmiInvocation(__summary__);
						}
						// The start time is taken whether or not profiling is on, but elapsed time
						// is only computed in the profiling branch, in milliseconds, and covers
						// the handler plus any warning.
						long __elapsedTime__ = PreciseCurrentTime.GetTimeMs();
						bool __ret__ =  P_Req_LS_ServerList(remoteHostID,__rmiContext__, Hd,req);
						// False from the handler, including the default lambda, only logs a
						// warning; it does not change this method's return value.
						if(__ret__ == false)
						{
							core.ShowNotImplementedRmiWarning(RmiName_P_Req_LS_ServerList);
						}
						if(enableStubProfiling)
						{
							AfterRmiSummary __summary__ = new AfterRmiSummary();
							__summary__.rmiID = Common.P_Req_LS_ServerList;
							__summary__.rmiName = RmiName_P_Req_LS_ServerList;
							__summary__.hostID = remoteHostID;
							__summary__.hostTag = hostTag;
							__elapsedTime__ = PreciseCurrentTime.GetTimeMs() - __elapsedTime__;
							__summary__.elapsedTime = __elapsedTime__;
							AfterRmiInvocation(__summary__);
						}

					}
					break;
				case Common.P_Ntf_LS_TimeStamp:
					{
						RmiContext __rmiContext__ = new RmiContext();
						__rmiContext__.sentFrom = pa.RemoteHostID;
						__rmiContext__.relayed = pa.IsRelayed;
						__rmiContext__.hostTag = hostTag;
						__rmiContext__.encryptMode = pa.EncryptMode;
						__rmiContext__.compressMode = pa.CompressMode;

						SRNet._CommonLSHeader Hd;
						// Same header-then-payload order as P_Ntf_LS_TimeStamp in LSC2S.Proxy.
						SRNet.MyMarshaler_LS.Read(__msg__,out Hd);
						SRNet.Ntf_LS_TimeStamp req;
						SRNet.MyMarshaler_LS.Read(__msg__,out req);

						core.PostCheckReadMessage(__msg__,RmiName_P_Ntf_LS_TimeStamp);

						if(enableNotifyCallFromStub)
						{
							string __text__ = "";
							__text__ += Hd.ToString() + ",";
							__text__ += req.ToString() + ",";
							NotifyCallFromStub(Common.P_Ntf_LS_TimeStamp, RmiName_P_Ntf_LS_TimeStamp, __text__);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary __summary__ = new BeforeRmiSummary();
							__summary__.rmiID = Common.P_Ntf_LS_TimeStamp;
							__summary__.rmiName = RmiName_P_Ntf_LS_TimeStamp;
							__summary__.hostID = remoteHostID;
							__summary__.hostTag = hostTag;
							BeforeRmiInvocation(__summary__);
						}
						long __elapsedTime__ = PreciseCurrentTime.GetTimeMs();
						bool __ret__ =  P_Ntf_LS_TimeStamp(remoteHostID,__rmiContext__, Hd,req);
						if(__ret__ == false)
						{
							core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_LS_TimeStamp);
						}
						if(enableStubProfiling)
						{
							AfterRmiSummary __summary__ = new AfterRmiSummary();
							__summary__.rmiID = Common.P_Ntf_LS_TimeStamp;
							__summary__.rmiName = RmiName_P_Ntf_LS_TimeStamp;
							__summary__.hostID = remoteHostID;
							__summary__.hostTag = hostTag;
							__elapsedTime__ = PreciseCurrentTime.GetTimeMs() - __elapsedTime__;
							__summary__.elapsedTime = __elapsedTime__;
							AfterRmiInvocation(__summary__);
						}

					}
					break;
				// Ping has no fields after the ID, so nothing is read and the notification text
				// stays empty.
				case Common.P_Req_Ping_LS:
					{
						RmiContext __rmiContext__ = new RmiContext();
						__rmiContext__.sentFrom = pa.RemoteHostID;
						__rmiContext__.relayed = pa.IsRelayed;
						__rmiContext__.hostTag = hostTag;
						__rmiContext__.encryptMode = pa.EncryptMode;
						__rmiContext__.compressMode = pa.CompressMode;


						core.PostCheckReadMessage(__msg__,RmiName_P_Req_Ping_LS);

						if(enableNotifyCallFromStub)
						{
							string __text__ = "";
							NotifyCallFromStub(Common.P_Req_Ping_LS, RmiName_P_Req_Ping_LS, __text__);
						}
						if(enableStubProfiling)
						{
							BeforeRmiSummary __summary__ = new BeforeRmiSummary();
							__summary__.rmiID = Common.P_Req_Ping_LS;
							__summary__.rmiName = RmiName_P_Req_Ping_LS;
							__summary__.hostID = remoteHostID;
							__summary__.hostTag = hostTag;
							BeforeRmiInvocation(__summary__);
						}
						long __elapsedTime__ = PreciseCurrentTime.GetTimeMs();
						// Ping handlers receive only the sender and context.
						bool __ret__ =  P_Req_Ping_LS(remoteHostID,__rmiContext__);
						if(__ret__ == false)
						{
							core.ShowNotImplementedRmiWarning(RmiName_P_Req_Ping_LS);
						}
						if(enableStubProfiling)
						{
							AfterRmiSummary __summary__ = new AfterRmiSummary();
							__summary__.rmiID = Common.P_Req_Ping_LS;
							__summary__.rmiName = RmiName_P_Req_Ping_LS;
							__summary__.hostID = remoteHostID;
							__summary__.hostTag = hostTag;
							__elapsedTime__ = PreciseCurrentTime.GetTimeMs() - __elapsedTime__;
							__summary__.elapsedTime = __elapsedTime__;
							AfterRmiInvocation(__summary__);
						}

					}
					break;
				// An unknown ID rewinds the offset and returns false, so the message is not
				// reported as handled.
				default:
				__msg__.ReadOffset = __ReadOffsetOfMessagePayload__;
				return false;
			}
			return true;
		}
		#endregion

		#region RmiIDList accessor
		/// <summary>
		/// Exposes the same shared ID list that LSC2S.Proxy returns.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}
		#endregion
	}
}
