/*
 * Client-side request and reply handlers for guild, in-app billing, events, sync, arena, quest, a
 * client check and the main shop, all kept on one partial singleton class. Most Send_ methods
 * follow the same steps. They fill a request body and a _CommonHeader with platform, login
 * version, channel, last login time, send time, a fixed RMI number and a new sequence number from
 * NetGS. Then they call FuncSendCommon, send through NetGS.m_c2sProxy, and write the same RMI id,
 * header and body into a Proud Message that goes to NetGS.Process_Enqueue. Most Recv_ methods log,
 * run FuncRecvCommon, and on a SUCCESS result pass the reply to Info_Manager; other results go to
 * an ErrorMessage_ method that picks a popup text key. Some handlers send further requests, chosen
 * by m_bSceneChange or by the result code.
 */
using Nettention.Proud;
using SRNet;
using UnityEngine;

namespace SRNet
{
/*  ----------------------------------------------------------------------------------------------
	Guild
	---------------------------------------------------------------------------------------------- */
	public partial class NetManager_GS : Singleton<NetManager_GS> {

		/** 길드레벨업 요청 */
		public void Send_Req_Guild_Levelup(byte byLeveType = 0)
		{
			// Sends a guild level-up request on an encrypted context; the server's answer is
			// handled by Recv_Rpy_Guild_Levelup below.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Guild_Levelup  전송");

			Req_Guild_Levelup _info = new Req_Guild_Levelup();
			// byLeveType defaults to 0 when the caller gives no value, and it is copied into the
			// body without any range check.
			_info.byLevelType = byLeveType;

			// Every sender in this class fills these same header fields; only iRmiNo and the body
			// differ from one request to the next.
			_CommonHeader _Hd = new _CommonHeader();
			// Unity's RuntimePlatform enum value is narrowed to a byte for the header.
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			// Reads the last login time from Info_Manager's user data, so the user object must
			// already exist when any request is built.
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			// The send time is the current local time turned into a Unix timestamp by TimeManager.
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			// The same number is cast to RmiID below for the locally enqueued copy, so changing it
			// here changes both the header and that copy.
			_Hd.iRmiNo = 5080;
			// GetSeqNo is called once per request, and the header that carries this number is both
			// sent and enqueued.
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// Common pre-send step, run after the header is complete and before the proxy call;
			// Send_Req_C2S_Sync and Send_Req_Check_XignCode do not call it.
			FuncSendCommon();

			// Guild and billing requests get a context from GetRmiContextEncrypt with EM_Secure,
			// while the event, quest, sync and shop requests use RmiContext.ReliableSend.
			RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Guild_Levelup(HostID.HostID_Server, rmiContext, _Hd, _info);

			// A local copy of the request is built in a fixed order: RMI id first, then header,
			// then body. It is then passed to Process_Enqueue with the id as an int.
			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 길드레벨업 응답
		public void Recv_Rpy_Guild_Levelup(Rpy_Guild_Levelup rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Guild_Levelup  처리시작");
			// FuncRecvCommon runs before the result is checked, so it is applied to success and
			// failure replies alike.
			FuncRecvCommon(Hd, iPacketID);

			// Only a SUCCESS result reaches Info_Manager; any other byte, whether common or
			// guild-specific, becomes a popup through ErrorMessage_Guild.
			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Guild_Levelup(rpy);
			}
			else
			{
				ErrorMessage_Guild(rpy.byRet);
			}
		}

		// 길드활동기록 출력요청
		public void Send_Req_Guild_Log(int iPage = 0)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Guild_Levelup  전송");

			// iPage defaults to 0 and is sent as iPageCurCnt with no range check on this side.
			Req_Guild_Log _info = new Req_Guild_Log();
			_info.iPageCurCnt = iPage;		// 몇번째 페이지

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5081;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			// Uses the same encrypted context as the other guild requests.
			RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Guild_Log(HostID.HostID_Server, rmiContext, _Hd, _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 길드활동기록 출력응답
		public void Recv_Rpy_Guild_Log(Rpy_Guild_Log rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Guild_Levelup  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				// Unlike the other guild replies, this handler also passes this NetManager_GS
				// instance along with the reply.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Guild_Log(rpy,this);
			}
			else
			{
				ErrorMessage_Guild(rpy.byRet);
			}
		}

		// 길드이벤트 리스트 요청
		public void Send_Req_Guild_Activity_List()
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Guild_Activity_List  전송");

			// No fields are set on the activity list body, so only the header carries data for
			// this request.
			Req_Guild_Activity_List _info = new Req_Guild_Activity_List();

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5082;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			// Sent on the same encrypted context as the other guild calls, with RMI number 5082 in
			// the header.
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Guild_Activity_List(HostID.HostID_Server, rmiContext, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 길드이벤트 리스트 응답
		public void Recv_Rpy_Guild_Activity_List(Rpy_Guild_Activity_List rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Guild_Activity_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Guild_Activity_List(rpy);
			}
			else
			{
				ErrorMessage_Guild(rpy.byRet);
			}
		}

		/// <summary>
		/// Maps a guild result byte to a popup text key and opens it with OpenNetErrorMsgBox; some
		/// codes also send a fresh guild info request first.
		/// </summary>
		public void ErrorMessage_Guild(byte byRet)
		{
			// The byte is cast to EN_Network_Result and checked against both bounds inclusively,
			// so a code equal to Common_Start_Result or Common_End_Result still counts as common
			// and returns before any guild popup.
			if (EN_Network_Result.Common_Start_Result <= (EN_Network_Result)byRet && (EN_Network_Result)byRet <= EN_Network_Result.Common_End_Result)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			// Every switch branch, default included, overwrites this starting key, so an unlisted
			// guild code ends up showing Popup12.
			string strDesc = "NetworkMsg30";
			switch (byRet)
			{
				case (byte)EN_Network_Result.NotExist_Guild				: strDesc = "Popup12"; break;
				case (byte)EN_Network_Result.GuildWarehouse_NO_Remain	: strDesc = "NetworkMsg305"; break;
				case (byte)EN_Network_Result.InventorySpace_Insufficient: strDesc = "NetworkMsg296"; break; // 인벤토리 공간 부족
				case (byte)EN_Network_Result.InvalidGuildName			: strDesc = "NetworkMsg261"; break;
				case (byte)EN_Network_Result.AlreadyJoinGuild			: strDesc = "Toast46"; break;
				case (byte)EN_Network_Result.NotExistGuild				: strDesc = "NetworkMsg262"; break;
				case (byte)EN_Network_Result.NotJoinGuild				: strDesc = "NetworkMsg263"; break;
				case (byte)EN_Network_Result.Guild_Finite_Capacity		: strDesc = "NetworkMsg264"; break;
				case (byte)EN_Network_Result.LackOfGuildActivityPoint	: strDesc = "NetworkMsg265"; break;
				// This case, officer appointment, missing guild data and two guild dungeon codes
				// below also call Send_Req_Guild_My_Guild_Info. That request goes out before the
				// popup opens.
				case (byte)EN_Network_Result.Success_Guild_Levelup		: strDesc = "NetworkMsg266"; Send_Req_Guild_My_Guild_Info(); break;
				case (byte)EN_Network_Result.LackOfGuildActivityPoint_Donation: strDesc = "NetworkMsg267"; break;
				case (byte)EN_Network_Result.NotHave_Guild_AuthorityLevel		: strDesc = "NetworkMsg268"; break;
				case (byte)EN_Network_Result.Success_Guild_Appoint_Officer		: strDesc = "NetworkMsg269"; Send_Req_Guild_My_Guild_Info(); break;
				case (byte)EN_Network_Result.Success_Guild_Change_Authority		: strDesc = "NetworkMsg270"; break;
				case (byte)EN_Network_Result.Not_Exist_GuildData						: strDesc = "Toast62"; Send_Req_Guild_My_Guild_Info(); break;
				case (byte)EN_Network_Result.NotMatch_GuildMemberData					: strDesc = "NetworkMsg272"; break;
				case (byte)EN_Network_Result.NotMatch_ArenaRecord_RecentRankingData	: strDesc = "NetworkMsg273"; break;
				case (byte)EN_Network_Result.Exceed_Guild_MaxLimitMember_Count			: strDesc = "NetworkMsg274"; break;
				case (byte)EN_Network_Result.Not_Exist_Guild_Dungeon					: strDesc = "Guild14"; break;
				case (byte)EN_Network_Result.Not_Exist_Guild_Dungeon_Arena_Level_Reward	: strDesc = "NetworkMsg373"; break;
				case (byte)EN_Network_Result.NONE_ENTER							: strDesc = "SummonerSelect5"; break;
				case (byte)EN_Network_Result.INVALID_GuildDungeon_AtkRanking	: strDesc = "NetworkMsg399"; break;
				case (byte)EN_Network_Result.Already_Received_Reward			: strDesc = "NetworkMsg400"; break;
				case (byte)EN_Network_Result.CONDITION_DamageDone				: strDesc = "NetworkMsg401"; break;
				case (byte)EN_Network_Result.Not_Guild_Dungeon_Challenge_Time		: strDesc = "Guild96"; break;
				// Several different codes share Popup12, the same key used by default.
				case (byte)EN_Network_Result.Not_Exist_Guild_Attacker_AccountPid	: strDesc = "Popup12"; break;
				case (byte)EN_Network_Result.Already_GuildDungeon_Play				: strDesc = "Popup12"; Send_Req_Guild_My_Guild_Info(); break;
				case (byte)EN_Network_Result.Not_Exist_GuildDungeon					: strDesc = "Popup12"; Send_Req_Guild_My_Guild_Info(); break;
				case (byte)EN_Network_Result.Not_Enough_Challenge_Point				: strDesc = "NetworkMsg433"; break;
				case (byte)EN_Network_Result.Not_Exist_GuildDungeon_RankingNPC		: strDesc = "NetworkMsg438"; break;
				case (byte)EN_Network_Result.Exceed_GuildDungeon_Tryliimit			: strDesc = "NetworkMsg435"; break;
				case (byte)EN_Network_Result.NotYet_GuildDungeon_OpenTime			: strDesc = "Guild_Dungeon26"; break;
				case (byte)EN_Network_Result.Exceed_GuildDungeon_ChallengeTime		: strDesc = "NetworkMsg436"; break;
				case (byte)EN_Network_Result.Not_Enough_RemainDungeonPoint			: strDesc = "NetworkMsg437"; break;
				case (byte)EN_Network_Result.Already_Allotted_Reward				: strDesc = "NetworkMsg432"; break;
				case (byte)EN_Network_Result.Success_Dissolve_Guild					: strDesc = "Toast62"; break;
				// The popup key is the only thing this case changes; no extra request is sent.
				case (byte)EN_Network_Result.Fail_Dissolve_Guild					: strDesc = "NetworkMsg269"; break;
				default: strDesc = "Popup12"; break;
			}
			// Exactly one popup opens for any code that is not in the common range.
			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strDesc);
		}

	}


	/*  ----------------------------------------------------------------------------------------------
		Billing
		---------------------------------------------------------------------------------------------- */
	public partial class NetManager_GS : Singleton<NetManager_GS> {

		// 과금검증 요청
		public void Send_Req_Billing_Check(int iProductPID, long lBMEventUID)
		{
			// Asks the server to check a product before the store purchase begins; on success
			// Recv_Rpy_Billing_Check starts the store flow.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Billing_Check  전송");

			Req_Billing_Check _info = new Req_Billing_Check();
			_info.iProductPID = iProductPID;
			// The product PID and lBMEventUID are both sent unchanged, on the encrypted context.
			_info.lBMEventUID = lBMEventUID;

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5085;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Billing_Check(HostID.HostID_Server, rmiContext, _Hd, _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);

		}

		// 과금검증 응답
		public void Recv_Rpy_Billing_Check(Rpy_Billing_Check rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Billing_Check  처리시작");
			// Common handling runs first, for both outcomes.
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				// 결제 성공
				int iProductPID = Info_User.BuyCashPID;
				byte bySlotIndex = Info_User.SlotIndex;
				Debug.Log("Recv_Rpy_Billing_Check() -> CashPID: " + iProductPID);
				// The store purchase is started with that PID and the server's szDevelopPayload
				// string from the reply.
				MonoSingleton<IXROREL.InAppBilling.IABManager>.instance.PurchaseProduct_PID(iProductPID, rpy.szDevelopPayload);
			}
			else
			{
				// Failures use the billing mapping, which takes the byte widened to int.
				ErrorMessage_Billing(rpy.byRet);
			}
		}

		/** 결제 검증 요청
		@param eStoreType 구글스토어, 스팀, 아이폰 인지여부(클라이언트에서 보내는 값은 7(스팀)이외의 값만 보냄)
		@param iProductPID 과금상품 PID
		@param szOrderID OrderID
		@param szProductID 상품ID
		@param lPurchaseTime 구매시간
		@param iPurchaseState 구매상태
		@param szDevelopPayload 구매 이후 콜백으로 받은 페이로드 값
		@param szPackageName Bundle명
		@param szPurchaseToken 열쇠
		@param lBMEventUID 배지벨이벤트 구매상품 인덱스	*/
		public void Send_Req_Verify_Receipt(Def.ESTORE_TYPE eStoreType, int iProductPID, string szOrderID, string szPackageName, string szProductID, long lPurchaseTime, int iPurchaseState, string szPurchaseToken, string szDevelopPayload, long lBMEventUID)
		{
			// The signature puts szPackageName before szProductID, so callers must follow the
			// signature's order and not the order of the body fields.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Verify_Receipt  전송");

			Req_Verify_Receipt _info = new Req_Verify_Receipt();
			// The store enum is narrowed to a byte for the body.
			_info.byStoreType = (byte)eStoreType;
			_info.iProductPID = iProductPID;
			_info.szOrderID = szOrderID;
			_info.szProductID = szProductID;
			_info.iPurchaseState = iPurchaseState;
			_info.lPurchaseTime = lPurchaseTime;
			_info.szPackageName = szPackageName;
			_info.szPurchaseToken = szPurchaseToken;
			// The payload string and purchase token are copied as given; this side does not check
			// them.
			_info.szDevelopPayload = szDevelopPayload;
			_info.lBMEventUID = lBMEventUID;

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5086;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Verify_Receipt(HostID.HostID_Server, rmiContext, _Hd, _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 결제 검증 응답
		public void Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Verify_Receipt  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// This reply carries an int iRet rather than a byte, so it is compared as an int and
			// passed to ErrorMessage_Billing unchanged.
			if (rpy.iRet == (int)Protocol_Result.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Verify_Receipt(rpy);
			}
			else
			{
				ErrorMessage_Billing(rpy.iRet);
			}

			// ConsumeProduct runs after either branch, so the store product with rpy.iProductPID
			// is consumed whether verification succeeded or failed.
			MonoSingleton<IXROREL.InAppBilling.IABManager>.instance.ConsumeProduct(rpy.iProductPID);
		}

		/// <summary>
		/// Works like ErrorMessage_Guild but for int codes. Codes in the common range are narrowed
		/// to a byte and passed to ErrorMessage_Common. Unlike the guild mapping, an unlisted code
		/// here keeps NetworkMsg30.
		/// </summary>
		public void ErrorMessage_Billing(int iRet)
		{
			// 공통 오류는 일괄로 처리함.
			if (EN_Network_Result.Common_Start_Result <= (EN_Network_Result)iRet && (EN_Network_Result)iRet <= EN_Network_Result.Common_End_Result)
			{
				ErrorMessage_Common((byte)iRet);
				return;
			}

			string strDesc = "NetworkMsg30";
			switch (iRet)
			{
				case (int)EN_Network_Result.NotRightPayload						: strDesc = "NetworkMsg347"; break;
				// Success_Purchase is a different value from Protocol_Result.SUCCESS, so it
				// reaches this method from the failure branch and still opens a popup, with its
				// own key.
				case (int)EN_Network_Result.Success_Purchase					: strDesc = "NetworkMsg349"; break;
				case (int)EN_Network_Result.InvalidPurchaseToken				: strDesc = "NetworkMsg350"; break;
				case (int)EN_Network_Result.NotRightAccountInfo					: strDesc = "NetworkMsg365"; break;
				case (int)EN_Network_Result.InvalidPackageName					: strDesc = "NetworkMsg385"; break;
				case (int)EN_Network_Result.DuplicatedPayload					: strDesc = "NetworkMsg379"; break;
				default: strDesc = "NetworkMsg30"; break;
			}

			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strDesc);
		}


	}

	/*  ----------------------------------------------------------------------------------------------
		SNS
		---------------------------------------------------------------------------------------------- */
	public partial class NetManager_GS : Singleton<NetManager_GS> {

		// 이벤트 목록 정보
		// 이벤트 정보
		public void Send_Req_Event_List()
		{
			// Requests the event list with an empty body on the reliable, unencrypted context.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Event_List  전송");

			Req_Event_List _info = new Req_Event_List();

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5088;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Event_List(HostID.HostID_Server, RmiContext.ReliableSend, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 이벤트 목록 정보
		public void Recv_Rpy_Event_List(Rpy_Event_List rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Event_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				// The event data is stored in Info_Manager.Event first, whichever branch follows.
				MonoSingleton<Info_Manager>.instance.Event.Recv_Rpy_Event_List(rpy);

				// Scene Change 할때는 이니시 할때 체크해준다.
				if (m_bSceneChange)
				{
					Send_Req_BM_Product_List();
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.Recv_Rpy_Event_List(rpy);
				}
			}
			else
			{
				// Failures go to the event mapping, not the guild or billing one.
				ErrorMessage_Event(rpy.byRet);
			}	
		}

		// 이벤트 보상 받기 요청
		// 이벤트 정보
		public void Send_Req_Event_Reward(long lEventUID, int iSeqNo)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Event_Read  전송");

			// Both the event UID and the caller's iSeqNo go into the body. This iSeqNo is separate
			// from the header's sequence number, which comes from GetSeqNo.
			Req_Event_Reward _info = new Req_Event_Reward();
			_info.lEventUID = lEventUID;
			_info.iSeqNo = iSeqNo;

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5089;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Event_Reward(HostID.HostID_Server, RmiContext.ReliableSend, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 이벤트 보상 받기 응답
		public void Recv_Rpy_Event_Reward(Rpy_Event_Reward rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Event_Reward  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				// Only a SUCCESS result is forwarded; every other byte goes to ErrorMessage_Event.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Event_Reward(rpy);
			}
			else
			{
				ErrorMessage_Event(rpy.byRet);
			}
		}

		/// <summary>
		/// Event codes follow the same pattern as the guild mapping, with common codes delegated
		/// first and an unlisted code showing Popup12.
		/// </summary>
		public void ErrorMessage_Event(byte byRet)
		{
			// 공통 오류는 일괄로 처리함.
			if (EN_Network_Result.Common_Start_Result <= (EN_Network_Result)byRet && (EN_Network_Result)byRet <= EN_Network_Result.Common_End_Result)
			{
				ErrorMessage_Common(byRet);
				return;
			}

			string strDesc = "NetworkMsg30";
			switch (byRet)
			{
				case (byte)EN_Network_Result.NotExistEvent							: strDesc = "Popup12"; break;
				case (byte)EN_Network_Result.Inaccessible_UseEvent					: strDesc = "NetworkMsg92"; break;
				// NotExist_EventInfo and Already_Checked_Day share one key, and two other
				// login-time codes below also share NetworkMsg363.
				case (byte)EN_Network_Result.NotExist_EventInfo						: strDesc = "NetworkMsg359"; break;
				case (byte)EN_Network_Result.Already_Checked_Day					: strDesc = "NetworkMsg359"; break;
				case (byte)EN_Network_Result.Invalid_Date							: strDesc = "NetworkMsg360"; break;
				case (byte)EN_Network_Result.Invalid_EventInfo_DB_TimeLateOrMore	: strDesc = "NetworkMsg361"; break;
				case (byte)EN_Network_Result.Invalid_EventInfo_DB_StatusTimeValue	: strDesc = "NetworkMsg362"; break;
				case (byte)EN_Network_Result.Invalid_EventInfo_DB_LoginTimeValue	: strDesc = "NetworkMsg363"; break;
				case (byte)EN_Network_Result.Invalid_EventInfo_DB_UserEventInfo		: strDesc = "NetworkMsg364"; break;
				case (byte)EN_Network_Result.Invalid_Time							: strDesc = "NetworkMsg365"; break;
				case (byte)EN_Network_Result.Same_AccumulateTime_AtDB_NotRealtime	: strDesc = "NetworkMsg363"; break; 
				case (byte)EN_Network_Result.Not_Exist_UserEventTime				: strDesc = "Popup70"; break; 
				default: strDesc = "Popup12"; break;
			}
			MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strDesc);
		}

	}
	/*  ----------------------------------------------------------------------------------------------
		ETC
		---------------------------------------------------------------------------------------------- */
	public partial class NetManager_GS : Singleton<NetManager_GS> {

		// 동기화 요청
		public void Send_Req_C2S_Sync(byte bySyncType)
		{
			// Sync request with a type chosen by the caller; unlike most senders here, it does not
			// call FuncSendCommon.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_C2S_Sunc  전송");
			Req_C2S_Sync _info = new Req_C2S_Sync();

			_info.bySyncType = bySyncType;

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5090;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			// Sent reliably without encryption, and still enqueued locally like the other
			// requests.
			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_C2S_Sync(HostID.HostID_Server, RmiContext.ReliableSend, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 동기화 응답
		public void Recv_Rpy_C2S_Sync(Rpy_C2S_Sync rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_C2S_Sync  처리시작");

			// The reply is not checked for a result code. The server's accrued time is stored on
			// the user object every time, and FuncRecvCommon runs only after that.
			MonoSingleton<Info_Manager>.instance.User.SetAccure_Time(rpy.iAccureTime);
			// set 한 다음 핸들링 꼭-
			FuncRecvCommon(Hd, iPacketID);
		}

		// 아레나 내 정보 출력 응답 (레디스)
		public void Recv_Rpy_Arena_My_Info_Redis(Rpy_Arena_My_Info_Redis rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Arena_My_Info_Redis 처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// Only a positive rank is forwarded. For example, a reply with lRank 0 still goes
			// through FuncRecvCommon but triggers nothing else here.
			if (rpy.tArena_Redis_Rank.lRank > 0)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_My_Info_Redis(rpy);
			}
		}
		/// <summary>
		/// Runs only the common reply step; the match list in rpy is not read by this method.
		/// </summary>
		public void Recv_Rpy_Arena_MatchUserList_Redis(Rpy_Arena_MatchUserList_Redis rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Arena_MatchUserList_Redis 처리시작");
			FuncRecvCommon(Hd, iPacketID);
		}
	}

	/*  ----------------------------------------------------------------------------------------------
		Quest
		---------------------------------------------------------------------------------------------- */
	public partial class NetManager_GS : Singleton<NetManager_GS> {
		/// <summary>
		/// Requests quest data with an empty body over the reliable context.
		/// </summary>
		public void Send_Req_Quest_Info()
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Quest_Info  전송");

			Req_Quest_Info _info = new Req_Quest_Info();

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5093;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Quest_Info(HostID.HostID_Server, RmiContext.ReliableSend, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		public void Recv_Rpy_Quest_Info(Rpy_Quest_Info rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Quest_Info  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			// No result code is checked. During a scene change, the friend list request with the
			// DEFAULT category is sent before the quest data is stored.
			if (m_bSceneChange) // Scene Change 할때는 이니시 할때 체크해준다.
			{
				Send_Req_Friend_My_List((byte)eFriend_ReqCategory.DEFAULT);
			}

			// The scene-change flag is also passed to the Quest handler, so it can act on the same
			// state.
			MonoSingleton<Info_Manager>.instance.Quest.Recv_Rpy_Quest_Info(rpy, m_bSceneChange);
		}

		///
		/// @brief 싱신코드 체크하여 핵유저 확인 - 인게임만
		public void Send_Req_Check_XignCode(string strCookie)
		{
			// The cookie string is only sent through the proxy; there is no FuncSendCommon call
			// and no Process_Enqueue copy for this request.
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Check_XignCode  전송");
			Req_Check_XignCode _info = new Req_Check_XignCode();
			_info.strCookie = strCookie;

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5094;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Check_XignCode(HostID.HostID_Server, RmiContext.ReliableSend, _Hd, _info);
		}

		// 싱신코드 체크 응답
		public void Recv_Rpy_Check_XignCode(Rpy_Check_XignCode rpy, _CommonHeader Hd, int iPacketID)
		{
			// 정상인 경우 아무 일도 없다.
			// UI 업데이트가 필요한 경우가 아니어서 핸들링도 별도의 로직처리가 필요 없다.
		}
	}
	/*  ----------------------------------------------------------------------------------------------
		MainShop
		---------------------------------------------------------------------------------------------- */
	public partial class NetManager_GS : Singleton<NetManager_GS> {
		public void Send_MainShopList_Info()
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_MainShopList_Info  전송");
			// Empty-body request for the shop list; Recv_Rpy_MainShop_Buy also sends it again when
			// a price changed or a product is gone.
			Req_MainShop_List _info = new Req_MainShop_List();

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5095;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_MainShop_List(HostID.HostID_Server, RmiContext.ReliableSend, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		// 메인 상점 정보
		public void Recv_Rpy_MainShop_List_Info(Rpy_MainShop_List rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_MainShop_List  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_MainShop_List_Info(rpy);
			}
			else
			{
				ErrorMessage_Market(rpy.byRet);
			}
		}

		// 메인 상점 구입
		public void Send_MainShop_Buy(int iProductPID, int iPay_Value)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_MainShopList_Info  전송");
			// iPay_Value is sent as given, together with the product PID; if the price no longer
			// matches, the reply's Changed_ProductPriceInfo code is handled in
			// Recv_Rpy_MainShop_Buy.
			Req_MainShop_Buy _info = new Req_MainShop_Buy();
			_info.iProduct_PID = iProductPID;
			_info.iPay_Value = iPay_Value;

			_CommonHeader _Hd = new _CommonHeader();
			_Hd.byPhone = (byte)Application.platform;
			_Hd.iLoginVersion = AppCommon.iLoginVersion;
			_Hd.iChannelNo_CS = m_iChannel;
			_Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
			_Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
			_Hd.iRmiNo = 5096;
			_Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

			FuncSendCommon();

			MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_MainShop_Buy(HostID.HostID_Server, RmiContext.ReliableSend, _Hd , _info);

			Nettention.Proud.Message _msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID _RmiID = (Nettention.Proud.RmiID)_Hd.iRmiNo;
			_msg.Write(_RmiID);
			MyMarshaler.Write(_msg, _Hd);
			MyMarshaler.Write(_msg, _info);
			MonoSingleton<NetGS>.instance.Process_Enqueue(_msg, (int)_RmiID);
		}

		public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_MainShop_Buy  처리시작");
			FuncRecvCommon(Hd, iPacketID);

			if (rpy.byRet == (byte)Protocol_Result.SUCCESS)
			{
				// A successful purchase goes to Info_Manager, and the shop panel is not notified
				// from this method.
				MonoSingleton<Info_Manager>.instance.Recv_Rpy_MainShop_Buy(rpy);
			}
			else
			{
				// isBuyFail stays true for the two list-refresh cases and becomes false only when
				// the code is passed to ErrorMessage_Market.
				bool isBuyFail = true;
				// 전체 리스트가 바뀔수 있음..기존 전체 리스트를 갱신
				if (rpy.byRet == (byte)EN_Network_Result.Changed_ProductPriceInfo)
				{
					// A price change only refreshes the list; no popup opens from this branch.
					Send_MainShopList_Info();
				}
				// item은 구매되고 알림판 보여주고 구매 갱신하기..보상은 전체 리스트 다시 갱신필요
				else if (rpy.byRet == (int)EN_Network_Result.NotExistProduct ||
					rpy.byRet == (int)EN_Network_Result.SoldOutProduct)
				{
					// For a missing or sold-out product, the list is refreshed and the
					// NetworkMsg386 popup opens.
					Send_MainShopList_Info();
					string str = "NetworkMsg386";
					MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
				}
				else
				{
					isBuyFail = false;
					ErrorMessage_Market(rpy.byRet);
				}

				// The shop panel is told only when BM_SHOP is the current panel and BMShop is set.
				// For example, Changed_ProductPriceInfo while BM_SHOP is open calls
				// Recv_Rpy_MainShop_Buy_Fail(true); on any other panel the flag is dropped.
				if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.BM_SHOP)
				{
					UI_BMShop BMShop = MonoSingleton<PanelManager>.instance.BMShop;
					if (BMShop != null)
						BMShop.Recv_Rpy_MainShop_Buy_Fail(isBuyFail);
				}
			}
		}




	}


}
