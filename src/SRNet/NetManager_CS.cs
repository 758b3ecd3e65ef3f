/*
 * Handles the client side of the chat-server (CS) link: it starts the CS connection, builds and
 * sends chat, channel-change, language and client-dump messages, and turns the server's replies
 * into state changes, UI updates and localized log text. The message sends build a _CommonCSHeader
 * from AppCommon.iLoginVersion and NetManager_GS's current channel, get an EM_Secure RMI context
 * from NetCS, and call the matching proxy method aimed at the server host. Reply handlers test a
 * result byte; on success they update shared state and pass data to Info_Manager.Chatting or UI,
 * and on failure they map the code to a string-table key, resolve it and log it.
 * NetManager_GS.m_iChannel is both written by a successful channel change and read into every
 * later header, so the two stay in step. Text meant for display is collected through ShowLog.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SRNet
{
    /// <summary>
    /// Reached by other code as Singleton&lt;NetManager_CS&gt;.instance, which is also how its own
    /// handlers call ShowLog.
    /// </summary>
    public class NetManager_CS : Singleton<NetManager_CS>
    {
        /// <summary>
        /// Channel count from the last successful login reply; stays 0 until one arrives, and
        /// failed logins leave the previous value untouched.
        /// </summary>
        public int iChatChannelMax = 0;

        /// <summary>
        /// Receives every string passed to ShowLog; nothing in this class removes entries, so it
        /// only grows.
        /// </summary>
        public List<string> strShowLog = new List<string>();
        /// <summary>
        /// Fed exactly the same strings as strShowLog, in the same order.
        /// </summary>
        public List<string> Temp_strShowLog = new List<string>();

        public NetManager_CS()
        {
        }

        /// <summary>
        /// Appends the same string to both lists, with no filtering of null, empty or repeated
        /// text.
        /// </summary>
        public void ShowLog(string strDLog)
        {
            strShowLog.Add(strDLog);
            Temp_strShowLog.Add(strDLog);
        }

        /// <summary>
        /// Stores the value as given, with no range check.
        /// </summary>
        public void SetChatChannelMax(int iMaxChannel)
        {
            iChatChannelMax = iMaxChannel;
        }

        public int GetChatChannelMax()
        {
            return iChatChannelMax;
        }

        //---------------------------------------------------------------------------
        //       Send || CS로그인 연결 시작
        //---------------------------------------------------------------------------
        public void Send_Req_CS_Login()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_CS_Login 처리시작");

            // Only starts the connection; this method neither waits for nor inspects the login
            // result.
            MonoSingleton<NetCS>.instance.ConnectCS();

            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_CS_Login 처리완료");

            return;
        }

		//---------------------------------------------------------------------------
		//         recv || CS로그인 연결 답변
		//---------------------------------------------------------------------------
		public void Recv_Rpy_CS_Login(Rpy_CS_Login rpy)         
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_CS_Login처리시작");

            // Stays empty on the success path and is filled only when byRet is not SUCCESS.
            string szError = string.Empty;

            if (rpy.byRet == (byte)_Rpy_CS_Login.SUCCESS)
            {
                Debug.Log("CS,접속성공!");
                // Only a successful reply updates the channel count; every failure branch leaves
                // it as it was.
                SetChatChannelMax(rpy.iMaxChannel);
            }
            else
            {
                switch (rpy.byRet)
                {
                    case (byte)_Rpy_CS_Login.DUPLICATION:
                        szError = "Popup12";
						break;
                    case (byte)_Rpy_CS_Login.PACKET_HEADER_WRONG:
                        szError = "NetworkMsg16";
						break;
                    case (byte)_Rpy_CS_Login.NOT_REGISTERD_ACCOUNT:
                        szError = "NetworkMsg17";
						break;
                    case (byte)_Rpy_CS_Login.SERVER_INTERNAL_PROBLEM:
                        szError = "NetworkMsg18";
						break;
                    case (byte)_Rpy_CS_Login.ALREADY_CLIENT_MAX:
                        szError = "NetworkMsg19";
						break;
                    case (byte)_Rpy_CS_Login.ERROR_CS:
                        szError = "NetworkMsg20";
						break;
                    case (byte)_Rpy_CS_Login.Rpy_CS_Login_Inspection:
                        szError = "NetworkMsg169";
						break;
                    case (byte)_Rpy_CS_Login.ALREADY_IN_CHANNEL:
                        szError = "NetworkMsg23";
						break;
                    case (byte)_Rpy_CS_Login.NOT_IN_SERVER:
                        szError = "NetworkMsg24";
						break;
                    case (byte)_Rpy_CS_Login.BAN_ACCOUNT:
                        szError = "NetworkMsg8";
						break;
                    case (byte)_Rpy_CS_Login.PAUSE_ACCOUNT:
                        szError = "NetworkMsg9";
						break;
                    case (byte)_Rpy_CS_Login.Reqeust_OverFlow:
                        szError = "NetworkMsg24";
                        break;
                    default:
                        szError = "NetworkMsg29";
						break;
                }
                // The key is replaced by its localized text, which is only written to the log here
                // and not passed to ShowLog.
                szError = MonoSingleton<Info_Manager>.instance.String.GetString(szError);
                MonoSingleton<LogWrite>.instance.SendLogMessage(szError);
            }
        }

        //---------------------------------------------------------------------------
        //       Send || CS채팅 내용 전달
        //---------------------------------------------------------------------------
        public void Send_Ntf_CS_Chat(string strMsg, byte byChatType, long lUserNo)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_CS_Chat전송");
            // The notification carries only the message text, the chat type and the user number
            // passed in.
            Ntf_CS_Chat ntf = new Ntf_CS_Chat();
            ntf.strMsg = strMsg;
            ntf.byChatType = byChatType;
            ntf.lUserNo = lUserNo;

            // byPhone is always 0, and the channel is read from NetManager_GS at send time, so a
            // message sent before a channel-change reply arrives still carries the old channel.
            _CommonCSHeader common = new _CommonCSHeader();
            common.byPhone = 0;
            common.iLoginVersion = AppCommon.iLoginVersion;
            common.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;

            // Each send asks NetCS for a fresh context using EM_Secure encryption.
            Nettention.Proud.RmiContext rmiSecure = (MonoSingleton<NetCS>.instance.NetBase.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure));

            // Addressed to HostID_Server with the header and notification built above.
            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Ntf_CS_Chat(Nettention.Proud.HostID.HostID_Server, rmiSecure, common, ntf);
        }

        //---------------------------------------------------------------------------
        //       recv || CS채팅 내용 전달 응답
        //---------------------------------------------------------------------------
        public void Recv_Ntf_CS_Chat(Ntf_CS_Chat rpy)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Ntf_CS_Cheat처리시작");
            // rpy is passed by ref, so any reassignment by Chatting affects only this method's
            // parameter, not the caller's variable.
            MonoSingleton<Info_Manager>.instance.Chatting.Recv_Ntf_CS_Chat(ref rpy);
        }

        //---------------------------------------------------------------------------
        //       Send || CS 채널 요청
        //---------------------------------------------------------------------------
        public void Send_Req_CS_Change_Channel(int iChannelNo)
        {
            // The header below still carries the current channel; the requested one travels only
            // in req.iChannelNo.
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_CS_Change_Channel전송");
            Req_CS_Change_Channel req = new Req_CS_Change_Channel();
            req.iChannelNo = iChannelNo;

            _CommonCSHeader common = new _CommonCSHeader();
            common.byPhone = 0;
            common.iLoginVersion = AppCommon.iLoginVersion;
            common.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;

            Nettention.Proud.RmiContext rmiSecure = (MonoSingleton<NetCS>.instance.NetBase.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure));

            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Req_CS_Change_Channel(Nettention.Proud.HostID.HostID_Server, rmiSecure, common, req);
        }

        //---------------------------------------------------------------------------
        //         recv || CS 채널 요청 응답
        //---------------------------------------------------------------------------
        public void Recv_Rpy_CS_Change_Channel(Rpy_CS_Change_Channel rpy)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_CS_Change_Channel처리시작");
            // On success the new channel is written to NetManager_GS first, so later sends use it
            // in their header.
            if (rpy.byRet == (byte)_Rpy_CS_Change_Channel.SUCCESS)
            {
                Debug.Log("채널 변경 성공!");
                Singleton<NetManager_GS>.instance.m_iChannel = rpy.iChannelNo;

                // Chatting builds the user-facing text for the change, which is then added to both
                // display lists.
                string szMessage = MonoSingleton<Info_Manager>.instance.Chatting.Recv_Rpy_CS_Change_Channel(rpy.iChannelNo);
                Singleton<NetManager_CS>.instance.ShowLog(szMessage);

                // The UI is notified through a static call with the same channel number.
                UI_ChatManager.Recv_Rpy_CS_Change_Channel(rpy.iChannelNo);
            }
            else
            {
                string szError = string.Empty;

                switch (rpy.byRet)
                {
                    case (byte)_Rpy_CS_Change_Channel.ERROR_SERVER:
                        szError = "NetworkMsg22";
                        break;
                    case (byte)_Rpy_CS_Change_Channel.WRONG_CHANNELNO:
                        szError = "NetworkMsg25";
                        break;
                    case (byte)_Rpy_CS_Change_Channel.ALREADY_CLIENT_MAX:
                        szError = "NetworkMsg26";
                        break;
                    case (byte)_Rpy_CS_Change_Channel.NOT_YOUR_CHANNEL:
                        szError = "NetworkMsg27";
                        break;
                }

                MonoSingleton<LogWrite>.instance.SendLogMessage(MonoSingleton<Info_Manager>.instance.String.GetString(szError));
            }
        }

        //---------------------------------------------------------------------------
        //         recv || CS 채팅 메시지
        //---------------------------------------------------------------------------
        public void Recv_Ntf_CS_PlayerGet(Ntf_CS_PlayerGet rpy)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Ntf_CS_PlayerGet처리시작");

            // The text from Chatting goes both to the log and, through ShowLog, to the display
            // lists.
            string temp = MonoSingleton<Info_Manager>.instance.Chatting.Recv_Ntf_CS_PlayerGet(ref rpy);
            MonoSingleton<LogWrite>.instance.SendLogMessage(temp);
            Singleton<NetManager_CS>.instance.ShowLog(temp);
        }

        //---------------------------------------------------------------------------
        //         recv || CS공지 메시지
        //---------------------------------------------------------------------------
        public void Recv_Ntf_CS_Notice(Ntf_CS_Notice rpy)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Ntf_CS_Notice처리시작");
            string msg = string.Empty;

            // SYSTEM_MSG and RECRUIT_GUILD_MSG share one branch in which strNotice is treated as a
            // string-table key, resolved, shown on the rolling notice and added to chat. Any other
            // notice type displays nothing and only logs a fixed literal.
            switch (rpy.byNoticeType)
            {
                case (byte)_NTF_CS_NOTICE.SYSTEM_MSG:
                case (byte)_NTF_CS_NOTICE.RECRUIT_GUILD_MSG:
                    {
                        Info_Manager IM = MonoSingleton<Info_Manager>.instance;
                        msg = IM.String.GetString(rpy.strNotice);
                        MonoSingleton<UI_PopupManager>.instance.Notice_Rolling.SetNotice_co(msg);
                        IM.Chatting.Recv_Ntf_CS_Notice(msg);
                        break;
                    }
                default:
                    msg = "알림";
                    break;
            }

            // Runs for every notice type and logs either the resolved text or the fixed literal.
            MonoSingleton<LogWrite>.instance.SendLogMessage(msg);
        }

        //---------------------------------------------------------------------------
        //       Send || 클라이언트 덤프 로그
        //---------------------------------------------------------------------------
        public void Send_Ntf_CS_Client_Dump(long lUserNo, string szUserID, string szUserName, string szDevice, string szError)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Ntf_CS_Client_Dump전송");
            // The user, device and error strings are copied into the notification without any
            // checks.
            Ntf_CS_Client_Dump ntf = new Ntf_CS_Client_Dump();
            ntf.lUserNo = lUserNo;
            ntf.strID = szUserID;
            ntf.strName = szUserName;
            ntf.strDevice = szDevice;
            ntf.strError = szError;

            _CommonCSHeader common = new _CommonCSHeader();
            common.byPhone = 0;
            common.iLoginVersion = AppCommon.iLoginVersion;
            common.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;

            Nettention.Proud.RmiContext rmiSecure = (MonoSingleton<NetCS>.instance.NetBase.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure));

            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Ntf_CS_Client_Dump(Nettention.Proud.HostID.HostID_Server, rmiSecure, common, ntf);
        }

        //---------------------------------------------------------------------------
        //       Send || 언어 변경요청
        //---------------------------------------------------------------------------
        public void Send_Req_CS_Change_Language(byte byLanguage)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_CS_Change_Language전송");
            // The variable is named ntf but holds a Req_CS_Change_Language request.
            Req_CS_Change_Language ntf = new Req_CS_Change_Language();
            ntf.byLanguage = byLanguage;

            _CommonCSHeader common = new _CommonCSHeader();
            common.byPhone = 0;
            common.iLoginVersion = AppCommon.iLoginVersion;
            common.iChannelNo_CS = Singleton<NetManager_GS>.instance.m_iChannel;
            Nettention.Proud.RmiContext rmiSecure = (MonoSingleton<NetCS>.instance.NetBase.GetRmiContextEncrypt(Nettention.Proud.EncryptMode.EM_Secure));

            MonoSingleton<NetCS>.instance.m_c2sProxy.P_Req_CS_Change_Language(Nettention.Proud.HostID.HostID_Server, rmiSecure, common, ntf);
        }

        //---------------------------------------------------------------------------
        //         recv || 언어 변경요청 응답
        //---------------------------------------------------------------------------
        public void Recv_Rpy_CS_Change_Language(Rpy_CS_Change_Language rpy)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_CS_Change_Language처리시작");
            // Only a success result is acted on, and only by a debug log; any other result is
            // ignored here.
            if (rpy.byRet == (byte)_Rpy_CS_Change_Channel.SUCCESS)
            {
                Debug.Log("언어변경성공");
            }
        }

        //---------------------------------------------------------------------------
        //         recv || 길드 채팅을 위한 GS로 다시 보내줌
        //---------------------------------------------------------------------------
        public void Recv_Ntf_CS_Save_Guild_Chat(Ntf_CS_Save_Guild_Chat ntf)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Ntf_CS_Save_Guild_Chat처리시작");

            // The whole notification is passed unchanged to Chatting, which does all further
            // handling.
            MonoSingleton<Info_Manager>.instance.Chatting.Recv_Ntf_CS_Save_Guild_Chat(ntf);
        }

    }
}
