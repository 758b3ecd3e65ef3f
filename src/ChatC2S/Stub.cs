/*
 * Decodes the chat client's five requests on the server and hands each one to a replaceable
 * handler. ProcessReceivedMessage reads the message id, builds an RmiContext from the received
 * message, reads the header and then the body with MyMarshaler_CS, and calls the delegate field
 * that matches the id. The host assigns its own handlers to those fields. BeforeCall and AfterCall
 * wrap every handler call to time it, and when profiling is on they report summaries through
 * BeforeRmiInvocation and AfterRmiInvocation. A message with any other id is left for another stub
 * to read.
 */
using Nettention.Proud;

namespace ChatC2S
{
	/// <summary>
	/// Server side of the chat requests: mirrors the writes of ChatC2S.Proxy.
	/// </summary>
	public class Stub : RmiStub
	{
		/// <summary>
		/// Both profiling delegates start as empty bodies, so BeforeCall and AfterCall can invoke
		/// them without a null check unless a caller assigns null.
		/// </summary>
		public AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary) { };
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary) { };

		/// <summary>
		/// Each handler gets the sender, the context built in ProcessReceivedMessage, the common
		/// header and the message body. Returning true marks the message as handled by real code.
		/// </summary>
		public delegate bool P_Req_CS_LoginDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Login req);
		// Until replaced, the message is read and reported as not implemented.
		public P_Req_CS_LoginDelegate P_Req_CS_Login = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Login req) { return false; };
		private const string RmiName_P_Req_CS_Login = "P_Req_CS_Login";

		public delegate bool P_Ntf_CS_ChatDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Chat ntf);
		// Until replaced, the message is read and reported as not implemented.
		public P_Ntf_CS_ChatDelegate P_Ntf_CS_Chat = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Chat ntf) { return false; };
		private const string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat";

		public delegate bool P_Req_CS_Change_ChannelDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Channel req);
		// Until replaced, the message is read and reported as not implemented.
		public P_Req_CS_Change_ChannelDelegate P_Req_CS_Change_Channel = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Channel req) { return false; };
		private const string RmiName_P_Req_CS_Change_Channel = "P_Req_CS_Change_Channel";

		public delegate bool P_Ntf_CS_Client_DumpDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Client_Dump ntf);
		// Until replaced, the message is read and reported as not implemented.
		public P_Ntf_CS_Client_DumpDelegate P_Ntf_CS_Client_Dump = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Ntf_CS_Client_Dump ntf) { return false; };
		private const string RmiName_P_Ntf_CS_Client_Dump = "P_Ntf_CS_Client_Dump";

		public delegate bool P_Req_CS_Change_LanguageDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Language req);
		// Until replaced, the message is read and reported as not implemented.
		public P_Req_CS_Change_LanguageDelegate P_Req_CS_Change_Language = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonCSHeader Hd, SRNet.Req_CS_Change_Language req) { return false; };
		private const string RmiName_P_Req_CS_Change_Language = "P_Req_CS_Change_Language";

		/// <summary>
		/// Reads the RmiID, then the arguments in the order the sending proxy wrote them, and calls the
		/// handler field of that message. False, with the read offset restored, for an id of another stub.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			// An unknown sender only raises a warning, and the message is still decoded and
			// dispatched.
			HostID remote = pa.RemoteHostID;
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);
			Message __msg = pa.ReadOnlyMessage;
			// The offset is saved before the id is read, so both a failed id read and an unmatched
			// id leave the message where it started for the next stub.
			int __readOffset = __msg.ReadOffset;
			RmiID __rmiID = RmiID.RmiID_None;
			if (!__msg.Read(out __rmiID))
			{
				__msg.ReadOffset = __readOffset;
				return false;
			}
			// The context copies the sender, the relay flag, the host tag and the encryption and
			// compression modes from the received message, so a handler can see how the message
			// arrived.
			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			switch (__rmiID)
			{
			// These case values are the same numbers as the constants in Common, which the proxy
			// writes first. Renumbering only one side would send those messages to the default
			// branch.
			case (RmiID)7001:
				{
					SRNet._CommonCSHeader Hd;
					// The header is read before the body because the proxy writes Hd first.
					// Reversing these reads would misparse every message.
					SRNet.MyMarshaler_CS.Read(__msg, out Hd);
					SRNet.Req_CS_Login req;
					SRNet.MyMarshaler_CS.Read(__msg, out req);
					// This check runs only after every argument is read, and it gets the message
					// name to use in any report.
					core.PostCheckReadMessage(__msg, RmiName_P_Req_CS_Login);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_CS_Login, Hd + "," + req + ",");
					// The start time is taken whether or not profiling is on.
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_CS_Login, remote, hostTag);
					// A false return from the handler only triggers a warning, and the message
					// still counts as consumed.
					if (!P_Req_CS_Login(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_CS_Login);
					AfterCall(__rmiID, RmiName_P_Req_CS_Login, remote, hostTag, __startMs);
					// True here means the id belonged to this stub, not that a handler did real
					// work.
					return true;
				}
			case (RmiID)7002:
				{
					SRNet._CommonCSHeader Hd;
					SRNet.MyMarshaler_CS.Read(__msg, out Hd);
					SRNet.Ntf_CS_Chat ntf;
					SRNet.MyMarshaler_CS.Read(__msg, out ntf);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_Chat);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_CS_Chat, Hd + "," + ntf + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_CS_Chat, remote, hostTag);
					if (!P_Ntf_CS_Chat(remote, rmiContext, Hd, ntf))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Chat);
					AfterCall(__rmiID, RmiName_P_Ntf_CS_Chat, remote, hostTag, __startMs);
					return true;
				}
			case (RmiID)7003:
				{
					SRNet._CommonCSHeader Hd;
					SRNet.MyMarshaler_CS.Read(__msg, out Hd);
					SRNet.Req_CS_Change_Channel req;
					SRNet.MyMarshaler_CS.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_CS_Change_Channel);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_CS_Change_Channel, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_CS_Change_Channel, remote, hostTag);
					if (!P_Req_CS_Change_Channel(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_CS_Change_Channel);
					AfterCall(__rmiID, RmiName_P_Req_CS_Change_Channel, remote, hostTag, __startMs);
					return true;
				}
			case (RmiID)7004:
				{
					SRNet._CommonCSHeader Hd;
					SRNet.MyMarshaler_CS.Read(__msg, out Hd);
					SRNet.Ntf_CS_Client_Dump ntf;
					SRNet.MyMarshaler_CS.Read(__msg, out ntf);
					core.PostCheckReadMessage(__msg, RmiName_P_Ntf_CS_Client_Dump);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Ntf_CS_Client_Dump, Hd + "," + ntf + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Ntf_CS_Client_Dump, remote, hostTag);
					if (!P_Ntf_CS_Client_Dump(remote, rmiContext, Hd, ntf))
						core.ShowNotImplementedRmiWarning(RmiName_P_Ntf_CS_Client_Dump);
					AfterCall(__rmiID, RmiName_P_Ntf_CS_Client_Dump, remote, hostTag, __startMs);
					return true;
				}
			case (RmiID)7005:
				{
					SRNet._CommonCSHeader Hd;
					SRNet.MyMarshaler_CS.Read(__msg, out Hd);
					SRNet.Req_CS_Change_Language req;
					SRNet.MyMarshaler_CS.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_CS_Change_Language);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_CS_Change_Language, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_CS_Change_Language, remote, hostTag);
					if (!P_Req_CS_Change_Language(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_CS_Change_Language);
					AfterCall(__rmiID, RmiName_P_Req_CS_Change_Language, remote, hostTag, __startMs);
					return true;
				}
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
			// The timestamp is returned even with profiling off, so every case can pass it to
			// AfterCall unchanged.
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
				// The elapsed time is in milliseconds. For example, a start of 1000 and an end of
				// 1012 gives 12.
				summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - startMs;
				AfterRmiInvocation(summary);
			}
		}

		/// <summary>
		/// This returns the same shared array that the proxy returns, so the list of ids is kept in
		/// one place for both sides.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	}
}
