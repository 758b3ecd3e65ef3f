/*
 * Dispatches the account server's replies that arrive over ProudNet. ProcessReceivedMessage reads
 * an RmiID. For ids 18001 to 18004 it reads a common AS header and the reply body with
 * SRNet.MyMarshaler_AS, then calls the matching public delegate field with the sender and an
 * RmiContext. Client code receives a reply by assigning that field. While a handler returns false,
 * as each default does, the core is asked to warn that the RMI is not implemented. Every handler
 * call sits between BeforeCall and AfterCall, which time it and, with profiling on, report to the
 * two invocation delegates.
 */
using Nettention.Proud;

namespace AccountS2C
{
	/// <summary>
	/// Client side of the account server's replies (18001-18004): mirrors the writes of AccountS2C.Proxy.
	/// </summary>
	public class Stub : RmiStub
	{
		/// <summary>
		/// No-op defaults, so the profiling helpers can call them without a null check.
		/// </summary>
		public AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary) { };
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary) { };

		/// <summary>
		/// A handler gets the sender, the context, the header and the reply, and returns true once
		/// it has handled them.
		/// </summary>
		public delegate bool P_Rpy_AS_LoginDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_Login rpy);
		// Until replaced, the message is read and reported as not implemented.
		public P_Rpy_AS_LoginDelegate P_Rpy_AS_Login = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_Login rpy) { return false; };
		/// <summary>
		/// Used for the read check, the call notification, the profiling summaries and the
		/// not-implemented warning of this reply.
		/// </summary>
		private const string RmiName_P_Rpy_AS_Login = "P_Rpy_AS_Login";

		public delegate bool P_Rpy_AS_Change_AccountDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_Change_Account rpy);
		// Until replaced, the message is read and reported as not implemented.
		public P_Rpy_AS_Change_AccountDelegate P_Rpy_AS_Change_Account = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_Change_Account rpy) { return false; };
		private const string RmiName_P_Rpy_AS_Change_Account = "P_Rpy_AS_Change_Account";

		public delegate bool P_Rpy_AS_Version_CheckDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_Version_Check rpy);
		// Until replaced, the message is read and reported as not implemented.
		public P_Rpy_AS_Version_CheckDelegate P_Rpy_AS_Version_Check = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_Version_Check rpy) { return false; };
		private const string RmiName_P_Rpy_AS_Version_Check = "P_Rpy_AS_Version_Check";

		public delegate bool P_Rpy_AS_GMT_Change_Service_StateDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_GMT_Change_Service_State rpy);
		// Until replaced, the message is read and reported as not implemented.
		public P_Rpy_AS_GMT_Change_Service_StateDelegate P_Rpy_AS_GMT_Change_Service_State = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonASHeader Hd, SRNet.Rpy_AS_GMT_Change_Service_State rpy) { return false; };
		private const string RmiName_P_Rpy_AS_GMT_Change_Service_State = "P_Rpy_AS_GMT_Change_Service_State";

		/// <summary>
		/// Reads the RmiID, then the arguments in the order the sending proxy wrote them, and calls the
		/// handler field of that message. False, with the read offset restored, for an id of another stub.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			HostID remote = pa.RemoteHostID;
			// A missing sender id raises a warning but does not stop dispatch.
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);
			Message __msg = pa.ReadOnlyMessage;
			// Kept so that a refused message can be handed on with nothing consumed.
			int __readOffset = __msg.ReadOffset;
			RmiID __rmiID = RmiID.RmiID_None;
			// An unreadable id restores the offset and refuses the message.
			if (!__msg.Read(out __rmiID))
			{
				__msg.ReadOffset = __readOffset;
				return false;
			}
			// Carries the sender, the relay flag, the host tag and the encryption and compression
			// modes of the message to the handler.
			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			switch (__rmiID)
			{
			// Login reply: the header comes first, then the reply, in the same order the arguments
			// were written.
			case (RmiID)18001:
				{
					SRNet._CommonASHeader Hd;
					SRNet.MyMarshaler_AS.Read(__msg, out Hd);
					SRNet.Rpy_AS_Login rpy;
					SRNet.MyMarshaler_AS.Read(__msg, out rpy);
					// Checked once both arguments are read, under this RMI's name.
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_AS_Login);
					// The comma-joined text of the header and reply is built only while call
					// notification is enabled.
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_AS_Login, Hd + "," + rpy + ",");
					// The timestamp is taken in every case; whether it is used is up to AfterCall.
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_AS_Login, remote, hostTag);
					if (!P_Rpy_AS_Login(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_Login);
					AfterCall(__rmiID, RmiName_P_Rpy_AS_Login, remote, hostTag, __startMs);
					// Returns true even when the handler declined, because the id is one of this
					// stub's.
					return true;
				}
			// Account change reply: same sequence with Rpy_AS_Change_Account.
			case (RmiID)18002:
				{
					SRNet._CommonASHeader Hd;
					SRNet.MyMarshaler_AS.Read(__msg, out Hd);
					SRNet.Rpy_AS_Change_Account rpy;
					SRNet.MyMarshaler_AS.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_AS_Change_Account);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_AS_Change_Account, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_AS_Change_Account, remote, hostTag);
					if (!P_Rpy_AS_Change_Account(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_Change_Account);
					AfterCall(__rmiID, RmiName_P_Rpy_AS_Change_Account, remote, hostTag, __startMs);
					return true;
				}
			// Version check reply: same sequence with Rpy_AS_Version_Check.
			case (RmiID)18003:
				{
					SRNet._CommonASHeader Hd;
					SRNet.MyMarshaler_AS.Read(__msg, out Hd);
					SRNet.Rpy_AS_Version_Check rpy;
					SRNet.MyMarshaler_AS.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_AS_Version_Check);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_AS_Version_Check, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_AS_Version_Check, remote, hostTag);
					if (!P_Rpy_AS_Version_Check(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_Version_Check);
					AfterCall(__rmiID, RmiName_P_Rpy_AS_Version_Check, remote, hostTag, __startMs);
					return true;
				}
			// Service-state change reply: same sequence with Rpy_AS_GMT_Change_Service_State.
			case (RmiID)18004:
				{
					SRNet._CommonASHeader Hd;
					SRNet.MyMarshaler_AS.Read(__msg, out Hd);
					SRNet.Rpy_AS_GMT_Change_Service_State rpy;
					SRNet.MyMarshaler_AS.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_AS_GMT_Change_Service_State);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_AS_GMT_Change_Service_State, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_AS_GMT_Change_Service_State, remote, hostTag);
					if (!P_Rpy_AS_GMT_Change_Service_State(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_AS_GMT_Change_Service_State);
					AfterCall(__rmiID, RmiName_P_Rpy_AS_GMT_Change_Service_State, remote, hostTag, __startMs);
					return true;
				}
			// Unknown id: rewinds to before the id so the message stays whole.
			default:
				__msg.ReadOffset = __readOffset;
				return false;
			}
		}

		// The profiling hooks run only while enableStubProfiling is on.
		private long BeforeCall(RmiID rmiID, string rmiName, HostID remote, object hostTag)
		{
			if (enableStubProfiling)
			{
				BeforeRmiSummary summary = new BeforeRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// Returned even with profiling off, so the caller can pass it on unchanged.
			return PreciseCurrentTime.GetTimeMs();
		}

		private void AfterCall(RmiID rmiID, string rmiName, HostID remote, object hostTag, long startMs)
		{
			if (enableStubProfiling)
			{
				AfterRmiSummary summary = new AfterRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// For example, a start of 500 ms and an end of 503 ms report an elapsedTime of 3.
				summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - startMs;
				AfterRmiInvocation(summary);
			}
		}

		/// <summary>
		/// The claimed ids come from Common.RmiIDList, separately from the cases handled above.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	}
}
