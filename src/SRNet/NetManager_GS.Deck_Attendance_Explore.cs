/*
 * Builds and sends client requests for arena results, arena info, rankings, deck setup, attendance
 * rewards and exploration, handles the matching replies, and turns server result codes into popup
 * message keys. Each Send_ method fills a request object and a _CommonHeader stamped with
 * platform, login version, channel, last login time, send time, an RMI number and a sequence
 * number. It then runs FuncSendCommon, sends through the NetGS proxy in a secure encrypted
 * context, and marshals the same header and request into a Message tagged with that RMI number,
 * which it passes to Process_Enqueue. Most Recv_ methods run FuncRecvCommon and, on a success
 * code, pass the reply to Info_Manager; other codes go to one of the ErrorMessage tables. Every
 * table first sends codes 100 through 118 to ErrorMessage_Common, and the summon training and
 * explore tables also send 240 and above to the deck table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        //---------------------------------------------------------------------------
        public void Send_Req_Arena_Finish(Def.EGAME_MODE_RESULT byGamemodeResult,
                                          long lMatchUser_UID,
                                          List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Arena_Finish 전송");
            // The request carries the match result, the opponent UID and the check values;
            // together with the checksum below, this is one of only two requests in this file that
            // also carry a _CheckSum.
            Req_Arena_Finish rqst = new Req_Arena_Finish();

            // The game mode result enum is narrowed to a byte for the wire field, so the server
            // sees only its low byte.
            rqst.byGamemodeResult = (byte)byGamemodeResult;
            rqst.lMatchUser_UID = lMatchUser_UID;
            // The caller's list object is stored directly rather than copied, so the request and
            // the caller share the same list.
            rqst.lstCheckValue = lstCheckValue;

            // This header layout is filled identically in every Send_ method here; only iRmiNo
            // changes from request to request.
            _CommonHeader Hd = new _CommonHeader();
            // Unity's RuntimePlatform enum value is cast to a byte to identify the client
            // platform.
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            // The last login time is read from the user data held by Info_Manager, so a user must
            // be loaded before any request is built.
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            // DateTime.Now is already local time, so ToLocalTime leaves it unchanged; TimeManager
            // turns that value into a Unix timestamp.
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            // This RMI number is cast back to RmiID below to tag the queued Message, so the sent
            // call and the queued copy always share the same id.
            Hd.iRmiNo = 5028;
            // A sequence number is taken from NetGS for each request as it is built.
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // FuncSendCommon runs after the header is complete and before the checksum is filled
            // and anything is sent, and every Send_ method here keeps that order.
            FuncSendCommon();

            _CheckSum chk = new _CheckSum();
            // GetCheckSum fills the checksum through the ref parameter; this happens after
            // FuncSendCommon and before the proxy call.
            GetCheckSum(ref chk);

            // The context asks the network library to send this call with EM_Secure encryption.
            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            // Header, request and checksum go to the server host in the same order as the proxy
            // signature.
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Arena_Finish(HostID.HostID_Server, rmiContext, Hd, rqst, chk);

            // A second copy of the call is built by hand: the RmiID is written first, then the
            // header, request and checksum in the same order as the proxy arguments.
            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MyMarshaler.Write(message, chk);
            // The finished Message is handed to NetGS together with its RMI number as an int.
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        /// <summary>
        /// Handles the server's answer to the arena finish request.
        /// </summary>
        public void Recv_Rpy_Arena_Finish(Rpy_Arena_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Arena_Finish 처리시작");
            // FuncRecvCommon runs before the result code is checked, so it runs for both success
            // and failure replies.
            FuncRecvCommon(Hd, iPacketID);
            // Only code 1 counts as success; every other value, including 0, goes to
            // ErrorMessage_Arena.
            if (rpy.byRet == 1)
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_Finish(rpy);
            else
            {
                ErrorMessage_Arena(rpy.byRet);
            }  
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Arena_My_Info()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Arena_My_Info 전송");
            // This request has no fields to set; the header alone carries the call.
            Req_Arena_My_Info rqst = new Req_Arena_My_Info();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            // The arena info request uses the next RMI number after the arena finish request, and
            // it sends no checksum.
            Hd.iRmiNo = 5029;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Arena_My_Info(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            // Only the header and request are written, since this request has no checksum.
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Arena_My_Info(Rpy_Arena_My_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Arena_My_Info 처리시작");
            // The common receive step runs before the result check, as in every handler in this
            // file.
            FuncRecvCommon(Hd, iPacketID);
            // On success this handler also passes itself to Info_Manager, unlike the other success
            // paths, which pass only the reply.
            if (rpy.byRet == 1)
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Arena_My_Info(rpy, this);
            else
            {
                ErrorMessage_Arena(rpy.byRet);
            }
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Rank_List(byte byRankType)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Rank_List 전송");
            Req_Rank_List rqst = new Req_Rank_List();
            // The rank type byte is passed through unchanged; this method does not check its
            // range.
            rqst.byRankType = byRankType;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5030;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Rank_List(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Rank_List(Rpy_Rank_List rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Rank_List 처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // Code 1 is the only success; other codes go to ErrorErrorMessage_Rank.
            if (rpy.byRet == 1)
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Rank_List(rpy);
            else
            {
                ErrorErrorMessage_Rank(rpy.byRet);
            }  
        }
        //---------------------------------------------------------------------------
        public void ErrorErrorMessage_Rank(byte byRet)
        {
            //에러코드값 :100 ~ 199, 서버공통 에러코드
            if (byRet >= (byte)100 && byRet < (byte)119)
            {
                // Codes 100 through 118 go to the shared table; 119 and above fall through to the
                // local switch, even though the comment above names 100 to 199.
                ErrorMessage_Common(byRet);
                return;
            }

            // The key starts empty, and only codes 0 and 8 replace it, so a code such as 5 opens
            // the message box with string.Empty.
            string strYes = string.Empty;
            switch (byRet)
            {
                case 0:                  { strYes = "Popup12"; }break; //알수없음(코드 :12)
                case 8:                 { strYes = "NetworkMsg130"; } break; //순위 정보 없음
            }
            // The box is opened whatever the code, even when the switch matched nothing.
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strYes);
        }
        public void Send_Req_Deck_Set(byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Deck_Set 전송");
            Req_Deck_Set rqst = new Req_Deck_Set();
            rqst.byDeckType = byDeckType;
            // The freshly made list is replaced on the next line by the caller's list, so the
            // request ends up holding the caller's list object, not a copy.
            rqst.lstDeckSlot = new List<DeckSlot>();
            rqst.lstDeckSlot = lstDeckSlot;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5031;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Deck_Set(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Deck_Set(Rpy_Deck_Set rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Deck_Set 처리시작");
            // The common receive step runs first, then the result code picks the path.
            FuncRecvCommon(Hd, iPacketID);
            // Code 1 is success; ErrorMessage_Deck_Set receives every other value.
            if (rpy.byRet == 1)
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Deck_Set(rpy);
            else
            {
                ErrorMessage_Deck_Set(rpy.byRet);
            }  
        }
        //---------------------------------------------------------------------------
        public void ErrorMessage_Deck_Set(byte byRet)
        {
            //에러코드값 :100 ~ 199, 서버공통 에러코드
            if (byRet >= (byte)100 && byRet < (byte)119)
            {
                // Codes 100 through 118 are handled by ErrorMessage_Common; when this table is
                // reached from the summon training or explore tables, this check never matches,
                // because they only forward codes 240 and above.
                ErrorMessage_Common(byRet);
                return;
            }

            // The starting key is also the value that the default branch extends below.
            string strYes = "NetworkMsg30";
            switch (byRet)
            {
                case 0:                  { strYes = "NetworkMsg30"; }break; //덱 셋팅 완료
                // Recv_Rpy_Deck_Set treats code 1 as success, so that handler never reaches this
                // case.
                case 1:    { strYes = "Popup11"; } break; //예외에러코드(코드 :11)
                case 240:                { strYes = "NetworkMsg132"; } break; //덱 슬롯정보를 입력하지 않습니다
                case 241:       { strYes = "NetworkMsg111"; } break; //캐릭 UID가 없습니다
                case 242:                { strYes = "NetworkMsg134"; } break; //덱 슬롯에 소환수가 없습니다;
                case 243:                { strYes = "NetworkMsg135"; } break; //덱 슬롯에 중복된 소환수가 있습니다 ;
                case 244:               { strYes = "NetworkMsg136"; } break; //덱 타입 : 입력값이 이상합니다
                case 245:       { strYes = "NetworkMsg137"; } break; //덱 슬롯 수 오버
                // Codes 246, 247 and 248 all map to NetworkMsg97, so the popup key alone cannot
                // tell these three failures apart.
                case 246:       { strYes = "NetworkMsg97";; } break; //사용 캐릭 수 오버
                case 247:     { strYes = "NetworkMsg97"; } break; //사용 소환 수 오버
                case 248:         { strYes = "NetworkMsg97"; } break; //코스트 오버
                case 249:         { strYes = "NetworkMsg141"; } break; //보유하지 않는 소환수가 포함되어있습니다
                case 250:          { strYes = "NetworkMsg142"; } break;
                case 251:                   { strYes = "NetworkMsg56"; } break; //모드 행동력 부족(코드 :13)
                case 252:         { strYes = "Deck29"; } break; //회원 레벨 제한(코드 :21
                case 253:               { strYes = "Popup49"; } break; //접근 제한됨(코드 :22)
                case 254:          { strYes = "NetworkMsg58"; } break; //접근 제한이유(코드 :23)
                case 255:             { strYes = "NetworkMsg419"; } break; //잘못된 정보(코드 :30)
                // 199 is outside the 100 to 118 range checked above, so it reaches this case
                // instead of the common table.
                case 199:          { strYes = "NetworkMsg420"; } break; //PC 시간 변조(코드 :199)
                // The default appends to the starting key, so a code such as 50, 150 or 230 gives
                // "NetworkMsg30+NetworkMsg30"; this covers 2 to 99, 119 to 198 and 200 to 239.
                default:                                       { strYes += "+NetworkMsg30"; } break;
            }
            // The chosen key, or the combined default string, is passed to the popup manager as
            // is.
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strYes);
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Attendance_RewardList()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Attendance_RewardList  전송");
            // The attendance reward list request carries no fields of its own.
            Req_Attendance_RewardList rqst = new Req_Attendance_RewardList();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5032;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            // The header and the empty request are sent through the proxy under the secure
            // context.
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Attendance_RewardList(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Attendance_RewardList(Rpy_Attendance_RewardList rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Attendance_RewardList 처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // Codes 1 through 4 all count as success for the reward list, so the error table only
            // receives 0 or 5 and above from here.
            if (rpy.byRet == 1 ||
                rpy.byRet == 2 ||
                rpy.byRet == 3 ||
                rpy.byRet == 4
                )
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Attendance_RewardList(rpy);
            else
            {
                ErrorMessage_AttendReward(rpy.byRet);
            }  
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Attendance_Reward_Item()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Attendance_Reward_Item   전송");
            Req_Attendance_Reward_Item rqst = new Req_Attendance_Reward_Item();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5033;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Attendance_Reward_Item(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Attendance_Reward_Item(Rpy_Attendance_Reward_Item rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Attendance_Reward_Item  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // The reward item reply accepts only codes 1 through 3; code 4 therefore reaches the
            // error table and shows "NetworkMsg143+4".
            if (rpy.byRet == 1 ||
                rpy.byRet == 2 ||
                rpy.byRet == 3
                )
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Attendance_Reward_Item(rpy);
            else
            {
                ErrorMessage_AttendReward(rpy.byRet);
            } 
        }
        //---------------------------------------------------------------------------
        public void ErrorMessage_AttendReward(byte byRet)
        {
            //에러코드값 :100 ~ 199, 서버공통 에러코드
            if (byRet >= (byte)100 && byRet < (byte)119)
            {
                // Codes 100 through 118 are sent to the shared table before the local formatting.
                ErrorMessage_Common(byRet);
                return;
            }

            // This starting key never reaches the popup, because every branch below, the default
            // included, overwrites it.
            string strYes = "NetworkMsg30";
            switch (byRet)
            {
                case 0:                  
                    { 
                        // Every branch builds the same "NetworkMsg143+{code}" string, so the case
                        // labels differ only in their comments; for example, code 7 gives
                        // "NetworkMsg143+7".
                        strYes = string.Format("NetworkMsg143+{0}", byRet); 
                    }
                    break; //예외에러코드
                case 1:
                    {
                        strYes = string.Format("NetworkMsg143+{0}", byRet); 
                    }
                    break; //이미 데이터 있음
                case 2:
                    {
                        strYes = string.Format("NetworkMsg143+{0}", byRet); 
                    }
                    break; //UTC시간으로 변환 실패
                case 3:
                    { 
                        strYes = string.Format("NetworkMsg143+{0}", byRet); 
                    } 
                    break; //DB 출석리스트 시간 단위 문제 생성 실패
                case 4:
                    {
                        strYes = string.Format("NetworkMsg143+{0}", byRet); 
                    } 
                    break; //출석일 누적 이벤트는 센터GS 시간일로 시작하기로함               
                default:
                    {
                        strYes = string.Format("NetworkMsg143+{0}", byRet); 
                    } 
                    break;
            }
            // The formatted key with the numeric code appended is shown through the network error
            // box.
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strYes);
        }
        //---------------------------------------------------------------------------
        public void ErrorMessage_SummonTraining(byte byRet)
        {
            //에러코드값 :100 ~ 199, 서버공통 에러코드
            if (byRet >= (byte)100 && byRet < (byte)119)
            {
                // The shared range check comes first, so codes 100 through 118 never reach the
                // deck forwarding or the switch.
                ErrorMessage_Common(byRet);
                return;
            }

            //덱에러
            if (byRet >= (byte)240)
            {
                // Codes 240 through 255 are forwarded to the deck table; for example, 243 opens
                // NetworkMsg135 there, and 252 opens Deck29.
                ErrorMessage_Deck_Set(byRet);
                return;
            }

            // Codes 14 through 99 and 119 through 239 fall to the default below.
            string strYes = "NetworkMsg30";
            switch (byRet)
            {
                // This table appends with a colon and space, so code 0 gives "NetworkMsg143+: 0";
                // ErrorMessage_AttendReward appends without them.
                case 0:                  { strYes = string.Format("NetworkMsg143+: {0}", byRet); }break; //예외에러코드(코드 :0)
                case 1:                  { strYes = "Popup11"; }break; //예외에러코드(코드 :11)
                case 2:    { strYes = "NetworkMsg144"; } break; //존재하지 않는 커스텀 모드(코드 :12)
                case 3:    { strYes = "NetworkMsg93"; } break; //커스텀 모드 행동력 부족(코드 :13)
                case 4:                { strYes = "NetworkMsg145"; } break; //클리어 후 기다려야지만 다음 이용 가능(코드 :14)   
                case 5:       { strYes = "NetworkMsg146"; } break; //모드 타입 오류(코드 :15)
                case 6:               { strYes = "NetworkMsg147"; } break; //모드 속성 오류(코드 :16)
                case 7:                  { strYes = "Toast76"; } break; //모드 유형 오류(코드 :17)
                case 8:                  { strYes = "NetworkMsg149"; } break; //필요한 덱 이용에 필요한 조건 실패(코드 :18)
                case 9:        { strYes = "NetworkMsg150"; } break; //덱 슬롯 정보 없음(코드 :19)
                case 10:         { strYes = "NetworkMsg394"; } break; //회원 레벨 제한(코드 :21)
                case 11:               { strYes = "NetworkMsg395"; } break; //접근 제한됨(코드 :22)
                case 12:              { strYes = "NetworkMsg170"; } break; // 접근 제한이유(코드 :23)
                case 13:             { strYes = "Toast46"; } break; //페스티벌 이벤트 관련기간 경과
                // Any unlisted code is formatted the same way; for example, 20 gives
                // "NetworkMsg143+: 20".
                default:                                       { strYes = string.Format("NetworkMsg143+: {0}", byRet); } break;
            }
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strYes);
        }
        //---------------------------------------------------------------------------
        public void ErrorMessage_Explore(byte byRet)
        {
            //에러코드값 :100 ~ 199, 서버공통 에러코드
            if (byRet >= (byte)100 && byRet < (byte)119)
            {
                // Common codes 100 through 118 leave here first, before the deck forwarding and
                // the switch.
                ErrorMessage_Common(byRet);
                return;
            }

            //덱에러
            if (byRet >= (byte)240)
            {
                // Explore failures of 240 and above reuse the deck table, in the same order of
                // checks as ErrorMessage_SummonTraining.
                ErrorMessage_Deck_Set(byRet);
                return;
            }
            // The default branch appends to this starting key, so its value shows up in the popup
            // text for unlisted codes.
            string strYes = "NetworkMsg30";

            switch (byRet)
            {
                case 0:                  { strYes = "Popup12"; }break; //알수없음(코드 :12)
                case 1:                  { strYes = "Popup11"; }break; //예외에러코드(코드 :11)
                // Codes 2 and 5 carry the same comment text but map to different keys,
                // NetworkMsg31 and NetworkMsg153.
                case 2:     { strYes = "NetworkMsg31"; } break; //(탐사수락 갯수) 탐사완료중복(코드 :32) 여기까지 어느서버에서나 표시   
                case 3:        { strYes = "NetworkMsg93"; } break; //행동력(SP) 부족(코드 : 13)
                case 4:                  { strYes = "NetworkMsg152"; } break; //탐사수락 갯수 부족(코드 : 44)
                case 5:                { strYes = "NetworkMsg153"; } break; //탐사완료중복(코드 :32) 여기까지 어느서버에서나 표시
                case 6:      { strYes = "NetworkMsg154"; } break; //레벨이 낮은 탐사(코드 :33)
                case 7:      { strYes = "NetworkMsg155"; } break; //탐사지 진행가능시간 전(코드 :34)
                case 8:      { strYes = "NetworkMsg156"; } break; //탐사지 진행시간 지남(코드 :35)
                case 9:         { strYes = "NetworkMsg157"; } break; // 탐사시간 경과(코드 :36)
                case 10:         { strYes = "NetworkMsg158"; } break; //전리품 상자를 모두 수거하지 않음(코드 :37)
                case 11:               { strYes = "NetworkMsg159"; } break; //지정한 덱 정보의 소환수 정보가 불확실(코드 :38)
                case 12:                  { strYes = "NetworkMsg129"; } break; //지정한 수비덱 에러(코드 :39)
                case 13:                  { strYes = "NetworkMsg161"; } break; //상대가 왔던 팬클 경과시간(코드 :40)
                case 14:                  { strYes = "NetworkMsg162"; } break; //상대가 왔던 팬클 삭제됨(코드 :41)
                case 15:                  { strYes = "NetworkMsg163"; } break; //상대가 왔던 팬클 사라짐(코드 :42)
                case 16:              { strYes = "NetworkMsg164"; } break; // 상대가 왔던 팬클 다른 팬클과 겹침(코드 :43)
                case 17:             { strYes = "NetworkMsg48"; } break; //돈 부족(코드 :51)
                case 18:                  { strYes = "NetworkMsg166"; } break; //탐사지 파밍보상 무료 탐사지 아님(코드 :52)
                case 19:  { strYes = "NetworkMsg167"; } break; //등록 타입 이상(코드 :53)
                // 126 is above the shared 100 to 118 range and below 240, so it is the only code
                // above 19 that reaches a named case here.
                case 126:  { strYes = "Popup70"; } break; //탐사보기 개수 초과 탐사취소 필요(코드 :126)
                // Unlisted codes such as 50 or 200 give "NetworkMsg30+Popup12".
                default:                                       { strYes += "+Popup12"; } break;
            }
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(strYes);
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Explore_Farm_Start(long lExploreUID,
                                                byte byRegType,
                                                byte byExplore_FarmType,
                                                byte byExplore_FarmTime, 
                                                byte byDeckType,
                                                List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Explore_Farm_Start 전송");
            // The explore UID, registration type, farm type, farm time, deck type and deck slots
            // are copied field by field into the request.
            Req_Explore_Farm_Start rqst = new Req_Explore_Farm_Start();
            rqst.lExplore_UID = lExploreUID;
            rqst.byRegType = byRegType;
            rqst.byExplore_FarmType = byExplore_FarmType;
            rqst.byExplore_FarmTime = byExplore_FarmTime;
            rqst.byDeckType = byDeckType;
            rqst.lstDeckSlot = new List<DeckSlot>();
            // As in Send_Req_Deck_Set, the new list is discarded and the request shares the
            // caller's deck slot list.
            rqst.lstDeckSlot = lstDeckSlot;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            // This request sends no checksum, so only the header and request are queued below.
            Hd.iRmiNo = 5034;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            // The farm start request is sent under the same secure context as every other call
            // here.
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Explore_Farm_Start(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Explore_Farm_Start(Rpy_Explore_Farm_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Explore_Farm_Start  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // Code 1 is the only success; everything else goes to the explore table.
            if (rpy.byRet == 1)
            {
                // Camera touch is turned off while Info_Manager applies the reply and turned back
                // on afterwards; there is no try/finally, so if that call throws, touch stays off.
                Util.SetCameraTouch(false);
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Explore_Farm_Start(rpy);
                Util.SetCameraTouch(true);
            }
            else
            {
                // A failed farm start uses ErrorMessage_Explore, so deck codes of 240 and above
                // are shown through the deck table.
                ErrorMessage_Explore(rpy.byRet);
            }  
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Explore_My_Farm_State()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Explore_My_Farm_State전송");
            // The farm state request has no fields; the server answers with the player's current
            // farm state.
            Req_Explore_My_Farm_State rqst = new Req_Explore_My_Farm_State();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5035;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Explore_My_Farm_State(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Explore_My_Farm_State  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // Success passes the reply to Info_Manager; any other code goes to the explore table.
            if (rpy.byRet == 1)
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Explore_My_Farm_State(rpy);
            else
            {
                ErrorMessage_Explore(rpy.byRet);
            }  
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Explore_Farm_Reward(byte byExplore_SlotNum)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Explore_Farm_Reward전송");
            Req_Explore_Farm_Reward rqst = new Req_Explore_Farm_Reward();
            // The slot number is passed through unchanged and is not range-checked here.
            rqst.byExplore_SlotNum = byExplore_SlotNum;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5036;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Explore_Farm_Reward(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Explore_Farm_Reward(Rpy_Explore_Farm_Reward rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Explore_Farm_Reward  처리시작");
            FuncRecvCommon(Hd, iPacketID);
            // Code 1 passes the reward reply on; other codes go to ErrorMessage_Explore.
            if (rpy.byRet == 1)
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Explore_Farm_Reward(rpy);
            else
            {
                ErrorMessage_Explore(rpy.byRet);
            } 
        }
        //---------------------------------------------------------------------------
        public void Send_Req_Explore_Atk_Find()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Explore_Atk_Find전송");
            // The find request carries no fields; the reply brings a match user list and a gold
            // value.
            Req_Explore_Atk_Find rqst = new Req_Explore_Atk_Find();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5037;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Explore_Atk_Find(HostID.HostID_Server, rmiContext, Hd, rqst);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Explore_Atk_Find(Rpy_Explore_Atk_Find rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Explore_Atk_Find  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // The gold value from the reply is stored and the top bar is refreshed before the
            // result code is checked, so both happen on failure replies too.
            MonoSingleton<Info_Manager>.instance.User.SetNoneItemData(2, rpy.iGold);

            MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();

            // Success needs both code 1 and a non-empty lstMatchUser; code 1 with an empty list
            // goes to ErrorMessage_Explore(1), which shows "Popup11".
            if (rpy.byRet == 1 && rpy.lstMatchUser.Count != 0)
            {
            }
            else
            {
                ErrorMessage_Explore(rpy.byRet);
            } 
        }
        //---------------------------------------------------------------------------
        //약탈 출격
        public void Send_Req_Explore_Atk_Start(long lMatchUser_UID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Explore_Atk_Start전송");
            Req_Explore_Atk_Start rqst = new Req_Explore_Atk_Start();
            // The opponent UID and the chosen deck go into the raid start request.
            rqst.lMatchUser_UID = lMatchUser_UID;
            rqst.byDeckType = byDeckType;
            rqst.lstDeckSlot = new List<DeckSlot>();
            // The request keeps the caller's deck slot list object; the list made just above is
            // discarded.
            rqst.lstDeckSlot = lstDeckSlot;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(DateTime.Now.ToLocalTime());
            Hd.iRmiNo = 5038;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            _CheckSum chk = new _CheckSum();
            // Like the arena finish request, this request computes a checksum after FuncSendCommon
            // and sends it with the call.
            GetCheckSum(ref chk);

            RmiContext rmiContext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Explore_Atk_Start(HostID.HostID_Server, rmiContext, Hd, rqst, chk);

            Message message = new Message();
            RmiID rmiID = (RmiID)Hd.iRmiNo;
            message.Write(rmiID);
            MyMarshaler.Write(message, Hd);
            MyMarshaler.Write(message, rqst);
            // The checksum is written last, matching the argument order given to the proxy above.
            MyMarshaler.Write(message, chk);
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiID);
        }
        public void Recv_Rpy_Explore_Atk_Start(Rpy_Explore_Atk_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Explore_Atk_Start  처리시작");
            // The common receive step runs before the result code is read.
            FuncRecvCommon(Hd, iPacketID);
            // A result of 1 leads to no further step in this method; any other code goes to
            // ErrorMessage_Explore, where 240 and above fall through to the deck table.
            if (rpy.byRet == 1)
            {
                
            }
            else
            {
                ErrorMessage_Explore(rpy.byRet);
            } 
        }


    }
}
