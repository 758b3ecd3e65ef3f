/*
 * Asks for the server list and applies the reply to the shared address table in DefAddr.
 * Send_Req_LS_ServerList opens a pending request through FuncSendCommon and then connects through
 * NetLS. Recv_Rpy_LS_ServerList closes that request through FuncRecvCommon and advances the
 * connect step. On byRet 1 it copies chat and game entries into DefAddr; any other code shows a
 * localized error in the quit box. FuncSendCommon and FuncRecvCommon bracket one request and its
 * loading indicator.
 */
using Nettention.Proud;

using System;

namespace SRNet
{
	public class NetManager_LS : Singleton<SRNet.NetManager_LS>
	{
		public NetManager_LS()
		{
		}

		/// <summary>
		/// Set by SetPacketStartTime and SetPacketEndTime, which are called from FuncSendCommon and
		/// FuncRecvCommon.
		/// </summary>
		public DateTime iPacketStartTime;

		public DateTime iPacketEndTime;

		public bool isPacketSend = false;

		public void SetPacketStartTime()
		{
			iPacketStartTime = DateTime.Now;
		}

		public void SetPacketEndTime()
		{
			iPacketEndTime = DateTime.Now;
		}

		public void Send_Req_LS_ServerList()
		{
			FuncSendCommon();
			SRNet.NetLS.instance.ConnectLS();
			SRNet.NetManager_AS.instance.Display_Msg_Login_Label("Patch16");
		}

		public void Recv_Rpy_LS_ServerList(Rpy_LS_GameServer_List Msg)
		{
			LogWrite.instance.SendLogMessage("Recv_Rpy_LS_ServerList 시작");
			// The step moves to ESTEP_GS_LOGIN_START before byRet is checked, so a failure reply
			// moves it too.
			NetAS.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_GS_LOGIN_START;
			NetManager_AS.instance.Display_Msg_Login_Label(string.Empty);
			FuncRecvCommon();
			string text = string.Empty;
			if (Msg.byRet == 1)
			{
				LogWrite.instance.SendLogMessage("서버리스트 받기 성공");
				// Each valid entry overwrites the previous one, so with several entries the last
				// valid one wins. An empty list leaves DefAddr unchanged.
				for (int i = 0; i < Msg.list_tCSList.Count; i++)
				{
					var serverList_t = new TServerList();
					serverList_t.byServerType = Msg.list_tCSList[i].byServerType;
					serverList_t.iMSIndex = Msg.list_tCSList[i].iMSIndex;
					serverList_t.wTCPPort = Msg.list_tCSList[i].wTCPPort;
					serverList_t.ulIPAddress = Msg.list_tCSList[i].ulIPAddress;
					serverList_t.wCurrentUser = Msg.list_tCSList[i].wCurrentUser;
					serverList_t.wMaxUser = Msg.list_tCSList[i].wMaxUser;
					serverList_t.wUniqueServerIndex = Msg.list_tCSList[i].wUniqueServerIndex;
					var sb = new System.Text.StringBuilder();
					sb.AppendFormat("CS_byServerType({0}),CS_iMSIndex({1}),CS_wTCPPort({2}),CS_ulIPAddress({3}),CS_wCurrentUser({4}),CS_wMaxUser({5}),CS_wUniqueServerIndex({6})",
						serverList_t.byServerType.ToString(),
						serverList_t.iMSIndex.ToString(),
						serverList_t.wTCPPort.ToString(),
						serverList_t.ulIPAddress.ToString(),
						serverList_t.wCurrentUser.ToString(),
						serverList_t.wMaxUser.ToString(),
						serverList_t.wUniqueServerIndex.ToString());
					LogWrite.instance.SendLogMessage(sb.ToString());
					// The chat entry is rejected on port 0, as is the game entry below.
					if (serverList_t.ulIPAddress != 0u && serverList_t.wTCPPort != 0)
					{
						// IPAddress(long) reads the value low byte first, so the lowest byte
						// becomes the first octet of the dotted address.
						var inAddr = new System.Net.IPAddress(serverList_t.ulIPAddress);
						SRNet.DefAddr.instance.NET_CHAT_SERVER_ADDR = inAddr.ToString();
						SRNet.DefAddr.instance.NET_CHAT_SERVER_PORT = serverList_t.wTCPPort;
						text = "ChatServer Connect IP(" + SRNet.DefAddr.instance.NET_CHAT_SERVER_ADDR + "),PORT(" + SRNet.DefAddr.instance.NET_CHAT_SERVER_PORT.ToString() + "),";
						LogWrite.instance.SendLogMessage(text);
					}
					else
					{
						text = "****Login Fail**** uIP(" + serverList_t.ulIPAddress.ToString() + "),sPort(" + serverList_t.wTCPPort.ToString() + "),";
						LogWrite.instance.SendLogMessage(text);
					}
				}
				for (int i = 0; i < Msg.list_tGSList.Count; i++)
				{
					TServerList serverList_t = new TServerList();
					serverList_t.byServerType = Msg.list_tGSList[i].byServerType;
					serverList_t.iMSIndex = Msg.list_tGSList[i].iMSIndex;
					serverList_t.wTCPPort = Msg.list_tGSList[i].wTCPPort;
					serverList_t.ulIPAddress = Msg.list_tGSList[i].ulIPAddress;
					serverList_t.wCurrentUser = Msg.list_tGSList[i].wCurrentUser;
					serverList_t.wMaxUser = Msg.list_tGSList[i].wMaxUser;
					serverList_t.wUniqueServerIndex = Msg.list_tGSList[i].wUniqueServerIndex;
					text = "GS_byServerType(" + serverList_t.byServerType.ToString() + "),GS_iMSIndex(" + serverList_t.iMSIndex.ToString() + "),GS_wTCPPort(" + serverList_t.wTCPPort.ToString() + "),GS_ulIPAddress(" + serverList_t.ulIPAddress.ToString() + "),GS_wCurrentUser(" + serverList_t.wCurrentUser.ToString() + "),GS_wMaxUser(" + serverList_t.wMaxUser.ToString() + ")GS_wUniqueServerIndex(" + serverList_t.wUniqueServerIndex.ToString() + ")";
					LogWrite.instance.SendLogMessage(text);
					// An entry with a zero address or zero port is only logged, and the earlier
					// DefAddr values stay.
					if (serverList_t.ulIPAddress != 0u && serverList_t.wTCPPort != 0)
					{
						var inAddr = new System.Net.IPAddress(serverList_t.ulIPAddress);
						SRNet.DefAddr.instance.NET_GAME_SERVER_ADDR = inAddr.ToString();
						SRNet.DefAddr.instance.NET_GAME_SERVER_PORT = serverList_t.wTCPPort;
						text = "GameServer Connect IP(" + SRNet.DefAddr.instance.NET_GAME_SERVER_ADDR + "),PORT(" + SRNet.DefAddr.instance.NET_GAME_SERVER_PORT.ToString() + "),";
						LogWrite.instance.SendLogMessage(text);
					}
					else
					{
						text = "****Login Fail**** uIP(" + serverList_t.ulIPAddress.ToString() + "),sPort(" + serverList_t.wTCPPort.ToString() + "),";
						LogWrite.instance.SendLogMessage(text);
					}
				}
			}
			else
			{
				// byRet values 0, 2 and 3 each select a string-table key, and any other value
				// selects a default key. The key is resolved through the string table before
				// display.
				switch (Msg.byRet)
				{
				case 0:
					text = "NetworkMsg324";
					break;
				case 2:
					text = "NetworkMsg8";
					break;
				case 3:
					text = "NetworkMsg9";
					break;
				default:
					text = "NetworkMsg325";
					break;
				}
				text = Info_Manager.instance.String.GetString(text);
				UnityEngine.Debug.Log(text);
				GameManager.instance.OpenMsgBoxNetworkErrorQuit(text);
			}
		}

		/// <summary>
		/// Must be paired with FuncRecvCommon, which clears the flag and turns the indicator off.
		/// </summary>
		public void FuncSendCommon()
		{
			SetPacketStartTime();
			isPacketSend = true;
			GameManager.instance.NetLoadingIndicator(true);
		}

		public void FuncRecvCommon()
		{
			SetPacketEndTime();
			isPacketSend = false;
			GameManager.instance.NetLoadingIndicator(false);
		}
	}
}
