/*
 * Builds item-use, item-sell and market-refresh requests for the game server, handles their
 * replies, and turns failed reply codes into localized popup keys. Each send fills a common
 * header, calls FuncSendCommon, sends the body encrypted through the c2s proxy, then writes the
 * same RMI id, header and body into a Message and enqueues it with NetGS. Each reply runs
 * FuncRecvCommon first, then hands code 1 to Info_Manager and any other code to a per-feature
 * error mapper. Both mappers in this file send codes 100 through 118 to ErrorMessage_Common before
 * their own tables are checked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        //----------------------------------------------------------------------
        // 아이템 사용메시지
        //----------------------------------------------------------------------
        public void Send_Req_Item_Use(List<SValue_UID> lstUseItem_Target, long lUse_Item_UID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Item_Use전송");

            Req_Item_Use Msg = new Req_Item_Use();

            Msg.lUse_Item_UID = lUse_Item_UID;
            // The caller's list is put into the message as is, so changing it before the send
            // finishes changes what is sent.
            Msg.lstTarget_Card = lstUseItem_Target;

            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Item_Use;
            // GetSeqNo is called once for this request, and this one header object feeds both the
            // proxy send and the queued Message, so both carry the same sequence number and send
            // time.
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();


            // The secure context is fetched just before the proxy call that uses it; the queued
            // copy below is built without one.
            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Item_Use(c2sProxy.HostID_Server, RmiContext, Hd, Msg);


            // The queued copy must keep the proxy's argument order (RMI id, then header, then
            // body), or whatever reads the queue will read the fields out of place.
            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_Item_Use;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            // The queue entry is keyed by the same PacketID value as Hd.iRmiNo, cast to int.
            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //----------------------------------------------------------------------
        // 아이템 사용응답메시지
        //----------------------------------------------------------------------
        public void Recv_Rpy_Item_Use(Rpy_Item_Use rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Item_Use 처리시작");

            // Header handling runs before the result is checked, so it happens on success and on
            // failure alike.
            FuncRecvCommon(Hd, iPacketID);

            // Only 1 counts as success here; 0 and every other code go to the item-use mapper.
            if (rpy.byRet == 1)
            {
                // 아이템을 사용한다
                Info_Manager.instance.Recv_Rpy_Item_Use(rpy);
            }
            else
            {
                // Failures leave local item data untouched and only show a popup.
                ErrorMessage_Item_Use(rpy.byRet);
            }
        }


        //-----------------------------------------------------------------------------------------------
        // 아이템 사용
        //-----------------------------------------------------------------------------------------------
        public void ErrorMessage_Item_Use(byte byRet)
        {
            // Codes 100 through 118 go to the common mapper before the item-use table is checked.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // This switch has no default, so codes without a case keep this key. For example, 0,
            // 1, 14 and 240 all show "NetworkMsg30".
            string str_Key = "NetworkMsg30";

            switch (byRet)
            {

                // Several item-use codes map to one key; 11, 12 and 13 all show "NetworkMsg389".
                case 6:
                    // Case order has no effect on matching; 6 is listed before 2 through 5.
                    str_Key = "NetworkMsg110";       // 무슨 사유인지 안 알려줌
                    break;


                case 2:
                    str_Key = "NetworkMsg111";       // 내가 유저가 아님. 사용할 카드가 없음
                    break;
                case 3:
                    str_Key = "NetworkMsg112";       // 원하는 아이템이 내가 소지한 아이템이 아니거나, 사용량 오류.
                    break;

                case 5:
                    str_Key = "NetworkMsg119";       // 스킬포인트 부족
                    break;

                case 4:
                    str_Key = "NetworkMsg114";        // 레벨이 부족하다
                    break;

                case 7:
                    str_Key = "NetworkMsg52";        // 초기화 할 카드가 비어있음
                    break;

                case 8:
                    // Keys from the Toast, Popup and NetworkMsg groups are all passed to the same
                    // network error popup.
                    str_Key = "Toast25";        // 서클에 가입되어 있지 않음.
                    break;

                case 9:
                    str_Key = "NetworkMsg390";        // 대상 서클에 가입 불가
                    break;

                case 10:
                    str_Key = "Toast50";        // 대상 서클이 정원가득참
                    break;

                case 11:
                    str_Key = "NetworkMsg389";        // 스킬 포인트 부족
                    break;

                case 12:
                    str_Key = "NetworkMsg389";        // 지인리스트의 수가 다름
                    break;

                case 13:
                    str_Key = "NetworkMsg389";        // 지인에게 선물 보낼 수 없음
                    break;

                // 126 lies above the common range of 100 to 118, so it reaches this switch rather
                // than ErrorMessage_Common.
                case 126:
                    str_Key = "Popup70";        // 배송목록 갱신실패
			        break;


            }

            // One popup opens per call for any code outside the common range.
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str_Key);

        }






        //----------------------------------------------------------------------
        // 아이템 판매메시지
        //----------------------------------------------------------------------
        public void Send_Req_Item_Sell(List<SValue_UID> lst_SellItem)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Item_Sell전송");

            Req_Item_Sell Msg = new Req_Item_Sell();

            // The caller's list is placed into the message without being copied.
            Msg.lst_SellItem = lst_SellItem;

            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Item_Sell;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            FuncSendCommon();


            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Item_Sell(c2sProxy.HostID_Server, RmiContext, Hd, Msg);


            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_Item_Sell;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //----------------------------------------------------------------------
        // 아이템 판매응답메시지
        //----------------------------------------------------------------------
        public void Recv_Rpy_Item_Sell(Rpy_Item_Sell rpy, _CommonHeader Hd, int iPacketID)
        {
            // The sell reply follows the same order as item use: log, header handling, then a
            // branch on the result code.
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Item_Sell 처리시작");

            FuncRecvCommon(Hd, iPacketID);

            // Success hands the whole reply to Info_Manager, which applies the sale to local data.
            if (rpy.byRet == 1)
            {
                // 아이템을 변경 및 삭제한다
                Info_Manager.instance.Recv_Rpy_Item_Sell(rpy);
            }
            else
            {
                // Sell failures use their own mapper, so a given code can show a different key
                // than it would for item use.
                ErrorMessage_ItemSell(rpy.byRet);
            }
        }
        //-----------------------------------------------------------------------------------------------
        // 아이템 판매
        //-----------------------------------------------------------------------------------------------
        public void ErrorMessage_ItemSell(byte byRet)
        {
            // The common range is checked first, so 100 through 118 never reach the default case
            // below.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            // This key is kept only as the prefix for the default case, because cases 0 through 6
            // overwrite it. For example, 7 or 126 gives "NetworkMsg30+Popup12", while 2 gives
            // "NetworkMsg111".
            string str_Key = "NetworkMsg30";

            switch (byRet)
            {
                // 0 shows a Popup key here, whereas the item-use mapper leaves 0 on
                // "NetworkMsg30".
                case 0:
                    str_Key = "Popup12"; //데이터 입력 실패 알 수 없는 DB 문제
                    break;

                case 1:
                    str_Key = "Popup11"; //요청 데이터가 요구값만큼 존재하지 않음
                    break;

                case 2:
                    str_Key = "NetworkMsg111"; //소유하지 않은 아이템
                    break;

                case 3:
                    str_Key = "NetworkMsg112";  //판매하려는 아이템 개수가 많다
                    break;
                
                case 4:
                    str_Key = "NetworkMsg114";
                    break;

                case 5:
                    str_Key = "NetworkMsg119"; //스킬포인트 부족
                    break;

                case 6:
                    str_Key = "NetworkMsg110"; //카드 강화 유저가 아님
                    break;


                // Unknown codes build the combined key "NetworkMsg30+Popup12", and that string is
                // passed to the popup as one key.
                default:
                    str_Key += "+Popup12";
                    break;
            }

            // One popup opens per call for any code outside the common range.
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str_Key);
        }





        //----------------------------------------------------------------------
        // 마켓정보 갱신 요청
        //----------------------------------------------------------------------
        public void Send_Req_Market_Refresh(byte byMarketType)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Market_Refresh 전송");

            Req_Market_Refresh Msg;
            Msg = new Req_Market_Refresh();

            // The same market type comes back in the reply, where it decides whether the top bar
            // is refreshed.
            Msg.byMarketType = byMarketType; // 마켓 종류

            // 공통 헤더
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = Info_Manager.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)PacketID.Req_Market_Refresh;
            Hd.iSeqNo = NetGS.instance.GetSeqNo();
            // FuncSendCommon runs after the header is complete and before the encrypted send, the
            // same order as in every other send here.
            FuncSendCommon();


            RmiContext RmiContext = NetGS.instance.NetBase.GetRmiContextEncrypt(EncryptMode.Secure); //패킷암호화

            NetGS.instance.m_c2sProxy.P_Req_Market_Refresh(c2sProxy.HostID_Server, RmiContext, Hd, Msg);


            Message msg = new Nettention.Proud.Message();

            RmiID rmiID = (RmiID)PacketID.Req_Market_Refresh;

            msg.Write(rmiID);
            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, Msg);

            NetGS.instance.Process_Enqueue(msg, (int)rmiID);
        }

        //----------------------------------------------------------------------
        // 마켓정보 갱신 요청 응답
        //----------------------------------------------------------------------
        public void Recv_Rpy_Market_Refresh(Rpy_Market_Refresh rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Market_Refresh 처리시작");

            // Header handling runs before the result check and before the top bar update, for
            // every result.
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                // Only code 1 applies the refreshed market data to local state.
                Info_Manager.instance.Recv_Rpy_Market_Refresh(rpy);
            }
            else
            {
                // Refresh failures share the market mapper with the list and buy replies, so each
                // code maps to the same key in all three.
                ErrorMessage_Market(rpy.byRet);
            }

            // The top bar is refreshed after the reply whether the refresh succeeded or failed,
            // except for market type 7.
            if (rpy.byMarketType != 7)    //부스터 패킷은 제외
            {
                MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
            }

            // The end log is written after the optional top bar update, for both success and
            // failure.
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Market_Refresh 처리끝");
        }
    }
}
