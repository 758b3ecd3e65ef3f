using System;
using System.Collections;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Account-server connection. It is opened for one request (version check, login or account
	/// change) and closed when the reply has been handled. It also holds the step the login chain
	/// has reached (AS, CHS, LS, GS, CS).
	/// </summary>
	public class NetAS : MonoSingleton<NetAS>
	{
		public NetBase NetBase;
		public AccountC2S.Proxy m_c2sProxy;
		public AccountS2C.Stub m_s2cStub;

		public ESERVER_CONNECT_STEP eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_NONE;

		// Request to send once connected.
		private EAS_CONNECT_TYPE m_eConnectType;

		// Seconds between FrameMove calls while Login() waits for the connect result.
		private float m_WaitTime = 0.1f;

		/// <summary>
		/// The connection is built here, not in Start, so a NetAS created on first use can connect
		/// at once.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);

			m_c2sProxy = new AccountC2S.Proxy();
			m_s2cStub = new AccountS2C.Stub();
			NetBase = new NetBase(m_c2sProxy, "AS", ESERVER_TYPE.AS, Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT
				, Singleton<DefAddr>.instance.DEF_LIVE_SERVER_CHANNEL_DOMAIN, "www.nettention.com", AppCommon.m_Version_AS);

			m_s2cStub.P_Rpy_AS_Login = P_Rpy_AS_Login;
			m_s2cStub.P_Rpy_AS_Change_Account = P_Rpy_AS_Change_Account;
			m_s2cStub.P_Rpy_AS_Version_Check = P_Rpy_AS_Version_Check;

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

		public void ConnectAS(EAS_CONNECT_TYPE eConnectType)
		{
			enabled = true;
			m_eConnectType = eConnectType;
			StartCoroutine(Login());
		}

		/// <summary>
		/// Connects to the address DefAddr holds, waits up to 15 seconds, then sends the request.
		/// A failed connect offers a retry or quit.
		/// </summary>
		IEnumerator Login()
		{
			NetBase.AfterSelect_IP(Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_ADDR, (ushort)Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT);
			LogWrite.instance.SendLogMessage("AS,Login 처리시작 [ " + NetBase.m_connectionParam.serverIP + " / " + NetBase.m_connectionParam.serverPort.ToString() + " ], " + m_eConnectType.ToString());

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
						LogWrite.instance.SendLogMessage("AS, 15초 시간초과 break");
						break;
					}
				}
			}

			if (NetBase.m_eventSink.IsConnected)
			{
				switch (m_eConnectType)
				{
				case EAS_CONNECT_TYPE.ECONNECT_VERSION_CHECK:
					Singleton<NetManager_AS>.instance.Send_Req_AS_Version_Check();
					break;
				case EAS_CONNECT_TYPE.ECONNECT_LOGIN:
					Singleton<NetManager_AS>.instance.Send_Req_AS_Login();
					break;
				case EAS_CONNECT_TYPE.ECONNECT_CHANGE_ACCOUNT:
					Singleton<NetManager_AS>.instance.Send_Req_AS_Change_Account();
					break;
				}
			}
			else
			{
				LogWrite.instance.SendLogMessage("AS,Connect결과,접속실패");
				NetBase.m_bConnectTrying = false;
				Singleton<NetManager_AS>.instance.FuncRecvCommon();
				EAS_CONNECT_TYPE eConnectType = m_eConnectType;
				GameManager.instance.OpenMsgBoxNetworkErrorRetryOrQuit(() =>
				{
					Singleton<NetManager_AS>.instance.Send_Req_AS_Login_Connect(eConnectType);
				});
			}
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

		public bool P_Rpy_AS_Login(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Login rpy)
		{
			try
			{
				Singleton<NetManager_AS>.instance.Recv_Rpy_AS_Login(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_AS_Login catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Rpy_AS_Change_Account(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Change_Account rpy)
		{
			try
			{
				Singleton<NetManager_AS>.instance.Recv_Rpy_AS_Change_Account(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_AS_Change_Account catch! e : " + e.ToString());
			}
			return true;
		}

		public bool P_Rpy_AS_Version_Check(HostID remote, RmiContext rmiContext, _CommonASHeader Hd, Rpy_AS_Version_Check rpy)
		{
			try
			{
				Singleton<NetManager_AS>.instance.Recv_Rpy_AS_Version_Check(rpy);
			}
			catch (Exception e)
			{
				LogWrite.instance.SendLogErrorMessage("### P_Rpy_AS_Version_Check catch! e : " + e.ToString());
			}
			return true;
		}
	}
}
