using Nettention.Proud;

namespace LSS2C
{
	/// <summary>
	/// Client side of the login server's replies (10001-10002): mirrors the writes of LSS2C.Proxy.
	/// </summary>
	public class Stub : RmiStub
	{
		public AfterRmiInvocationDelegate AfterRmiInvocation = delegate(AfterRmiSummary summary) { };
		public BeforeRmiInvocationDelegate BeforeRmiInvocation = delegate(BeforeRmiSummary summary) { };

		public delegate bool P_Rpy_LS_ServerListDelegate(HostID remote, RmiContext rmiContext, SRNet._CommonLSHeader Hd, SRNet.Rpy_LS_GameServer_List rpy);
		// Until replaced, the message is read and reported as not implemented.
		public P_Rpy_LS_ServerListDelegate P_Rpy_LS_ServerList = delegate(HostID remote, RmiContext rmiContext, SRNet._CommonLSHeader Hd, SRNet.Rpy_LS_GameServer_List rpy) { return false; };
		private const string RmiName_P_Rpy_LS_ServerList = "P_Rpy_LS_ServerList";

		public delegate bool P_Rpy_Ping_LSDelegate(HostID remote, RmiContext rmiContext, SRNet.Rpy_Ping_LS rpy);
		// Until replaced, the message is read and reported as not implemented.
		public P_Rpy_Ping_LSDelegate P_Rpy_Ping_LS = delegate(HostID remote, RmiContext rmiContext, SRNet.Rpy_Ping_LS rpy) { return false; };
		private const string RmiName_P_Rpy_Ping_LS = "P_Rpy_Ping_LS";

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
			case (RmiID)10001:
				{
					SRNet._CommonLSHeader Hd;
					SRNet.MyMarshaler_LS.Read(__msg, out Hd);
					SRNet.Rpy_LS_GameServer_List rpy;
					SRNet.MyMarshaler_LS.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_LS_ServerList);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_LS_ServerList, Hd + "," + rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_LS_ServerList, remote, hostTag);
					if (!P_Rpy_LS_ServerList(remote, rmiContext, Hd, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_LS_ServerList);
					AfterCall(__rmiID, RmiName_P_Rpy_LS_ServerList, remote, hostTag, __startMs);
					return true;
				}
			case (RmiID)10002:
				{
					SRNet.Rpy_Ping_LS rpy;
					SRNet.MyMarshaler_LS.Read(__msg, out rpy);
					core.PostCheckReadMessage(__msg, RmiName_P_Rpy_Ping_LS);
					if (enableNotifyCallFromStub)
						NotifyCallFromStub(__rmiID, RmiName_P_Rpy_Ping_LS, rpy + ",");
					long __startMs = BeforeCall(__rmiID, RmiName_P_Rpy_Ping_LS, remote, hostTag);
					if (!P_Rpy_Ping_LS(remote, rmiContext, rpy))
						core.ShowNotImplementedRmiWarning(RmiName_P_Rpy_Ping_LS);
					AfterCall(__rmiID, RmiName_P_Rpy_Ping_LS, remote, hostTag, __startMs);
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
