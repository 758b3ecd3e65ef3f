using Nettention.Proud;

namespace CHSC2S
{
	/// <summary>
	/// Server side of the channel-server login: mirrors the writes of CHSC2S.Proxy.
	/// </summary>
	public class Stub : RmiStub
	{
		public AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary) { };
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary) { };

		public delegate bool P_Req_CHS_LoginDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonCHSHeader Hd, SRNet.Req_CHS_Login req);
		// Until replaced, the message is read and reported as not implemented.
		public P_Req_CHS_LoginDelegate P_Req_CHS_Login = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonCHSHeader Hd, SRNet.Req_CHS_Login req) { return false; };
		private const string RmiName_P_Req_CHS_Login = "P_Req_CHS_Login";

		/// <summary>
		/// Reads the RmiID, then the arguments in the order the sending proxy wrote them, and calls the
		/// handler field of that message. False, with the read offset restored, for an id of another stub.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			HostID remote = pa.RemoteHostID;
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);
			Message __msg = pa.ReadOnlyMessage;
			int __readOffset = __msg.ReadOffset;
			RmiID __rmiID = RmiID.RmiID_None;
			if (!__msg.Read(out __rmiID))
			{
				__msg.ReadOffset = __readOffset;
				return false;
			}
			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;
			switch (__rmiID)
			{
			case (RmiID)11001:
				{
					SRNet._CommonCHSHeader Hd;
					SRNet.MyMarshaler_CHS.Read(__msg, out Hd);
					SRNet.Req_CHS_Login req;
					SRNet.MyMarshaler_CHS.Read(__msg, out req);
					core.PostCheckReadMessage(__msg, RmiName_P_Req_CHS_Login);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Req_CHS_Login, Hd + "," + req + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Req_CHS_Login, remote, hostTag);
					if (!P_Req_CHS_Login(remote, rmiContext, Hd, req))
						core.ShowNotImplementedRmiWarning(RmiName_P_Req_CHS_Login);
					AfterCall(__rmiID, RmiName_P_Req_CHS_Login, remote, hostTag, __startMs);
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
				summary.elapsedTime = PreciseCurrentTime.GetTimeMs() - startMs;
				AfterRmiInvocation(summary);
			}
		}

		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
	}
}
