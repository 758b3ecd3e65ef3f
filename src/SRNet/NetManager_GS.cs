/*
 * Runs the client side of the game-server session: member check, account creation, login, card
 * list paging, game start, server notices, chat, and the error popups for each reply code. Each
 * request builds a _CommonHeader (platform, login version, channel, last login time, send
 * timestamp, RMI number, sequence number) and sends it through NetGS's proxy with a
 * secure-encrypted context. Each request except chat also hands a serialized copy to
 * NetGS.Process_Enqueue. Replies arrive through the Recv_ methods, which call FuncRecvCommon first
 * and then branch on byRet. The flags m_bLogin, m_bRpyNewMemberCheck and m_bRpyUserCreate let a
 * reconnect resume the chain member check → login → card list without repeating finished steps.
 */
using UnityEngine;
using System;
using Nettention.Proud;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        /// <summary>
        /// The same constant fills the header's iRmiNo and is written first into the queued
        /// Message, so the header and the queued copy of a request carry one number.
        /// </summary>
        private const RmiID RmiID_Ntf_Chat = (RmiID)5001;
        private const RmiID RmiID_P_Req_Login = (RmiID)5002;
        private const RmiID RmiID_P_Req_Card_List = (RmiID)5003;
        private const RmiID RmiID_P_Req_Game_Start = (RmiID)5004;
        private const RmiID RmiID_P_Req_Member_Check = (RmiID)5083;
        private const RmiID RmiID_P_Req_User_Create = (RmiID)5084;

        //채널별 GS번호
        public int m_iChannel = 0;
        /// <summary>
        /// Becomes true after the first successful login reply. Recv_Rpy_Login reads it to tell a
        /// reconnect from a first login, and GameLogout clears it.
        /// </summary>
        public bool m_bLogin = false;
        /// <summary>
        /// Holds the login type of the latest Send_Req_Member_Check. Send_Req_Login sends this
        /// value, so a member check has to come before the login request.
        /// </summary>
        public byte m_byLoginType_Last_Req_Member_Check;
        /// <summary>
        /// Set the first time the server replies that a new account must be created. Together with
        /// m_bRpyUserCreate and m_bLogin it decides how Recv_Rpy_Member_Check handles a repeated
        /// reply after a reconnect.
        /// </summary>
        public bool m_bRpyNewMemberCheck = false;
        /// <summary>
        /// Set when Recv_Rpy_User_Create succeeds. In this class only GameLogout clears it.
        /// </summary>
        public bool m_bRpyUserCreate = false;

        /// <summary>
        /// Gates the change to the prologue scene for a new account in Recv_Rpy_Member_Check.
        /// GameLogout sets it back to true.
        /// </summary>
        public bool m_bSceneChange = true;

        // For.NetworkChecker;
        public DateTime iPacketStartTime;
        /// <summary>
        /// Start and end stamps for a timed round trip. They are set by SetPacketStartTime and
        /// SetPacketEndTime and read by GetPacketTimeSpan. Both use local DateTime.Now.
        /// </summary>
        public DateTime iPacketEndTime;
        public bool isPacketSend;
        // For.DevTeamMode;
        public List<string> Unit_Item_Msg_List = new List<string>();
        // For.NetworkLog;
        public List<SPacketTime> lst_PacketTime = new List<SPacketTime>();

        /// <summary>
        /// Opens a log file named "check" only when the test settings enable log files. The packet
        /// time list starts empty.
        /// </summary>
        public NetManager_GS()
        {
            if (MonoSingleton<Info_Manager>.instance.Test.bUse_Logfile == true) CLogFile.Open("check");
            lst_PacketTime.Clear();
        }

        public void SetPacketStartTime()
        {
            iPacketStartTime = DateTime.Now;
        }

        public void SetPacketEndTime()
        {
            iPacketEndTime = DateTime.Now;
        }

        /// <summary>
        /// Subtracts start from end and casts to long, which drops the fractional milliseconds.
        /// Example: start 10:00:00.000 and end 10:00:01.250 give 1250. If end was last set before
        /// start, the result is negative. If neither was ever set, both are default(DateTime) and
        /// the result is 0.
        /// </summary>
        public long GetPacketTimeSpan()
        {
            TimeSpan span = iPacketEndTime - iPacketStartTime;
            return (long)span.TotalMilliseconds;
        }

        /// <summary>
        /// Disconnects the GS, CS, AS, CHS and LS connections in that order, passing the same
        /// bServerKick to each. A call here ends every server link, not only the game-server one.
        /// </summary>
        public void NetDisconnect(bool bServerKick = true)
        {
            MonoSingleton<NetGS>.instance.NetDisconnect(bServerKick);
            MonoSingleton<NetCS>.instance.NetDisconnect(bServerKick);
            MonoSingleton<NetAS>.instance.NetDisconnect(bServerKick);
            MonoSingleton<NetCHS>.instance.NetDisconnect(bServerKick);
            MonoSingleton<NetLS>.instance.NetDisconnect(bServerKick);
        }

        /// <summary>
        /// NetGS's message queue is cleared before the disconnect. The method then resets the login
        /// and signup flags and blanks the login label. It puts the AS connect step back to
        /// ESTEP_NONE so a new connection sequence starts from the beginning.
        /// </summary>
        public void GameLogout(bool bServerKick)
        {
            MonoSingleton<NetGS>.instance.NetMsg_Clear();
            NetDisconnect(bServerKick);
            m_bLogin = false;
            // If this stayed false, a later new-account member check would skip the change to the
            // prologue scene.
            m_bSceneChange = true; //true로 하여 Net접속가능하게 해야한다.
            m_bRpyNewMemberCheck = false;
            m_bRpyUserCreate = false;
            Singleton<NetManager_AS>.instance.Display_Msg_Login_Label("");
            MonoSingleton<NetAS>.instance.eServerConnect_Step = ESERVER_CONNECT_STEP.ESTEP_NONE;
        }

        // For.Chatting;
        public void Send_Ntf_Chat(string str)
        {
            // The sent line is the nickname, " : ", then the text. Example: nickname "Kai" and
            // text "hi" give "Kai : hi".
            string strMsg = MonoSingleton<Info_Manager>.instance.User.sUser.strNickName + " : " + str;

            bool bSend = false;
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            bSend = MonoSingleton<NetGS>.instance.m_c2sProxy.Ntf_Chat(HostID.HostID_Server, rmiContext, strMsg);

            // The message (RMI id, then the string) is queued only when the proxy call returns
            // false. A successful send queues nothing, unlike the login-flow requests below, which
            // always enqueue a copy.
            if (bSend == false)
            {
                Message msg = new Message();
                RmiID rmiID = RmiID_Ntf_Chat;
                msg.Write(rmiID);
                Marshaler.Write(msg, strMsg);
                MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmiID);
            }
        }
        /// <summary>
        /// Turns a server notice into a popup, or into a quit box when the server asks to close the
        /// session.
        /// </summary>
        public void Recv_Ntf_Notice(Ntf_Notice rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Ntf_Notice" + "처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // szMsg gathers the looked-up text and is only logged. What the popup gets is
            // strstringtableID, whose default "NetworkMsg30" stays for any type that does not set
            // it.
            string szMsg = string.Empty;
            string strstringtableID = "NetworkMsg30";
            switch (rpy.byNoticeType)
            {
                case 1:
                    strstringtableID = "NetworkMsg8";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 2:
                    strstringtableID = "NetworkMsg9";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 4: // 서버 점검 예고.;
                    strstringtableID = "NetworkMsg331";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 5: //시간단위 예고.;
                    strstringtableID = "NetworkMsg331";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 9:
                    strstringtableID = "NetworkMsg10";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 10:
                    strstringtableID = "NetworkMsg11";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 11:
                    strstringtableID = "NetworkMsg12";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 12:
                    strstringtableID = "NetworkMsg13";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 13:
                    strstringtableID = "NetworkMsg14";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 14:
                    strstringtableID = "NetworkMsg15";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 15://서버 점검(공지로 변경);
                    {
                        strstringtableID = "NetworkMsg367";
                        // Appends the type to the key; type 15 gives "NetworkMsg367+code:15". The
                        // looked-up text then replaces the key, so for types 15 and 19 the popup
                        // receives resolved text rather than a key.
                        strstringtableID += "+" + "code:" + rpy.byNoticeType.ToString() + "";
                        szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                        strstringtableID = szMsg;
                    }
                    break;
                case 19://서버 강제 업데이트(공지로 변경);
                    {
                        strstringtableID = "NetworkMsg367";
                        strstringtableID += "+" + "code:" + rpy.byNoticeType.ToString() + "";
                        szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                        strstringtableID = szMsg;
                    }
                    break;
                case 16:
                    strstringtableID = "NetworkMsg30";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    break;
                case 20:
                    strstringtableID = "Toast90";
                    szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);

                    // Type 20 also navigates back. It pops the popup call stack if that has
                    // entries, otherwise it moves the panel manager to the previous panel. It does
                    // neither when no PanelManager instance exists.
                    if (MonoSingleton<PanelManager>.instance != null)
                    {
                        if (MonoSingleton<UI_PopupManager>.instance.CheckCallStack())
                        {
                            MonoSingleton<UI_PopupManager>.instance.PopCallStack();
                        }
                        else
                        {
                            MonoSingleton<PanelManager>.instance.MovePrev();
                        }
                    }
                    break;
                
                case 21://공지팝업;
                    {
                        // Builds the same composite key as types 15 and 19. Here the key itself,
                        // not the resolved text, is what the popup gets.
                        strstringtableID = "NetworkMsg367";
                        strstringtableID += "+" + "code:" + rpy.byNoticeType.ToString() + "";
                        szMsg += MonoSingleton<Info_Manager>.instance.String.GetString(strstringtableID);
                    }
                    break;
                    //강제업데이트.;
                case 18:
                    // Type 18 returns at once: nothing is logged, no popup opens and nothing
                    // disconnects.
                    return;                    
                default:
                    // An unknown type logs a fixed literal and leaves the popup key at
                    // "NetworkMsg30".
                    szMsg += "알림";
                    break;
            }

            // After logging, byIsClose equal to 1 disconnects every server and opens the quit box.
            // Any other value only opens an error popup, and the connections stay up.
            MonoSingleton<LogWrite>.instance.SendLogMessage(szMsg);
            //종료요청이면, 종료;
            if (rpy.byIsClose == (byte)1)
            {
                NetDisconnect(true);
                MonoSingleton<LogWrite>.instance.SendLogMessage("GS,Notice 종료");
                MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorQuit(strstringtableID);
            }
            else
            {
                MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strstringtableID);
            }
        }
        /// <summary>
        /// The body is empty, so received chat text is dropped.
        /// </summary>
        public void Recv_Ntf_Chat(string str)
        {
        }
        //----------------------------------------;
        public void ErrorMessage_Common(byte byRet)
        {
            // Maps a common error code to a string key, logs it and shows it in a popup without
            // disconnecting. The switch has a default ("Popup12"), so this starting value is
            // always replaced.
            string szText = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT:
                    szText = "NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME1:
                    // Keys joined with '+' go unchanged to both the log and the popup.
                    szText = "Item_Name1+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME2:
                    szText = "Item_Name2+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME3:
                    szText = "Item_Name3+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME4:
                    szText = "Item_Name4+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME5:
                    szText = "Item_Name5+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME7:
                    szText = "Item_Name7+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME8:
                    szText = "Item_Name8+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME190:
                    szText = "Item_Name190+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT_ITEM_NAME:
                    szText = "Unit8+NetworkMsg388";//%s+님+선정이+완료되었습니다.;
                    break;

					case (byte)ERROR_COMMON.REF_ERROR_COMMON_Webview_Error:
                    szText = "Toast64";//인터넷 접속을 확인해주세요.;
                    
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_CheckSum_Shop:					
                    szText = "Toast52";//체크섬 에러 알 수 없는 문제입니다.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_CheckSum_Play:	                
                    szText = "NetworkMsg99";//체크섬 검증 실패!! 재부팅 해라!!;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_CheckSum_Master:	                
                    szText = "NetworkMsg100";//체크섬 검증 실패!! 유저 마스터 셋팅.;
                    break;
				                
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_Item_Shop_Null:	    //샵.;            
                    szText = "Toast62";//아이템 미등록.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_Global_IP:	                
                    szText = "NetworkMsg295";//국가확인실패.;
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_Update_World_Boss: //월드보스.;                    
                    szText = "NetworkMsg152";//서버 입장시간을 확인해 주세요. ;
                    break;
                
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_DB_FAIL://deadlock;					
                    szText = "Toast57";
                    break;
                case (byte)ERROR_COMMON.REF_ERROR_COMMON_Login_First:
                    szText = "NetworkMsg79";
                    break;
                default:                    
                    szText = "Popup12";
                    break;
            }

            MonoSingleton<LogWrite>.instance.SendLogMessage(szText);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(szText);
        }

        /// <summary>
        /// First request of the login flow. Its reply is handled in Recv_Rpy_Member_Check, which
        /// either logs in or starts account creation.
        /// </summary>
        public void Send_Req_Member_Check(byte byLoginType, byte byUserType, string strUserID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Member_Check" + "   전송" + ",byLoginType:" + byLoginType + ", byUserType: " + byUserType + ", CountryCode: " + MonoSingleton<Info_Manager>.instance.User.sUser.strMyCountryCode);
            // Clears NetGS's server-kick flag before a new member check starts.
            MonoSingleton<NetGS>.instance.m_bServerKick = false;

            Req_Member_Check tmpReq_Member_Check = new Req_Member_Check();
            tmpReq_Member_Check.byLoginType = byLoginType;
            tmpReq_Member_Check.byUserType = byUserType;
            // The strUserID argument is sent in the login-token field.
            tmpReq_Member_Check.strLoginToken = strUserID;
            // Saved so that Send_Req_Login later sends the same login type.
            m_byLoginType_Last_Req_Member_Check = byLoginType;
            _CommonHeader tmpCommonHeader = new _CommonHeader();
            // byPhone holds Unity's RuntimePlatform value cast to a byte.
            tmpCommonHeader.byPhone = (byte)(Application.platform);
            tmpCommonHeader.iLoginVersion = AppCommon.iLoginVersion;
            tmpCommonHeader.iChannelNo_CS = m_iChannel;

            tmpCommonHeader.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            // Send time as a Unix timestamp taken from the local clock.
            tmpCommonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tmpCommonHeader.iRmiNo = (int)RmiID_P_Req_Member_Check;
            tmpCommonHeader.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            // FuncSendCommon runs after the header is filled and before the proxy call, which is
            // the same order every request here uses.
            FuncSendCommon();

            //3.패킷전송;
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Member_Check(HostID.HostID_Server, rmiContext, tmpCommonHeader, tmpReq_Member_Check);

			// The queued copy is written as RMI id, header, body, the same order as the proxy
			// call's arguments.
			Message msg = new Message();
			RmiID rmiID = RmiID_P_Req_Member_Check;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, tmpCommonHeader);
			MyMarshaler.Write(msg, tmpReq_Member_Check);			
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmiID);

            // Records the server-select step as a new-user-session analytics event.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.ServerSelect);
        }

        public void Recv_Rpy_Member_Check(Rpy_Member_Check rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Member_Check" + "  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // Stores the server version, the iOS coupon popup flag and the tutorial-skip flag
            // before the result branch, so they are kept even on an error reply. Convert.ToBoolean
            // makes any nonzero bySkipTuto true; 2 gives true.
            MonoSingleton<Info_Manager>.instance.User.SvrVersion = rpy.iSvrVersion;
            //IOS 쿠폰 구매유도창여부.;
            MonoSingleton<Info_Manager>.instance.User.IOSCouponOpen = rpy.byIOSCouponOpen;
            //스킴여부 서버체크;
            MonoSingleton<Info_Manager>.instance.User.bTutoSkip = Convert.ToBoolean(rpy.bySkipTuto);

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.MemberCheck);

            // Starts a JSON download keyed by the reply's country code. It also runs before the
            // result check.
            MonoSingleton<CrossPromotion>.instance.JsonDownloadStart(rpy.strCountryCode);

            // This branch stores the member data and continues to the login request.
            if (rpy.byRet == (byte)MEMBER_CHECK_RET.REF_MUST_GOTO_USER_CREATE)
            {
                MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Member_Check -> (아이디있음)Send_Req_Login()");
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Member_CheckSucc(rpy);

                // All three flags in this state describe a session that created an account but has
                // not logged in. After a reconnect the handler calls Process_SendPacket and
                // returns without sending a login request.
                if (m_bRpyNewMemberCheck == true && m_bRpyUserCreate == true && m_bLogin == false)
                {
                    MonoSingleton<LogWrite>.instance.SendLogMessage("### 튜토리얼중 끊긴후 재접속성공 -> 신규유저(m_bRpyNewMemberCheck == true)이고, 유저생성성공후(m_bRpyUserCreate== true), 연결끊겨서 재접속성공함, Send_Req_Login()보내지 않는다.(m_bLogin==false이므로 아직 로긴전이다.)" + MonoSingleton<Info_Manager>.instance.User.sUser.strUserID + ", strUserID :" + rpy.strUserID);
                    MonoSingleton<NetGS>.instance.Process_SendPacket();
                    return;
                }
                // Normal path: the login request reuses the login type saved by
                // Send_Req_Member_Check.
                Send_Req_Login();
            }
            else if (rpy.byRet == (byte)MEMBER_CHECK_RET.REF_MUST_USER_CREATE)
            {
                MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Member_Check -> (새 계정생성)Send_Req_User_Create(), Info_Manager_strID:" + MonoSingleton<Info_Manager>.instance.User.sUser.strUserID + ", strUserID :" + rpy.strUserID);
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_FirstMember_CheckSucc(rpy);
                // A repeated new-account reply in the same session, as after a reconnect on the
                // signup screen, only calls Process_SendPacket. This way bFirstLogin and the scene
                // change run at most once.
                if (m_bRpyNewMemberCheck == true)
                {
                    MonoSingleton<LogWrite>.instance.SendLogMessage("### 유저생성창에서 끊김후 재접속성공 -> 신규유저(m_bRpyNewMemberCheck == true)답받은후, 연결끊겨서 재접속성공함" + MonoSingleton<Info_Manager>.instance.User.sUser.strUserID + ", strUserID :" + rpy.strUserID);
                    MonoSingleton<NetGS>.instance.Process_SendPacket();
                    return;
                }
                // Marks a first login for NetGS. The new-member flag is set next, so later replies
                // take the branch above.
                MonoSingleton<NetGS>.instance.bFirstLogin = true;
                MonoSingleton<LogWrite>.instance.SendLogMessage("gs,최초로그인 bFirstLogin true!");
                m_bRpyNewMemberCheck = true;

                // The prologue scene opens only while m_bSceneChange is true.
                if (m_bSceneChange == true)
                {
                    GameManager.StartProfile();
                    MonoSingleton<SR_SceneManager>.instance.ChangeSceneToPrologue();
                }
            }
            else
            {
                // Any other result goes to ErrorMessage_Login, which may disconnect every server.
                ErrorMessage_Login(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends the new account's ID, nickname, password and chosen card. The reply is handled by
        /// Recv_Rpy_User_Create.
        /// </summary>
        public void Send_Req_User_Create(string szUserID, string szNickName, string szPassword, int iSummonerPID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_User_Create" + "   전송");
            Req_User_Create tmpReq_User_Create = new Req_User_Create();
            tmpReq_User_Create.strUserID = szUserID;
            tmpReq_User_Create.strNickName = szNickName;
            tmpReq_User_Create.strUserPassword = szPassword;
            // The summoner PID is sent in the iCardPID field.
            tmpReq_User_Create.iCardPID = iSummonerPID;
            _CommonHeader tmpCommonHeader = new _CommonHeader();
            tmpCommonHeader.byPhone = (byte)(Application.platform);
            tmpCommonHeader.iLoginVersion = AppCommon.iLoginVersion;
            tmpCommonHeader.iChannelNo_CS = m_iChannel;
            tmpCommonHeader.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            tmpCommonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tmpCommonHeader.iRmiNo = (int)RmiID_P_Req_User_Create;
            tmpCommonHeader.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            FuncSendCommon();

            //3.패킷전송;
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_User_Create(HostID.HostID_Server, rmiContext, tmpCommonHeader, tmpReq_User_Create);
			
			// Same queued copy as the other requests: RMI id, header, then body.
			Message msg = new Message();
			RmiID rmiID = RmiID_P_Req_User_Create;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, tmpCommonHeader);
			MyMarshaler.Write(msg, tmpReq_User_Create);			
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmiID);
        }

        public void ErrorMessage_User_Create(byte byRet)
        {
            // Codes in the half-open range SUBJECT up to END go to the common handler and return.
            // A code equal to END falls through to the switch below.
            if (byRet >= (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT && byRet < (byte)ERROR_COMMON.REF_ERROR_COMMON_END)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string szText = "NetworkMsg30";
            switch (byRet)
            {
                // The OK code shows the same key as the default.
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_OK:
                    szText = "Popup12";
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_NotUser:
                    szText = "NetworkMsg16";//계정정보가 확인되지 않았습니다.;
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Mission_Check_Fail:
                    szText = "NetworkMsg334";
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Overlap:
                    szText = "SummonerSelect5";//이미 사용중인 닉네임 입니다.;
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Inadequacy:
                    szText = "NetworkMsg24";//이름에 사용할 수 없는 단어가 있습니다.;
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_Name_Syntax:
                    szText = "NetworkMsg28";//변경 불가능한 이름 형식입니다.;
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_NotAppear:
                    szText = "NetworkMsg169";//이미 회원이거나, 데이터 삭제 오류;
                    break;
                case (byte)ERROR_USER_CREATE.REF_ERROR_USER_CREATE_No_Account:
                    szText = "NetworkMsg326";
                    break;
                default:
                    szText = "Popup12";
                    break;
            }

            // Account-creation errors only log and open a popup; no connection is closed.
            MonoSingleton<LogWrite>.instance.SendLogMessage(szText);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(szText);
        }

        /// <summary>
        /// Handles the account-creation reply. On success it sets m_bRpyUserCreate, which changes
        /// how a later member-check reply behaves.
        /// </summary>
        public void Recv_Rpy_User_Create(Rpy_User_Create rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_User_Create" + "  처리시작");
            FuncRecvCommon(Hd, iPacketID);
			
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.NickCreate);
			
            // Success is checked against MEMBER_CHECK_RET.REF_NATIONAL_OK.
            if (rpy.byRet == (byte)MEMBER_CHECK_RET.REF_NATIONAL_OK)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_User_Create(rpy);
                MonoSingleton<LogWrite>.instance.SendLogMessage("gs,user_create 성공!");
                // With this flag set, a member-check reply after a reconnect calls
                // Process_SendPacket instead of sending a login request.
                m_bRpyUserCreate = true;
            }
            else
            {
                // On failure the summoner-select create flag is set to false before the error
                // popup opens.
                MonoSingleton<UI_SummonerSelect>.instance.SetCreateFlag(false);
                ErrorMessage_User_Create(rpy.byRet);
            }
        }

        //-------------------------------------------------;
        public void ErrorMessage_Login(byte byRet)
        {
            // Common-range codes return after the common popup. They skip the disconnect and quit
            // box at the end of this method.
            if (byRet >= (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT && byRet < (byte)ERROR_COMMON.REF_ERROR_COMMON_END)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // The default maps to "NetworkMsg29", the same key as NoID.
            string szText = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_NoID:
                    szText = "NetworkMsg29";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_NotUser:
                    szText = "NetworkMsg16";//계정정보가 확인되지 않았습니다.;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Edit_Exp:
                    szText = "NetworkMsg17";//경력 제한으로 팀 편집이 불가합니다.;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Edit_No:
                    szText = "NetworkMsg18";//팀 편집 제한.;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_Assemble:
                    szText = "NetworkMsg19";//조합재료가 충분하지 않습니다.;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_UnitSlot:
                    szText = "NetworkMsg20";//보유 가능한 대원 수가 초과하였습니다.;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Not_Blueprint:
                    szText = "NetworkMsg169";//이미 회원이거나, 데이터 삭제 오류;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Remove_Need_Item:
                    szText = "NetworkMsg23";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_Point:
                    szText = "NetworkMsg24";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Lack_FriendCnt:
                    szText = "NetworkMsg8";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Friend_List_Full:
                    szText = "NetworkMsg9";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_Account:
                    szText = "NetworkMsg24";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_UserNickName:
                    szText = "NetworkMsg28";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_UserMSG:
                    szText = "NetworkMsg326";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_No_UnitInfoChange:
                    szText = "NetworkMsg327";//계약서가 부존재합니다.;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Login_BEFORE://중복 로그인.;
                    szText = "NetworkMsg328";
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Tutorial_IS_FAIL:
                    szText = "NetworkMsg329";//튜토리얼 중 전투결과는 집계되지 않습니다;
                    break;
                case (byte)ERROR_LOGIN.REF_ERROR_LOGIN_Mission_Check_Fail:
                    szText = "NetworkMsg334";
                    break;
                default:
                    szText = "NetworkMsg29";
                    break;
            }

            MonoSingleton<LogWrite>.instance.SendLogMessage(szText);
            // All five server connections close before the quit box opens.
            NetDisconnect(true);
            MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorQuit(szText);
        }

        /// <summary>
        /// Computes (x + 3) / 3 with integer division, which truncates toward zero. Examples: 9
        /// gives 4, 10 gives 4, 0 gives 1, -5 gives -2 / 3 = 0.
        /// </summary>
        public int Calc_CheckSum(int iCheckSum)
        {
            int IcheckSum = iCheckSum;
            IcheckSum += 3;
            IcheckSum /= 3;
            return IcheckSum;
        }

        /// <summary>
        /// Fills the request's checksum list from Info_Manager. When the list is too long, it sends
        /// a dump to the CS server and empties the list.
        /// </summary>
        public void GetCheckSum(ref _CheckSum Checksum)
        {
            Checksum.lstCheckSum = new List<SCheckSum>();

            // Checksum.lstCheckSum now refers to the list object returned by Info_Manager.
            Checksum.lstCheckSum = MonoSingleton<Info_Manager>.instance.Get_CheckSum_List();

            int iLstSize = Checksum.lstCheckSum.Count;

            // More than 60 entries triggers the dump and the clear. 60 or fewer are sent as they
            // are.
            if (iLstSize > 60)
            {
                string tmp = string.Empty;
                for (int i = 0; i < iLstSize; ++i)
                {
                    // i runs from 0 to 200 inclusive, so the dump holds at most 201 pairs. 75
                    // entries give 75 pairs; 300 entries give 201.
                    if (i > 200) break;

                    // Each entry appends "(masterType/checksum),".
                    tmp += "(" + Checksum.lstCheckSum[i].byMasterType.ToString() + "/" + Checksum.lstCheckSum[i].iCheckSum.ToString() + "),";
                }

                // The dump goes out through the CS manager with the user number, ID, nickname, a
                // tag, and the text "count --> pairs".
                Singleton<NetManager_CS>.instance.Send_Ntf_CS_Client_Dump(MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo, MonoSingleton<Info_Manager>.instance.User.sUser.strUserID, MonoSingleton<Info_Manager>.instance.User.sUser.strNickName, "ChecSumError", iLstSize.ToString() + " --> " + tmp);

                // The list is emptied, so a request built from an over-long list carries no
                // checksum entries.
                Checksum.lstCheckSum.Clear();
            }
        }

        /// <summary>
        /// Builds no packet. It runs FuncSendCommon and then asks NetGS to open the game-server
        /// connection.
        /// </summary>
        public void Send_Req_Login_Connect()
        {
            FuncSendCommon();
            MonoSingleton<NetGS>.instance.ConnectGS();
        }

        /// <summary>
        /// Sends the login with the stored user ID, an empty password, the saved login type and the
        /// current checksum list.
        /// </summary>
        public void Send_Req_Login()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Login" + "전송");
            Req_Login tmpReq_Login = new Req_Login();
            tmpReq_Login.strID = MonoSingleton<Info_Manager>.instance.User.sUser.strUserID;
            tmpReq_Login.strPW = string.Empty;
            tmpReq_Login.byLoginType = m_byLoginType_Last_Req_Member_Check;
            // The language code is the fixed value 3.
            tmpReq_Login.byLanguage = 3; //언어설정;
            _CommonHeader tmpCommonHeader = new _CommonHeader();
            tmpCommonHeader.byPhone = (byte)(Application.platform);
            tmpCommonHeader.iLoginVersion = AppCommon.iLoginVersion;
            tmpCommonHeader.iChannelNo_CS = m_iChannel;
            tmpCommonHeader.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tmpCommonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now);
            tmpCommonHeader.iRmiNo = (int)RmiID_P_Req_Login;
            tmpCommonHeader.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            FuncSendCommon();
            // The checksum is collected after the header is built. It may be empty if GetCheckSum
            // found more than 60 entries.
            _CheckSum Checksum = new _CheckSum();
            GetCheckSum(ref Checksum);
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Login(HostID.HostID_Server, rmiContext, tmpCommonHeader, tmpReq_Login, Checksum);

			Message msg = new Message();
			RmiID rmiID = RmiID_P_Req_Login;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, tmpCommonHeader);
			MyMarshaler.Write(msg, tmpReq_Login);
			MyMarshaler.Write(msg, Checksum);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmiID);
            // Sets the login label key to "Patch17" once the request is queued.
            Singleton<NetManager_AS>.instance.Display_Msg_Login_Label("Patch17");

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.LoginReq);
        }

        //////////////////////////////////////////////////////////////////////////;
        public void Recv_Rpy_Login(Rpy_Login rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Login" + "처리시작" + ", ## m_bLogin:" + m_bLogin.ToString());
            FuncRecvCommon(Hd, iPacketID);

            // The login analytics event fires before the result check, so refused logins record it
            // too.
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.LoginOK);

            if (rpy.byRet == (byte)ERROR_LOGIN.REF_ERROR_LOGIN_OK)//로그인 허용.;            
            {
                Singleton<NetManager_AS>.instance.Display_Msg_Login_Label("NetworkMsg4+NetworkMsg5");
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Login(rpy);
                // An already-logged-in session is a reconnect. It calls Process_SendPacket and
                // asks for the friend list instead of the card list, so the card-list sequence
                // that follows a first login does not start again.
                if (m_bLogin == true)
                {
                    MonoSingleton<LogWrite>.instance.SendLogMessage("재접속인경우에는 카드리스트요청안한다.(씬전환방지)");
                    MonoSingleton<NetGS>.instance.Process_SendPacket();
                    Send_Req_Friend_My_List((byte)TALK_ACT_TYPE.REF_TALK_ACT_LOGIN);
                }
                else
                {
                    // A first login asks for the card list, whose last page then requests the
                    // inventory.
                    Send_Req_Card_List();
                }
                // Set after the branch, so the first login still reads false above.
                m_bLogin = true;
                Singleton<NetManager_AS>.instance.Display_Msg_Login_Label("NetworkMsg4");
            }
            else//로그인 거절;            
            {
                // Clears Scene_Login's logging-in flag before the error handling runs.
                Scene_Login.bLogining = false;
                ErrorMessage_Login(rpy.byRet);
            }
        }

        public void Send_Req_Card_List()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Card_List" + "전송");
            // The label shows the looked-up text followed by ".".
            string szMsg = MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg330");
            Singleton<NetManager_AS>.instance.Display_Msg_Login_Label(szMsg + ".");
            Req_Card_List tmpReq_Card_List;
            tmpReq_Card_List = new Req_Card_List();
            _CommonHeader tmpCommonHeader = new _CommonHeader();
            tmpCommonHeader.byPhone = (byte)(Application.platform);
            tmpCommonHeader.iLoginVersion = AppCommon.iLoginVersion;
            tmpCommonHeader.iChannelNo_CS = m_iChannel;
            tmpCommonHeader.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tmpCommonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now);
            tmpCommonHeader.iRmiNo = (int)RmiID_P_Req_Card_List;
            tmpCommonHeader.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            FuncSendCommon();
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Card_List(HostID.HostID_Server, rmiContext, tmpCommonHeader, tmpReq_Card_List);

			Message msg = new Message();
			RmiID rmiID = RmiID_P_Req_Card_List;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, tmpCommonHeader);
			MyMarshaler.Write(msg, tmpReq_Card_List);
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmiID);
        }

        public void Recv_Rpy_Card_List(Rpy_Card_List rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Card_List" + "처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (byte)CARD_LIST.REF_CARD_LIST_SUCC)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Card_List(rpy);

                // Pages are zero-based, so the inventory is requested only after the last page.
                // With iPageMaxCnt 3, pages 0, 1 and 2 arrive and page 2 triggers it. With
                // iPageMaxCnt 0 no page matches. A failed reply does nothing.
                if (rpy.iPageCurCnt == rpy.iPageMaxCnt - 1) //페이지처리후에, 마지막에만 Inventory요청 보낸다. 중간스트링 바뀌기전까지만.;
                {
                    Send_Req_Inventory();
                }
            }
        }

        //------------
        public void ErrorMessage_Game(byte byRet)
        {
            // Auto-repeat mode is switched off for every game error, before any branch.
            Info_InGame.isAutoRepeatMode = false;

            if (byRet >= (byte)ERROR_COMMON.REF_ERROR_COMMON_SUBJECT && byRet < (byte)ERROR_COMMON.REF_ERROR_COMMON_END)
            {
                ErrorMessage_Common(byRet);
                return;
            }
            // The common range is tested first, so a common code never reaches the deck-set
            // handler even if it is also at least START_MASTER.
            if (byRet >= (byte)ERROR_GAME.START_MASTER)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }
            // The switch has no default, so an unlisted code shows "NetworkMsg30". Unlike the
            // other handlers, nothing is logged.
            string szMsg = "NetworkMsg30";
            switch (byRet)
            {
                case (byte)ERROR_GAME.REF_ERROR_GAME_No_Refine:
                    szMsg = "NetworkMsg30";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Reset_No_Time:
                    szMsg = "NetworkMsg31";//초기화 시간이 남아 있습니다.;
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Already_Tutorial:
                    szMsg = "NetworkMsg32";// 이미 진행한 튜토리얼입니다.;
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Unlock_Summon:
                    szMsg = "Toast58";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_No:
                    szMsg = "NetworkMsg34";//스킬 오류 발생.;
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Exist:
                    szMsg = "NetworkMsg35";//스킬 이미 보유.;
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Kind:
                    szMsg = "Toast26";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Filter:
                    szMsg = "NetworkMsg37";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_NoCost:
                    szMsg = "NetworkMsg38";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Expanded_Slot:
                    szMsg = "NetworkMsg41";//스킬 슬롯 확장불가!;
                    break;
                //편성에러.;
                case (byte)ERROR_GAME.REF_ERROR_GAME_EMPTY:
                    szMsg = "NetworkMsg46";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_MAX:
                    szMsg = "NetworkMsg47";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_DUP:
                    szMsg = "NetworkMsg48";
                    break;

                case (byte)ERROR_GAME.REF_ERROR_GAME_Attend_Cancel_Fail_Select:
                    szMsg = "NetworkMsg97";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_Attend_Cancel_Fail_Arrange:
                    szMsg = "NetworkMsg97";
                    break;
                case (byte)ERROR_GAME.REF_ERROR_GAME_CLOSED_DEVDAY:
                    szMsg = "NetworkMsg367";
                    break;
            }
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(szMsg);
        }

        public void Send_Req_Game_Start(byte byGame_Mode, int iStage_PID, byte byDeckType, List<DeckSlot> lstDeckSlot, long lFriendUserNo, long lSoldierUID) //스테이지 시작요청.;
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Game_Start" + "전송");
            Req_Game_Start tmpReq_Game_Start;
            tmpReq_Game_Start = new Req_Game_Start();

            tmpReq_Game_Start.iStage_PID = iStage_PID;
            tmpReq_Game_Start.byGame_Mode = byGame_Mode;
            tmpReq_Game_Start.byDeckType = byDeckType;

            tmpReq_Game_Start.lstDeckSlot = new List<DeckSlot>();
            // The request holds the caller's list object, replacing the list created on the line
            // above.
            tmpReq_Game_Start.lstDeckSlot = lstDeckSlot;
            tmpReq_Game_Start.lFriendUserNo = lFriendUserNo;
            tmpReq_Game_Start.lSoldierUID = lSoldierUID;


            _CommonHeader tmpCommonHeader = new _CommonHeader();
            tmpCommonHeader.byPhone = (byte)(Application.platform);
            tmpCommonHeader.iLoginVersion = AppCommon.iLoginVersion;
            tmpCommonHeader.iChannelNo_CS = m_iChannel;
            tmpCommonHeader.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            tmpCommonHeader.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tmpCommonHeader.iRmiNo = (int)RmiID_P_Req_Game_Start;
            tmpCommonHeader.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
            FuncSendCommon();
            // The checksum list is attached the same way as in Send_Req_Login.
            _CheckSum Checksum = new _CheckSum();
            GetCheckSum(ref Checksum);
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Game_Start(HostID.HostID_Server, rmiContext, tmpCommonHeader, tmpReq_Game_Start, Checksum);

			Message msg = new Message();
			RmiID rmiID = RmiID_P_Req_Game_Start;
			msg.Write(rmiID);
			MyMarshaler.Write(msg, tmpCommonHeader);
			MyMarshaler.Write(msg, tmpReq_Game_Start);			
			MyMarshaler.Write(msg, Checksum);			
			MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rmiID);
        }

        public void Recv_Rpy_Game_Start(Rpy_Game_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Game_Start" + "처리시작");
            FuncRecvCommon(Hd, iPacketID);

            Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
            // Stamina and refill time are applied before the result check, so a refused start
            // updates them too.
            SetStaminaAndRefillTime(infoMgr, rpy.iStamina, rpy.IStamina_NextTime, "Rpy_Game_Start");

            if (rpy.byRet == (byte)ERROR_GAME.REF_ERROR_GAME_OK)
            {
                // Camera touch is disabled before Info_Manager takes over the successful start.
                Util.SetCameraTouch(false);
                MonoSingleton<LogWrite>.instance.SendLogMessage("SR_Loading");

                infoMgr.Recv_Rpy_Game_Start(rpy);
            }
            else
            {
                ErrorMessage_Game(rpy.byRet);
            }
        }

        /// <summary>
        /// Stores stamina and its next refill time on the user, then logs a line to check the
        /// timing.
        /// </summary>
        private void SetStaminaAndRefillTime(Info_Manager infoMgr, int iStamina, long IStamina_NextTime, string funcNameForLog)
        {
            infoMgr.User.SetStaminaAndRefillTime(iStamina, IStamina_NextTime);
            TimeManager timeMgr = MonoSingleton<TimeManager>.instance;
            // Logs the caller name, the server time, the next refill time, the remaining time as
            // mm:ss, and the seconds from server time to the stored refill time. The seconds are
            // negative once that time has passed.
            string szMsg = string.Format("{0},{1},클라이언트 서버 시간:{2}, 다음충전시간:{3}, 남은시간:{4},  :{5}초", funcNameForLog, "스테미너"
                , timeMgr.dtServerTime.ToLongTimeString(), TimeManager.UNIXtoDateTime(IStamina_NextTime).ToLongTimeString()
                , timeMgr.GetTimeString(TimeWork.ETIME_KEY.STAMINA, TimeWork.ETIME_FORMAT.MM_SS), (TimeManager.UNIXtoDateTime(MonoSingleton<Info_Manager>.instance.User.GetStaminaRefillTimeValue()) - timeMgr.dtServerTime).TotalSeconds);
            MonoSingleton<LogWrite>.instance.SendLogMessage(szMsg);
        }

        public int CalcGameDropListCheckSum(List<SReward_Item> lstReward)
        {
            // Starts at 1. For each reward it multiplies by the item PID, then integer-divides by
            // quantity + 1. It finally adds 1002 and divides by 3. An empty list gives (1 + 1002)
            // / 3 = 334.
            int iCheckSum = 1;
            for (int i = 0; i < lstReward.Count; i++)
            {
                iCheckSum *= lstReward[i].iItem_PID;
                // Truncation makes the order matter. For (PID 100, qty 1) then (PID 7, qty 4): 100
                // / 2 = 50, 350 / 5 = 70, 1072 / 3 = 357. Reversed: 7 / 5 = 1, 100 / 2 = 50, 1052
                // / 3 = 350. A quantity of -1 makes the divisor zero and throws
                // DivideByZeroException.
                iCheckSum /= (lstReward[i].iItem_Qty + 1);
            }
            iCheckSum += 1002;
            iCheckSum /= 3;
            return iCheckSum;
        }
    }
}
