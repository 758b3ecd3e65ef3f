using System;
using Nettention.Proud;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// Account-server side of the login: version check, login and account change. Each request opens
	/// the NetAS connection; once it is up NetAS calls the matching Send_Req_AS_ method, and the
	/// reply comes back through the Recv_Rpy_AS_ methods. A successful login moves on to the channel
	/// server.
	/// </summary>
	public class NetManager_AS : Singleton<SRNet.NetManager_AS>
	{
		public NetManager_AS()
		{
		}

		public DateTime iPacketStartTime;

		public DateTime iPacketEndTime;

		public bool isPacketSend = false;

		/// <summary>
		/// String key (or text) of the login progress shown by the login panel; null until the first
		/// message.
		/// </summary>
		public string LoginResult = null;

		public void Display_Msg_Login_Label(string strMsg)
		{
			LoginResult = strMsg;
		}

		/// <summary>
		/// Connects to the account server; the request of this type goes out once connected.
		/// </summary>
		public void Send_Req_AS_Login_Connect(EAS_CONNECT_TYPE eConnectType)
		{
			LogWrite.instance.SendLogMessage("Send_Req_AS_Login_Connect : " + eConnectType.ToString());
			FuncSendCommon();
			NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_AS_LOGIN_START;
			NetAS.instance.ConnectAS(eConnectType);
		}

		private _CommonASHeader MakeHeader()
		{
			_CommonASHeader header = new _CommonASHeader();
			header.iLoginVersion = AppCommon.iLoginVersion;
			header.byPhone = (byte)Application.platform;
			return header;
		}

		public void Send_Req_AS_Version_Check()
		{
			Req_AS_Version_Check req = new Req_AS_Version_Check();
			req.byPlatform = (byte)Application.platform;
			req.strAppVer = GameManager.GetBundleShortVersion();
			req.iBundleVer = GameManager.instance.Get_BundleVersion();
			LogWrite.instance.SendLogMessage("Send_Req_AS_Version_Check 전송, strAppVer:" + req.strAppVer + ",iBundleVer:" + req.iBundleVer.ToString());

			RmiContext rmiContext = NetAS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			NetAS.instance.m_c2sProxy.P_Req_AS_Version_Check(HostID.HostID_Server, rmiContext, MakeHeader(), req);
		}

		public void Send_Req_AS_Login()
		{
			Info_User.SUser sUser = Info_Manager.instance.User.sUser;
			Req_AS_Login req = new Req_AS_Login();
			req.strMemberID = sUser.strMemberID;
			req.byMemberType = (byte)sUser.eUserType;
			req.strAuthToken = sUser.strAuthToken;
			req.strEncryptToken = sUser.strRawResult;
			LogWrite.instance.SendLogMessage("Send_Req_AS_Login 전송, strMemberID:" + req.strMemberID + ",byMemberType:" + req.byMemberType.ToString());
			Display_Msg_Login_Label("Patch16");

			RmiContext rmiContext = NetAS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			NetAS.instance.m_c2sProxy.P_Req_AS_Login(HostID.HostID_Server, rmiContext, MakeHeader(), req);
		}

		/// <summary>
		/// Moves the current account to the one in Info_User._ChangeAuthInfo (set by AccountManager
		/// before the connect).
		/// </summary>
		public void Send_Req_AS_Change_Account()
		{
			Info_User.SUser sUser = Info_Manager.instance.User.sUser;
			Info_User.ChangeAuthInfo changeInfo = Info_Manager.instance.User._ChangeAuthInfo;
			Req_AS_Change_Account req = new Req_AS_Change_Account();
			req.strMemberID_Cur = sUser.strMemberID;
			req.byMemberType_Cur = (byte)sUser.eUserType;
			req.strMemberID_New = changeInfo._AuthInfo.MemberID;
			req.byMemberType_New = (byte)changeInfo._UserType;
			req.strAuthToken = changeInfo._AuthInfo.AuthToken;
			req.strEncryptToken = changeInfo._AuthInfo.RawResult;
			LogWrite.instance.SendLogMessage("Send_Req_AS_Change_Account 전송, strMemberID_New:" + req.strMemberID_New + ",byMemberType_New:" + req.byMemberType_New.ToString());

			RmiContext rmiContext = NetAS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			NetAS.instance.m_c2sProxy.P_Req_AS_Change_Account(HostID.HostID_Server, rmiContext, MakeHeader(), req);
		}

		/// <summary>
		/// 1 and ONLY_GUEST_LOGIN pass the check and start the patch. A server check time means
		/// maintenance; 0 is a failure; any other code asks for a client update.
		/// </summary>
		public void Recv_Rpy_AS_Version_Check(Rpy_AS_Version_Check Msg)
		{
			LogWrite.instance.SendLogMessage("Recv_Rpy_AS_Version_Check, byRet:" + Msg.byRet.ToString() + ",strAppVer:" + Msg.strAppVer + ",iBundleVer:" + Msg.iBundleVer.ToString() + ",iRemain_ServerCheckEndTime:" + Msg.iRemain_ServerCheckEndTime.ToString());
			FuncRecvCommon();
			NetAS.instance.NetDisconnect(false);

			if (Msg.byRet == 1 || Msg.byRet == (byte)EAS_VERSION_CHECK_RESULT.EVERSION_CHECK_RESULT_ONLY_GUEST_LOGIN)
			{
				Info_Manager.instance.Recv_Rpy_AS_Version_Check_Succ(Msg);
			}
			else if (Msg.iRemain_ServerCheckEndTime > 0)
			{
				GameManager.instance.OpenMsgBoxNetworkErrorQuit("NetworkMsg367");
			}
			else if (Msg.byRet == 0)
			{
				GameManager.instance.OpenMsgBoxNetworkErrorQuit("Patch1");
			}
			else
			{
				GameManager.instance.OpenMsgBoxAppUpdate("Patch2");
			}
		}

		/// <summary>
		/// On success the account is known and the login goes on to the channel server; a refused
		/// login disconnects and quits, as a refused game-server login does.
		/// </summary>
		public void Recv_Rpy_AS_Login(Rpy_AS_Login Msg)
		{
			LogWrite.instance.SendLogMessage("Recv_Rpy_AS_Login, byRet:" + Msg.byRet.ToString() + ",byMemberType:" + Msg.byMemberType.ToString() + ",strUserID:" + Msg.strUserID);
			FuncRecvCommon();
			NetAS.instance.NetDisconnect(false);

			if (Msg.byRet == 1)
			{
				Info_Manager.instance.Recv_Rpy_AS_Login(Msg);
				NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_CHS_LOGIN_START;
				NetCHS.instance.ConnectCHS();
			}
			else
			{
				Scene_Login.bLogining = false;
				Display_Msg_Login_Label(string.Empty);
				NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_NONE;
				GameManager.instance.OpenMsgBoxNetworkErrorQuit("NetworkMsg16");
			}
		}

		/// <summary>
		/// Info_Manager handles 1 (switched) and 12 (account already in use); other codes only get
		/// the common error box.
		/// </summary>
		public void Recv_Rpy_AS_Change_Account(Rpy_AS_Change_Account Msg)
		{
			LogWrite.instance.SendLogMessage("Recv_Rpy_AS_Change_Account, byRet:" + Msg.byRet.ToString() + ",byMemberType:" + Msg.byMemberType.ToString() + ",strUserID:" + Msg.strUserID);
			FuncRecvCommon();
			NetAS.instance.NetDisconnect(false);

			Info_Manager.instance.Recv_Rpy_AS_Change_Account(Msg);
			if (Msg.byRet != 1 && Msg.byRet != 12)
			{
				UI_PopupManager.instance.OpenNetErrorMsgBox("Popup12");
			}
		}

		/// <summary>
		/// Must be paired with FuncRecvCommon, as in NetManager_LS.
		/// </summary>
		public void FuncSendCommon()
		{
			iPacketStartTime = DateTime.Now;
			isPacketSend = true;
			GameManager.instance.NetLoadingIndicator(true);
		}

		public void FuncRecvCommon()
		{
			iPacketEndTime = DateTime.Now;
			isPacketSend = false;
			GameManager.instance.NetLoadingIndicator(false);
		}
	}
}
