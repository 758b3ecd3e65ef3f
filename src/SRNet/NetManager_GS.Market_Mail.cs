/*
 * Drives the shop and mail exchanges with the game server, using one pattern for every request. A
 * Send_ method fills a common header and a body, calls FuncSendCommon, sends through the encrypted
 * client-to-server proxy, and writes the RMI id, header and body into a Message for
 * Process_Enqueue. The matching Recv_ method runs FuncRecvCommon on the header, then either
 * handles success or passes byRet to an error mapper. Every mapper sends codes 100 to 118 to
 * ErrorMessage_Common and turns other codes into a string key. The market, mail and mail-take
 * mappers show that key in a popup, while the mail-read mapper only logs the resolved text.
 */
using System;
using UnityEngine;
using Nettention.Proud;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        /// <summary>
        /// Unlike the arena mapper, this one has no deck-error range at 240 and above. Its switch
        /// has a default, so the NetworkMsg30 start value is always replaced. For example, codes 4,
        /// 63 or 200 all end in the default and show Popup12.
        /// </summary>
        public void ErrorMessage_Market(byte byRet)
        {
            //공통 메시지
            if(byRet>=100 && byRet<119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str_Key = "NetworkMsg30";

            switch(byRet)
            {
                // Code 0 gives the same key as the default case.
                case 0:
                    str_Key = "Popup12";
                    break;
                //상점유형 번호 틀림 공용운영도구 테이블 개수 참조
                case 1:
                    str_Key = "Popup11";
                    break;
                //소지금액 부족
                case 2:
                    str_Key = "NetworkMsg92";
                    break;
                //소지비투비 부족
                case 3:
                    str_Key = "NetworkMsg93";
                    break;
                //정해진 수업시간 많음
                case 50:
                    str_Key = "NetworkMsg94";
                    break;
                //정해진 수업시간 적음
                case 51:
                    str_Key = "NetworkMsg95";
                    break;
                //정해진 수업시간 넉넉
                case 52:
                    str_Key = "NetworkMsg96";
                    break;
                //비밀상점
                case 53:
                    str_Key = "NetworkMsg296";
                    break;
                //친구포인트 부족시
                case 54:
                    str_Key = "NetworkMsg305";
                    break;
                //스킬컨트롤러 부족(카드공방 무료 카드패 판매)
                case 55:
                    str_Key = "NetworkMsg99";
                    break;
                //스킬컨트롤러(taget card)
                case 56:
                    str_Key = "NetworkMsg100";
                    break;
                //대상이 없습니다.
                case 57:
                    str_Key = "Toast62";
                    break;
                //대상은 친구가 아닙니다.
                case 58:
                    str_Key = "Toast45";
                    break;
                //아이템 소유 개수 초과
                case 59:
                    str_Key = "NetworkMsg61";
                    break;
                //카드 강화 못했다(판매한 카드 강화 시도등)
                case 60:
                    str_Key = "NetworkMsg102";
                    break;
                //대상카드 소유자가 내가 아님
                case 61:
                    str_Key = "NetworkMsg103";
                    break;
                //이미 강화한 카드
                case 62:
                    str_Key = "NetworkMsg104";
                    break;
                //데이터가 없습니다 (경매장)
                case 66:
                    str_Key = "NetworkMsg38";
                    break;
                //모자라다 스킬 포인트
                case 67:
                    str_Key = "NetworkMsg105";
                    break;
                //모자라다 레벨
                case 68:
                    str_Key = "NetworkMsg106";
                    break;
                //모자라다 예식장 창설 포인트
                case 69:
                    str_Key = "NetworkMsg107";
                    break;
                //부족한 등차트티켓
                case 70:
                    str_Key = "NetworkMsg376";
                    break;
                //부족한 지인티켓
                case 71:
                    str_Key = "NetworkMsg377";
                    break;
                //부족한 폭젆티켓
                case 72:
                    str_Key = "NetworkMsg378";
                    break;
                //부족한 친구포인트
                case 73:
                    str_Key = "NetworkMsg379";
                    break;
                //부족한 공짜 스킬컨트롤러
                case 74:
                    str_Key = "NetworkMsg380";
                    break;
                //부족한 FOOD
                case 79:
                    str_Key = "Popup92";
                    break;
                //부족한 상품글 티켓
                case 78:
                    str_Key = "Toast56";
                    break;
                //부족한 친구포인트
                case 6:
                    str_Key = "NetworkMsg379";
                    break;
                default:
                    str_Key = "Popup12";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str_Key);
        }



        //-----------------------------------------------------------------------------------------------
        // 상점 목록을 요청한다.
        //-----------------------------------------------------------------------------------------------
        public void Send_Req_MarketList(byte byMarketType)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_MarketList전송");

            Req_MarketList Msg = new Req_MarketList();

            Msg.byMarketType = byMarketType;	//판매품 종류 1=이벤트 2=일반~

            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            // The same header fields are set for every request here: the platform enum cast to a
            // byte, login version, channel, last login time, send time as a Unix timestamp of
            // local time, packet id and a fresh sequence number.
            Hd.byPhone 		= (byte)Application.platform;
            Hd.iLoginVersion	= AppCommon.iLoginVersion;
            Hd.iChannelNo_CS	= m_iChannel;
            Hd.lLastLoginTime	= Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime	= TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo 		= (int)PacketID.Req_MarketList;
            Hd.iSeqNo 		= NetGS.instance.GetSeqNo();
            FuncSendCommon();


            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt( EncryptMode.Secure );

            NetGS.instance.m_c2sProxy.P_Req_MarketList(c2sProxy.HostID_Server, RmiContext, 
                Hd, Msg);


            // The enqueued copy repeats the proxy payload in a fixed order: RMI id first, then
            // header, then body.
            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_MarketList;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //-----------------------------------------------------------------------------------------------
        // 상점 목록의 응답을 받는다.
        //-----------------------------------------------------------------------------------------------
        public void Recv_Rpy_MarketList(Rpy_MarketList rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_MarketList처리시작");

            FuncRecvCommon(Hd, iPacketID);

			// Only byRet 1 updates Info_Manager. Every other code, including 0, goes to
			// ErrorMessage_Market and opens a popup.
			if (rpy.byRet == 1)
			{
                Info_Manager.instance.Recv_Rpy_MarketList(rpy);
			}
			else
			{
				ErrorMessage_Market(rpy.byRet);
			}
        }





		//-----------------------------------------------------------------------------------------------
		// 버튼 한번으로 구매
		//-----------------------------------------------------------------------------------------------
		public void Send_Req_Market_Buy(byte byMarketType, byte bySlotNum, int iProduct_PID, long lBMEventUID = 0)
		{
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Marke_Buy전송");

			Req_Market_Buy Msg = new Req_Market_Buy();
			Msg.byMarketType	= byMarketType;
			Msg.bySlotNum		= bySlotNum;
			Msg.iProduct_PID	= iProduct_PID;
			// lBMEventUID is 0 when the caller leaves it out, and it is sent as given.
			Msg.lBMEventUID		= lBMEventUID;


			// 공통 헤더
			_CommonHeader Hd = new _CommonHeader();
			Hd.byPhone 			= (byte)Application.platform;
			Hd.iLoginVersion	= AppCommon.iLoginVersion;
			Hd.iChannelNo_CS	= m_iChannel;
			Hd.lLastLoginTime	= Info_Manager.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime	= TimeManager.DateTimeToUnixTimestamp( System.DateTime.Now.ToLocalTime() );
			Hd.iRmiNo 			= (int)PacketID.Req_Market_Buy;
			Hd.iSeqNo 			= NetGS.instance.GetSeqNo();
			FuncSendCommon();


			// Secure encryption mode is asked for here, as in every request in this class.
			RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt( EncryptMode.Secure );
			NetGS.instance.m_c2sProxy.P_Req_Market_Buy(c2sProxy.HostID_Server, RmiContext, 
				Hd, Msg);
			

			Message msg = new Nettention.Proud.Message();

			RmiID rmiID = (RmiID)PacketID.Req_Market_Buy;

			msg.Write(rmiID);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, Msg);

			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
		}

		//-----------------------------------------------------------------------------------------------
		// 버튼 한번으로 구매(응답)
		//-----------------------------------------------------------------------------------------------
		public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy, _CommonHeader Hd, int iPacketID)
		{
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Market_Buy처리시작");

			FuncRecvCommon(Hd, iPacketID);
	
			// Code 67 is handled both ways. The reply is still passed to Info_Manager, and then
			// ErrorMessage_Market shows NetworkMsg105 for it, so the reply data is applied before
			// the popup opens.
			if (rpy.byRet == 1)
			{
				Info_Manager.instance.Recv_Rpy_Market_Buy(rpy);
			}
			else if (rpy.byRet == 67)
			{
				Info_Manager.instance.Recv_Rpy_Market_Buy(rpy);

				ErrorMessage_Market(rpy.byRet);
			}
			else
			{
                ErrorMessage_Market(rpy.byRet);
			}
		}






        //-----------------------------------------------------------------------------------------------
        // 배송관련 메시지 
        //-----------------------------------------------------------------------------------------------
        public void ErrorMessage_Mail(byte byRet)
        {
            //공통 메시지
            if( byRet >= 100 && byRet < 119 )
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // This mapper has no default case, so codes it does not list keep NetworkMsg30. Code
            // 126 lies outside the common range of 100 to 118, so it reaches the switch and gives
            // Popup70. Codes 4 and 9 share NetworkMsg108.
            string str_Key = "NetworkMsg30";

            switch(byRet)
            {

                case 0:           //메일정보 저장 오류
                    str_Key = "Popup12";
                    break;
                case 2:
                    str_Key = "NetworkMsg92";
                    break;
                case 3:
                    str_Key = "NetworkMsg93";
                    break;
                case 5:
                    str_Key = "NetworkMsg109";
                    break;
                case 4:
                    str_Key = "NetworkMsg108";
                    break;
                case 9:
                    str_Key = "NetworkMsg108";
                    break;
                //아이템수령:배송조회중오류
                case 126:
                    str_Key = "Popup70";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str_Key);

        }


        //-----------------------------------------------------------------------------------------------
        // 배송함 목록을 요청한다.
        //-----------------------------------------------------------------------------------------------
        public void Send_Req_MailList(int iPage)
        {
            //발송
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_MailList전송");

            Req_MailList Msg = new Req_MailList();
            // The page number is sent as given, with no range check in this method.
            Msg.iPage = iPage;


            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_MailList;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();



            // Encryption is chosen before the proxy call, because the context is passed into it.
            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_MailList(c2sProxy.HostID_Server, RmiContext, Hd, Msg);

            Message msg = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)PacketID.Req_MailList;
            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //-----------------------------------------------------------------------------------------------
        // 배송함 목록의 응답을 받는다.
        //-----------------------------------------------------------------------------------------------
        public void Recv_Rpy_MailList(Rpy_MailList rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_MailList처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // Code 8 is treated like success and also goes to Info_Manager, so only codes other
            // than 1 and 8 reach ErrorMessage_Mail.
            if (rpy.byRet == 1 ||
                rpy.byRet == 8)
            {
                Info_Manager.instance.Recv_Rpy_MailList(rpy);
            }
            else
            {
                ErrorMessage_Mail(rpy.byRet);
            }
        }



        //-----------------------------------------------------------------------------------------------
        //메일 개별읽기 요청
        //-----------------------------------------------------------------------------------------------
        public void Send_Req_Mail_Read(long lMail_UID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Mail_Read 전송");

            Req_Mail_Read Msg = new Req_Mail_Read();
            Msg.lMail_UID = lMail_UID;



            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Mail_Read;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();



            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Mail_Read(c2sProxy.HostID_Server, RmiContext, Hd, Msg);


            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_Mail_Read;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //-----------------------------------------------------------------------------------------------
        //메일 개별읽기 요청의 응답
        //-----------------------------------------------------------------------------------------------
        public void Recv_Rpy_Mail_Read(Rpy_Mail_Read rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Mail_Read 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // A successful read only writes a log line; this method does not call Info_Manager.
            if (rpy.byRet == 1)
            {
                MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Mail_Read 처리성공!!!!!!");
            }
            else
            {
                ErrorMessage_MailRead(rpy.byRet);
            }
        }
        /// <summary>
        /// Reading one mail has its own mapper that knows only codes 0, 4 and 5. Any other code
        /// outside 100 to 118 keeps NetworkMsg30, so 9 or 126 give NetworkMsg30 here, unlike in
        /// ErrorMessage_Mail.
        /// </summary>
        public void ErrorMessage_MailRead(byte byRet)
        {
            // Codes 100 to 118 still go to ErrorMessage_Common and return early, so they skip the
            // log-only handling below.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str_Key = "NetworkMsg30";

            switch (byRet)
            {
                case 0:           //메일정보 저장 오류
                    str_Key = "Popup12";
                    break;
                case 4:
                    str_Key = "NetworkMsg108";
                    break;
                case 5:
                    str_Key = "NetworkMsg109";
                    break;
            }

            // str_Key now holds the text looked up from the string table rather than the key, and
            // that text is what gets logged.
            str_Key =   MonoSingleton<Info_Manager>.instance.String.GetString(str_Key);
            
            //팝업없이 로그만 남김
            MonoSingleton<LogWrite>.instance.SendLogMessage(str_Key);
        }


        //-----------------------------------------------------------------------------------------------
        //메일 개별수령 요청
        //-----------------------------------------------------------------------------------------------
        public void Send_Req_Mail_Take(long lMail_UID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Mail_Take 전송");

            Req_Mail_Take Msg = new Req_Mail_Take();
            Msg.lMail_UID = lMail_UID;

            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Mail_Take;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Mail_Take(c2sProxy.HostID_Server, RmiContext, Hd, Msg);


            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_Mail_Take;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //-----------------------------------------------------------------------------------------------
        //메일 개별수령 요청의 응답
        //-----------------------------------------------------------------------------------------------
        public void Recv_Rpy_Mail_Take(Rpy_Mail_Take rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Mail_Take 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // On success, a log line is written before the reply goes to Info_Manager.
            if (rpy.byRet == 1)
            {
                MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Mail_Take 처리성공!!!!!!");
                Info_Manager.instance.Recv_Rpy_Mail_Take(rpy);
            }
            else
            {
                ErrorMessage_MailTake(rpy.byRet);
            }
        }
        /// <summary>
        /// Shared by the single and take-all replies. It has no case for 0 or 5, so those codes,
        /// like any other unlisted one, show NetworkMsg30. Codes 4 and 9 show NetworkMsg108, and
        /// 126 shows Popup70.
        /// </summary>
        public void ErrorMessage_MailTake(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str_Key = "NetworkMsg30";

            switch (byRet)
            {
                case 4:
                    str_Key = "NetworkMsg108";
                    break;
                case 9:
                    str_Key = "NetworkMsg108";
                    break;
                //	아이템수령:배송조회중오류
                case 126:
                    str_Key = "Popup70";
			        break;
            }

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str_Key);
        }




        //-----------------------------------------------------------------------------------------------
        //메일 전체수령 요청
        //-----------------------------------------------------------------------------------------------
        public void Send_Req_Mail_Take_All()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Mail_Take 전송");

            // No fields are set on the take-all body, so the request carries only what its default
            // construction holds plus the header.
            Req_Mail_Take_All Msg = new Req_Mail_Take_All();


            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Mail_Take_All;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();


            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Mail_Take_All(c2sProxy.HostID_Server, RmiContext, Hd, Msg);

            // As in the other senders, the local Message is built after the proxy call and carries
            // the same id, header and body.
            Message msg = new Nettention.Proud.Message();
            RmiID rmiID = (RmiID)PacketID.Req_Mail_Take_All;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //-----------------------------------------------------------------------------------------------
        //메일 전체수령 요청의 응답
        //-----------------------------------------------------------------------------------------------
        public void Recv_Rpy_Mail_Take_All(Rpy_Mail_Take_All rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Mail_Take_All 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // Unlike a single take, success here only logs and does not call Info_Manager;
            // failures use the same ErrorMessage_MailTake mapping.
            if (rpy.byRet == 1)
            {
                MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Mail_Take_All 처리성공!!!!!!");
            }
            else
            {
                ErrorMessage_MailTake(rpy.byRet);
            }
        }
    }
}
