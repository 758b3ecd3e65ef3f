// Stand-in for ProudNet's NetClient: one TCP connection to a server on the loopback address. A background thread
// connects and reads; everything it learns is queued, and every callback (join, leave, received RMIs, warnings)
// is raised inside FrameMove() on the caller's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public class NetConnectionParam
	{
		public string serverIP;
		public ushort serverPort;
		public Guid protocolVersion;
		public string publicDomainName1;
		public string publicDomainName2;
	}

	public delegate void JoinServerCompleteDelegate(ErrorInfo info, ByteArray replyFromServer);
	public delegate void P2PMemberJoinDelegate(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField);
	public delegate void P2PMemberLeaveDelegate(HostID memberHostID, HostID groupHostID, int memberCount);
	public delegate void ChangeServerUdpStateDelegate(ErrorType reason);
	public delegate void ServerOnlineDelegate(RemoteOnlineEventArgs args);
	public delegate void ServerOfflineDelegate(RemoteOfflineEventArgs args);

	public class NetClient : RmiHost
	{
		private const int ConnectTimeoutMs = 10000;

		private enum EventKind { Joined, JoinFailed, Rmi, Left }

		private class Event
		{
			public int session;
			public EventKind kind;
			public ErrorInfo error;
			public HostID hostID;
			public byte[] payload;
			public EncryptMode encryptMode;
			public CompressMode compressMode;
		}

		private readonly object m_lock = new object();
		private readonly object m_writeLock = new object();
		private readonly Queue<Event> m_events = new Queue<Event>();
		private int m_session;
		private TcpClient m_tcp;
		private NetworkStream m_stream;
		private ConnectionState m_state = ConnectionState.Disconnected;
		private HostID m_localHostID = HostID.HostID_None;

		public JoinServerCompleteDelegate JoinServerCompleteHandler;
		public ErrorInfoDelegate LeaveServerHandler;
		// Never raised here: the stand-in has no P2P groups, no UDP and no automatic reconnect.
		public P2PMemberJoinDelegate P2PMemberJoinHandler;
		public P2PMemberLeaveDelegate P2PMemberLeaveHandler;
		public ChangeServerUdpStateDelegate ChangeServerUdpStateHandler;
		public ServerOnlineDelegate ServerOnlineHandler;
		public ServerOfflineDelegate ServerOfflineHandler;

		public HostID LocalHostID
		{
			get { lock (m_lock) return m_localHostID; }
		}

		// Starts connecting in the background; true when the attempt started. The outcome comes to
		// JoinServerCompleteHandler from a later FrameMove().
		public bool Connect(NetConnectionParam param)
		{
			if (param == null || string.IsNullOrEmpty(param.serverIP))
				return false;
			int session;
			lock (m_lock)
			{
				if (m_state != ConnectionState.Disconnected)
					return false;
				m_state = ConnectionState.Connecting;
				session = ++m_session;
			}
			string ip = param.serverIP;
			int port = param.serverPort;
			byte[] version = (param.protocolVersion ?? new Guid()).ToByteArray();
			Thread t = new Thread(() => Run(session, ip, port, version));
			t.IsBackground = true;
			t.Name = "NetClient " + ip + ":" + port;
			t.Start();
			return true;
		}

		// Drops the connection without raising LeaveServerHandler; events not yet raised are discarded.
		public void Disconnect()
		{
			TcpClient tcp;
			lock (m_lock)
			{
				m_session++;
				m_events.Clear();
				tcp = m_tcp;
				m_tcp = null;
				m_stream = null;
				m_state = ConnectionState.Disconnected;
				m_localHostID = HostID.HostID_None;
			}
			if (tcp != null)
				tcp.Close();
		}

		public bool HasServerConnection()
		{
			lock (m_lock)
				return m_state == ConnectionState.Connected;
		}

		public ConnectionState GetServerConnectionState(ServerConnectionState output)
		{
			ConnectionState state;
			lock (m_lock)
				state = m_state;
			if (output != null)
				output.state = state;
			return state;
		}

		// Traffic toward a peer while connected (the stand-in talks to the server only, so other peers
		// show nothing sent); null while not connected.
		public NetPeerInfo GetPeerInfo(HostID peer)
		{
			lock (m_lock)
			{
				if (m_state != ConnectionState.Connected)
					return null;
			}
			NetPeerInfo info = new NetPeerInfo();
			info.HostID = peer;
			// Sends are written to the socket at once, so nothing waits in a send queue; there is no UDP.
			info.sendQueuedAmountInBytes = 0;
			info.m_udpSendDataTotalBytes = 0;
			return info;
		}

		// Raises the queued events of the current connection, in arrival order.
		public void FrameMove()
		{
			while (true)
			{
				Event ev;
				lock (m_lock)
				{
					if (m_events.Count == 0)
						return;
					ev = m_events.Dequeue();
					if (ev.session != m_session)
						continue;
					switch (ev.kind)
					{
						case EventKind.Joined:
							m_state = ConnectionState.Connected;
							m_localHostID = ev.hostID;
							break;
						case EventKind.JoinFailed:
						case EventKind.Left:
							m_state = ConnectionState.Disconnected;
							m_localHostID = HostID.HostID_None;
							if (m_tcp != null)
								m_tcp.Close();
							m_tcp = null;
							m_stream = null;
							break;
					}
				}
				switch (ev.kind)
				{
					case EventKind.Joined:
						if (JoinServerCompleteHandler != null)
							JoinServerCompleteHandler(new ErrorInfo(), new ByteArray());
						break;
					case EventKind.JoinFailed:
						if (JoinServerCompleteHandler != null)
							JoinServerCompleteHandler(ev.error, new ByteArray());
						break;
					case EventKind.Left:
						if (LeaveServerHandler != null)
							LeaveServerHandler(ev.error);
						break;
					case EventKind.Rmi:
						Dispatch(HostID.HostID_Server, ev.payload, ev.encryptMode, ev.compressMode, null);
						break;
				}
			}
		}

		internal override bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			NetworkStream stream;
			lock (m_lock)
			{
				if (m_state != ConnectionState.Connected)
					return false;
				stream = m_stream;
			}
			bool toServer = false;
			// Any remote other than the server is dropped with a warning. ProudNet's client would
			// instead deliver a message addressed to a P2P peer, either directly or relayed
			// through the server.
			foreach (HostID h in remotes)
			{
				if (h == HostID.HostID_Server)
					toServer = true;
				else
					RaiseWarning(new ErrorInfo(ErrorType.UnknownHostID, h, rmiName + ": a client sends to the server only"));
			}
			if (!toServer)
				return false;
			try
			{
				Wire.WriteFrame(stream, m_writeLock, FrameKind.Rmi, Wire.RmiBody(rmiContext, msg));
				return true;
			}
			catch (Exception)
			{
				// The reader thread sees the broken connection and queues the leave.
				return false;
			}
		}

		private void Enqueue(Event ev)
		{
			lock (m_lock)
			{
				if (ev.session == m_session)
					m_events.Enqueue(ev);
			}
		}

		private void Fail(int session, ErrorType type, string comment)
		{
			Event ev = new Event();
			ev.session = session;
			ev.kind = EventKind.JoinFailed;
			ev.error = new ErrorInfo(type, HostID.HostID_Server, comment);
			Enqueue(ev);
		}

		// The stand-in reaches servers on this machine only: a numeric loopback address or "localhost".
		private static IPAddress LoopbackAddress(string host)
		{
			IPAddress addr;
			if (IPAddress.TryParse(host, out addr))
				return IPAddress.IsLoopback(addr) ? addr : null;
			if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
				return IPAddress.Loopback;
			return null;
		}

		private void Run(int session, string host, int port, byte[] version)
		{
			IPAddress addr = LoopbackAddress(host);
			if (addr == null)
			{
				Fail(session, ErrorType.TCPConnectFailure, host + " is not a loopback address");
				return;
			}
			TcpClient tcp = new TcpClient(addr.AddressFamily);
			tcp.NoDelay = true;
			lock (m_lock)
			{
				if (session != m_session)
				{
					tcp.Close();
					return;
				}
				m_tcp = tcp;
			}
			NetworkStream stream;
			try
			{
				if (!tcp.ConnectAsync(addr, port).Wait(ConnectTimeoutMs))
				{
					tcp.Close();
					Fail(session, ErrorType.ConnectServerTimeout, host + ":" + port);
					return;
				}
				stream = tcp.GetStream();
				Wire.WriteFrame(stream, m_writeLock, FrameKind.Hello, version);
				FrameKind kind;
				byte[] body;
				if (!Wire.ReadFrame(stream, out kind, out body))
				{
					tcp.Close();
					Fail(session, ErrorType.TCPConnectFailure, "closed by the server");
					return;
				}
				if (kind == FrameKind.Reject)
				{
					tcp.Close();
					Fail(session, (ErrorType)Wire.ToInt32(body), "refused by the server");
					return;
				}
				if (kind != FrameKind.Welcome)
					throw new IOException("unexpected frame " + kind);
				lock (m_lock)
				{
					if (session != m_session)
					{
						tcp.Close();
						return;
					}
					m_stream = stream;
				}
				Event joined = new Event();
				joined.session = session;
				joined.kind = EventKind.Joined;
				joined.hostID = (HostID)Wire.ToInt32(body);
				Enqueue(joined);
			}
			catch (Exception e)
			{
				tcp.Close();
				Fail(session, ErrorType.TCPConnectFailure, e.GetBaseException().Message);
				return;
			}

			ErrorInfo reason = new ErrorInfo(ErrorType.DisconnectFromRemote, HostID.HostID_Server, "connection closed by the server");
			try
			{
				FrameKind kind;
				byte[] body;
				while (Wire.ReadFrame(stream, out kind, out body))
				{
					if (kind != FrameKind.Rmi)
						continue;
					Event ev = new Event();
					ev.session = session;
					ev.kind = EventKind.Rmi;
					Wire.SplitRmiBody(body, out ev.encryptMode, out ev.compressMode, out ev.payload);
					Enqueue(ev);
				}
			}
			catch (Exception e)
			{
				reason = new ErrorInfo(ErrorType.DisconnectFromRemote, HostID.HostID_Server, e.GetBaseException().Message);
			}
			Event left = new Event();
			left.session = session;
			left.kind = EventKind.Left;
			left.error = reason;
			Enqueue(left);
		}
	}
}
