// Stand-in for ProudNet's server side: listens on the loopback address, numbers each client with a HostID, and
// runs every callback (client join/leave, received RMIs) one at a time on its own dispatch thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public class StartServerParameter
	{
		// 0 picks a free port; NetServer.TcpPort tells which.
		public int tcpPort;
		// When set, clients connecting with another version are refused.
		public Guid protocolVersion;
	}

	public delegate void ClientJoinDelegate(NetClientInfo clientInfo);
	public delegate void ClientLeaveDelegate(NetClientInfo clientInfo, ErrorInfo errorInfo, ByteArray comment);

	public class NetServer : RmiHost
	{
		private class Connection
		{
			public NetClientInfo info;
			public TcpClient tcp;
			public NetworkStream stream;
			public readonly object writeLock = new object();
		}

		private const int FirstClientHostID = 1000;

		private readonly object m_lock = new object();
		private readonly Dictionary<HostID, Connection> m_clients = new Dictionary<HostID, Connection>();
		private BlockingCollection<Action> m_work;
		private TcpListener m_listener;
		private Thread m_dispatchThread;
		private int m_nextHostID = FirstClientHostID;
		private Guid m_protocolVersion;

		public ClientJoinDelegate ClientJoinHandler;
		public ClientLeaveDelegate ClientLeaveHandler;

		public int TcpPort { get; private set; }

		public bool IsRunning
		{
			get { lock (m_lock) return m_listener != null; }
		}

		// Throws when the port cannot be bound.
		public void Start(StartServerParameter param)
		{
			lock (m_lock)
			{
				if (m_listener != null)
					throw new InvalidOperationException("server already started");
				// The listener is bound to the loopback address only, so clients on other machines
				// cannot connect. ProudNet's server accepts remote clients.
				TcpListener listener = new TcpListener(IPAddress.Loopback, param.tcpPort);
				listener.Start();
				m_listener = listener;
				TcpPort = ((IPEndPoint)listener.LocalEndpoint).Port;
				m_protocolVersion = param.protocolVersion;
				m_work = new BlockingCollection<Action>();
				BlockingCollection<Action> work = m_work;
				m_dispatchThread = new Thread(() =>
				{
					foreach (Action a in work.GetConsumingEnumerable())
					{
						try
						{
							a();
						}
						catch (Exception e)
						{
							// A failing handler must not end the server.
							Console.Error.WriteLine("NetServer :" + TcpPort + " handler failed: " + e);
						}
					}
				});
				m_dispatchThread.IsBackground = true;
				m_dispatchThread.Name = "NetServer dispatch :" + TcpPort;
				m_dispatchThread.Start();
				Thread accept = new Thread(() => AcceptLoop(listener, work));
				accept.IsBackground = true;
				accept.Name = "NetServer accept :" + TcpPort;
				accept.Start();
			}
		}

		// Closes the listener and every connection; callbacks already queued still run first.
		public void Stop()
		{
			TcpListener listener;
			List<Connection> clients;
			BlockingCollection<Action> work;
			Thread dispatch;
			lock (m_lock)
			{
				listener = m_listener;
				m_listener = null;
				clients = new List<Connection>(m_clients.Values);
				m_clients.Clear();
				work = m_work;
				dispatch = m_dispatchThread;
			}
			if (listener == null)
				return;
			listener.Stop();
			foreach (Connection c in clients)
				c.tcp.Close();
			work.CompleteAdding();
			if (dispatch != Thread.CurrentThread)
				dispatch.Join();
		}

		public HostID[] GetClientHostIDs()
		{
			lock (m_lock)
				return new List<HostID>(m_clients.Keys).ToArray();
		}

		public NetClientInfo GetClientInfo(HostID client)
		{
			lock (m_lock)
			{
				Connection c;
				return m_clients.TryGetValue(client, out c) ? c.info : null;
			}
		}

		// Drops one client; its ClientLeaveHandler follows on the dispatch thread.
		public bool CloseConnection(HostID client)
		{
			Connection c;
			lock (m_lock)
			{
				if (!m_clients.TryGetValue(client, out c))
					return false;
			}
			c.tcp.Close();
			return true;
		}

		internal override bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			byte[] body = Wire.RmiBody(rmiContext, msg);
			bool all = true;
			foreach (HostID h in remotes)
			{
				Connection c;
				lock (m_lock)
					m_clients.TryGetValue(h, out c);
				// A HostID that is not a connected client, such as a P2P group, gets nothing and
				// makes the result false. ProudNet's server would send to every member of a P2P
				// group.
				if (c == null)
				{
					all = false;
					continue;
				}
				try
				{
					Wire.WriteFrame(c.stream, c.writeLock, FrameKind.Rmi, body);
				}
				catch (Exception)
				{
					all = false;
				}
			}
			return all;
		}

		private void AcceptLoop(TcpListener listener, BlockingCollection<Action> work)
		{
			while (true)
			{
				TcpClient tcp;
				try
				{
					tcp = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				tcp.NoDelay = true;
				Thread t = new Thread(() => ClientLoop(tcp, work));
				t.IsBackground = true;
				t.Name = "NetServer client :" + TcpPort;
				t.Start();
			}
		}

		private static void Post(BlockingCollection<Action> work, Action a)
		{
			try
			{
				work.Add(a);
			}
			catch (InvalidOperationException)
			{
				// stopped
			}
		}

		private void ClientLoop(TcpClient tcp, BlockingCollection<Action> work)
		{
			Connection conn = new Connection();
			conn.tcp = tcp;
			try
			{
				conn.stream = tcp.GetStream();
				FrameKind kind;
				byte[] body;
				if (!Wire.ReadFrame(conn.stream, out kind, out body) || kind != FrameKind.Hello || body.Length != 16)
				{
					tcp.Close();
					return;
				}
				Guid version = new Guid(body);
				if (!ReferenceEquals(m_protocolVersion, null) && m_protocolVersion != new Guid() && version != m_protocolVersion)
				{
					Wire.WriteFrame(conn.stream, conn.writeLock, FrameKind.Reject, Wire.Int32Bytes((int)ErrorType.ProtocolVersionMismatch));
					tcp.Close();
					return;
				}
				lock (m_lock)
				{
					if (m_listener == null)
					{
						tcp.Close();
						return;
					}
					conn.info = new NetClientInfo();
					conn.info.hostID = (HostID)m_nextHostID++;
					conn.info.tcpAddrFromServer = tcp.Client.RemoteEndPoint.ToString();
					m_clients.Add(conn.info.hostID, conn);
				}
				Wire.WriteFrame(conn.stream, conn.writeLock, FrameKind.Welcome, Wire.Int32Bytes((int)conn.info.hostID));
			}
			catch (Exception)
			{
				tcp.Close();
				if (conn.info != null)
					lock (m_lock)
						m_clients.Remove(conn.info.hostID);
				return;
			}

			NetClientInfo info = conn.info;
			Post(work, () =>
			{
				if (ClientJoinHandler != null)
					ClientJoinHandler(info);
			});
			ErrorInfo reason = new ErrorInfo(ErrorType.DisconnectFromRemote, info.hostID, "connection closed by the client");
			try
			{
				FrameKind kind;
				byte[] body;
				while (Wire.ReadFrame(conn.stream, out kind, out body))
				{
					if (kind != FrameKind.Rmi)
						continue;
					EncryptMode em;
					CompressMode cm;
					byte[] payload;
					Wire.SplitRmiBody(body, out em, out cm, out payload);
					Post(work, () => Dispatch(info.hostID, payload, em, cm, info.hostTag));
				}
			}
			catch (Exception e)
			{
				reason = new ErrorInfo(ErrorType.DisconnectFromRemote, info.hostID, e.GetBaseException().Message);
			}
			tcp.Close();
			lock (m_lock)
				m_clients.Remove(info.hostID);
			Post(work, () =>
			{
				if (ClientLeaveHandler != null)
					ClientLeaveHandler(info, reason, new ByteArray());
			});
		}
	}
}
