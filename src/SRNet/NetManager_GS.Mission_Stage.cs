/*
 * Client-side request and reply handlers for game-server calls: exploration fight results, the
 * mission list and mission completion, weekday dungeon info, stage data, paid VIP actions, clear
 * tickets, navigation completion, app-quit logging, arena records and the icon list. Every
 * Send_Req_* method fills a request packet and a fresh _CommonHeader, calls FuncSendCommon, and
 * sends through the c2s proxy with a secure-encrypted RMI context. It then writes the same values
 * into a Proud.Message and hands it to NetGS.Process_Enqueue. Every Recv_Rpy_* method first calls
 * FuncRecvCommon; most then pass a SUCCESS reply to Info_Manager and any other result code to a
 * matching ErrorMessage_* method. Those error methods send common codes to ErrorMessage_Common and
 * map the rest to string-table keys shown in a network error popup.
 */
namespace SRNet
{
	using System.Collections.Generic;
	using UnityEngine;
	using Proud = Nettention.Proud;

	public partial class NetManager_GS : Singleton<NetManager_GS>
	{
		//탐험 몬스터 처치완료
		public void Send_Req_Explore_Atk_Finish(long lMatchUserNo, Def.EGAME_MODE_RESULT byGamemodeResult, List<SChar_State> lstMyChar_State,
			List<SMatchChar_State> lstMatchChar_State, List<TInGame_CheckValue> lstCheckValue)
		{
			// Reports the end of an exploration fight. It packs the result, the match user number,
			// both sides' character states and the check values, then sends them with a checksum.
			// The caller's lists are stored in the packet as references, so the packet sees any
			// later change the caller makes to them.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Explore_Atk_Finish전송");
			Req_Explore_Atk_Finish sPkt = new Req_Explore_Atk_Finish();
			// The enum is cast to byte, so only its low eight bits go on the wire.
			sPkt.byGamemodeResult = (byte)byGamemodeResult;

			sPkt.lMatchUserNo = lMatchUserNo;

			sPkt.lstMyChar_State = new List<SChar_State>();
			sPkt.lstMyChar_State = lstMyChar_State;

			sPkt.lstMatchChar_State = new List<SMatchChar_State>();
			sPkt.lstMatchChar_State = lstMatchChar_State;
			sPkt.lstCheckValue = lstCheckValue;

			// Here FuncSendCommon runs before the header is built. In every other send in this
			// file it runs after the header. In both checksummed requests it runs before
			// GetCheckSum.
			FuncSendCommon();
			_CheckSum hsh = new _CheckSum();
			// GetCheckSum fills hsh through ref. The same struct then goes both to the proxy and
			// into the enqueued message.
			GetCheckSum(ref hsh);
			_CommonHeader CommonHd = new _CommonHeader();

			#region _CommonHeader 초기화
			// Each send builds this header fresh. It holds the platform enum as a byte, the login
			// version, this manager's channel, the user's last login time and the local send time
			// as a Unix timestamp. It also holds this call's RMI number and a sequence number
			// taken from NetGS.
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_Explore_Atk_Finish;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			// Requests in this file all use a context from NetBase in EM_Secure mode and address
			// HostID_Server.
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_Explore_Atk_Finish(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt, hsh);

			#region _RecvThread에서 Recv처리
			// After the real send, the RMI id is written to a local message, followed by the
			// header, the packet and the checksum in the proxy's argument order. The message is
			// then passed to Process_Enqueue with the id as an int. Keep this write sequence in
			// step with the proxy call whenever either changes.
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_Explore_Atk_Finish;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			MyMarshaler.Write(msg, hsh);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		public void Recv_Rpy_Explore_Atk_Finish(Rpy_Explore_Atk_Finish rpy, _CommonHeader Hd, int iPacketID)
		{
			// The reply runs only the shared receive step; its result code is not examined here.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Explore_Atk_Finish  처리시작");
			FuncRecvCommon(Hd, iPacketID);
		}

		//일일미션 List 요청
		public void Send_Req_MissionList(Info_Mission.EMISSION_TYPE eMissionType)
		{
			// Asks for the mission list of the given type. Before sending, it shows a string-table
			// message with "..." appended on the login label of NetManager_AS.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_MissionList   전송");

			string strMessage = Info_Manager.instance.String.GetString("NetworkMsg330");
			Singleton<NetManager_AS>.instance.Display_Msg_Login_Label(string.Concat(strMessage, "..."));

			Req_MissionList sPkt;
			sPkt = new Req_MissionList();
			// The mission type enum is narrowed to a byte for the packet.
			sPkt.byMissionType = (byte)eMissionType;

			#region _CommonHeader 초기화
			// Same header layout as the other requests, filled here before FuncSendCommon is
			// called.
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_MissionList;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_MissionList(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_MissionList;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//일일미션 List
		public void Recv_Rpy_MissionList(Rpy_MissionList rpy, _CommonHeader Hd, int iPacketID)
		{
			// Handles the mission list reply. FuncRecvCommon runs first for every reply, whatever
			// its result.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_MissionList  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				// On success the label is rewritten with the same key and four dots, then
				// Info_Manager stores the list.
				string strMessage = Info_Manager.instance.String.GetString("NetworkMsg330");
				Singleton<NetManager_AS>.instance.Display_Msg_Login_Label(strMessage + "....");

				Info_Manager.instance.Recv_Rpy_MissionList(rpy);
			}
			else
			{
				ErrorMessage_Mission(rpy.byRet);
			}
			// Checked after both success and failure. The flag is cleared before StartProfile and
			// the lobby scene change, so only the first mission list reply after it is set moves
			// to the lobby.
			if (m_bSceneChange)
			{
				m_bSceneChange = false;
				GameManager.StartProfile();
				MonoSingleton<SR_SceneManager>.instance.ChangeSceneToLobby();
			}
		}
		//일일 미션 에러 처리 함수
		public void ErrorMessage_Mission(byte byRet)
		{
			// Codes in the half-open range from COMMON_BASE up to, but not including, COMMON_END
			// go to ErrorMessage_Common and stop here. A code equal to COMMON_END falls through to
			// the switch below.
			if (byRet >= (byte)SRRmi.NetWork_Flag.COMMON_BASE &&
				byRet < (byte)SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			// Key used for any code the switch does not list. For missions, FAIL maps to this same
			// key.
			string str = "NetworkMsg30";	// Fail
			switch (byRet)
			{
				case (byte)SRRmi.NetWork_Flag_Mission.FAIL:
					str = "NetworkMsg30";	//Fail
					break;
				// For example, a WRONG_MISSION_TYPE code replaces the default key with
				// NetworkMsg169 before the popup opens.
				case (byte)SRRmi.NetWork_Flag_Mission.WRONG_MISSION_TYPE:
					str = "NetworkMsg169";
					break;
				case (byte)SRRmi.NetWork_Flag_Mission.WRONG_START_DATE:
					str = "NetworkMsg170";
					break;
				case (byte)SRRmi.NetWork_Flag_Mission.WRONG_END_DATE:
					str = "NetworkMsg171";
					break;
				case (byte)SRRmi.NetWork_Flag_Mission.WRONG_REWARD_TYPE:
					str = "NetworkMsg172";
					break;
				case (byte)SRRmi.NetWork_Flag_Mission.WRONG_REWARD_VALUE:
					str = "NetworkMsg173";
					break;
				// C# rejects duplicate case labels, so this trade-flag value must differ from
				// every mission-flag value listed above.
				case(byte)SRRmi.NetWork_Flag_Trade.REJECT_ALREADY_CLEAR:
					str = "Popup70";
					break;
				default:
					break;
			}
		   
			// Shows the chosen key in the network error popup for every code not handled by the
			// common range.
			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
		}

		//일일미션 완료
		public void Send_Req_MissionComplete(int iPID)
		{
			// Asks the server to complete the mission identified by iPID.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Req_MissionComplete   전송");

			Req_MissionComplete sPkt;
			sPkt = new Req_MissionComplete();
			sPkt.iPid = iPID;

			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_MissionComplete;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_MissionComplete(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_MissionComplete;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//일일미션 완료
		public void Recv_Rpy_MissionComplete(Rpy_MissionComplete rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_MissionComplete  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// On success, Info_Manager applies the completion reply.
			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				Info_Manager.instance.Recv_Rpy_MissionComplete(rpy);
			}
			else
			{
				// After the popup, an open mission panel is told which PID failed so it can
				// refresh its list. If the panel is closed, only the popup appears.
				ErrorMessage_Mission(rpy.byRet);
				//받으려 했던 미션의 리워드가 실패가 되었을 경우거나, 이미 받았을 경우
				//미션 리스트를 새로 갱신한다.
				if (MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.MISSION))
				{
					UI_Mission_Panel Panel = MonoSingleton<PanelManager>.instance.Mission;
					Panel.Recv_Rpy_MissionComplete_Fail(rpy.iPid);
				}
			}
		}

		//주간던전 요일별 정보 받기
		public void Send_Req_WeekDay_Dungeon_Info()
		{
			// Requests weekday dungeon info; the packet carries no fields of its own, only the
			// header.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Req_WeekDay_Dungeon_Info   전송");

			Req_WeekDay_Dungeon_Info sPkt = new Req_WeekDay_Dungeon_Info();
			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_WeekDay_Dungeon_Info;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_WeekDay_Dungeon_Info(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_WeekDay_Dungeon_Info;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//주간던전 요일별 정보 받기
		public void Recv_Rpy_WeekDay_Dungeon_Info(Rpy_WeekDay_Dungeon_Info rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_WeekDay_Dungeon_Info  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// On success the reply goes to Info_Manager, otherwise to the weekday dungeon error
			// mapping.
			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				Info_Manager.instance.Recv_Rpy_WeekDay_Dungeon_Info(rpy);
			}
			else
			{
				ErrorMessage_WeekDay_DungeonInfo(rpy.byRet);
			}
		}
		//일일 던전 요일별 정보 받기 에러 처리 함수
		public void ErrorMessage_WeekDay_DungeonInfo(byte byRet)
		{
			// Same common-range routing as the other error handlers: half-open range, then return.
			if (byRet >= (byte)SRRmi.NetWork_Flag.COMMON_BASE &&
				byRet < (byte)SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			// FAIL and WRONG_USER_PID also log their key to the Unity console as errors. Other
			// codes keep NetworkMsg30 and are not logged.
			string str = "NetworkMsg30";	// Fail
			switch (byRet)
			{
				case (byte)SRRmi.NetWork_Flag_WeekDay_Dungeon.FAIL:
					str = "Popup12";	//Fail
					Debug.LogError(str);
					break;
				case (byte)SRRmi.NetWork_Flag_WeekDay_Dungeon.WRONG_USER_PID:
					str = "NetworkMsg122";
					Debug.LogError(str);
					break;
				default:
					break;
			}

			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
		}

		//스테이지 Spell진입, 소환폼 진입
		public void Send_Req_Stage(byte byRefresh)
		{
			// Requests stage data; byRefresh is copied into the packet unchanged.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Stage   전송");

			Req_Stage sPkt = new Req_Stage();
			sPkt.byRefresh = byRefresh;
			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_Stage;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_Stage(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_Stage;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//스테이지 Spell진입, 소환폼 진입
		public void Recv_Rpy_Stage(Rpy_Stage rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Stage  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// On success Info_Manager stores this page of stage data.
			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				Info_Manager.instance.Recv_Rpy_Stage(rpy);
			}
			else
			{
				ErrorMessage_Stage(rpy.byRet);
			}

			// Stage data arrives in pages counted from zero. The spell list request is chained
			// after the last one. For example, an iPageMaxCount of 3 gives pages 0, 1 and 2, and
			// only page 2 sends Send_Req_Spell_List. This check sits outside the result test, so a
			// failed last page still triggers it.
			if(rpy.iPageCurCount == (rpy.iPageMaxCount - 1))
			{
				Send_Req_Spell_List();
			}
		}
		//스테이지 정보 에러 처리 함수
		public void ErrorMessage_Stage(byte byRet)
		{
			if (byRet >= (byte)SRRmi.NetWork_Flag.COMMON_BASE &&
				byRet < (byte)SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			// Only the stage FAIL code changes the key, to Popup12, and logs it. Every other code
			// shows NetworkMsg30.
			string str = "NetworkMsg30";	// Fail
			switch (byRet)
			{
				case (byte)SRRmi.NetWork_Flag_Stage.FAIL:
					str = "Popup12";	//Fail
					Debug.LogError(str);
					break;
				default:
					break;
			}
			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
		}

		//VIP 구매하기
		public void Send_Req_VIP(byte byVIPType, int iVal = 0)
		{
			// Buys a VIP action of the given type. iVal is sent as iValue and is 0 when the caller
			// omits it.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_VIP   전송");

			Req_VIP sPkt;
			sPkt = new Req_VIP();
			sPkt.byVIPType = byVIPType;
			sPkt.iValue = iVal;
			
			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_VIP;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_VIP(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_VIP;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//VIP 구매하기
		public void Recv_Rpy_VIP(Rpy_VIP rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_VIP  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				// Success is dispatched on the reply's VIP type. Stamina, skill point, arena try
				// reset, clear ticket and raid try reset first record an in-app activity event
				// through the analytics manager. The hero try reset, arena wait reset and both
				// market openings only update Info_Manager. A type not listed here takes no action
				// on success.
				if (rpy.byVIPType == (byte)SRRmi.VIP.BUY_STAMINA)
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseStamina);
					Info_Manager.instance.Recv_Rpy_VIP_BuyStamina(rpy);
				} 
				else if (rpy.byVIPType == (byte)SRRmi.VIP.RESET_HEROMODE_TRY)
				{
					Info_Manager.instance.Recv_Rpy_VIP_ResetHeroTry(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.BUY_SKILLPOINT_UP)
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseSkillpoint);
					Info_Manager.instance.Recv_Rpy_VIP_BuySkillPoint(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.RESET_ARENAMODE_TRY)
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaArena);
					Info_Manager.instance.Recv_Rpy_VIP_ResetArenaTry(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.RESET_ARENA_WAIT)
				{
					Info_Manager.instance.Recv_Rpy_VIP_ResetArenaWait(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.OPEN_MARKET_HIDDEN)
				{
					Info_Manager.instance.Recv_Rpy_VIP_OpenMarketHidden(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.OPEN_MARKETR_BLACK)
				{
					Info_Manager.instance.Recv_Rpy_VIP_OpenMarketBlack(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.BUY_CLEARTICKET)
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaQuickClear);
					Info_Manager.instance.Recv_Rpy_VIP_BuyClearTicket(rpy);
				}
				else if (rpy.byVIPType == (byte)SRRmi.VIP.RESET_RAID_TRY)
				{
					MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaUseAka);
					Info_Manager.instance.Recv_Rpy_VIP_ResetRaidTry(rpy);
				}
			}
			else
			{
				ErrorMessage_VIP(rpy.byRet);
			}
		}
		//VIP 에러 처리 함수
		public void ErrorMessage_VIP(byte byRet)
		{
			// Common codes are routed out first; the rest map to VIP-specific keys.
			if (byRet >= (byte)SRRmi.NetWork_Flag.COMMON_BASE &&
				byRet < (byte)SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			string str = "NetworkMsg30";	// Fail
			switch (byRet)
			{
				// VIP FAIL shows Popup12, while any unlisted code keeps NetworkMsg30.
				case (byte)SRRmi.NetWork_Flag_VIP.FAIL:
					str = "Popup12";	//Fail
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_USER_STAMINA:
					str = "NetworkMsg174";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_USER_SKILLPOINT:
					str = "NetworkMsg175";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_DIA:
					str = "NetworkMsg305";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VALUE:
					str = "NetworkMsg176";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.WRONG_VIP_TYPE:
					str = "NetworkMsg177";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.IS_WRONG_ACCESS:
					str = "NetworkMsg178";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.REJECT_BUY_CLEARTICKET_DAY:
					str = "Toast56";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.REJECT_BUY_STAMINA_DAY:
					str = "Toast46";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VIP_LEVEL:
					str = "NetworkMsg181";
					break;
				// This trade-flag value shares the switch with VIP flags, so C# requires it to
				// differ from every VIP value listed.
				case (byte)SRRmi.NetWork_Flag_Trade.REJECT_ALREADY_CLEAR:
					str = "Popup70";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_DIA_KEY:
					str = "NetworkMsg394";
					break;
				case (byte)SRRmi.NetWork_Flag_VIP.NOT_ENOUGH_VALUE_ARENA_COINITEM:
					str = "NetworkMsg375";
					break;
				default:
					break;
			}

			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
			Info_Manager.instance.String.GetString(str);
		}

		// 클리어 티켓 사용
		public void Send_Req_ClearTicket(int iStagePID, byte byGameMode, byte byClearCnt)
		{
			// Uses clear tickets on a stage. It sends the stage PID, the game mode and the ticket
			// count, with a checksum like the exploration result request.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_ClearTicket   전송");

			Req_ClearTicket sPkt;
			sPkt = new Req_ClearTicket();
			sPkt.iStage_PID = iStagePID;
			sPkt.byGameMode = byGameMode;
			sPkt.byClearTicketCnt = byClearCnt;

			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_ClearTicket;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			_CheckSum hsh = new _CheckSum();
			// The checksum is taken after FuncSendCommon and travels as the third proxy argument.
			GetCheckSum(ref hsh);
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_ClearTicket(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt, hsh);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_ClearTicket;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			// The checksum is also written last into the enqueued message, matching the proxy's
			// argument order.
			MyMarshaler.Write(msg, hsh);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		// 클리어 티켓 사용 요청에 대한 응답
		public void Recv_Rpy_ClearTicket(Rpy_ClearTicket rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_ClearTicket  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// Stamina and its next refill time from the reply are applied before the result check,
			// so they are updated for failed replies too. The handler name is passed along as a
			// tag.
			Info_Manager info = Info_Manager.instance;
			SetStaminaAndRefillTime(info, rpy.iStamina, rpy.IStaminaNextTime, "Recv_Rpy_ClearTicket");
			
			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				// On success Info_Manager applies the clear ticket reply.
				info.Recv_Rpy_ClearTicket(rpy);
			}
			else
			{
				ErrorMessage_ClearTicket(rpy.byRet);
			}
		}
		/// <summary>
		/// Maps clear ticket result codes to popup keys after the usual common-range check.
		/// </summary>
		public void ErrorMessage_ClearTicket(byte byRet)
		{
			if (byRet >= (byte)SRNet.SRRmi.NetWork_Flag.COMMON_BASE &&
			byRet < (byte)SRNet.SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			string str = "NetworkMsg30";	// Fail
			// This switch has no default branch. An unmatched code simply keeps NetworkMsg30.
			switch (byRet)
			{
				case (byte)SRRmi.NetWork_Flag_ClearTicket.FAIL:
					str = "Popup12";	//Fail
					break;
				case (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_USER_STAMINA:
					str = "NetworkMsg174";
					break;
				case (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ITEM:
					str = "NetworkMsg295";
					break;
				case (byte)SRRmi.NetWork_Flag_ClearTicket.NOT_ENOUGH_ENERGY_COUNT:
					str = "Toast26";	//Fail
					break;
				case (byte)SRNet.SRRmi.NetWork_Flag_ClearTicket.IS_WRONG_ACCESS:
					str = "Toast56";
					break;
				case (byte)SRRmi.NetWork_Flag_ClearTicket.REJECT_ALREADY_CLEAR:
					str = "Toast89";
					break;
				// A raid-flag value is matched among clear-ticket flags, so its numeric value must
				// not equal any clear-ticket case above or the switch will not compile.
				case (byte)SRRmi.NetWork_Flag_Raid.NO_CLEAR_TIME:						//허용되는 최대 레이드 토벌 수를 넘었거나 클리어 시간이 없을 때
					str = "Toast86";
					break;
			}

			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
			// After the popup, the resolved text of the chosen key is also logged as a Unity
			// warning.
			Debug.LogWarning(Info_Manager.instance.String.GetString(str));
		}

		//Navigation
		public void Send_Req_Navigation_Comp( int iNaviPID)
		{
			// Reports completion of the navigation step identified by iNaviPID.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Navigation_Comp   전송");

			Req_Navigation_Comp sPkt;
			sPkt = new Req_Navigation_Comp();
			sPkt.iNevi_PID = iNaviPID;

			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_Navigation_Comp;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_Navigation_Comp(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_Navigation_Comp;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//Navigation
		public void Recv_Rpy_Navigation_Comp(Rpy_Navigation_Comp rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Navigation_Comp  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// Any code whose value is not above SUCCESS takes the success path and is handled by
			// Recv_Rpy_Tutorial_Comp in Info_Manager.
			if (rpy.byRet <= (byte)SRRmi.FLAG.SUCCESS)
			{
				Info_Manager.instance.Recv_Rpy_Tutorial_Comp(rpy);
			}
			else
			{
				ErrorMessage_Navigation(rpy.byRet);
			}
		}
		//Navigation 에러 처리 함수
		public void ErrorMessage_Navigation(byte byRet)
		{
			// Navigation codes outside the common range map to Popup12 for FAIL and NetworkMsg367
			// for DONE_ALREADY. Both keys are also logged as errors.
			if (byRet >= (byte)SRRmi.NetWork_Flag.COMMON_BASE &&
				byRet < (byte)SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			string str = "NetworkMsg30";	// Fail
			switch (byRet)
			{
				case (byte)SRRmi.NetWork_Flag_Navigation.FAIL:
					str = "Popup12";	//Fail
					Debug.LogError(str);
					break;
				case (byte)SRRmi.NetWork_Flag_Navigation.DONE_ALREADY:
					str = "NetworkMsg367";
					Debug.LogError(str);
					break;
				default:
					break;
			}

			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
		}

		//앱 종료시 로그 전송
		public void Send_Req_App_Quit(byte byRet)
		{
			// Sends the app-quit log request with an empty packet; only the header carries data.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_App_Quit   전송");

			Req_App_Quit sPkt;
			sPkt = new Req_App_Quit();

			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_App_Quit;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_App_Quit(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_App_Quit;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//앱 종료시 로그 전송
		public void Recv_Rpy_App_Quit(Rpy_App_Quit rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_App_Quit  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// A successful quit reply needs no further handling.
			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
			}
			else
			{
				// Failures are mapped inline with no common-range check, so common codes also show
				// NetworkMsg30 here.
				string str = "NetworkMsg30";	// Fail
				switch (rpy.byRet)
				{
					case (byte)SRRmi.NetWork_Flag_AppQuit.FAIL:
						str = "Popup12";	//Fail
						Debug.LogError(str);
						break;
					default:
						break;
				}
				MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
			}
		}

		//Arena Record 정보 요청
		public void Send_Req_Arena_Record()
		{
			// Requests arena record data; the packet has no fields of its own.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Arena_Record   전송");

			Req_Arena_Record sPkt;
			sPkt = new Req_Arena_Record();

			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_Arena_Record;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_Arena_Record(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_Arena_Record;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}
		//Arena Record 정보
		public void Recv_Rpy_Arena_Record(Rpy_Arena_Record rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Arena_Record  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				// On success Info_Manager stores the arena record.
				Info_Manager.instance.Recv_Rpy_Arena_Record(rpy);
			}
			else
			{
				ErrorMessage_Arena_Record(rpy.byRet);
			}
		}
		//Arena Record 정보 에러 처리 함수
		public void ErrorMessage_Arena_Record(byte byRet)
		{
			if (byRet >= (byte)SRRmi.NetWork_Flag.COMMON_BASE &&
				byRet < (byte)SRRmi.NetWork_Flag.COMMON_END)
			{
				ErrorMessage_Common(byRet); return;
			}
			// Only the arena record FAIL code changes the key, to Popup12, and logs it.
			string str = "NetworkMsg30";	// Fail
			switch (byRet)
			{
				case (byte)SRRmi.NetWork_Flag_ArenaRecord.FAIL:
					str = "Popup12";	//Fail
					Debug.LogError(str);
					break;
				default:
					break;
			}

			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
		}

		//아이콘 목록 요청
		public void Send_Req_Icon_List()
		{
			// Requests the icon list; only the header carries data.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Icon_List   전송");

			Req_Icon_List sPkt = new Req_Icon_List();

			#region _CommonHeader 초기화
			_CommonHeader CommonHd = new _CommonHeader();
			CommonHd.byPhone = (byte)UnityEngine.Application.platform;
			CommonHd.iLoginVersion = AppCommon.iLoginVersion;
			CommonHd.iChannelNo_CS = m_iChannel;
			CommonHd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
			CommonHd.lPacketSendTime = SRNet.TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			CommonHd.iRmiNo = (int)SRRmi.c2s.RPC_Req_Icon_List;
			CommonHd.iSeqNo = NetGS.instance.GetSeqNo();
			#endregion

			FuncSendCommon();
			Proud.RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(Proud.EncryptMode.EM_Secure);
			NetGS.instance.m_c2sProxy.P_Req_Icon_List(Proud.HostID.HostID_Server, rmiContext, CommonHd, sPkt);

			#region _RecvThread에서 Recv처리
			Proud.Message msg = new Proud.Message();
			Proud.RmiID rmiID = (Proud.RmiID)SRRmi.c2s.RPC_Req_Icon_List;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, CommonHd);
			MyMarshaler.Write(msg, sPkt);
			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
			#endregion
		}

		//아이콘 목록
		public void Recv_Rpy_Icon_List(Rpy_Icon_List rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Icon_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// A successful icon list reply takes no action here. Any other result code goes to
			// ErrorMessage_Icon.
			if (rpy.byRet == (byte)SRRmi.FLAG.SUCCESS)
			{
				
			}
			else
			{
				ErrorMessage_Icon(rpy.byRet);
			}
		}
	}
}
