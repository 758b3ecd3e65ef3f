// Stand-in for ProudNet's error and event records: ErrorInfo, the server online/offline event arguments,
// per-peer traffic info and the client record a server keeps.
using System;

namespace Nettention.Proud
{
	public class ErrorInfo
	{
		public ErrorType errorType = ErrorType.Ok;
		public HostID remote = HostID.HostID_None;
		public string comment = string.Empty;
		public Exception exception;

		public ErrorInfo()
		{
		}

		public ErrorInfo(ErrorType type, HostID remote, string comment)
		{
			errorType = type;
			this.remote = remote;
			this.comment = comment ?? string.Empty;
		}

		public override string ToString()
		{
			string text = errorType.ToString();
			if (remote != HostID.HostID_None)
				text += " (host " + (int)remote + ")";
			if (!string.IsNullOrEmpty(comment))
				text += ": " + comment;
			return text;
		}
	}

	public class RemoteOnlineEventArgs
	{
		public HostID remoteHostID;
	}

	public class RemoteOfflineEventArgs
	{
		public HostID remoteHostID;
		public ErrorInfo errorInfo;
	}

	// Traffic counters of one peer as seen from this side of the connection.
	public class NetPeerInfo
	{
		public HostID HostID;
		public int sendQueuedAmountInBytes;
		public long m_udpSendDataTotalBytes;
	}

	// Filled by NetClient.GetServerConnectionState.
	public class ServerConnectionState
	{
		public ConnectionState state;
	}

	// One connected client, as the server sees it.
	public class NetClientInfo
	{
		public HostID hostID;
		public string tcpAddrFromServer;
		public object hostTag;
	}
}
