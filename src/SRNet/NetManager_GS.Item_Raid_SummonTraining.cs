/*
 * Sends game-server requests for items, coupons, raids, cash packages and summon training, and
 * handles their replies and one mission notification. Each Send_ method fills a request body and
 * stamps a _CommonHeader with platform, login version, channel, last login time, send time, RMI
 * number and a NetGS sequence number. It then calls FuncSendCommon, sends reliably to the server,
 * and enqueues a serialized copy of the same header and body in NetGS. Each Recv_ handler runs
 * FuncRecvCommon first, then passes a successful reply to Info_Manager or one of its sub-managers,
 * or hands the failure code to an ErrorMessage_ method that opens the network error box with a
 * message key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        #region 아이템
        /// <summary>
        /// Asks the server to apply the listed items to one card; the list reference goes into the
        /// request unchanged, with no client-side check for empty input, so any rejection comes
        /// back only as a result code.
        /// </summary>
        public void Send_Req_Item_Use_Only_Exp(long lTarget_Card_UID, List<SValue_UID> lst_TargetItem)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Item_Use_Only_Exp  전송");
            Req_Item_Use_Only_Exp rpc = new Req_Item_Use_Only_Exp();
            rpc.lTarget_Card_UID = lTarget_Card_UID;
            rpc.lstTarget_Item = lst_TargetItem;

            // Every Send_ method here fills the header the same way; lLastLoginTime is read
            // through Info_Manager's User, so the user data must already be set before any request
            // can be built.
            _CommonHeader hd = new _CommonHeader();
            // Application.platform is Unity's RuntimePlatform enum, narrowed to a byte so the
            // server can tell which client platform sent the packet.
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            // The send time is the current time converted by TimeManager into a Unix timestamp.
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            // The header's RMI number and the ID written into the enqueued message below come from
            // the same RmiName value, so the two always agree.
            hd.iRmiNo = (int)RmiName.Item_Use_Only_Exp;
            // The sequence number is taken from NetGS while the header is built, once per request.
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // Shared pre-send step, called before the proxy send in every Send_ method, as
            // FuncRecvCommon is called first in every reply handler.
            FuncSendCommon();
            // Header and body go as separate arguments to the generated proxy, sent reliably to
            // the server host.
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_Use_Only_Exp(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            // A second copy of the request is serialized as RMI ID, then header, then body, and
            // handed to NetGS.Process_Enqueue with the same ID; anything reading it back must
            // follow that order.
            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Item_Use_Only_Exp;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);

        }
        /// <summary>
        /// Success is tested as result code 1; every other code, common errors included, goes to
        /// ErrorMessage_Item_Use.
        /// </summary>
        public void Recv_Rpy_Item_Use_Only_Exp(Rpy_Item_Use_Only_Exp rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Item_Use_Only_Exp  처리시작");

            // FuncRecvCommon takes the header and packet ID before the result is examined, so it
            // runs for failed replies as well as successful ones.
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_Use_Only_Exp(rpy);
            }
            else
            {
                ErrorMessage_Item_Use(rpy.byRet);
            }
        }

        /// <summary>
        /// Requests automatic equipping for one card from a list of int IDs sent as
        /// lstCombineReceipt; the header and the enqueued message both use the Item_PutOn_All RMI
        /// number.
        /// </summary>
        public void Send_Req_Item_PutOn_Auto(long lCardUID, List<int> lst_CombineReceipt)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Item_PutOn_Auto  전송");
            Req_Item_PutOn_Auto rpc = new Req_Item_PutOn_Auto();
            rpc.lCardUID = lCardUID;
            rpc.lstCombineReceipt = lst_CombineReceipt;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Item_PutOn_All;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_PutOn_Auto(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Item_PutOn_All;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);

        }
        public void Recv_Rpy_Item_PutOn_Auto(Rpy_Item_PutOn_Auto rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Item_PutOn_Auto  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            // byRet is a byte compared with the SUCCESS value cast to int; any other value goes to
            // ErrorMessage_Item_PutOn_Auto.
            if (rpy.byRet == (int)RESULT_ITEM.SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_PutOn_Auto(rpy);
            }
            else
            {
                ErrorMessage_Item_PutOn_Auto(rpy.byRet);
            }
        }

        //원자재 자동장착
        public void ErrorMessage_Item_PutOn_Auto(byte byRet)
        {
            // Codes from DB_FAIL up to but not including CNT are shared failures handled by
            // ErrorMessage_Common alone; the return keeps the item-specific popup from opening as
            // well.
            if (byRet >= (int)ERROR_COMMON.DB_FAIL && byRet < (int)ERROR_COMMON.CNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Codes outside the common range are mapped to a message key; a code the switch does
            // not list falls to the default case.
            string strMsg = "NetworkMsg30";
            switch (byRet)
            {
                case (int)RESULT_ITEM.ERR_1:     strMsg = "Popup12"; break; //팝업::오류:장착가능한 원자재 없음
                case (int)RESULT_ITEM.ERR_2: strMsg = "Toast52"; break; //토스트::오류:카드가 없음
                case (int)RESULT_ITEM.ERR_3:    strMsg = "NetworkMsg174"; break; //네트워크 메시지::오류:카드의 착용 리스트가 없음
                case (int)RESULT_ITEM.ERR_4:     strMsg = "NetworkMsg69"; break; //네트워크 메시지::오류:프리셋 탭을 찾을 수 없음
                case (int)RESULT_ITEM.ERR_5:   strMsg = "Toast55"; break; //토스트::오류:아이템 수량 부족
                case (int)RESULT_ITEM.ERR_6:      strMsg = "NetworkMsg49"; break; //네트워크 메시지::오류:설정되지 않은 교환 싸이클

                default: strMsg = "Popup12"; break; //팝업::오류:오류 발생(알 수 없는 오류)
            }
            // The chosen key is logged first and then passed to OpenNetErrorMsgBox, which shows it
            // to the player.
            MonoSingleton<LogWrite>.instance.SendLogMessage(strMsg);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strMsg);
        }
        #endregion
        #region Mission
        //미션 완료(팝업 → 보상받기 클릭 시)
        public void Recv_Ntf_Mission_Complete_Popup(Ntf_Mission_Complete_Popup rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Ntf_Mission_Complete_Popup  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            // This notification carries no result code, so the list of completed mission IDs goes
            // straight to the Mission manager with no error branch.
            MonoSingleton<Info_Manager>.instance.Mission.Recv_Ntf_Mission_Complete_Popup(rpy.lst_CompletePID);
        }
        #endregion

        #region   쿠폰
        /// <summary>
        /// The entered coupon string is sent as given; the client does no trimming or format check,
        /// so every validation result comes back as a RESULT_COUPON code.
        /// </summary>
        public void Send_Req_Coupon(string strCouponNum)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Coupon  전송");
            Req_Coupon rpc = new Req_Coupon();
            rpc.strCouponNum = strCouponNum;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Coupon;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Coupon(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Coupon;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);

        }
        public void Recv_Rpy_Coupon(Rpy_Coupon rpy,   _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Coupon  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // On success the confirmation is shown through the same OpenNetErrorMsgBox used for
            // errors, with a fixed key and no reward data read from the reply here.
            if (rpy.byRet == (int)RESULT_COUPON.SUCCESS)
            {
                string str = "Popup91"; //팝업::쿠폰입력 보상 획득 후 1:1문의 이동 요청
                MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
            }
            else
            {
                ErrorMessage_Coupon(rpy.byRet);
            }
        }
        //쿠폰:에러메시지
        public void ErrorMessage_Coupon(byte byRet)
        {
            // Same common-range check as the other ErrorMessage_ methods: DB_FAIL inclusive to CNT
            // exclusive goes to ErrorMessage_Common and stops.
            if (byRet >= (int)ERROR_COMMON.DB_FAIL && byRet < (int)ERROR_COMMON.CNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string strMsg = "NetworkMsg30";
            switch (byRet)
            {
                // ERR_1, ERR_2, ERR_5 and ERR_6 all map to one key, so the player sees the same
                // message for any of those four codes.
                case (int)RESULT_COUPON.ERR_1:     strMsg = "Popup88"; break; //팝업::쿠폰입력:오류:잘못된 계정입니다
                case (int)RESULT_COUPON.ERR_2: strMsg = "Popup88"; break; //팝업::쿠폰입력:오류:잘못된 계정입니다
                case (int)RESULT_COUPON.ERR_3:    strMsg = "Popup87"; break; //팝업::쿠폰입력:잘못된 쿠폰
                case (int)RESULT_COUPON.ERR_4:     strMsg = "Popup90"; break; //팝업::쿠폰입력:오류:이미사용한 쿠폰
                case (int)RESULT_COUPON.ERR_5:   strMsg = "Popup88"; break; //팝업::쿠폰입력:오류:잘못된 계정입니다
                case (int)RESULT_COUPON.ERR_6:      strMsg = "Popup88"; break; //팝업::쿠폰입력:오류:잘못된 계정입니다
                case (int)RESULT_COUPON.ERR_7:      strMsg = "Popup102"; break; //팝업::쿠폰입력 사용회수 문제

                default: strMsg = "Popup12"; break; //팝업::오류:오류 발생
            }
            MonoSingleton<LogWrite>.instance.SendLogMessage(strMsg);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strMsg);
        }
        #endregion

        #region Raid
        //레이드 보스 정보 요청
        public void Send_Req_Raid_MyInfo()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Raid_MyInfo  전송");
            // The request body has no fields set, so the header's RMI number is what identifies
            // it.
            Req_Raid_MyInfo rpc = new Req_Raid_MyInfo();

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Raid_MyInfo;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Raid_MyInfo(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Raid_MyInfo;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Raid_MyInfo(Rpy_Raid_MyInfo rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Raid_MyInfo  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // On success the same reply object is given to the user data first and the raid data
            // second.
            if (rpy.byRet == (int)RESULT_RAID.SUCCESS)
            {
                MonoSingleton<Info_Manager>.instance.User.Recv_Rpy_Raid_MyInfo(rpy); //스테미나 갱신
                MonoSingleton<Info_Manager>.instance.Raid.Recv_Rpy_Raid_MyInfo(rpy);
            }
            else if(rpy.byRet == (int)RESULT_RAID.ERR_4) //보스 리셋되면 정보 다시 요청
            {
                // ERR_4 is not shown to the player here; the client sends the info request again
                // at once, so ErrorMessage_Raid's ERR_4 case is reached only from the Start and
                // Finish replies. Each ERR_4 reply triggers one further request.
                Send_Req_Raid_MyInfo();
            }
            else
            {
                ErrorMessage_Raid(rpy.byRet);
            }
        }


        //싸우자! 요청
        public void Send_Req_Raid_Start(int iRaidPID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Raid_Start  전송");
            // The start request carries the raid ID, the deck type byte and the deck slot list
            // exactly as passed in.
            Req_Raid_Start rpc = new Req_Raid_Start();
            rpc.iRaidPID = iRaidPID;
            rpc.byDeckType = byDeckType;
            rpc.lstDeckSlot = lstDeckSlot;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Raid_Start;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Raid_Start(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Raid_Start;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Raid_Start(Rpy_Raid_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Raid_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (int)RESULT_RAID.SUCCESS)
            {
                // A successful start reply goes to Info_Manager itself, not to its Raid
                // sub-manager that handled the info reply.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Raid_Start(rpy);
            }
            else
            {
                ErrorMessage_Raid(rpy.byRet);
            }
        }


        //싸우자! 결과 전송
        public void Send_Req_Raid_Finish(int iRaidPID, int iDamage, List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Raid_Finish  전송");
            // The finish request carries the raid ID, the damage value and the list of in-game
            // check values, all as passed in by the caller.
            Req_Raid_Finish rpc = new Req_Raid_Finish();
            rpc.iRaidPID = iRaidPID;
            rpc.iDamage = iDamage;
            rpc.lstCheckValue = lstCheckValue;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Raid_Finish;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Raid_Finish(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Raid_Finish;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Raid_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (int)RESULT_RAID.SUCCESS)
            {
                // As with start, the finish reply goes to Info_Manager directly on success.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Raid_Finish(rpy);
            }
            else
            {
                ErrorMessage_Raid(rpy.byRet);
            }
        }

        //레이드 에러메시지
        public void ErrorMessage_Raid(byte byRet)
        {
            // The checks run in a fixed order: a code in the common range goes to
            // ErrorMessage_Common; otherwise a code at or above ERR_DECK_SET goes to
            // ErrorMessage_Deck_Set; only a code failing both tests reaches the raid switch.
            if(byRet >= (int)ERROR_COMMON.DB_FAIL && byRet < (int)ERROR_COMMON.CNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // Only a lower bound is tested, so every remaining byte value from ERR_DECK_SET up to
            // 255 is treated as a deck error.
            if(byRet >= (int)RESULT_DECK.ERR_DECK_SET)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            string strMsg ="NetworkMsg30";
            switch (byRet)
            {
                case (int)RESULT_RAID.ERR_1: strMsg = "Popup12"; break; //팝업::오류:오류 발생(알 수 없는 오류)
                case (int)RESULT_RAID.ERR_2: strMsg = "Toast46"; break;   //토스트::스태미나 부족.
                case (int)RESULT_RAID.ERR_3: strMsg = "Toast64"; break; //토스트::오류:기간이 끝나 더 이상 도전할 수 없는 보스
                case (int)RESULT_RAID.ERR_4: strMsg = "NetworkMsg422"; break; //네트워크 메시지::오류:보스 초기화 예약 중.
                case (int)RESULT_RAID.ERR_5: strMsg = "Toast26"; break; //토스트::오류:도전한 보스 카드를 인벤토리에서 찾을 수 없음
                case (int)RESULT_RAID.ERR_6: strMsg = "NetworkMsg398"; break; //네트워크 메시지::오류:챕터 구간의 룰을 찾을 수 없음.

                default: strMsg = "Popup12"; break; //팝업::오류:오류 발생(알 수 없는 오류)
            }
            MonoSingleton<LogWrite>.instance.SendLogMessage(strMsg);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strMsg);
        }
        #endregion

        #region Package
        public void Send_Req_UserCash_Package_Info()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_UserCash_Package_Info  전송");
            // The package info request has no body fields; the header and enqueued message use the
            // Package_Market_Info RMI number.
            Req_UserCash_Package_Info rpc = new Req_UserCash_Package_Info();

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Package_Market_Info;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_UserCash_Package_Info(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Package_Market_Info;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_UserCash_Package_Info(Rpy_UserCash_Package_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_UserCash_Package_Info  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)RESULT_PACKAGE.SUCCESS)
            {
                // The package list from the reply is passed to Market with false as the first
                // argument.
                MonoSingleton<Info_Manager>.instance.Market.Recv_Rpy_UserCash_Package_Info(false, rpy.lst_UserCash_Package);       
            }
            else
            {
                ErrorMessage_PackageInfo(rpy.byRet);
            }
        }


        //레벨업 패키지 수령
        public void Send_Req_UserCash_LevelUp_Package_Recv(int  iMarketCash_ProductPID, byte bySlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_UserCash_LevelUp_Package_Recv  전송");
            // The level-up package request carries the product PID and a slot byte chosen by the
            // caller.
            Req_UserCash_LevelUp_Package_Recv rpc = new Req_UserCash_LevelUp_Package_Recv();
            rpc.iMarketCash_ProductPID = iMarketCash_ProductPID;
            rpc.bySlot = bySlot;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.Package_LevelUp_Recv;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_UserCash_LevelUp_Package_Recv(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.Package_LevelUp_Recv;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_UserCash_LevelUp_Package_Recv(Rpy_UserCash_LevelUp_Package_Recv rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_UserCash_LevelUp_Package_Recv  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)RESULT_PACKAGE.SUCCESS)
            {
                // Success here goes to Info_Manager itself, while the package info reply goes to
                // its Market sub-manager.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_UserCash_LevelUp_Package_Recv(rpy);
            }
            else
            {
                // Failures of both package requests share ErrorMessage_PackageInfo, so the same
                // code shows the same key for either request.
                ErrorMessage_PackageInfo(rpy.byRet);
            }
        }

        //패키지 에러메시지
        public void ErrorMessage_PackageInfo(byte byRet)
        {
            // Common-range codes are routed first, exactly as in the raid handler.
            if (byRet >= (int)ERROR_COMMON.DB_FAIL && byRet < (int)ERROR_COMMON.CNT)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // As in ErrorMessage_Raid, any code at or above ERR_DECK_SET that is not a common
            // error goes to the deck error handler.
            if (byRet >= (int)RESULT_DECK.ERR_DECK_SET)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            string strMsg = "NetworkMsg30";
            // This switch has no default case, so a code it does not list keeps the initial key
            // NetworkMsg30.
            switch (byRet)
            {
                case (int)RESULT_PACKAGE.ERR_1: strMsg = "Popup12"; break; //팝업::오류:오류 발생(알 수 없는 오류)
                case (int)RESULT_PACKAGE.ERR_2: strMsg = "NetworkMsg376"; break; //네트워크 메시지::오류:레벨이 부족함
                case (int)RESULT_PACKAGE.ERR_3: strMsg = "NetworkMsg367"; break; //네트워크 메시지::오류:구매 기간이 아님
                case (int)RESULT_PACKAGE.ERR_4: strMsg = "NetworkMsg350"; break; //네트워크 메시지::오류:구매한 패키지가 없음
                case (int)RESULT_PACKAGE.ERR_5: strMsg = "NetworkMsg80"; break; //네트워크 메시지::오류:오류 발생(알 수 없는 오류)
            }
            // The key is logged before the popup opens, as in the other ErrorMessage_ methods.
            MonoSingleton<LogWrite>.instance.SendLogMessage(strMsg);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strMsg);
        }

        #endregion

        #region 소환수 훈련
        //소환수 훈련 요청
        public void Send_Req_SummonTraining_Info()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_Info  전송");
            // The training info request has no body fields; the header alone identifies it.
            Req_SummonTraining_Info rpc = new Req_SummonTraining_Info();

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.SummonTraining_Info;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_Info(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.SummonTraining_Info;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_SummonTraining_Info(Rpy_SummonTraining_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_Info  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)RESULT_SUMMONTRAINING.SUCCESS)
            {
                // On success the whole reply goes to Info_Manager.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_Info(rpy);
            }
            else
            {
                // The error popup opens before any panel navigation runs.
                ErrorMessage_SummonTraining(rpy.byRet);
                PanelManager PM = MonoSingleton<PanelManager>.instance;
                // The null check lets this step be skipped when no PanelManager instance exists;
                // when the summon training panel is already active it stays open, and only when it
                // is not active does the panel manager move back to the previous panel.
                if(PM != null && !PM.CheckPanelActive(PanelManager.EPANEL.SUMMONTRAINING)) //info정보 못받은 상태에서 패널 오픈 불가
                {
                    PM.MovePrev();
                }
            }
        }


        //소환수 훈련 대전 상대 요청
        public void Send_Req_SummonTraining_MatchUser()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_MatchUser  전송");
            // The opponent match request has no body fields.
            Req_SummonTraining_MatchUser rpc = new Req_SummonTraining_MatchUser();

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.SummonTraining_MatchUser;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_MatchUser(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.SummonTraining_MatchUser;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_SummonTraining_MatchUser(Rpy_SummonTraining_MatchUser rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_MatchUser  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == (int)RESULT_SUMMONTRAINING.SUCCESS)
            {
                // A successful match reply goes to Info_Manager; failures show the summon training
                // error message and do not change panels.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_MatchUser(rpy);
            }
            else
            {
                ErrorMessage_SummonTraining(rpy.byRet);
            }
        }


        //소환수 훈련 : 시작 요청
        public void Send_Req_SummonTraining_Start(byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_Start  전송");
            // Unlike the raid start request, this carries only the deck type and deck slots, with
            // no stage or opponent ID in the body.
            Req_SummonTraining_Start rpc = new Req_SummonTraining_Start();
            rpc.byDeckType = byDeckType;
            rpc.lstDeckSlot = lstDeckSlot;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.SummonTraining_Start;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_Start(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.SummonTraining_Start;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_SummonTraining_Start(Rpy_SummonTraining_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_Start  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (int)RESULT_SUMMONTRAINING.SUCCESS)
            {
                // Success goes to Info_Manager; failure goes to the same summon training error
                // handler as the other training replies.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_Start(rpy);
            }
            else
            {
                ErrorMessage_SummonTraining(rpy.byRet);
            }
        }


        //소환수훈련 : 결과 전송
        public void Send_Req_SummonTraining_Finish(byte byGamemodeResult, List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_Finish  전송");
            // The finish request carries the game-mode result byte and the list of in-game check
            // values, both as passed in.
            Req_SummonTraining_Finish rpc = new Req_SummonTraining_Finish();
            rpc.byGamemodeResult = byGamemodeResult;
            rpc.lstCheckValue = lstCheckValue;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.SummonTraining_Finish;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_Finish(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.SummonTraining_Finish;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_SummonTraining_Finish(Rpy_SummonTraining_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_Finish  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (int)RESULT_SUMMONTRAINING.SUCCESS)
            {
                // The finish reply goes to Info_Manager on success.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_Finish(rpy);
            }
            else
            {
                ErrorMessage_SummonTraining(rpy.byRet);
            }
        }


        //소환수훈련 : 카드 소환
        public void Send_Req_SummonTraining_Card_Summon(int iCardPID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_SummonTraining_Card_Summon  전송");
            // The card summon request carries only the card PID.
            Req_SummonTraining_Card_Summon rpc = new Req_SummonTraining_Card_Summon();
            rpc.iCardPID = iCardPID;

            _CommonHeader hd = new _CommonHeader();
            hd.byPhone = (byte)Application.platform;
            hd.iLoginVersion = AppCommon.iLoginVersion;
            hd.iChannelNo_CS = m_iChannel;
            hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());

            hd.iRmiNo = (int)RmiName.SummonTraining_Card_Summon;
            hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_SummonTraining_Card_Summon(HostID.HostID_Server, RmiContext.ReliableSend, hd, rpc);

            Nettention.Proud.Message message = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)RmiName.SummonTraining_Card_Summon;
            message.Write(rmiID);
            MyMarshaler.Write(message, hd);
            MyMarshaler.Write(message, rpc);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_SummonTraining_Card_Summon(Rpy_SummonTraining_Card_Summon rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_SummonTraining_Card_Summon  처리시작");

            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == (int)RESULT_SUMMONTRAINING.SUCCESS)
            {
                // On success the reply goes to Info_Manager; any other code goes to
                // ErrorMessage_SummonTraining, as in the other training replies.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_SummonTraining_Card_Summon(rpy);
            }
            else
            {
                ErrorMessage_SummonTraining(rpy.byRet);
            }
        }
        #endregion
    }
       
}
