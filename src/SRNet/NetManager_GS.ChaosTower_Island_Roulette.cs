/*
 * Sends game-server requests for the summon training room, the chaos tower, the heavenly island,
 * friend arena finish, the gift roulette and new-user attendance, plus a billing-step notice, and
 * handles their replies. Each Send method fills a request body and a _CommonHeader, calls
 * FuncSendCommon, sends through the NetGS client-to-server proxy with reliable delivery, and then
 * enqueues a Message holding the same header and body, keyed by the RMI number. Each Recv method
 * logs, runs FuncRecvCommon with the reply header and packet id, and then passes a successful
 * reply to Info_Manager or its byRet code to an ErrorMessage method. The ErrorMessage methods send
 * code ranges to shared handlers and map the other codes to a text key shown in a network error
 * popup.
 */
using Nettention.Proud;
using SRNet;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        #region P_Req_SummonTraining_Reward                           // 차원의 방 보상 획득
        /// <summary>
        /// Requests the summon training room reward under RMI number 5111. The request body has no
        /// fields set, so the header carries all the client-side data.
        /// </summary>
        public void Send_Req_SummonTraining_Reward()
        {

            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_Reward  전송");

            Req_SummonTraining_Reward tSendData = new Req_SummonTraining_Reward();  // 데이터저장
            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            // The running platform's RuntimePlatform enum value is narrowed to a byte for the
            // header's phone field.
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            // The send time is the current local clock converted by TimeManager into a Unix
            // timestamp, taken while the header is built.
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            // This number is also cast to RmiID below, written first into the queued Message and
            // used as its queue key, so the header and the queue entry always name the same
            // request type.
            tSendHd.iRmiNo = 5111;                                              // rmi아이디 넣기
            // NetGS hands out a new sequence number for each packet built here, so two sends never
            // reuse the same header.
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // FuncSendCommon runs once per request, after the header is complete and before the
            // proxy call. The matching Recv method runs FuncRecvCommon once per reply. The billing
            // notice, which gets no reply in this class, skips this step.
            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_Reward(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);

            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            // The queued Message holds, in order, the RmiID, the header and the body. Any reader
            // of this queue entry has to read the fields back in that same order.
            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);

            // The queue key is the integer form of the same RMI number, 5111 in this method.
            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the reward request. FuncRecvCommon runs before byRet is checked, so
        /// the shared receive step runs on failed replies as well as successful ones.
        /// </summary>
        public void Recv_Rpy_SummonTraining_Reward(Rpy_SummonTraining_Reward rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_Reward  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            // Only NEC_SUCCESS reaches Info_Manager. Any other code goes to
            // ErrorMessage_SummonTraining, and this method changes no client state.
            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_Reward(rpy);
            }
            else
            {
                ErrorMessage_SummonTraining(rpy.byRet);
            }
        }
        #endregion P_Req_SummonTraining_Reward

        #region P_Req_SummonTraining_Reset                           // 차원의 방 리셋
        /// <summary>
        /// Requests a reset of the summon training room under RMI 5112. The body is empty, and the
        /// header and queue steps are the same as for the reward request.
        /// </summary>
        public void Send_Req_SummonTraining_Reset()
        {

            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_Reset  전송");

            Req_SummonTraining_Reset tSendData = new Req_SummonTraining_Reset();  // 데이터저장
            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5112;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_Reset(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);

            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);

            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the reset. On success it updates local state and then sends a
        /// follow-up info request.
        /// </summary>
        public void Recv_Rpy_SummonTraining_Reset(Rpy_SummonTraining_Reset rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_Reset  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                // The local reset is applied before the info request goes out. The client's state
                // is therefore already reset when the fresh info reply arrives and replaces it.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_Reset(rpy);
                // This request is sent only after a successful reset. A failed reset shows an
                // error and sends nothing further.
                Send_Req_SummonTraining_Info();
            }
            else
            {
                ErrorMessage_SummonTraining(rpy.byRet);
            }
        }
        #endregion P_Req_SummonTraining_Reset

        #region P_Req_ChaosTower_Info                           // 카오스 타워 정보
        /// <summary>
        /// Requests the current chaos tower information under RMI 5113, with an empty body.
        /// </summary>
        public void Send_Req_ChaosTower_Info()
        {

            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_ChaosTower_Info  전송");

            Req_ChaosTower_Info tSendData = new Req_ChaosTower_Info();  // 데이터저장
            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5113;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_ChaosTower_Info(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);

            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);

            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the chaos tower info. A successful reply goes to
        /// Info_Manager.Recv_ChaosTower_Info, and a failure goes to ErrorMessage_ChaosTower.
        /// </summary>
        public void Recv_Rpy_ChaosTower_Info(Rpy_ChaosTower_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_ChaosTower_Info  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_ChaosTower_Info(rpy);
            }
            else
            {
                ErrorMessage_ChaosTower(rpy.byRet);
            }
        }
        #endregion

        /// <summary>
        /// Turns a chaos tower failure code into a popup. The tests run in a fixed order. A code in
        /// the half-open range NEC_MAX up to NEC_PVP_NONE goes to ErrorMessage_Common, even if it
        /// is also at or above NEC_DECKSET_MIN. Any other code at or above NEC_DECKSET_MIN goes to
        /// ErrorMessage_Deck_Set. Only the remaining codes reach the switch.
        /// </summary>
        public void ErrorMessage_ChaosTower(byte byRet)
        {
            // The enum bounds are compared as bytes, the same type as byRet, so both the range
            // test and the switch cases work in the 0 to 255 space.
            if ((byRet >= (byte)NET_ERROR_CODE.NEC_MAX) && (byRet < (byte)NET_ERROR_CODE.NEC_PVP_NONE))
            {
                ErrorMessage_Common(byRet);
            }
            else if (byRet >= (byte)NET_ERROR_CODE.NEC_DECKSET_MIN)
            {
                ErrorMessage_Deck_Set(byRet);
            }
            else
            {
                string strErrorText = "NetworkMsg30";

                switch (byRet)
                {
                    // Invalid data and any unlisted code both produce a key with the raw code
                    // appended. For example, a code of 45 gives "NetworkMsg143+: 45", so the popup
                    // shows which code arrived.
                    case (byte)NET_ERROR_CODE.NEC_INVALID_DATA:
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                    case (byte)NET_ERROR_CODE.NEC_CHAOSTOWER_INVALID_ROOM_RECORD:
                        strErrorText = "NetworkMsg34";
                        break;
                    case (byte)NET_ERROR_CODE.NEC_CHAOSTOWER_FAIL_REWARD:
                        strErrorText = "NetworkMsg39";
                        break;
                    // The stamina-shortage code maps to its own key here, while the other cases
                    // map the tower-specific failures.
                    case (byte)NET_ERROR_CODE.NEC_NOT_CHARGE_STAMINA:
                        strErrorText = "NetworkMsg48";
                        break;
                    case (byte)NET_ERROR_CODE.NEC_CHAOSTOWER_FAIL_LOSE:
                        strErrorText = "NetworkMsg43";
                        break;
                    case (byte)NET_ERROR_CODE.NEC_CHAOSTOWER_UNAVAILABLE_AREA:
                        strErrorText = "NetworkMsg41";
                        break;
                    default:
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                }
                // Only the switch branch opens a popup in this method. The common and deck-set
                // branches hand the code off and open nothing here.
                MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strErrorText);
            }
        }

        #region P_Req_ChaosTower_Start                           // 카오스타워 시작
        /// <summary>
        /// Starts a chaos tower stage under RMI 5114. It sends the stage PID, the deck type and the
        /// deck slots, and adds a _CheckSum that only the proxy call carries.
        /// </summary>
        public void Send_Req_ChaosTower_Start(int iStagePID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {

            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_ChaosTower_Start  전송");

            Req_ChaosTower_Start tSendData = new Req_ChaosTower_Start();  // 데이터저장
            tSendData.iStage_PID = iStagePID;
            tSendData.byDeckType = byDeckType;
            // The caller's list is stored by reference, not copied. Any later change the caller
            // makes to it is seen through tSendData, including in the queued Message built below.
            tSendData.lstDeckSlot = lstDeckSlot;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5114;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // GetCheckSum fills this struct through ref, and it is passed as an extra proxy
            // argument. The queued Message below carries only the RmiID, header and body, without
            // this checksum.
            _CheckSum tCheckSum = new _CheckSum();
            GetCheckSum(ref tCheckSum);

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_ChaosTower_Start(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData, tCheckSum);

            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);

            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the stage start. Success goes to Info_Manager, and failure uses the
        /// same chaos tower error mapping as the info request.
        /// </summary>
        public void Recv_Rpy_ChaosTower_Start(Rpy_ChaosTower_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_ChaosTower_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_ChaosTower_Start(rpy);
            }
            else
            {
                ErrorMessage_ChaosTower(rpy.byRet);
            }
        }
        #endregion

        #region P_Req_ChaosTower_Finish                           // 카오스타워 종료
        /// <summary>
        /// Reports the end of a chaos tower stage under RMI 5115. It sends the stage PID, the game
        /// mode result, the reward items and a reward checksum, and the proxy call also gets a
        /// _CheckSum.
        /// </summary>
        public void Send_Req_ChaosTower_Finish(int iStagePID, byte byGamemodeResult, List<SReward_Item> listReward_Item)
        {

            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_ChaosTower_Finish  전송");

            Req_ChaosTower_Finish tSendData = new Req_ChaosTower_Finish();  // 데이터저장
            tSendData.iStage_PID = iStagePID;
            tSendData.byGamemodeResult = byGamemodeResult;
            tSendData.listReward_Item = listReward_Item;
            // The reward checksum is computed from the list as it stands at this moment. Because
            // the body keeps a reference to that list, any change to the list after this line
            // leaves the body's items and iReward_CheckSum out of step.
            tSendData.iReward_CheckSum = CalcGameDropListCheckSum(listReward_Item);

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5115;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // This _CheckSum is separate from iReward_CheckSum. It is filled by GetCheckSum and
            // goes only to the proxy call, not into the queued copy.
            _CheckSum tCheckSum = new _CheckSum();
            GetCheckSum(ref tCheckSum);

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_ChaosTower_Finish(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData, tCheckSum);


            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);


            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the stage finish. FuncRecvCommon runs first, then the reply goes to
        /// Info_Manager on success or to the chaos tower error mapping on failure.
        /// </summary>
        public void Recv_Rpy_ChaosTower_Finish(Rpy_ChaosTower_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_ChaosTower_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_ChaosTower_Finish(rpy);
            }
            else
            {
                ErrorMessage_ChaosTower(rpy.byRet);
            }
        }
        #endregion

        #region  Event
        /// <summary>
        /// Handles the server's notice that the heavenly island event is open. It only logs and
        /// runs FuncRecvCommon, and it neither reads the notice payload nor changes any state.
        /// </summary>
        public void Recv_Ntf_Event_Heavenly_Island_Open(Ntf_Event_Heavenly_Island_Open rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Ntf_Event_Heavenly_Island_Open  처리시작");
            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다
        }
        #endregion
        #region P_Req_Heavenly_Island_Info 천계의 섬 현재 정보
        /// <summary>
        /// Requests the current heavenly island information under RMI 5116. The caller's byRefresh
        /// byte is passed through unchanged in the body.
        /// </summary>
        public void Send_Req_Heavenly_Island_Info(byte byRefresh)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_ChaosTower_Finish  전송");

            Req_Heavenly_Island_Info tSendData = new Req_Heavenly_Island_Info();  // 데이터저장
            tSendData.byRefresh = byRefresh;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5116;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Heavenly_Island_Info(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);

            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);

            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the island info. Unlike the other handlers, it passes successful
        /// replies to the HeavenlyIsland object inside Info_Manager rather than to Info_Manager
        /// directly.
        /// </summary>
        public void Recv_Rpy_Heavenly_Island_Info(Rpy_Heavenly_Island_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Heavenly_Island_Info  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.HeavenlyIsland.Recv_Rpy_Heavenly_Island_Info(rpy);
            }
            else if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_CLAER_ALL_STAGE)
            {
                MonoSingleton<Info_Manager>.instance.HeavenlyIsland.Recv_Rpy_Heavenly_Island_Info(rpy);
            }
            else
            {
                ErrorMessage_Heavenly_Island(rpy.byRet);
            }
        }
        #endregion
        #region P_Req_Heavenly_Island_Start 천계의 섬 시작
        /// <summary>
        /// Starts a heavenly island stage under RMI 5117, sending the game mode, stage PID, deck
        /// type and deck slots. Unlike the chaos tower start, this request adds no _CheckSum.
        /// </summary>
        public void Send_Req_Heavenly_Island_Start(byte byGamemode, int iStagePID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Heavenly_Island_Start  전송");


            Req_Heavenly_Island_Start tSendData = new Req_Heavenly_Island_Start();  // 데이터저장
            tSendData.byGameMode = byGamemode;
            tSendData.iStage_PID = iStagePID;
            tSendData.byDeckType = byDeckType;
            // As with the chaos tower start, the deck slot list is shared by reference with the
            // caller, not copied.
            tSendData.lstDeckSlot = lstDeckSlot;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5117;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Heavenly_Island_Start(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);

            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);

            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the island stage start. Stamina is applied from the reply before the
        /// result is checked.
        /// </summary>
        public void Recv_Rpy_Heavenly_Island_Start(Rpy_Heavenly_Island_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Heavenly_Island_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            Info_Manager tInfo = MonoSingleton<Info_Manager>.instance;

            // Stamina and the next refill time from the reply are applied before byRet is tested,
            // so they update on failed replies too. The string argument labels this call with the
            // reply it came from.
            SetStaminaAndRefillTime(tInfo, rpy.iStamina, rpy.IStaminaNextTime, "Rpy_HeavenlyIsland_Start");

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                tInfo.Recv_Rpy_HeavenlyIsland_Start(rpy);
            }
            else
            {
                ErrorMessage_Heavenly_Island(rpy.byRet);
            }
        }
        #endregion
        #region P_Req_Heavenly_Island_Finish 천계의 섬 종료
        /// <summary>
        /// Reports the end of a heavenly island stage under RMI 5118. It sends the result, game
        /// mode, stage PID, reward PID and the in-game check values, and it computes no checksum on
        /// the client side.
        /// </summary>
        public void Send_Req_Heavenly_Island_Finish(byte byGamemodeRet, byte byGamemode, int iStagePID, int iHeavenlyIsland_RewardPID, List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Heavenly_Island_Finish  전송");


            Req_Heavenly_Island_Finish tSendData = new Req_Heavenly_Island_Finish();  // 데이터저장
            tSendData.byGamemodeResult = byGamemodeRet;
            tSendData.byGameMode = byGamemode;
            tSendData.iStage_PID = iStagePID;
            tSendData.iHeavenlyIsland_RewardPID = iHeavenlyIsland_RewardPID;
            // The check value list is shared by reference with the caller, so it should hold its
            // final contents before this method is called.
            tSendData.lstCheckValue = lstCheckValue;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5118;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Heavenly_Island_Finish(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);


            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);


            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the island stage finish. As in the start handler, stamina and refill
        /// time from the reply are stored whether or not byRet reports success.
        /// </summary>
        public void Recv_Rpy_Heavenly_Island_Finish(Rpy_Heavenly_Island_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Heavenly_Island_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다

            Info_Manager tInfo = MonoSingleton<Info_Manager>.instance;

            SetStaminaAndRefillTime(tInfo, rpy.iStamina, rpy.IStaminaNextTime, "Rpy_Heavenly_Island_Finish");

            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                tInfo.Recv_Rpy_HeavenlyIsland_Finish(rpy);
            }
            else
            {
                ErrorMessage_Heavenly_Island(rpy.byRet);
            }
        }
        #endregion

        /// <summary>
        /// Uses the same order of routing as ErrorMessage_ChaosTower. Common-range codes go out
        /// first, then deck-set codes, and only the rest are mapped to island-specific text keys.
        /// </summary>
        public void ErrorMessage_Heavenly_Island(byte byRet)
        {
            if ((byRet >= (byte)NET_ERROR_CODE.NEC_MAX) && (byRet < (byte)NET_ERROR_CODE.NEC_PVP_NONE))
            {
                ErrorMessage_Common(byRet);
            }
            else if (byRet >= (byte)NET_ERROR_CODE.NEC_DECKSET_MIN)
            {
                ErrorMessage_Deck_Set(byRet);
            }
            else
            {
                string strErrorText = "NetworkMsg30";

                switch (byRet)
                {
                    // Invalid data and the default case produce the same appended-code key, for
                    // example "NetworkMsg143+: 12" for a code of 12.
                    case (byte)NET_ERROR_CODE.NEC_INVALID_DATA:
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                    case (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_INVALID_ROOM_RECORD:
                        strErrorText = "Toast46"; //클리어에 실패해 보상을 받을 수 없습니다.
                        break;
                    case (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_ENTER_ONLY_CLEARAREA:
                        strErrorText = "HeavenlyIsland9";  //이전 구간을 모두 클리어해야 도전할 수 있습니다.
                        break;
                    case (byte)NET_ERROR_CODE.NEC_NOT_CHARGE_STAMINA:
                        strErrorText = "NetworkMsg34";  //스태미나가 부족합니다
                        break;
                    case (byte)NET_ERROR_CODE.NEC_HEAVENLYISLAND_COMPLETED_STAGE:
                        strErrorText = "NetworkMsg295";  //모든 스테이지를 클리어했습니다.
                        break;
                    case (byte)NET_ERROR_CODE.NEC_INVALID_DATE:
                        strErrorText = "NetworkMsg170";  //운영정책으로 인해 일시적으로 제한된 기능입니다.\\n%d분 이후에 이용해주시기 바랍니다.
                        break;
                    default:
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                }
                // A popup opens only for codes that reach the switch.
                MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strErrorText);
            }
        }

        #region  Billing
        /// <summary>
        /// Tells the server which billing step a product purchase reached, along with an error
        /// code, under RMI 5119. The three arguments are copied into the body as given.
        /// </summary>
        public void Send_Ntf_Billing_Step(string strProductID, string strBillingStep, int iErrorCode)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Ntf_Billing_Step  전송");


            Ntf_Billing_Step tSendData = new Ntf_Billing_Step();  // 데이터저장
            tSendData.strProductID = strProductID;
            tSendData.strBillingStep = strBillingStep;
            tSendData.iErrorCode = iErrorCode;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            // Unlike every other send here, this one skips FuncSendCommon and builds no queued
            // Message. The proxy call is the only step after the header, and no reply handler for
            // it exists in this class.
            tSendHd.iRmiNo = 5119;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Ntf_Billing_Step(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);
        }
        #endregion

        #region  Friend_Arenda

        #region  Spectacle_Finish
        /// <summary>
        /// Reports a friend arena result under RMI 5121. Only the game mode result is sent, along
        /// with the usual header.
        /// </summary>
        public void Send_Req_Friend_Arena_Finish(byte byGamemodeReuslt)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Friend_Arena_Finish  전송");


            Req_Friend_Arena_Finish tSendData = new Req_Friend_Arena_Finish();  // 데이터저장
            tSendData.byGamemodeResult = byGamemodeReuslt;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5121;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Friend_Arena_Finish(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);


            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);


            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the friend arena finish. Failures go to ErrorMessage_Friend rather
        /// than to one of the mappings in this class.
        /// </summary>
        public void Recv_Rpy_Friend_Arena_Finish(Rpy_Friend_Arena_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Friend_Arena_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다
            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Friend_Arena_Finish(rpy);
            }
            else
            {
                ErrorMessage_Friend(rpy.byRet);
            }
        }
        #endregion
        #endregion


        #region  Roullete
        #region Gift_Info
        /// <summary>
        /// Requests the gift roulette information under RMI 5122, with an empty body.
        /// </summary>
        public void Send_Req_Roulette_Gift_Info()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Roulette_Gift_Info  전송");


            Req_Roulette_Gift_Info tSendData = new Req_Roulette_Gift_Info();  // 데이터저장 

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5122;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Roulette_Gift_Info(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);


            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);


            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for the roulette info. Success goes to Info_Manager, and any failure goes
        /// to ErrorMessage_Roullete.
        /// </summary>
        public void Recv_Rpy_Roulette_Gift_Info(Rpy_Roulette_Gift_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Roulette_Gift_Info  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다
            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)  // 에러코드
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Roulette_Gift_Info(rpy);
            }
            else
            {
                ErrorMessage_Roullete(rpy.byRet);   // 에러코드 처리
            }
        }
        #endregion
        #region Gift_Play
        /// <summary>
        /// Spins the gift roulette under RMI 5123, sending the roulette type byte the caller chose.
        /// </summary>
        public void Send_Req_Roulette_Gift_Play(byte byRoulette_Type)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Roulette_Gift_Play  전송");


            Req_Roulette_Gift_Play tSendData = new Req_Roulette_Gift_Play();  // 데이터저장 
            tSendData.byRoulette_Type = byRoulette_Type;

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5123;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Roulette_Gift_Play(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);


            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);


            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);
        }

        /// <summary>
        /// Reply handler for a roulette spin. It notifies Info_Manager on both success and failure.
        /// </summary>
        public void Recv_Rpy_Roulette_Gift_Play(Rpy_Roulette_Gift_Play rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Roulette_Gift_Play  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다
            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Roulette_Gift_Play(rpy);
            }
            else
            {
                // On failure Info_Manager is told first and the error popup is opened after it, so
                // the client's roulette state learns of the failed spin before the message shows.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Roulette_Gift_PlayFail();
                ErrorMessage_Roullete(rpy.byRet);
            }
        }
        #endregion
        /// <summary>
        /// Maps roulette failure codes, using the same range routing as the other ErrorMessage
        /// methods before the switch.
        /// </summary>
        public void ErrorMessage_Roullete(byte byRet)
        {
            if ((byRet >= (byte)NET_ERROR_CODE.NEC_MAX) && (byRet < (byte)NET_ERROR_CODE.NEC_PVP_NONE))
            {
                ErrorMessage_Common(byRet);
            }
            else if (byRet >= (byte)NET_ERROR_CODE.NEC_DECKSET_MIN)
            {
                ErrorMessage_Deck_Set(byRet);
            }
            else
            {
                string strErrorText = "NetworkMsg30";

                switch (byRet)
                {
                    case (byte)NET_ERROR_CODE.NEC_INVALID_DATA:
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                    case (byte)NET_ERROR_CODE.NEC_INVALID_DATE:
                        strErrorText = "NetworkMsg170"; //운영정책으로 인해 일시적으로 제한된 기능입니다.\\n%d분 이후에 이용해주시기 바랍니다.
                        break;
                    // The coin-shortage code and the reward-count code share the same text key, so
                    // both show the same popup text.
                    case (byte)NET_ERROR_CODE.NEC_ROULETTEGIFT_LACK_COIN:
                        strErrorText = "Roulette7"; //동전이 부족합니다
                        break;
                    case (byte)NET_ERROR_CODE.NEC_ROULETTEGIFT_REWARD_EXCEED_COUNT:
                        strErrorText = "Roulette7"; //동전이 부족합니다
                        break;  
                    default:
                        // Any code without its own case gets the appended-code key, for example
                        // "NetworkMsg143+: 99" for a code of 99.
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                }
                MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strErrorText);
            }
        }
        #endregion
        #region 초보 출석부

        /// <summary>
        /// Requests the new-user attendance reward under RMI 5120, with an empty body and the usual
        /// header, FuncSendCommon step and queue entry.
        /// </summary>
        public void Send_Req_NewUser_Attendance()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_NewUser_Attendance  전송");


            Req_New_User_Attendance tSendData = new Req_New_User_Attendance();  // 데이터저장 

            _CommonHeader tSendHd = new _CommonHeader();                    // 공통적인 정보안에
            tSendHd.byPhone = (byte)Application.platform;                       // 폰정보
            tSendHd.iLoginVersion = AppCommon.iLoginVersion;                    // 폰 버전
            tSendHd.iChannelNo_CS = m_iChannel;                                 // 채널 번호
            tSendHd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            tSendHd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            tSendHd.iRmiNo = 5120;                                              // rmi아이디 넣기
            tSendHd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            // Rmi
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_New_User_Attendance(HostID.HostID_Server, RmiContext.ReliableSend, tSendHd, tSendData);


            // Work Queue
            Message tRmiMessage = new Message();
            RmiID tRmiID;

            tRmiID = (RmiID)tSendHd.iRmiNo;

            tRmiMessage.Write(tRmiID);
            MyMarshaler.Write(tRmiMessage, tSendHd);
            MyMarshaler.Write(tRmiMessage, tSendData);


            MonoSingleton<NetGS>.instance.Process_Enqueue(tRmiMessage, (int)tRmiID);

        }

        /// <summary>
        /// Reply handler for new-user attendance. Two codes go to the reward handler, and all
        /// others go to the attendance error mapping.
        /// </summary>
        public void Recv_Rpy_NewUser_Attendance(Rpy_New_User_Attendance rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_NewUser_Attendance  처리시작");

            FuncRecvCommon(Hd, iPacketID);          // 프리징 푼다
            // NEC_NEWUSER_ATTENDANCE_DAY_NOT_PASS is accepted together with NEC_SUCCESS, so
            // Info_Manager's reward handler receives replies carrying either code.
            if (rpy.byRet == (byte)NET_ERROR_CODE.NEC_SUCCESS || rpy.byRet == (byte)NET_ERROR_CODE.NEC_NEWUSER_ATTENDANCE_DAY_NOT_PASS)  // 에러코드
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_NewUser_Attendance_Reward(rpy);
            }
            else
            {
                ErrorMessage_NewUser_Attendance(rpy.byRet);   // 에러코드 처리
            }
        }


        /// <summary>
        /// Maps attendance failure codes. It uses the same range routing first, then gives separate
        /// keys for the day-not-passed and all-complete codes.
        /// </summary>
        public void ErrorMessage_NewUser_Attendance(byte byRet)
        {
            if ((byRet >= (byte)NET_ERROR_CODE.NEC_MAX) && (byRet < (byte)NET_ERROR_CODE.NEC_PVP_NONE))
            {
                ErrorMessage_Common(byRet);
            }
            else if (byRet >= (byte)NET_ERROR_CODE.NEC_DECKSET_MIN)
            {
                ErrorMessage_Deck_Set(byRet);
            }
            else
            {
                string strErrorText = "NetworkMsg30";

                switch (byRet)
                {
                    case (byte)NET_ERROR_CODE.NEC_NEWUSER_ATTENDANCE_DAY_NOT_PASS:
                        // string.Format with no placeholders and no arguments returns the text
                        // unchanged, so the key is exactly "NetworkMsg430".
                        strErrorText = string.Format("NetworkMsg430");
                        break;
                    case (byte)NET_ERROR_CODE.NEC_NEWUSER_ATTENDANCE_ALLCOMPLETE:
                        strErrorText = string.Format("NetworkMsg431");
                        break;
                    default:
                        // Any other code below the deck-set range and outside the common range
                        // gets the appended-code key.
                        strErrorText = string.Format("NetworkMsg143+: {0}", byRet);
                        break;
                }
                MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strErrorText);
            }
        }
        #endregion
    }
}
