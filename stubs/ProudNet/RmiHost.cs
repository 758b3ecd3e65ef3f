// Stand-in for the part of ProudNet's client and server that generated proxies and stubs reach through `core`:
// attaching, sending, dispatching a received message to the attached stubs, and the read checks.
using System;
using System.Collections.Generic;

namespace Nettention.Proud
{
	public delegate void ErrorInfoDelegate(ErrorInfo errorInfo);
	public delegate void ExceptionDelegate(HostID remoteID, Exception e);
	public delegate void NoRmiProcessedDelegate(RmiID rmiID);
	public delegate void ReceivedUserMessageDelegate(HostID sender, RmiContext rmiContext, ByteArray payload);

	public abstract class RmiHost
	{
		private readonly List<RmiProxy> m_proxies = new List<RmiProxy>();
		private readonly List<RmiStub> m_stubs = new List<RmiStub>();

		// Carried as a value only: proxies copy it into each Message they build.
		public bool SimplePacketMode = false;

		public ErrorInfoDelegate ErrorHandler;
		public ErrorInfoDelegate WarningHandler;
		public ErrorInfoDelegate InformationHandler;
		public ExceptionDelegate ExceptionHandler;
		public NoRmiProcessedDelegate NoRmiProcessedHandler;
		public ReceivedUserMessageDelegate ReceivedUserMessageHandler;

		public bool IsSimplePacketMode()
		{
			return SimplePacketMode;
		}

		public void AttachProxy(RmiProxy proxy)
		{
			if (proxy.core != null && proxy.core != this)
				throw new InvalidOperationException("proxy is already attached to another host");
			if (!m_proxies.Contains(proxy))
				m_proxies.Add(proxy);
			proxy.core = this;
		}

		public void AttachStub(RmiStub stub)
		{
			if (stub.core != null && stub.core != this)
				throw new InvalidOperationException("stub is already attached to another host");
			if (!m_stubs.Contains(stub))
				m_stubs.Add(stub);
			stub.core = this;
		}

		public void DetachProxy(RmiProxy proxy)
		{
			if (m_proxies.Remove(proxy))
				proxy.core = null;
		}

		public void DetachStub(RmiStub stub)
		{
			if (m_stubs.Remove(stub))
				stub.core = null;
		}

		// Called by a stub after it read every argument of a message: reports a short or too long payload.
		public void PostCheckReadMessage(Message msg, string rmiName)
		{
			if (msg.ReadFailed)
				RaiseWarning(new ErrorInfo(ErrorType.InvalidMessageFormat, HostID.HostID_None, rmiName + ": the message ended before all arguments were read"));
			else if (msg.ReadOffset != msg.Length)
				RaiseWarning(new ErrorInfo(ErrorType.UnreadBytesInMessage, HostID.HostID_None, rmiName + ": " + (msg.Length - msg.ReadOffset) + " bytes left unread"));
		}

		public void ShowNotImplementedRmiWarning(string rmiName)
		{
			RaiseWarning(new ErrorInfo(ErrorType.RmiNotImplemented, HostID.HostID_None, rmiName + " has no handler"));
		}

		internal void RaiseWarning(ErrorInfo info)
		{
			ErrorInfoDelegate h = WarningHandler;
			if (h != null)
				h(info);
		}

		internal void RaiseInformation(ErrorInfo info)
		{
			ErrorInfoDelegate h = InformationHandler;
			if (h != null)
				h(info);
		}

		internal void RaiseError(ErrorInfo info)
		{
			ErrorInfoDelegate h = ErrorHandler;
			if (h != null)
				h(info);
		}

		// Hands a received RMI message to the attached stubs in attach order until one takes it.
		internal void Dispatch(HostID remote, byte[] payload, EncryptMode encryptMode, CompressMode compressMode, object hostTag)
		{
			Message msg = new Message(payload);
			ReceivedMessage received = new ReceivedMessage(remote, msg, encryptMode, compressMode, false);
			foreach (RmiStub stub in m_stubs.ToArray())
			{
				msg.ReadOffset = 0;
				bool taken;
				try
				{
					taken = stub.ProcessReceivedMessage(received, hostTag);
				}
				catch (Exception e)
				{
					ExceptionDelegate eh = ExceptionHandler;
					if (eh == null)
						throw;
					eh(remote, e);
					return;
				}
				if (taken)
					return;
			}
			msg.ReadOffset = 0;
			RmiID id;
			msg.Read(out id);
			NoRmiProcessedDelegate nh = NoRmiProcessedHandler;
			if (nh != null)
				nh(id);
		}

		internal abstract bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID);
	}
}
