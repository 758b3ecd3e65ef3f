/*
 * Runs the chat-server session: Awake binds seven server messages to handlers that each forward to
 * NetManager_CS, and Update pumps FrameMove while the sink reports a connection. ConnectCS sets
 * the shared NetAS login step to ESTEP_CS_LOGIN_START and starts the Login coroutine. That
 * coroutine connects, polls the join result every 0.1 seconds for up to 15 seconds, then sends a
 * login built from Info_Manager and NetManager_GS state. NetDisconnect records whether the server
 * kicked the client and drops the link.
 */
using System;
using System.Collections;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Chat-server connection, opened after the game-server login. It stays open for chat, channel
	/// changes and notices; a failed connect is only logged, the game goes on without chat.
	/// </summary>
	public class NetCS : MonoSingleton<NetCS>
	{
		public NetBase NetBase;
		public ChatC2S.Proxy m_c2sProxy;
		public ChatS2C.Stub m_s2cStub;

		/// <summary>
		/// Set by NetDisconnect from its argument; true means the last disconnect was a server
		/// kick.
		/// </summary>
		public bool m_bServerKick = false;

		// Seconds between FrameMove calls while Login() waits for the connect result.
		private float m_WaitTime = 0.1f;

		/// <summary>
		/// The connection is built here, not in Start, so a NetCS created on first use can connect
		/// at once.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);

			m_c2sProxy = new ChatC2S.Proxy();
			m_s2cStub = new ChatS2C.Stub();
			// Binds the proxy to the chat address and port from DefAddr; Login passes the same
			// pair to AfterSelect_IP again before each connect.
			NetBase = new NetBase(m_c2sProxy, "CS", ESERVER_TYPE.CS, Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT
				, Singleton<DefAddr>.instance.DEF_LIVE_SERVER_GAME_DOMAIN, "www.nettention.com", AppCommon.m_Version_CS);

			// Each handler below only forwards to NetManager_CS, so a new server message needs
			// both a binding here and a matching handler.
			m_s2cStub.P_Rpy_CS_Login = P_Rpy_CS_Login;
			m_s2cStub.P_Ntf_CS_Notice = P_Ntf_CS_Notice;
			m_s2cStub.P_Ntf_CS_Chat = P_Ntf_CS_Chat;
			m_s2cStub.P_Rpy_CS_Change_Channel = P_Rpy_CS_Change_Channel;
			m_s2cStub.P_Ntf_CS_PlayerGet = P_Ntf_CS_PlayerGet;
			m_s2cStub.P_Rpy_CS_Change_Language = P_Rpy_CS_Change_Language;
			m_s2cStub.P_Ntf_CS_Save_Guild_Chat = P_Ntf_CS_Save_Guild_Chat;

			NetBase.m_client.AttachProxy(m_c2sProxy);
			NetBase.m_client.AttachStub(m_s2cStub);
		}

		void Update()
		{
			if (NetBase == null || NetBase.m_eventSink == null)
				return;
			// Pumping happens here only once connected; while a join is pending the Login loop
			// calls FrameMove itself.
			if (NetBase.m_eventSink.IsConnected)
				NetBase.FrameMove();
		}

		public void ConnectCS()
		{
			enabled = true;
			// The step lives on NetAS, where the other server connections also read and write it.
			NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_CS_LOGIN_START;
			StartCoroutine(Login());
		}

		/// <summary>
		/// Connects to the chat server from the server list, waits up to 15 seconds, then logs in.
		/// </summary>
		IEnumerator Login()
		{
			// The address is selected again on every attempt, so a repeated ConnectCS uses
			// whatever DefAddr holds at that moment.
			NetBase.AfterSelect_IP(Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT);
			LogWrite.instance.SendLogMessage("CS,Login 처리시작 [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ]");

			// A new attempt waits for its own join result.
			NetBase.m_eventSink.Init();
			// If Connect returns false the wait is skipped, and the outcome rests on IsConnected
			// alone.
			if (NetBase.Connect())
			{
				long time = DateTime.Now.Ticks;
				while (NetBase.m_eventSink.IsConnectWaiting)
				{
					yield return new WaitForSeconds(m_WaitTime);
					NetBase.FrameMove();
					// A tick is 100 ns, so 150,000,000 ticks is 15 seconds; the check runs after
					// each 0.1 s wait, so the real limit can overrun by about one interval.
					if (DateTime.Now.Ticks - time > 150000000)
					{
						NetBase.m_bConnectTrying = false;
						LogWrite.instance.SendLogMessage("CS, 15초 시간초과 break");
						break;
					}
				}
			}

			// Reached both after a completed join and after a timeout; only the sink's IsConnected
			// decides which branch runs.
			if (NetBase.m_eventSink.IsConnected)
			{
				Send_Req_CS_Login();
			}
			else
			{
				// No retry dialog is opened here, so chat stays down until ConnectCS is called
				// again.
				NetBase.m_bConnectTrying = false;
				LogWrite.instance.SendLogMessage("CS,Connect결과,접속실패 [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ]");
			}
		}

		private void Send_Req_CS_Login()
		{
			// User fields are read at send time, so they hold whatever the game-server login left
			// in Info_Manager.
			Info_User.SUser sUser = Info_Manager.instance.User.sUser;

			_CommonCSHeader header = new _CommonCSHeader();
			header.byPhone = 0;
			header.iLoginVersion = AppCommon.iLoginVersion;
			// The header and the request both carry the game-server channel number.
			header.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;

			Req_CS_Login req = new Req_CS_Login();
			// Same login type as the game-server session: 0 first login after launch, 1 after a dropped link.
			req.byLoginType = Singleton<NetManager_GS>.instance.m_byLoginType_Last_Req_Member_Check;
			req.iChannelNo = Singleton<NetManager_GS>.instance.m_iChannel;
			req.strID = sUser.strUserID;
			req.strPW = string.Empty;
			req.lUserNo = sUser.lUserNo;
			// Same language value as the game-server login.
			req.byLanguage = 3;
			req.lGuildNo = Info_Manager.instance.Guild.GetGuildNo();
			req.strChatBlockTime = sUser.strChatBlockEndTime;
			LogWrite.instance.SendLogMessage("CS, P_Req_CS_Login 전송, strID:" + req.strID + ",lUserNo:" + req.lUserNo.ToString());

			RmiContext rmiContext = NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			m_c2sProxy.P_Req_CS_Login(HostID.HostID_Server, rmiContext, header, req);
		}

		public void NetDisconnect(bool serverkick)
		{
			// Recorded before the null check, so the flag is updated even when NetBase was never
			// built.
			m_bServerKick = serverkick;
			if (NetBase == null)
				return;
			NetBase.m_eventSink.IsConnectWaiting = true;
			// Clearing IsConnected stops Update from calling FrameMove.
			NetBase.m_eventSink.IsConnected = false;
			NetBase.m_client.Disconnect();
			NetBase.m_bConnectTrying = false;
		}

		protected override void OnDestroy()
		{
			// Closes any open link before the base singleton cleanup runs.
			if (NetBase != null && NetBase.m_client != null)
				NetBase.m_client.Disconnect();
			base.OnDestroy();
		}

		/// <summary>
		/// Every handler below returns true even when its forward throws; the exception is only
		/// logged and goes no further.
		/// </summary>
		public bool P_Rpy_CS_Login(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Rpy_CS_Login rpy)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Rpy_CS_Login(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_CS_Login catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Ntf_CS_Notice(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Notice rpy)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Ntf_CS_Notice(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Ntf_CS_Notice catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Ntf_CS_Chat(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Chat rpy)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Ntf_CS_Chat(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Ntf_CS_Chat catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Rpy_CS_Change_Channel(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Rpy_CS_Change_Channel rpy)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Rpy_CS_Change_Channel(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_CS_Change_Channel catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Ntf_CS_PlayerGet(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_PlayerGet rpy)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Ntf_CS_PlayerGet(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Ntf_CS_PlayerGet catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Rpy_CS_Change_Language(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Rpy_CS_Change_Language rpy)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Rpy_CS_Change_Language(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_CS_Change_Language catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Ntf_CS_Save_Guild_Chat(HostID remote, RmiContext rmiContext, _CommonCSHeader Hd, Ntf_CS_Save_Guild_Chat ntf)
		{
			try
			{
				Singleton<NetManager_CS>.instance.Recv_Ntf_CS_Save_Guild_Chat(ntf);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Ntf_CS_Save_Guild_Chat catch! e : " + e.ToString());
			}
			return true;
		}
	}
}
