/*
 * Client-side request senders and reply handlers for spell evolution and enhancement,
 * exploration-party invites and lookup, and guild creation, listing, search, joining, quitting,
 * management and donation. Each Send method fills a request body and a _CommonHeader, calls
 * FuncSendCommon, and sends the pair through the encrypted client-to-server proxy. It then writes
 * the same ID, header and body into a Message handed to NetGS.Process_Enqueue. Each Recv method
 * calls FuncRecvCommon first, then treats a result of 1 as success and passes the reply on, or
 * else hands the result byte to an error method. The error methods send results from 100 to 118 to
 * ErrorMessage_Common and map other results to a message identifier shown through UI_PopupManager.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        #region 주문서 - Protocol IDL_5063 ~ IDL_5064
		/// <summary>
		/// Sends protocol IDL_5063 with only the spell UID, and the reply is handled in
		/// Recv_Rpy_Spell_Evolution. The steps below are repeated in every Send method of this
		/// class, so a change to the header layout or to the send order has to be made in each of
		/// them.
		/// </summary>
		public void Send_Req_Spell_Evolution(long lSpell_UID)
		{
			// Every request and reply method here writes its log line before doing anything else,
			// so the line is written even if a later step throws.
			LogWrite.instance.SendLogMessage("Send_Req_Spell_Evolution  전송");
			
			Req_Spell_Evolution reqBody = new Req_Spell_Evolution();
			reqBody.lSpell_UID = lSpell_UID;
            
			// The header reads shared state: m_iChannel of this manager, the login version in
			// AppCommon, and the last login time reached through Info_Manager.instance.User. That
			// user data has to be set before any request in this file is sent.
			_CommonHeader header = new _CommonHeader();
            // The Unity RuntimePlatform enum value is cast to a byte for the header.
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // The send time is taken from the local device clock and converted by TimeManager to a
            // Unix timestamp, so it follows whatever time the device reports.
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            // iRmiNo has to match both the proxy call used and the ID written into the queued
            // Message below; in this method all three are IDL_5063.
            header.iRmiNo = (int)RMIID.IDL_5063;
            // A sequence number is taken once per request. The same header object, carrying that
            // number, goes both to the proxy and into the queued copy, so the sent packet and the
            // queued entry share one number.
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            // Every request in this file is sent with an EM_Secure encryption context.
            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            // Header and body go to the server host through the generated client-to-server proxy
            // method for this protocol.
            NetGS.instance.m_c2sProxy.P_Req_Spell_Evolution(HostID.HostID_Server, rmiContext, header, reqBody);

            // After the send, a Message is built by writing the RmiID, then the header, then the
            // body. This write order is the layout of the queued entry.
            Message ReqMsg = new Message();
            // The project enum RMIID is cast through int to the library type RmiID, so the same
            // number is written as was put in header.iRmiNo.
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5063;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            // The int form of the ID is passed alongside the message, so the queued entry carries
            // its ID both inside the message bytes and as a separate argument.
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Reply handler for IDL_5063. FuncRecvCommon runs with the header and packet ID before the
        /// result is inspected, on both success and failure.
        /// </summary>
        public void Recv_Rpy_Spell_Evolution(Rpy_Spell_Evolution rpy, _CommonHeader Hd, int iPacketID)
		{			
			LogWrite.instance.SendLogMessage("Recv_Rpy_Spell_Evolution  처리시작");
			
			// 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);
            
            // Only result 1 updates spell data through Info_Manager. Any other value goes to
            // ErrorMessage_SpellList and ends in a popup.
            if (rpy.byRet == 1)
			{
				Info_Manager.instance.Recv_Rpy_Spell_Evolution(rpy);
			}
			else
			{
				ErrorMessage_SpellList(rpy.byRet);
            }
		}

		/// <summary>
		/// Sends IDL_5064 with the spell UID and an enhance type byte, both passed through
		/// unchanged. The header, send and queue steps match Send_Req_Spell_Evolution, apart from
		/// the protocol ID.
		/// </summary>
		public void Send_Req_Spell_Enhance(long lSpell_UID, byte byEnhanceType)
		{
			LogWrite.instance.SendLogMessage("Send_Req_Spell_Enhance  전송");
			
			Req_Spell_Enhance reqBody = new Req_Spell_Enhance();
			reqBody.lSpell_UID = lSpell_UID;
			reqBody.byEnhanceType = byEnhanceType;
            
			_CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5064;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Spell_Enhance(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5064;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Reply handler for IDL_5064, running FuncRecvCommon first like every other reply handler
        /// here.
        /// </summary>
        public void Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy, _CommonHeader Hd, int iPacketID)
		{			
			LogWrite.instance.SendLogMessage("Recv_Rpy_Spell_Enhance  처리시작");
			
			// 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);
            
            // Results 1 and 24 are both handed to Info_Manager. Because 24 is caught here, it
            // never reaches ErrorMessage_SpellList and opens no popup from this method.
            if (rpy.byRet == 1 || rpy.byRet == 24)
			{
				Info_Manager.instance.Recv_Rpy_Spell_Enhance(rpy);
			}
			else
			{
				ErrorMessage_SpellList(rpy.byRet);
            }
		}

		/// <summary>
		/// Shared by both spell reply handlers. Results from 100 to 118 inclusive go to
		/// ErrorMessage_Common; for example, byRet 118 goes there, while 119 or 99 falls through to
		/// the switch below.
		/// </summary>
		public void ErrorMessage_SpellList(byte byRet)
		{
			if (100 <= byRet && byRet < 119)
			{
				// The return keeps results handled by ErrorMessage_Common from also opening the
				// popup at the end of this method.
				ErrorMessage_Common(byRet);
				return;
			}
			else
			{
				// Default message identifier, kept for any result that matches none of the cases
				// below.
				string szMessage = "NetworkMsg30";

				// Each case compares against a RESULT_SPELL_LIST member cast to byte. C# rejects
				// duplicate case labels at compile time, so each listed member has its own
				// distinct value.
				switch (byRet)
				{
					case (byte)RESULT_SPELL_LIST.FAIL:						szMessage = "Popup12";			break;						/// 주문서 정보 획득 실패
					case (byte)RESULT_SPELL_LIST.NOT_SPELL:			        szMessage = "NetworkMsg122";	break;						/// 해당 유저에게 주문서가 존재하지 않습니다.
					case (byte)RESULT_SPELL_LIST.UID_COUNT_ERROR:			szMessage = "NetworkMsg56";  	break;						/// 주문서 강화 - 재료와 대상 주문서 UID가 서버의 정보와 일치하지 않습니다.
					case (byte)RESULT_SPELL_LIST.BATTLE_SPELL:				szMessage = "NetworkMsg296";	break;						/// 현재 배치된 주문서는 장착한 룬 슬롯을 제거하기 전까지 강화/판매/진화를 할 수 없습니다.
					case (byte)RESULT_SPELL_LIST.LOCK_SPELL:		        szMessage = "NetworkMsg305";  	break;						/// 주문서 강화 - 대상 주문서가 잠금 상태입니다.
					case (byte)RESULT_SPELL_LIST.MAX_LEVEL:					szMessage = "Toast53";  	    break;						/// "주문서의 레벨이 최대치입니다."
					case (byte)RESULT_SPELL_LIST.NOT_ENOUGH_MATERIAL:		szMessage = "Toast51";  	    break;
					case (byte)RESULT_SPELL_LIST.NOT_EVOLUTION:				szMessage = "NetworkMsg214";  	break;			 
					case (byte)RESULT_SPELL_LIST.CAN_NOT_USE_T_B_EVOLUTION:	szMessage = "NetworkMsg215";  	break;			 
					case (byte)RESULT_SPELL_LIST.SPELL_IN_DECK:				szMessage = "NetworkMsg216";  	break;			 
					case (byte)RESULT_SPELL_LIST.NOT_EXIST_SPELL:			szMessage = "NetworkMsg217";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_GRADE_D:		szMessage = "NetworkMsg218";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_SP_STAR_D:		szMessage = "NetworkMsg219";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_SP_MAX_S_D:	szMessage = "NetworkMsg220";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_SP_STAR_S:		szMessage = "NetworkMsg221";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_SP_MAX_S_S:	szMessage = "NetworkMsg222";  	break;			 
					case (byte)RESULT_SPELL_LIST.NOT_ENOUGH_SPELL_POINT:	szMessage = "Toast50";  	    break;			 
					case (byte)RESULT_SPELL_LIST.NOT_EXIST_EVO_ID:			szMessage = "NetworkMsg224";  	break;			 
					case (byte)RESULT_SPELL_LIST.NOT_ENOUGH_USE_SPELL:		szMessage = "Toast48";  	    break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_GRADE:			szMessage = "NetworkMsg226";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_STAR:			szMessage = "NetworkMsg227";  	break;			 
					case (byte)RESULT_SPELL_LIST.INCORRECT_R_RAND_LIST:		szMessage = "NetworkMsg228";  	break;	
                    case (byte)RESULT_SPELL_LIST.NOT_ENOUGH_SPELL_MATERIAL: szMessage = "Toast55"; break;                           /// 보유한 주문서 재료가 부족합니다.
                    case (byte)RESULT_SPELL_LIST.MAX_SPELL_LIMIT_OVER:      szMessage = "Toast25"; break;
                }
				
				// Exactly one popup opens for each result outside 100 to 118, showing either the
				// mapped identifier or the default.
				UI_PopupManager.instance.OpenNetErrorMsgBox(szMessage);
			}
			
		}

		#endregion





		#region 탐사대 초대 목록		/// Protocol IDL_5066

		/// <summary>
		/// Sends IDL_5066, the request for players who can be invited to an exploration party. Its
		/// reply is handled in Recv_Rpy_Explore_Invite_List.
		/// </summary>
		public void Send_Req_Explore_Invite_List(int iPage)
		{
			LogWrite.instance.SendLogMessage("Send_Req_Explore_Invite_List  전송");
			
			Req_Explore_Invite_List reqBody = new Req_Explore_Invite_List();
			reqBody.iPage = 0;
            
			_CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5066;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Invite_List(HostID.HostID_Server, rmiContext, header, reqBody);
            
            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5066;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }
		
		/// <summary>
		/// Reply handler for IDL_5066. After FuncRecvCommon, any result other than 1 goes to
		/// ErrorMessage_Explore_Invite_List.
		/// </summary>
		public void Recv_Rpy_Explore_Invite_List(Rpy_Explore_Invite_List rpy, _CommonHeader Hd, int iPacketID)
		{			
			LogWrite.instance.SendLogMessage("Rpy_Explore_Invite_List  처리시작");
			
			// 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);
            
            if (rpy.byRet == 1)
			{
			}
			else
			{
				ErrorMessage_Explore_Invite_List(rpy.byRet);
            }
		}
		
		/// <summary>
		/// Uses the same range split as ErrorMessage_SpellList: results 100 to 118 go to
		/// ErrorMessage_Common, and everything else opens a popup here.
		/// </summary>
		public void ErrorMessage_Explore_Invite_List(byte byRet)
		{
			if (100 <= byRet && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}
			else
			{
				// Only RESULT_EXPLORE_LIST.FAIL has its own identifier, so every other result
				// outside 100 to 118 shows this default.
				string szMessage = "NetworkMsg30";

				switch (byRet)
				{
					case (byte)RESULT_EXPLORE_LIST.FAIL:						szMessage = "NetworkMsg229";	break; 			/// 탐사대 초대 가능 목록 획득 실패
				}
				
				UI_PopupManager.instance.OpenNetErrorMsgBox(szMessage);
			}
			
		}

		#endregion

		#region 탐사대 초대		/// Protocol IDL_5065

		/// <summary>
		/// Sends IDL_5065 with a farm slot byte and the list of target user numbers. The list
		/// object is assigned to the body as given, and the method checks neither its count nor
		/// null before sending.
		/// </summary>
		public void Send_Req_Explore_Farm_Invite(byte byFarmSlot, List<long> lstTargetUserno)
		{
			LogWrite.instance.SendLogMessage("Send_Req_Explore_Farm_Invite  전송");
			
			Req_Explore_Farm_Invite reqBody = new Req_Explore_Farm_Invite();
			reqBody.byFarmSlot = byFarmSlot;
			reqBody.lstTargetUserno = lstTargetUserno;
            
			_CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5065;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Farm_Invite(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5065;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }
		
		/// <summary>
		/// Reply handler for IDL_5065. Failure results go to ErrorMessage_Explore_Farm_Invite.
		/// </summary>
		public void Recv_Rpy_Explore_Farm_Invite(Rpy_Explore_Farm_Invite rpy, _CommonHeader Hd, int iPacketID)
		{			
			LogWrite.instance.SendLogMessage("Recv_Rpy_Explore_Farm_Invite  처리시작");
			
			// 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);
            
            if (rpy.byRet == 1)
			{
			}
			else
			{
				ErrorMessage_Explore_Farm_Invite(rpy.byRet);
            }
		}
		
		/// <summary>
		/// Maps RESULT_EXPLORE_FARM values for the invite request. FARM_SLOT uses the same
		/// identifier as in ErrorMessage_Explore_Farm_Lookup.
		/// </summary>
		public void ErrorMessage_Explore_Farm_Invite(byte byRet)
		{
			if (100 <= byRet && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}
			else
			{
				// Default identifier for any invite result not listed in the switch and outside
				// 100 to 118.
				string szMessage = "NetworkMsg30";

				switch (byRet)
				{
					case (byte)RESULT_EXPLORE_FARM.FAIL:						szMessage = "NetworkMsg230";	break; 			/// 탐사시작 획득 실패
					case (byte)RESULT_EXPLORE_FARM.FARM_SLOT:					szMessage = "NetworkMsg231";	break;
					case (byte)RESULT_EXPLORE_FARM.MISS_TARGET_INFO:			szMessage = "NetworkMsg232";	break; 			/// 상대방 정보를 찾을 수 없습니다.
					case (byte)RESULT_EXPLORE_FARM.MAX_EXPLORE:					szMessage = "NetworkMsg233";	break; 			/// 초대 가능한 인원을 초과 했습니다.
					case (byte)RESULT_EXPLORE_FARM.INVITE_FAIL:					szMessage = "NetworkMsg234";	break; 			/// 이미 해당 유저는 초대 되었습니다.
				}
				
				UI_PopupManager.instance.OpenNetErrorMsgBox(szMessage);
			}
			
		}

		#endregion

		#region 탐사대 정보 조회		/// Protocol IDL_5067

		/// <summary>
		/// Sends IDL_5067 to look up one exploration party by its UID.
		/// </summary>
		public void Send_Req_Explore_Farm_Lookup(long lExplore_UID)
		{
			LogWrite.instance.SendLogMessage("Send_Req_Explore_Farm_Lookup  전송");
			
			Req_Explore_Farm_Lookup reqBody = new Req_Explore_Farm_Lookup();
			reqBody.lExplore_UID = lExplore_UID;
            
			_CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5067;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Explore_Farm_Lookup(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5067;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }
		
		/// <summary>
		/// Reply handler for IDL_5067. Results other than 1 go to ErrorMessage_Explore_Farm_Lookup.
		/// </summary>
		public void Recv_Rpy_Explore_Farm_Lookup(Rpy_Explore_Farm_Lookup rpy, _CommonHeader Hd, int iPacketID)
		{			
			LogWrite.instance.SendLogMessage("Recv_Rpy_Explore_Farm_Lookup  처리시작");
			
			// 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);
            
            if (rpy.byRet == 1)
			{
			}
			else
			{
				ErrorMessage_Explore_Farm_Lookup(rpy.byRet);
            }
		}
		
		/// <summary>
		/// Uses the same RESULT_EXPLORE_FARM enum as the invite errors but a different set of
		/// cases. For example, MAX_EXPLORE, which has its own identifier for invites, shows the
		/// default identifier here.
		/// </summary>
		public void ErrorMessage_Explore_Farm_Lookup(byte byRet)
		{
			if (100 <= byRet && byRet < 119)
			{
				ErrorMessage_Common(byRet);
				return;
			}
			else
			{
				string szMessage = "NetworkMsg30";

				switch (byRet)
				{
					case (byte)RESULT_EXPLORE_FARM.EXPLORE_FARM_LOOKUP_FAIL:		szMessage = "NetworkMsg235";	break; 			/// 탐사대 정보 리스트 획득 실패		
					case (byte)RESULT_EXPLORE_FARM.FARM_SLOT:						szMessage = "NetworkMsg231";	break;
					case (byte)RESULT_EXPLORE_FARM.EXPLORE_UID:						szMessage = "NetworkMsg366";	break; 			/// 탐사대 정보가 존재하지 않습니다.					
				}
				
				UI_PopupManager.instance.OpenNetErrorMsgBox(szMessage);
			}
			
		}

		#endregion
		
		#region 이계 Protocol 미사용

        public void Recv_Rpy_Ruin_My_Info(Rpy_Ruin_My_Info rpy, _CommonHeader Hd, int iPacketID)
		{
		}

		public void Recv_Rpy_Ruin_Attack_Start(Rpy_Ruin_Attack_Start rpy, _CommonHeader Hd, int iPacketID)
		{
		}

		public void Recv_Rpy_Ruin_Attack_Finish(Rpy_Ruin_Attack_Finish rpy, _CommonHeader Hd, int iPacketID)
		{
		}

		public void Recv_Rpy_Ruin_Reward(Rpy_Ruin_Reward rpy, _CommonHeader Hd, int iPacketID)
		{

		}

		#endregion

        #region 길드		/// Protocol IDL_5072 ~ IDL_5079 / 

        /// <summary>
        /// Sends IDL_5072 with the guild name exactly as given; the name is not checked for length
        /// or content before sending.
        /// </summary>
        public void Send_Req_Guild_Create(string szGuildName)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_Create  전송");

            Req_Guild_Create reqBody = new Req_Guild_Create();
            reqBody.strGuildName = szGuildName;

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5072;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Create(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5072;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// On result 1, Info_Manager is updated first and then Send_Req_Guild_My_Guild_Info is
        /// issued. A successful creation therefore leads to a second round trip that ends in
        /// Recv_Rpy_Guild_My_Guild_Info.
        /// </summary>
        public void Recv_Rpy_Guild_Create(Rpy_Guild_Create rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_Create  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Create(rpy);
                // Runs only after Info_Manager has processed the create reply. The follow-up
                // request builds its own header and takes a new sequence number.
                Send_Req_Guild_My_Guild_Info();
            }
            else
            {
                // Every guild reply handler in this file passes failure results to
                // ErrorMessage_Guild.
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5073 for one page of the guild list. The page number is passed through
        /// unchanged, and Recv_Rpy_Guild_Quit calls this with 0.
        /// </summary>
        public void Send_Req_Guild_List(int iPage)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_List  전송");

            Req_Guild_List reqBody = new Req_Guild_List();
            reqBody.iPage = iPage;

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5073;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_List(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5073;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Reply for IDL_5073. The list is handed to Info_Manager only on result 1.
        /// </summary>
        public void Recv_Rpy_Guild_List(Rpy_Guild_List rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_List  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_List(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5076 with a body that has no fields set. It is called directly and also after
        /// a successful guild creation.
        /// </summary>
        public void Send_Req_Guild_My_Guild_Info()
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_My_Guild_Info  전송");

            Req_Guild_My_Guild_Info reqBody = new Req_Guild_My_Guild_Info();

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5076;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_My_Guild_Info(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5076;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Reply for IDL_5076, reached both from direct requests and from the chain started in
        /// Recv_Rpy_Guild_Create.
        /// </summary>
        public void Recv_Rpy_Guild_My_Guild_Info(Rpy_Guild_My_Guild_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_My_Guild_Info  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_My_Guild_Info(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5074 with the search text placed in strGuildName.
        /// </summary>
        public void Send_Req_Guild_Search(string szGuildName)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_Search  전송");

            Req_Guild_Search reqBody = new Req_Guild_Search();
            reqBody.strGuildName = szGuildName;

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5074;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Search(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5074;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Reply for IDL_5074. Search results go to Info_Manager only on result 1.
        /// </summary>
        public void Recv_Rpy_Guild_Search(Rpy_Guild_Search rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_Search  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Search(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5078 to join the guild numbered lGuildNo. Protocol IDs in this region do not
        /// follow method order (join is 5078, quit is 5075), so copying a method means changing
        /// both IDL constants inside it.
        /// </summary>
        public void Send_Req_Guild_Join(long lGuildNo)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_Join  전송");

            Req_Guild_Join reqBody = new Req_Guild_Join();
            reqBody.lGuildNo = lGuildNo;

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5078;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Join(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5078;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// On success, this manager is passed to Info_Manager together with the reply, so
        /// Info_Manager receives a reference to the sender as well as the data.
        /// </summary>
        public void Recv_Rpy_Guild_Join(Rpy_Guild_Join rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_Join  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Join(rpy, this);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5075 to leave the guild numbered lGuildNo.
        /// </summary>
        public void Send_Req_Guild_Quit(long lGuildNo)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_Quit  전송");

            Req_Guild_Quit reqBody = new Req_Guild_Quit();
            reqBody.lGuildNo = lGuildNo;

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5075;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Quit(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5075;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// On result 1, Info_Manager applies the quit before page 0 of the guild list is requested,
        /// so the list reply arrives after local guild data has already been updated.
        /// </summary>
        public void Recv_Rpy_Guild_Quit(Rpy_Guild_Quit rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_Quit  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Quit(rpy);
		        // Always requests the first page, regardless of which page was shown before.
		        Send_Req_Guild_List(0);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5077, one request that carries every management action. byManageType selects
        /// the action, and all six body fields are set on every call, whatever the action.
        /// </summary>
        public void Send_Req_Guild_Manage(long lGuildNo, byte byManageType, long lMemberUserNo, int iManageVal, int iManageVal2, string szNotice)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_Manage  전송");

            Req_Guild_Manage reqBody = new Req_Guild_Manage();
            reqBody.lGuildNo = lGuildNo;
            reqBody.byManageType = byManageType;
            // The member's user number goes into the body field lUserNo.
            reqBody.lUserNo = lMemberUserNo;
            reqBody.iManageVal = iManageVal;
			reqBody.strGuildNotice = szNotice;
			reqBody.iManageVal2 = iManageVal2;

            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5077;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Manage(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5077;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Like the join reply, this passes this manager to Info_Manager along with the reply on
        /// result 1.
        /// </summary>
        public void Recv_Rpy_Guild_Manage(Rpy_Guild_Manage rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_Manage  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Manage(rpy, this);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends IDL_5079 with the guild number and a donate type byte.
        /// </summary>
        public void Send_Req_Guild_Donate(long lGuildNo, byte byDonateType)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Guild_Donate  전송");

            Req_Guild_Donate reqBody = new Req_Guild_Donate();
            reqBody.lGuildNo = lGuildNo;
            reqBody.byDonateType = byDonateType;
            
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)UnityEngine.Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            header.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            header.iRmiNo = (int)RMIID.IDL_5079;
            header.iSeqNo = NetGS.instance.GetSeqNo();

            // 패킷 보내기 전에 호출
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            NetGS.instance.m_c2sProxy.P_Req_Guild_Donate(HostID.HostID_Server, rmiContext, header, reqBody);

            Message ReqMsg = new Message();
            RmiID rmiID = (RmiID)(int)RMIID.IDL_5079;
            ReqMsg.Write(rmiID);
            MyMarshaler.Write(ReqMsg, header);
            MyMarshaler.Write(ReqMsg, reqBody);
            NetGS.instance.Process_Enqueue(ReqMsg, (int)rmiID);
        }

        /// <summary>
        /// Reply for IDL_5079. Result 1 goes to Info_Manager, and anything else goes to
        /// ErrorMessage_Guild.
        /// </summary>
        public void Recv_Rpy_Guild_Donate(Rpy_Guild_Donate rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Guild_Donate  처리시작");

            // 패킷 받고 처리 전에 호출
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Guild_Donate(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        #endregion

    }
}
