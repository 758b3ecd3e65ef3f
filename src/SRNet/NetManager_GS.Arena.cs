/*
 * Runs the alpha-deck arena exchange with the game server. Each Send_ method fills a common header
 * and a request body, calls FuncSendCommon, and sends both through the encrypted client-to-server
 * proxy. It also writes the same data into a Message for Process_Enqueue. Each Recv_ method runs
 * FuncRecvCommon on the header first. It then passes a reply with byRet 1 to Info_Manager, or
 * hands the code to ErrorMessage_Arena, which turns it into a string key for a network error
 * popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;


namespace SRNet
{
	public partial class NetManager_GS : Singleton<NetManager_GS>
	{
		/// <summary>
		/// Codes 100 to 118 go to the common handler and codes 240 and above go to the deck-set
		/// handler. Any other code picks a key from the switch, and a code the switch does not
		/// list, such as 1 or 9, keeps NetworkMsg30.
		/// </summary>
		public void ErrorMessage_Arena(byte byRet)
		{
			//공통 메시지
			if(byRet>=100 && byRet <119)
			{
                ErrorMessage_Common(byRet);
				return;
			}
            else if (byRet >= 240)
            {
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            string str_Key = "NetworkMsg30";

			switch(byRet)
			{
				case 0:
					str_Key = "NetworkMsg30";	//'{0}'메시지를 처리하는 도중 서버 오류가 발생했습니다.
					break;

				case 2:
					str_Key = "NetworkMsg122";	//알파덱 세팅하는데 오류났습니다(세팅실패)
					break;

				case 3:
					str_Key = "NetworkMsg123";	//알파덱 세팅하는데 오류났습니다(덱완성실패)
					break;

				case 4:
					str_Key = "NetworkMsg124";	//알파덱 세팅하는데 오류났습니다(유저)
					break;

				case 5:
					str_Key = "NetworkMsg125";	//알파덱 세팅하는데 오류났습니다(상대유저)
					break;

				case 6:
					str_Key = "NetworkMsg126";	//알파덱 세팅하는데 오류났습니다(잘못된 덱타입)
					break;

				case 7:
					str_Key = "NetworkMsg80";	//'설정한 덱'은 사용할 수 없습니다. 카드가 비어있는지 혹은 개념자카드로 바꿔줬는지 확인해 보세요. 단, 상대방도 덱이 비어있으면 메이저 알파덱을 사용할 수 있습니다.
					break;

				case 8:
					str_Key = "NetworkMsg128";	//덱완성할 수 있는 개수가 아닙니다.
					break;

				case 10:
					str_Key = "NetworkMsg129";	//알파덱 경기 구입에 필요한 MC/MateD가 부족합니다.
					break;

                // Codes 10 and 11 share one key, so both show the same message.
                case 11:
                    str_Key = "NetworkMsg129";	//알파덱 요구 재화 없음 type 98
                    break;

                case 12:
                    str_Key = "NetworkMsg441";	//알파덱 경기 요구 MC/MateD가 없음 type 99
                    break;


            }

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str_Key);
		}

		//알파덱 대전 가능한 유저 목록 요청
		public void Send_Req_Arena_MatchUserList()
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Arena_MatchUserList 전송");

			Req_Arena_MatchUserList Msg;
			Msg = new Req_Arena_MatchUserList();

			// 공통 헤더
			_CommonHeader Hd = new _CommonHeader();
			// The header is filled completely before FuncSendCommon and before it is written
			// anywhere. GetSeqNo is called once for each request.
			Hd.byPhone 			= (byte)Application.platform;
			Hd.iLoginVersion	= AppCommon.iLoginVersion;
			Hd.iChannelNo_CS	= m_iChannel;
			Hd.lLastLoginTime	= Info_Manager.instance.User.sUser.lLastLoginTime;
			Hd.lPacketSendTime	= TimeManager.DateTimeToUnixTimestamp( System.DateTime.Now.ToLocalTime() );
			Hd.iRmiNo 			= (int)PacketID.Req_Arena_MatchUserList;
			Hd.iSeqNo 			= NetGS.instance.GetSeqNo();
			FuncSendCommon();


			RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화


			NetGS.instance.m_c2sProxy.P_Req_Arena_MatchUserList(c2sProxy.HostID_Server, RmiContext,
                Hd, Msg);


			// Besides the proxy call, the RMI id, header and body are written in that order into a
			// new Message, which Process_Enqueue receives along with the id as an int.
			Message msg = new Nettention.Proud.Message();

			RmiID rmiID = (RmiID)PacketID.Req_Arena_MatchUserList;

			msg.Write(rmiID);
			MyMarshaler.Write(msg, Hd);
			MyMarshaler.Write(msg, Msg);

			NetGS.instance.Process_Enqueue(msg, (int)rmiID);
		}


		//알파덱 대전 가능한 유저 목록 요청에 대한 응답
		public void Recv_Rpy_Arena_MatchUserList(Rpy_Arena_MatchUserList rpy, _CommonHeader Hd, int iPacketID)
		{
			MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Arena_MatchUserList 처리시작");

			FuncRecvCommon(Hd, iPacketID);

			// Only byRet 1 counts as success; every other code, including 0, goes to
			// ErrorMessage_Arena.
			if (rpy.byRet == 1)
			{
                Info_Manager.instance.Recv_Rpy_Arena_MatchUserList(rpy);

			}
			else
			{
                ErrorMessage_Arena(rpy.byRet);
			}
		}



        //알파덱 대전 시작 요청
        public void Send_Req_Arena_Start(long lMatchUser_UID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Arena_Start 전송");

            Req_Arena_Start Msg = new Req_Arena_Start();
            Msg.lMatchUser_UID = lMatchUser_UID;
            Msg.byDeckType = byDeckType;

            Msg.lstDeckSlot = new List<DeckSlot>();
            // The caller's list object itself is stored in the request, so later changes to that
            // list are visible through Msg.
            Msg.lstDeckSlot = lstDeckSlot;

            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Arena_Start;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();

            //CheckSum 전송처리
            _CheckSum rrr = new _CheckSum();
            // GetCheckSum fills the checksum before sending. It goes to the proxy as a third
            // argument and is the last item written to the enqueued Message.
            GetCheckSum(ref rrr);

            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Arena_Start(c2sProxy.HostID_Server, RmiContext,Hd, Msg, rrr);


            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_Arena_Start;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);
            MyMarshaler.Write(msg, rrr);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //알파덱 대전 시작 요청에 대한 응답
        public void Recv_Rpy_Arena_Start(Rpy_Arena_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Arena_Start 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                // On success, camera touch is turned off before Info_Manager handles the start
                // reply.
                Util.SetCameraTouch(false);

                Info_Manager.instance.Recv_Rpy_Arena_Start(rpy);

            }
            else
            {
                ErrorMessage_Arena(rpy.byRet);
            }

        }


    }
}
