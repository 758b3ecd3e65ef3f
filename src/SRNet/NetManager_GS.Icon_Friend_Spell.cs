/*
 * Sends client requests for icon and frame changes, friend actions and spell operations to the
 * game server, and handles the matching replies. Each Send_Req_ method fills a request body and a
 * _CommonHeader with platform, login version, channel, last login time, send time and a new
 * sequence number. It then calls FuncSendCommon, sends through the encrypted proxy, and queues a
 * Message of packet ID, header and body with NetGS.Process_Enqueue. Each Recv_Rpy_ handler passes
 * the header to FuncRecvCommon, forwards byRet 1 to Info_Manager, and otherwise opens an error
 * popup, mostly through an ErrorMessage_ mapper. Some successes chain another request, such as the
 * stage request after an event reset.
 */
namespace SRNet
{
    using Nettention.Proud;
    using System;
    using UnityEngine;

    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        #region Common

        /// <summary>
        /// Maps an icon-family failure code to a popup. Codes 100 through 118 go to
        /// ErrorMessage_Common, code 0 is logged and shows Popup12, and any other code, such as 119
        /// or 5, shows the generic NetworkMsg30. Recv_Rpy_Icon_Change uses it only when the reply's
        /// byIconType is neither 0 nor 1.
        /// </summary>
        public void ErrorMessage_Icon(byte byRet)
        {
            // The upper bound is exclusive, so 118 is the last code handled by the common table
            // and 119 falls through to the switch below.
            if (byRet >= 100 && byRet < 119)
            {
                this.ErrorMessage_Common(byRet);
            }
            else
            {
                // Fallback key for every code the switch does not list.
                string key = "NetworkMsg30";
                switch (byRet)
                {
                    // Code 0 is both written to Unity's error log and shown to the user.
                    case 0:
                        Debug.LogError("Popup12");
                        key = "Popup12";
                        break;
                }
                // In this branch exactly one popup opens per call, using the fallback key when no
                // case matched.
                UI_PopupManager.instance.OpenNetErrorMsgBox(key);
            }
        }
        #endregion
        #region Icon_Change
        /// <summary>
        /// Asks the server to change the player's icon or frame. The reply's byIconType later
        /// selects the failure mapper: 0 goes to ErrorMessage_Icon_Change, 1 to
        /// ErrorMessage_Frame_Change, anything else to ErrorMessage_Icon. Like every sender here,
        /// it reads m_iChannel and the user record held by Info_Manager while building the header.
        /// </summary>
        public void Send_Req_Icon_Change(byte byIconType, byte byIconSubType, int iPID)            // 아이콘, 프레임 변경 요청
        {
            LogWrite.instance.SendLogMessage("Send_Req_Icon_Change   전송");

            // Request body carrying the type, sub type and PID chosen by the caller.
            Req_Icon_Change req = new Req_Icon_Change();
            req.byIconType = byIconType;
            req.byIconSubType = byIconSubType;
            req.iPID = iPID;

            // Header built the same way by every request in this class: the platform enum is
            // narrowed to a byte, and the login version, channel and last login time describe the
            // session.
            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            // Send time is the current local clock converted to a Unix timestamp by TimeManager.
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            // iRmiNo names the same call as the proxy method used below and the RmiID written into
            // the queued Message; changing one alone would leave the header naming a different
            // call.
            _Hd.iRmiNo = (int)RmiID.P_Req_Icon_Change;
            // One sequence number is taken per request, and this same header object goes both to
            // the proxy and into the queued copy, so both carry the same number.
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            // FuncSendCommon runs after the header is complete and before anything is sent.
            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            // Sends header and body to the server host through the generated client-to-server
            // proxy.
            NetGS.instance.m_c2sProxy.P_Req_Icon_Change(HostID.HostID_Server, rmiContext, _Hd, req);

            // A second copy of the packet is built in a fixed order: packet ID first, then header,
            // then body, so anything reading it back must follow the same order.
            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Icon_Change;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            // The packet ID is passed again, separately, as an int.
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Handles the icon or frame change reply. Only byRet 1 updates Info_Manager. For a
        /// failure, the reply's byIconType picks the mapper; for example, byIconType 1 with byRet 2
        /// shows NetworkMsg185.
        /// </summary>
        public void Recv_Rpy_Icon_Change(Rpy_Icon_Change rpy, _CommonHeader Hd, int iPacketID)  // 아이콘, 프레임 변경 응답
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Icon_Change  처리시작");
            // Common receive handling sees the header before the result is examined, so it runs
            // for both success and failure.
            this.FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Icon_Change(rpy);
            }
            else if (rpy.byIconType == 0)
                this.ErrorMessage_Icon_Change(rpy.byRet);
            else if (rpy.byIconType == 1)
                this.ErrorMessage_Frame_Change(rpy.byRet);
            else
                this.ErrorMessage_Icon(rpy.byRet);
        }
        /// <summary>
        /// Failure mapper for icon changes, with checks in order. Codes 100 to 118 go to the common
        /// table and 240 and above to ErrorMessage_Deck_Set. The rest pick a key from the switch: 0
        /// gives NetworkMsg182, 2 gives NetworkMsg183, and 50 or 119 give NetworkMsg30.
        /// </summary>
        public void ErrorMessage_Icon_Change(byte byRet)                                          // 아이콘 에러메시지 처리 
        {
            if (byRet >= 100 && byRet < 119)
                this.ErrorMessage_Common(byRet);
            else if (byRet >= 240) //PVP 영웅 에러코드
                this.ErrorMessage_Deck_Set(byRet);
            else
            {
                // Codes 1, 3 to 99 and 119 to 239 are not in the switch, so they all end with this
                // key.
                string key = "NetworkMsg30";
                switch (byRet)
                {
                    case 0:
                        key = "NetworkMsg182";
                        break;
                    case 2:
                        key = "NetworkMsg183";
                        break;
                }
                UI_PopupManager.instance.OpenNetErrorMsgBox(key);
            }
        }
        /// <summary>
        /// Same routing as the icon mapper but with frame keys: 0 shows NetworkMsg184 and 2 shows
        /// NetworkMsg185. Code 245 goes to ErrorMessage_Deck_Set and code 105 to
        /// ErrorMessage_Common.
        /// </summary>
        public void ErrorMessage_Frame_Change(byte byRet)                                          // 프레임 에러메시지 처리 
        {
            if (byRet >= 100 && byRet < 119)
                this.ErrorMessage_Common(byRet);
            else if (byRet >= 240) //PVP 영웅 에러코드
                this.ErrorMessage_Deck_Set(byRet);
            else
            {
                // Fallback for unlisted codes outside both delegated ranges.
                string key = "NetworkMsg30";
                switch (byRet)
                {
                    case 0:
                        key = "NetworkMsg184";
                        break;
                    case 2:
                        key = "NetworkMsg185";
                        break;
                }
                UI_PopupManager.instance.OpenNetErrorMsgBox(key);
            }
        }
        #endregion

        #region Reset_Event
        /// <summary>
        /// Handles an event reset reply. On success Info_Manager applies it, and while m_bLogin is
        /// true the client at once asks for stage 1 through Send_Req_Stage. Any result other than 1
        /// shows the fixed key NetworkMsg186; the code is not inspected, so even 100 to 118 skip
        /// ErrorMessage_Common.
        /// </summary>
        public void Recv_Rpy_ResetEvent(Rpy_ResetEvent rpy, _CommonHeader Hd, int iPacketID)       // 이벤트 리셋
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_ResetEvent  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_ResetEvent(rpy);

                // When m_bLogin is false, the reset only updates state and no stage request
                // follows.
                if (instance.m_bLogin == true)
                {
                    Send_Req_Stage(1);
                }
            }
            else
            {
                string key = "NetworkMsg186"; // 이벤트 리셋에 실패했습니다.
                UI_PopupManager.instance.OpenNetErrorMsgBox(key);
            }
        }
        #endregion
        #region Friend
        /// <summary>
        /// Requests the player's friend list. byRefresh is sent as given, and the reply's own
        /// byRefresh value is what the receive handler passes on to Info_Manager.
        /// </summary>
        public void Send_Req_Friend_My_List(byte byRefresh)     // 내친구 요청
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_My_List   전송");

            Req_Friend_My_List req = new Req_Friend_My_List();
            // The page counter is always set to 0 here, so this request starts from the first
            // page.
            req.iPageCurCnt = 0;
            req.byRefresh = byRefresh;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            // The header names P_Req_Friend_My_List, matching the proxy call and the queued
            // Message below.
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_My_List;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_My_List(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_My_List;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Handles the friend list reply. On success Info_Manager gets the reply plus its byRefresh
        /// flag. If m_bSceneChange is set, the event list is requested next, so during a scene
        /// change the friend list is followed by the event list. Failures go through
        /// ErrorMessage_Friend.
        /// </summary>
        public void Recv_Rpy_Friend_My_List(Rpy_Friend_My_List rpy, _CommonHeader Hd, int iPacketID) // 내친구 응답
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Friend_My_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Friend_My_List(rpy, rpy.byRefresh);

                // Without the scene change flag, nothing further is requested.
                if (instance.m_bSceneChange == true)
                {
                    Send_Req_Event_List();
                }
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// Failure mapper used by every friend reply in this class. Codes 100 to 118 go to
        /// ErrorMessage_Common. Otherwise 0 gives NetworkMsg187, and 3 through 21 map in step to
        /// NetworkMsg188 through NetworkMsg206; for example, 10 gives NetworkMsg195. Codes 22 and
        /// 23 give NetworkMsg368 and NetworkMsg369, and 126 gives Popup70.
        /// </summary>
        public void ErrorMessage_Friend(byte byRet)                                             // 친구 에러메시지 처리 
        {
            if (byRet >= 100 && byRet < 119)
                this.ErrorMessage_Common(byRet);
            else
            {
                // Codes 1, 2, 24 to 99, 119 to 125, and 127 and above show this generic key.
                string key = "NetworkMsg30";
                switch (byRet)
                {
                    case 0:
                        key = "NetworkMsg187";
                        break;
                    case 3:
                        key = "NetworkMsg188";
                        break;
                    case 4:
                        key = "NetworkMsg189";
                        break;
                    case 5:
                        key = "NetworkMsg190";
                        break;
                    case 6:
                        key = "NetworkMsg191";
                        break;
                    case 7:
                        key = "NetworkMsg192";
                        break;
                    case 8:
                        key = "NetworkMsg193";
                        break;
                    case 9:
                        key = "NetworkMsg194";
                        break;
                    case 10:
                        key = "NetworkMsg195";
                        break;
                    case 11:
                        key = "NetworkMsg196";
                        break;
                    case 12:
                        key = "NetworkMsg197";
                        break;
                    case 13:
                        key = "NetworkMsg198";
                        break;
                    case 14:
                        key = "NetworkMsg199";
                        break;
                    case 15:
                        key = "NetworkMsg200";
                        break;
                    case 16:
                        key = "NetworkMsg201";
                        break;
                    case 17:
                        key = "NetworkMsg202";
                        break;
                    case 18:
                        key = "NetworkMsg203";
                        break;
                    case 19:
                        key = "NetworkMsg204";
                        break;
                    case 20:
                        key = "NetworkMsg205";
                        break;
                    case 21:
                        key = "NetworkMsg206";
                        break;
                    case 22:
                        key = "NetworkMsg368";
                        break;
                    case 23:
                        key = "NetworkMsg369";
                        break;
                    // 126 lies outside the common range 100 to 118, so it reaches this switch and
                    // gets its own popup key.
                    case 126:
                        key = "Popup70";
                        break;
                }
                UI_PopupManager.instance.OpenNetErrorMsgBox(key);
            }
        }
        /// <summary>
        /// Requests the list for the popup chosen by byType, sent as byReqType, with byRefresh
        /// passed as given. No page counter is set by this method.
        /// </summary>
        public void Send_Req_Friend_Popup_List(byte byType, byte byRefresh)                            // 친구신청/ 용병추가 리스트
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Popup_List   전송");

            Req_Friend_Popup_List req = new Req_Friend_Popup_List();
            req.byReqType = byType;
            req.byRefresh = byRefresh;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Popup_List;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Popup_List(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Popup_List;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// On success the whole reply goes to Info_Manager; any failure code goes to
        /// ErrorMessage_Friend.
        /// </summary>
        public void Recv_Rpy_Friend_Popup_List(Rpy_Friend_Popup_List rpy, _CommonHeader Hd, int iPacketID)  // 친구신청/ 용병추가 리스트
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Friend_Popup_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Friend_Popup_List(rpy);
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// Searches for a player by name. The string is placed in strUserName as given, with no
        /// trimming or length check in this method.
        /// </summary>
        public void Send_Req_Friend_Find(string szFindName)                            // 친구찾기
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Find   전송");

            Req_Friend_Find req = new Req_Friend_Find();
            req.strUserName = szFindName;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Find;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Find(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Find;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Search results are applied by Info_Manager only when byRet is 1. A failure such as code
        /// 3 shows NetworkMsg188 through ErrorMessage_Friend.
        /// </summary>
        public void Recv_Rpy_Friend_Find(Rpy_Friend_Find rpy, _CommonHeader Hd, int iPacketID)  // 친구찾기
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Friend_Find  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Friend_Find(rpy);
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// Sends the given SSoldierIcon as the only request field.
        /// </summary>
        public void Send_Req_Friend_Soldier_Reg(SSoldierIcon sSoldierIcon)                 // 실제 용병 추가하기
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Soldier_Reg  전송");

            Req_Friend_Soldier_Reg req = new Req_Friend_Soldier_Reg();
            req.sSoldierIcon = sSoldierIcon;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Soldier_Reg;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Soldier_Reg(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Soldier_Reg;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Same success and failure routing as the other friend replies.
        /// </summary>
        public void Recv_Rpy_Friend_Soldier_Reg(Rpy_Friend_Soldier_Reg rpy, _CommonHeader Hd, int iPacketID) // 실제 용병 추가하기
        {
            LogWrite.instance.SendLogMessage("Rpy_Friend_Soldier_Reg  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Friend_Soldier_Reg(rpy);
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// One request covers several friend actions, chosen by byManagementType, with the target
        /// named through strUserName filled from szFriendID. The reply handler dispatches on the
        /// reply's byManagementType.
        /// </summary>
        public void Send_Req_Friend_Management(byte byManagementType, string szFriendID)                   // 친구 신청/ 친구 거절/ 친구 수락 / 친구 삭제
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Management  전송");

            Req_Friend_Management req = new Req_Friend_Management();
            req.byManagementType = byManagementType;
            req.strUserName = szFriendID;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Management;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Management(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Management;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// On success, each management type from 0 to 4 calls its own Info_Manager method and logs
        /// a line; for example, type 2 calls Recv_Rpy_Friend_Management_Accept. A successful reply
        /// with type 5 or above updates nothing and logs nothing beyond the start message. Failures
        /// of any type go to ErrorMessage_Friend.
        /// </summary>
        public void Recv_Rpy_Friend_Management(Rpy_Friend_Management rpy, _CommonHeader Hd, int iPacketID) // 친구 신청/ 친구 거절/ 친구 수락 / 친구 삭제
        {
            LogWrite.instance.SendLogMessage("Rpy_Friend_Soldier_Reg  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                if (rpy.byManagementType == 0)
                {
                    Info_Manager.instance.Recv_Rpy_Friend_Management_Propose(rpy);
                    LogWrite.instance.SendLogMessage("친구신청 성공");
                }
                else if (rpy.byManagementType == 1)
                {
                    Info_Manager.instance.Recv_Rpy_Friend_Management_ProposeCancel(rpy);
                    LogWrite.instance.SendLogMessage("친구신청 취소 성공");
                }
                else if (rpy.byManagementType == 2)
                {
                    Info_Manager.instance.Recv_Rpy_Friend_Management_Accept(rpy);
                    LogWrite.instance.SendLogMessage("친구수락 성공");
                }
                else if (rpy.byManagementType == 3)
                {
                    Info_Manager.instance.Recv_Rpy_Friend_Management_Refuse(rpy);
                    LogWrite.instance.SendLogMessage("친구거절 성공");
                }
                else if (rpy.byManagementType == 4)
                {
                    Info_Manager.instance.Recv_Rpy_Friend_Management_Remove(rpy);
                    LogWrite.instance.SendLogMessage("친구삭제 성공");
                }
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// Sends stamina to one friend, identified by the user number placed in the request's
        /// lUserNo.
        /// </summary>
        public void Send_Req_Friend_Stamina_Send(long lFriendUserNo)                                         // 스태미나 보내기
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Management  전송");

            Req_Friend_Stamina_Send req = new Req_Friend_Stamina_Send();
            req.lUserNo = lFriendUserNo;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Stamina_Send;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Stamina_Send(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Stamina_Send;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Successful sends are applied by Info_Manager; failures use the friend error table.
        /// </summary>
        public void Recv_Rpy_Friend_Stamina_Send(Rpy_Friend_Stamina_Send rpy, _CommonHeader Hd, int iPacketID) // 스태미나 보내기
        {
            LogWrite.instance.SendLogMessage("Rpy_Friend_Stamina_Send  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Friend_Stamina_Send(rpy);
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// Asks to receive stamina from the friend with this user number. It is built like the send
        /// request, apart from the request type and RmiID.
        /// </summary>
        public void Send_Req_Friend_Stamina_Recv(long lFriendUserNo)                                       // 스태미나 받기요청
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Stamina_Recv  전송");

            Req_Friend_Stamina_Recv req = new Req_Friend_Stamina_Recv();
            req.lUserNo = lFriendUserNo;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Stamina_Recv;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Stamina_Recv(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Stamina_Recv;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// On success Info_Manager applies the result; otherwise ErrorMessage_Friend shows the
        /// popup.
        /// </summary>
        public void Recv_Rpy_Friend_Stamina_Recv(Rpy_Friend_Stamina_Recv rpy, _CommonHeader Hd, int iPacketID) // 스태미나 받기 응답
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Friend_Stamina_Recv  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Friend_Stamina_Recv(rpy);
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        /// <summary>
        /// Asks the server to start an arena match against the friend with this user number, sent
        /// as lFriendUserNo.
        /// </summary>
        public void Send_Req_Friend_Arena_Start(long lFriendUserNo)                                       // 아레나 시작요청
        {
            LogWrite.instance.SendLogMessage("Send_Req_Friend_Arena_Start  전송");

            Req_Friend_Arena_Start req = new Req_Friend_Arena_Start();
            req.lFriendUserNo = lFriendUserNo;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Friend_Arena_Start;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Friend_Arena_Start(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Friend_Arena_Start;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Handles the arena start reply; failures use the friend error table.
        /// </summary>
        public void Recv_Rpy_Friend_Arena_Start(Rpy_Friend_Arena_Start rpy, _CommonHeader Hd, int iPacketID) // 아레나 시작요청
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Friend_Arena_Start  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                // Camera touch input is turned off before Info_Manager processes the start, so it
                // is already off when that handling runs. On failure the camera setting is left as
                // it was.
                Util.SetCameraTouch(false);
                Info_Manager.instance.Recv_Rpy_Friend_Arena_Start(rpy);
            }
            else
            {
                this.ErrorMessage_Friend(rpy.byRet);
            }
        }
        #endregion
        #region Spell_List
        /// <summary>
        /// Requests the spell list with an empty request body, so only the header carries data.
        /// Replies carry the page counters iPageCurCnt and iPageMaxCnt, which Recv_Rpy_Spell_List
        /// checks.
        /// </summary>
        public void Send_Req_Spell_List()
        {
            LogWrite.instance.SendLogMessage("Send_Req_Spell_List  전송");

            // No fields are set on this request.
            Req_Spell_List req = new Req_Spell_List();

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Spell_List;
            // The header names P_Req_Spell_List, the same call used for the proxy send and the
            // queued Message.
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Spell_List(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Spell_List;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Handles one page of the spell list. Every successful page goes to Info_Manager, but the
        /// quest info request is sent only for the page whose zero-based counter is one less than
        /// the page count. With iPageMaxCnt 3, pages 0 and 1 only update state and page 2 triggers
        /// Send_Req_Quest_Info. Failures go to ErrorMessage_SpellList.
        /// </summary>
        public void Recv_Rpy_Spell_List(Rpy_Spell_List rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Spell_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Spell_List(rpy);
                //마지막 스킬 패킷만 처리한 후 퀘스트 리스트를 다시 불러와서 조각 관련 유령버그 해결
                if (rpy.iPageCurCnt == rpy.iPageMaxCnt - 1)
                {
                    // With iPageMaxCnt 1, the single page 0 triggers this at once. If the last
                    // page fails, the failure branch runs instead and no quest request is sent.
                    Send_Req_Quest_Info();
                }
            }
            else
            {
                this.ErrorMessage_SpellList(rpy.byRet);
            }
        }
        /// <summary>
        /// Sends an Inprint request for iSpell_PID, with byInprintType passed as given.
        /// </summary>
        public void Send_Req_Spell_Inprint(int iSpell_PID, byte byInprintType)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Spell_Inprint  전송");

            Req_Spell_Inprint req = new Req_Spell_Inprint();
            req.iSpell_PID = iSpell_PID;
            req.byInprintType = byInprintType;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Spell_Inprint;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Spell_Inprint(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Spell_Inprint;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// On success Info_Manager applies the result. Failures share ErrorMessage_SpellList with
        /// the list and train replies.
        /// </summary>
        public void Recv_Rpy_Spell_Inprint(Rpy_Spell_Inprint rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Spell_Inprint  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Spell_Inprint(rpy);
            }
            else
            {
                this.ErrorMessage_SpellList(rpy.byRet);
            }
        }
        /// <summary>
        /// Sends a Train request for the card with lCard_UID and the given byTryType; both values
        /// are copied into the request unchanged.
        /// </summary>
        public void Send_Req_Spell_Train(long lCard_UID, byte byTryType)
        {
            LogWrite.instance.SendLogMessage("Send_Req_Spell_Train  전송");

            Req_Spell_Train req = new Req_Spell_Train();
            req.byTryType = byTryType;
            req.lCard_UID = lCard_UID;

            _CommonHeader _Hd = new _CommonHeader();
            _Hd.byPhone = (byte)Application.platform;
            _Hd.iLoginVersion = AppCommon.iLoginVersion;
            _Hd.iChannelNo_CS = m_iChannel;
            _Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            _Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            _Hd.iRmiNo = (int)RmiID.P_Req_Spell_Train;
            _Hd.iSeqNo = NetGS.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt();         // 패드틱 암호화 ON			
            NetGS.instance.m_c2sProxy.P_Req_Spell_Train(HostID.HostID_Server, rmiContext, _Hd, req);

            Message msg = new Message();
            RmiID iPacketID = RmiID.P_Req_Spell_Train;
            msg.Write(iPacketID);
            MyMarshaler.Write(msg, _Hd);
            MyMarshaler.Write(msg, req);
            NetGS.instance.Process_Enqueue(msg, (int)iPacketID);
        }
        /// <summary>
        /// Success goes to Info_Manager; any other byRet goes to ErrorMessage_SpellList.
        /// </summary>
        public void Recv_Rpy_Spell_Train(Rpy_Spell_Train rpy, _CommonHeader Hd, int iPacketID)
        {
            LogWrite.instance.SendLogMessage("Recv_Rpy_Spell_Train  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                Info_Manager.instance.Recv_Rpy_Spell_Train(rpy);
            }
            else
            {
                this.ErrorMessage_SpellList(rpy.byRet);
            }
        }
        #endregion
    }
}
