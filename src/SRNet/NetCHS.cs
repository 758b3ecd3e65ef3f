using System;
using System.Collections;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Channel-server connection, opened after the account login: it returns the channels (server
	/// groups) with their load-balancer addresses. The login scene then shows them; choosing one
	/// goes on to the load balancer (NetManager_LS). The connection is closed after the reply.
	/// </summary>
	public class NetCHS : MonoSingleton<NetCHS>
	{
		public NetBase NetBase;
		public CHSC2S.Proxy m_c2sProxy;
		public CHSS2C.Stub m_s2cStub;

		// Seconds between FrameMove calls while Login() waits for the connect result.
		private float m_WaitTime = 0.1f;

		/// <summary>
		/// The connection is built here, not in Start, so a NetCHS created on first use can connect
		/// at once.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);

			m_c2sProxy = new CHSC2S.Proxy();
			m_s2cStub = new CHSS2C.Stub();
			NetBase = new NetBase(m_c2sProxy, "CHS", ESERVER_TYPE.CHS, Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT
				, Singleton<DefAddr>.instance.DEF_LIVE_SERVER_CHANNEL_DOMAIN, "www.nettention.com", AppCommon.m_Version_CHS);

			m_s2cStub.P_Rpy_CHS_Login = P_Rpy_CHS_Login;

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

		public void ConnectCHS()
		{
			enabled = true;
			Singleton<NetManager_AS>.instance.FuncSendCommon();
			StartCoroutine(Login());
		}

		/// <summary>
		/// Connects to the channel server that the version check named, waits up to 15 seconds, then
		/// logs in with the account's user id.
		/// </summary>
		IEnumerator Login()
		{
			NetBase.AfterSelect_IP(Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT);
			LogWrite.instance.SendLogMessage("CHS,Login 처리시작 [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ]");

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
						LogWrite.instance.SendLogMessage("CHS, 15초 시간초과 break");
						break;
					}
				}
			}

			if (NetBase.m_eventSink.IsConnected)
			{
				Send_Req_CHS_Login();
			}
			else
			{
				LogWrite.instance.SendLogMessage("CHS,Connect결과,접속실패");
				NetBase.m_bConnectTrying = false;
				Singleton<NetManager_AS>.instance.FuncRecvCommon();
				GameManager.instance.OpenMsgBoxNetworkErrorRetryOrQuit(() =>
				{
					ConnectCHS();
				});
			}
		}

		private void Send_Req_CHS_Login()
		{
			_CommonCHSHeader header = new _CommonCHSHeader();
			header.iLoginVersion = AppCommon.iLoginVersion;
			header.byPhone = (byte)Application.platform;
			header.iChannelNo_CHS = 0;

			Req_CHS_Login req = new Req_CHS_Login();
			req.strID = Info_Manager.instance.User.sUser.strUserID;
			req.strPW = string.Empty;
			LogWrite.instance.SendLogMessage("CHS, P_Req_CHS_Login 전송, strID:" + req.strID);

			RmiContext rmiContext = NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			m_c2sProxy.P_Req_CHS_Login(HostID.HostID_Server, rmiContext, header, req);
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
		/// A good reply fills Info_Channel and opens the server selection, which starts the
		/// load-balancer step (at once when there is a single channel). A refused one quits, like a
		/// refused server list.
		/// </summary>
		public bool P_Rpy_CHS_Login(HostID remote, RmiContext rmiContext, _CommonCHSHeader Hd, Rpy_CHS_Login rpy)
		{
			try
			{
				LogWrite.instance.SendLogMessage("CHS, P_Rpy_CHS_Login 도착, byRet:" + rpy.byRet.ToString() + ",channels:" + (rpy.lstServerState == null ? 0 : rpy.lstServerState.Count).ToString());
				Singleton<NetManager_AS>.instance.FuncRecvCommon();
				NetDisconnect(false);

				if (rpy.byRet == 1)
				{
					Info_Manager.instance.Channel.Recv_Rpy_CHS_Login(rpy.lstServerState);
					MonoSingleton<Scene_Login>.instance.OpenSelectGameServerView();
				}
				else
				{
					Scene_Login.bLogining = false;
					NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_NONE;
					GameManager.instance.OpenMsgBoxNetworkErrorQuit("NetworkMsg324");
				}
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_CHS_Login catch! e : " + e.ToString());
			}
			return true;
		}
	}
}
