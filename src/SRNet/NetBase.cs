/*
 * Wraps one client connection to a server. NetBase holds the client, its connection parameters and
 * the reconnect bookkeeping, and the nested ClientEventSink_ receives the client's callbacks.
 * Connect drops any current session and starts a new attempt. The Check_ methods answer timing
 * questions in DateTime ticks and leave the decision to reconnect to the caller.
 * Try_UnConnected_Reconnect counts attempts. The sink writes m_bConnectTrying, iConnectTryCnt and
 * time_connect back into its owner, so the two objects share that state.
 */
using System;
using Nettention.Proud;

namespace SRNet
{
	public class NetBase
	{
		private const int iConnetedReconnectTime = 80000000;

		private const int iUnConnectedReconnectTime = 80000000;

		/// <summary>
		/// DateTime ticks are 100 ns, so 30,000,000 is 3 seconds and 80,000,000 is 8 seconds.
		/// </summary>
		private const int iUnConnectedReconnectTime_GS = 30000000;

		/// <summary>
		/// Starts at construction, so the unconnected timer counts from object creation until
		/// Connect or a failed join resets it.
		/// </summary>
		public long time_connect = DateTime.Now.Ticks;

		public NetClient m_client;

		public NetConnectionParam m_connectionParam;

		public ClientEventSink_ m_eventSink;

		public bool m_bConnectTrying = false;

		public int iConnectTryCnt = 0;

		public int iMaxConnectTryCnt = 3;

		public string m_strServerName = string.Empty;

		public ESERVER_TYPE m_eServerType;

		public NetBase(RmiProxy proxy, string strServerName, ESERVER_TYPE eServerType, string strIP, ushort shPort, string strDomain1, string strDomain2, Nettention.Proud.Guid version)
		{
			m_client = new NetClient();
			// The sink gets this instance so its callbacks can update the reconnect fields.
			m_eventSink = new ClientEventSink_(m_client, proxy, strServerName, this);
			m_connectionParam = new NetConnectionParam();
			m_connectionParam.serverIP = strIP;
			m_connectionParam.serverPort = shPort;
			m_connectionParam.protocolVersion = version;
			m_connectionParam.publicDomainName1 = strDomain1;
			m_connectionParam.publicDomainName2 = strDomain2;
			m_eServerType = eServerType;
			m_strServerName = strServerName;
		}

		public void AfterSelect_IP(string strIP, ushort port)
		{
			m_connectionParam.serverIP = strIP;
			m_connectionParam.serverPort = port;
		}

		public void SetDomain(string strDomain1, string strDomain2)
		{
			m_connectionParam.publicDomainName1 = strDomain1;
			m_connectionParam.publicDomainName2 = strDomain2;
		}

		/// <summary>
		/// Without an argument the packet goes out encrypted (EM_Secure).
		/// </summary>
		public RmiContext GetRmiContextEncrypt(EncryptMode enc = EncryptMode.EM_Secure)
		{
			// A new context is built on each call, so a caller can change it without affecting
			// others.
			return new RmiContext
			{
				encryptMode = enc
			};
		}

		public bool IsConnected()
		{
			if (m_client == null)
				return false;
			return m_client.HasServerConnection();
		}

		public bool Connect()
		{
			m_bConnectTrying = true;
			bool result = false;
			// The previous session is dropped first, so each attempt starts from a disconnected
			// client.
			if (m_client != null)
				m_client.Disconnect();
			try
			{
				// The join result is reported to OnJoinServerComplete, which clears
				// m_bConnectTrying and sets IsConnected.
				result = m_client.Connect(m_connectionParam);
				if (!result)
				{
					m_bConnectTrying = false;
					LogWrite.instance.SendLogMessage(m_strServerName + ", m_client failed to connect to server!!");
				}
				// Reset even when Connect returns false, which restarts the unconnected timer.
				time_connect = DateTime.Now.Ticks;
				if (m_eServerType != ESERVER_TYPE.CS && m_eServerType != ESERVER_TYPE.GS)
				{
					GameManager.instance.NetLoadingIndicator(true);
				}
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogMessage(m_strServerName + ",m_client.Connect CATCH : " + e.Message);
			}
			return result;
		}

		public bool FrameMove()
		{
			m_client.FrameMove();
			return true;
		}

		public bool Check_Reconnect_OnPopup()
		{
			bool result = false;
			// True only when no scene is loading, a popup manager exists and no NETWORK message
			// box is already active, so a second network box is not asked for while one shows.
			if (!SR_SceneManager.instance.IsSceneLoading && UI_PopupManager.instance != null && !UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.NETWORK))
			{
				string text;
				if (m_eventSink.IsConnected)
				{
					text = "연결중";
				}
				else
				{
					text = "연결중아님";
				}
				LogWrite.instance.SendLogMessage(m_strServerName + "(m_eventSink.IsConnected :  " + m_eventSink.IsConnected + ", " + text + ") 연결실패로 재접속 시도");
				result = true;
			}
			return result;
		}

		public bool Check_Connected_Reconnect(long lPacketSendTime, bool bSendPacket)
		{
			bool result = false;
			long ticks = DateTime.Now.Ticks;
			// A packet sent at tick T counts as overdue from T + 80,000,001, just over 8 s, and
			// only while bSendPacket is true.
			if (ticks - lPacketSendTime > 80000000L && bSendPacket)
				result = true;
			return result;
		}

		public bool Check_UnConnected_Reconnect()
		{
			bool result = false;
			int iConnectTime = 80000000;
			// The GS type waits 3 s from time_connect, and every other type waits 8 s.
			if (m_eServerType == ESERVER_TYPE.GS)
			{
				iConnectTime = iUnConnectedReconnectTime_GS;
			}
			long ticks = DateTime.Now.Ticks;
			if (ticks - time_connect > iConnectTime)
				result = true;
			return result;
		}

		public bool Try_UnConnected_Reconnect()
		{
			bool result = false;
			// The count rises before the comparison. With a maximum of 3, calls 1 to 3 return true
			// and mark the sink as waiting, and later calls return false. The count is set back to
			// 0 only by a successful join or OnLeaveServer.
			if (++iConnectTryCnt <= iMaxConnectTryCnt)
			{
				result = true;
				m_eventSink.IsConnectWaiting = true;
				return result;
			}
			return result;
		}

		public void NetworkPopupOnToIndicatorOFF()
		{
			// The indicator is switched off only when it is on.
			if (GameManager.instance.GetIndicatorState())
			{
				LogWrite.instance.SendLogMessage("########" + m_strServerName + ", 팝업이 있는 상태에서 패킷을 보낸 상태면 인디케이터를 종료한다");
				GameManager.instance.NetLoadingIndicator(false);
			}
		}

		public class ClientEventSink_
		{
			private NetClient m_client;

			private RmiProxy m_proxy;

			private NetBase m_Net;

			public bool IsConnectWaiting;

			public bool IsConnected;

			public HostID GroupID;

			public string strServerName = string.Empty;

			public ClientEventSink_(NetClient client, RmiProxy proxy, string server_name, NetBase net_base)
			{
				m_Net = net_base;
				m_client = client;
				m_proxy = proxy;
				// The sink starts out waiting and not connected, which is the same state Init
				// restores.
				IsConnectWaiting = true;
				IsConnected = false;
				GroupID = HostID.HostID_None;
				strServerName = server_name;
				// Assigning the handlers replaces any handlers this client already had.
				m_client.JoinServerCompleteHandler = OnJoinServerComplete;
				m_client.LeaveServerHandler = OnLeaveServer;
				m_client.P2PMemberJoinHandler = OnP2PMemberJoin;
				m_client.P2PMemberLeaveHandler = OnP2PMemberLeave;
				m_client.ErrorHandler = OnError;
				m_client.WarningHandler = OnWarning;
				m_client.ExceptionHandler = OnException;
				m_client.InformationHandler = OnInformation;
				m_client.NoRmiProcessedHandler = OnNoRmiProcessed;
				m_client.ChangeServerUdpStateHandler = OnChangeServerUdp;
				m_client.ReceivedUserMessageHandler = OnReceiveUserMessage;
				m_client.ServerOnlineHandler = OnServerOnline;
				m_client.ServerOfflineHandler = OnServerOffline;
			}

			public void Init()
			{
				IsConnectWaiting = true;
				IsConnected = false;
			}

			public void OnServerOffline(RemoteOfflineEventArgs args)
			{
				LogWrite.instance.SendLogMessage(strServerName + ", OnServerOffline 서버 연결 끊김");
			}

			public void OnServerOnline(RemoteOnlineEventArgs args)
			{
				LogWrite.instance.SendLogMessage(strServerName + ", OnServerOnline 서버 재연결 성공");
			}

			public void OnJoinServerComplete(ErrorInfo info, ByteArray replyFromServer)
			{
				m_Net.m_bConnectTrying = false;
				IsConnectWaiting = false;
				LogWrite.instance.SendLogMessage("#####" + strServerName + ",OnJoinServerComplete!!!! Client HostID = " + m_client.LocalHostID + ",iConnectTryCnt:" + m_Net.iConnectTryCnt.ToString());
				// The try count returns to 0 only on success. On failure the client disconnects
				// and time_connect restarts, so the unconnected timer measures from the failure.
				if (info.errorType == ErrorType.Ok)
				{
					LogWrite.instance.SendLogMessage(strServerName + ",Server connection ok. Client HostID = " + m_client.LocalHostID);
					IsConnected = true;
					m_Net.iConnectTryCnt = 0;
				}
				else
				{
					LogWrite.instance.SendLogMessage(strServerName + ",Server connection failed.");
					m_Net.m_client.Disconnect();
					m_Net.time_connect = DateTime.Now.Ticks;
				}
			}

			public void OnLeaveServer(ErrorInfo errorInfo)
			{
				// Leaving resets both flags and the try count, then disconnects and restarts the
				// timer.
				Init();
				LogWrite.instance.SendLogMessage("#### Server disconnect.######,iConnectTryCnt:" + m_Net.iConnectTryCnt.ToString());
				m_Net.iConnectTryCnt = 0;
				m_Net.m_client.Disconnect();
				m_Net.time_connect = DateTime.Now.Ticks;
				LogWrite.instance.SendLogMessage("m_client.Disconnect");
			}

			public void OnP2PMemberJoin(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
			{
				LogWrite.instance.SendLogMessage("[Client] P2P member " + memberHostID + " joined  group " + groupHostID + ".");
				// Keeps the last group joined; OnP2PMemberLeave does not clear it.
				GroupID = groupHostID;
			}

			public void OnP2PMemberLeave(HostID memberHostID, HostID groupHostID, int memberCount)
			{
				LogWrite.instance.SendLogMessage("[Client] P2P member " + memberHostID + " left group " + groupHostID + ".");
			}

			public void OnError(ErrorInfo errorInfo)
			{
				LogWrite.instance.SendLogMessage("Error : " + errorInfo.ToString());
			}

			public void OnException(HostID remoteID, Exception e)
			{
				LogWrite.instance.SendLogMessage("exception : " + e.ToString());
			}

			public void OnInformation(ErrorInfo errorInfo)
			{
				LogWrite.instance.SendLogMessage("Information " + errorInfo.ToString());
			}

			public void OnNoRmiProcessed(RmiID rmiID)
			{
				LogWrite.instance.SendLogMessage("NoRmiProcessed : " + rmiID);
			}

			public void OnWarning(ErrorInfo errorInfo)
			{
				LogWrite.instance.SendLogMessage("Warinig :  " + errorInfo.ToString());
			}

			public void OnChangeServerUdp(ErrorType reason)
			{
				LogWrite.instance.SendLogMessage("ChangeServerUdp " + reason);
			}

			public void OnReceiveUserMessage(HostID sender, RmiContext rmiContext, ByteArray payload)
			{
				// The payload is only logged and is not handed to the proxy.
				LogWrite.instance.SendLogMessage("ReceiveUserMessage HostID : " + sender);
			}
		}
	}
}
