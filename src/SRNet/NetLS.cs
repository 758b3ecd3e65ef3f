using System;
using System.Collections;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Load-balancer (login server) connection: asks for the game and chat server list of the chosen
	/// channel. A good list leads on to the game-server login; the connection is then closed.
	/// </summary>
	public class NetLS : MonoSingleton<NetLS>
	{
		public NetBase NetBase;
		public LSC2S.Proxy m_c2sProxy;
		public LSS2C.Stub m_s2cStub;

		// Seconds between FrameMove calls while Login() waits for the connect result.
		private float m_WaitTime = 0.1f;

		/// <summary>
		/// The connection is built here, not in Start, so a NetLS created on first use can connect
		/// at once.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);

			m_c2sProxy = new LSC2S.Proxy();
			m_s2cStub = new LSS2C.Stub();
			NetBase = new NetBase(m_c2sProxy, "LS", ESERVER_TYPE.LS, Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT
				, Singleton<DefAddr>.instance.DEF_LIVE_SERVER_LOADBALANCE_DOMAIN, "www.nettention.com", AppCommon.m_Version_LS);

			m_s2cStub.P_Rpy_LS_ServerList = P_Rpy_LS_ServerList;

			NetBase.m_client.AttachProxy(m_c2sProxy);
			NetBase.m_client.AttachStub(m_s2cStub);
		}

		void Update()
		{
			if (NetBase == null || NetBase.m_eventSink == null)
				return;
			if (NetBase.m_eventSink.IsConnected)
				NetBase.FrameMove();
		}

		public void ConnectLS()
		{
			enabled = true;
			NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_LS_LOGIN_START;
			StartCoroutine(Login());
		}

		/// <summary>
		/// Connects to the load balancer of the current channel (Info_Channel.SetCurrChannel wrote it
		/// into DefAddr), waits up to 15 seconds, then asks for the server list.
		/// </summary>
		IEnumerator Login()
		{
			NetBase.AfterSelect_IP(Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT);
			LogWrite.instance.SendLogMessage("LS,Login 처리시작 [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ]");

			// A new attempt waits for its own join result.
			NetBase.m_eventSink.Init();
			if (NetBase.Connect())
			{
				long time = DateTime.Now.Ticks;
				while (NetBase.m_eventSink.IsConnectWaiting)
				{
					yield return new WaitForSeconds(m_WaitTime);
					NetBase.FrameMove();
					if (DateTime.Now.Ticks - time > 150000000)
					{
						NetBase.m_bConnectTrying = false;
						LogWrite.instance.SendLogMessage("LS, 15초 시간초과 break");
						break;
					}
				}
			}

			if (NetBase.m_eventSink.IsConnected)
			{
				Send_Req_LS_ServerList();
			}
			else
			{
				LogWrite.instance.SendLogMessage("LS,Connect결과,접속실패");
				NetBase.m_bConnectTrying = false;
				Singleton<NetManager_LS>.instance.FuncRecvCommon();
				GameManager.instance.OpenMsgBoxNetworkErrorRetryOrQuit(() =>
				{
					Singleton<NetManager_LS>.instance.Send_Req_LS_ServerList();
				});
			}
		}

		private void Send_Req_LS_ServerList()
		{
			_CommonLSHeader header = new _CommonLSHeader();
			header.iLoginVersion = AppCommon.iLoginVersion;
			header.byPhone = (byte)Application.platform;
			header.iChannelNo_LS = Info_Manager.instance.Channel.iChannelGroupNo;

			Req_LS_GameServer_List req = new Req_LS_GameServer_List();
			req.wServerIndex = 0;
			req.strUserID = Info_Manager.instance.User.sUser.strUserID;
			LogWrite.instance.SendLogMessage("LS, P_Req_LS_ServerList 전송, iChannelNo_LS:" + header.iChannelNo_LS.ToString() + ",strUserID:" + req.strUserID);

			RmiContext rmiContext = NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			m_c2sProxy.P_Req_LS_ServerList(HostID.HostID_Server, rmiContext, header, req);
		}

		public void NetDisconnect(bool serverkick)
		{
			if (NetBase == null)
				return;
			NetBase.m_eventSink.IsConnectWaiting = true;
			NetBase.m_eventSink.IsConnected = false;
			NetBase.m_client.Disconnect();
			NetBase.m_bConnectTrying = false;
		}

		protected override void OnDestroy()
		{
			if (NetBase != null && NetBase.m_client != null)
				NetBase.m_client.Disconnect();
			base.OnDestroy();
		}

		/// <summary>
		/// NetManager_LS stores the addresses; with a good list the game-server login starts.
		/// </summary>
		public bool P_Rpy_LS_ServerList(HostID remote, RmiContext rmiContext, _CommonLSHeader Hd, Rpy_LS_GameServer_List rpy)
		{
			try
			{
				Singleton<NetManager_LS>.instance.Recv_Rpy_LS_ServerList(rpy);
				NetDisconnect(false);
				if (rpy.byRet == 1)
				{
					StartCoroutine(co_GS_Login_Connect());
				}
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_LS_ServerList catch! e : " + e.ToString());
			}
			return true;
		}

		/// <summary>
		/// NetGS builds its connection in Start, one frame after it is created; the login waits for
		/// it.
		/// </summary>
		IEnumerator co_GS_Login_Connect()
		{
			while (MonoSingleton<NetGS>.instance.NetBase == null)
			{
				yield return null;
			}
			Singleton<NetManager_GS>.instance.Send_Req_Login_Connect();
		}
	}
}
