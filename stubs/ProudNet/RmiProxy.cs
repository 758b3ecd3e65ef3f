// Stand-in for ProudNet's RmiProxy and RmiStub: the bases of generated senders and receivers. A proxy hands its
// packed Message to the host it is attached to; a stub decodes the messages that host receives.
namespace Nettention.Proud
{
	public abstract class RmiProxy
	{
		// The NetClient or NetServer this proxy is attached to; null until AttachProxy.
		public RmiHost core;

		public abstract RmiID[] GetRmiIDList();

		protected bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			if (core == null)
				return false;
			return core.RmiSend(remotes, rmiContext ?? RmiContext.ReliableSend, msg, rmiName, rmiID);
		}
	}

	public class BeforeRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
	}

	public class AfterRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
		public long elapsedTime;
	}

	public abstract class RmiStub
	{
		public delegate void BeforeRmiInvocationDelegate(BeforeRmiSummary summary);
		public delegate void AfterRmiInvocationDelegate(AfterRmiSummary summary);

		// The NetClient or NetServer this stub is attached to; null until AttachStub.
		public RmiHost core;

		public bool enableStubProfiling = false;
		public bool enableNotifyCallFromStub = false;

		public abstract RmiID[] GetRmiIDList { get; }

		// Decodes one message and calls its handler; false when the id is not one of this stub's.
		public abstract bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag);

		public virtual void NotifyCallFromStub(RmiID rmiID, string methodName, string parameters)
		{
			if (core != null)
				core.RaiseInformation(new ErrorInfo(ErrorType.Ok, HostID.HostID_None, "RMI " + methodName + " (" + (int)rmiID + "): " + parameters));
		}

		public void ShowUnknownHostIDWarning(HostID remote)
		{
			if (core != null)
				core.RaiseWarning(new ErrorInfo(ErrorType.UnknownHostID, remote, "message from an unknown host"));
		}
	}
}
