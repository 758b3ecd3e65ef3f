/*
 * Client handlers for guild dungeon requests, a billing-finish call and the BM product list, each
 * as a Send_Req method paired with a Recv_Rpy method. Every Send_Req fills a request object and a
 * _CommonHeader, calls FuncSendCommon, and sends both reliably through NetGS's c2s proxy. It then
 * serializes the same RMI id, header and request into a Message and passes it to
 * NetGS.Process_Enqueue. Every Recv_Rpy calls FuncRecvCommon first and then checks byRet,
 * forwarding the reply to Info_Manager or to an error popup. FuncSendCommon and FuncRecvCommon
 * share the isPacketSend flag, the loading indicator and the lst_PacketTime log, so each request
 * is expected to be matched by one reply.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Net.Sockets;


using AssetBundles;
using MsgPack;

using Nettention.Proud;
using UnityEngine.SceneManagement;

using System;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        /// <summary>
        /// Requests the guild dungeon overview. The request carries no fields, so the header is the
        /// whole payload. The matching reply arrives in Recv_Rpy_GuildDungeon_Info.
        /// </summary>
        public void Send_Req_GuildDungeon_Info()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Info  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Info req_data = new Req_GuildDungeon_Info(); 

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            // The header fields are filled the same way in every Send_Req method. They are the
            // platform enum cast to a byte, the login version, this manager's channel and the
            // user's last login time from Info_Manager.
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            // DateTime.Now already has Local kind, so ToLocalTime returns the same instant. The
            // Unix timestamp is therefore taken from the device's local clock.
            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            // iRmiNo must match the proxy call below. FuncRecvCommon later pops the pending
            // message by the iRmiNo echoed in the reply header.
            header.iRmiNo = P_Req_GuildDungeon_Info.ID;
            // GetSeqNo is called once per send, so each request uses up one sequence number
            // whether or not the send succeeds.
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // This runs before the proxy call, so the start time and loading indicator are set
            // before any reply can be handled.
            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Info(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            // The Message is written in the order RMI id, header, request. This matches the
            // argument order of the proxy call above.
            RmiID rmiNo = P_Req_GuildDungeon_Info.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            // The RMI id is passed again as an int so NetGS can key the queued message without
            // reading it back from the buffer.
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the overview reply. byRet 1 hands the reply to Info_Manager, and any other value
        /// goes to ErrorMessage_Guild.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Info(Rpy_GuildDungeon_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Info  처리시작");
            // Common bookkeeping runs before the result check. The loading indicator, network
            // message box, alarms and server time are therefore updated even when the reply is an
            // error.
            FuncRecvCommon(Hd, iPacketID);

            // Only 1 counts as success here. Every other byRet value, including 0, reaches the
            // guild error handler.
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Info(rpy);
            }
            else
            { 
                // The raw byte is passed on unchanged, so the meaning of each error code is
                // decided in ErrorMessage_Guild.
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Requests detail for one guild dungeon. The caller's iZonePID is sent in the request's
        /// iDungeonPID field.
        /// </summary>
        public void Send_Req_GuildDungeon_Detail_Info(int iZonePID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Detail_Info  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Detail_Info req_data = new Req_GuildDungeon_Detail_Info();
            // No range check is made here, so any int, including 0 or a negative value, is sent as
            // given.
            req_data.iDungeonPID = iZonePID;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_Detail_Info.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Detail_Info(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_Detail_Info.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the detail reply with the same rule as the overview: 1 forwards the reply to
        /// Info_Manager, and any other value shows a guild error.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Detail_Info(Rpy_GuildDungeon_Detail_Info rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Detail_Info  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Detail_Info(rpy);
            }
            else
            { 
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Asks the server to open the stage identified by iStagePID. The result comes back through
        /// Recv_Rpy_GuildDungeon_Open.
        /// </summary>
        public void Send_Req_GuildDungeon_Open(int iStagePID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Open  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Open req_data = new Req_GuildDungeon_Open();
            req_data.iStagePID = iStagePID;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_Open.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Open(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_Open.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the open reply. Success goes to Info_Manager.Recv_Rpy_GuildDungeon_Open, and any
        /// other result shows a guild error.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Open(Rpy_GuildDungeon_Open rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Open  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Open(rpy);
            }
            else
            { 
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends a deck-set request for the given stage. This is the only guild dungeon call here
        /// whose reply accepts a second result code besides 1.
        /// </summary>
        public void Send_Req_GuildDungeon_DeckSet(int iStagePID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_DeckSet  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_DeckSet req_data = new Req_GuildDungeon_DeckSet();
            req_data.iStagePID = iStagePID;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_DeckSet.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_DeckSet(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_DeckSet.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the deck-set reply. Two result codes are both passed on to Info_Manager instead
        /// of only 1.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_DeckSet(Rpy_GuildDungeon_DeckSet rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_DeckSet  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            // byRet 1 and 32 both reach Info_Manager, for example byRet 32 does not open an error
            // popup. Any other value, such as 2, goes to ErrorMessage_Guild.
            if (rpy.byRet == 1 || rpy.byRet == 32)
            {
                // The result is cast to EGUILD_RESULT and passed along with the reply, so
                // Info_Manager can tell the two accepted codes apart.
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_DeckSet((EGUILD_RESULT)rpy.byRet, rpy);
            }
            else
            { 
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends the deck-set back request for a stage. Its reply uses the plain success-or-error
        /// rule.
        /// </summary>
        public void Send_Req_GuildDungeon_DeckSet_Back(int iStagePID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_DeckSet_Back  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_DeckSet_Back req_data = new Req_GuildDungeon_DeckSet_Back();
            req_data.iStagePID = iStagePID;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_DeckSet_Back.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_DeckSet_Back(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_DeckSet_Back.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the deck-set back reply. Only byRet 1 reaches Info_Manager.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_DeckSet_Back(Rpy_GuildDungeon_DeckSet_Back rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_GuildDungeon_DeckSet_Back  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_DeckSet_Back(rpy);
            }
            else
            { 
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Starts a guild dungeon run with the chosen game mode, stage, deck type and deck slot
        /// list. Note that the request's stage field is named iStage_PID, not iStagePID.
        /// </summary>
        public void Send_Req_GuildDungeon_Start(byte byGamemode, int iStagePID, byte byDeckType, List<DeckSlot> lstDeckSlot)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_DeckSet_Back  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Start req_data = new Req_GuildDungeon_Start();
            req_data.byGameMode = byGamemode;
            req_data.iStage_PID = iStagePID;
            req_data.byDeckType = byDeckType;
            // The list object from the caller is stored on the request as is. Any change to it
            // before the proxy and the MyMarshaler write run would affect what gets serialized.
            req_data.lstDeckSlot = lstDeckSlot;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_Start.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Start(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_Start.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the start reply. On byRet 1 Info_Manager receives the full reply, and any other
        /// value shows a guild error.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Start(Rpy_GuildDungeon_Start rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Start  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Start(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Reports the end of a run. It sends the mode result, game mode, stage, byInRushKill
        /// count, damage dealt, remaining monster HP list and a list of in-game check values.
        /// </summary>
        public void Send_Req_GuildDungeon_Finish(byte byGamemodeRet, byte byGamemode, int iStagePID, byte byInRushKill, int iDamage, List<int> lst_MonsterHp, List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Finish  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Finish req_data = new Req_GuildDungeon_Finish();
            // byGamemodeRet fills byGamemodeResult, which is separate from byGameMode set just
            // below, so the two byte arguments must not be swapped by callers.
            req_data.byGamemodeResult = byGamemodeRet;

            req_data.byGameMode = byGamemode;
            req_data.iStage_PID = iStagePID;
            req_data.byInRushKill = byInRushKill;
            req_data.iDamage = iDamage;
            req_data.lst_MonsterHp = lst_MonsterHp;
            req_data.lstCheckValue = lstCheckValue;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_Finish.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Finish(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_Finish.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the finish reply. byRet 1 passes it to Info_Manager, and any other value shows a
        /// guild error.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Finish(Rpy_GuildDungeon_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Finish  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Finish(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends a give-up request for the stage in iStagePID.
        /// </summary>
        public void Send_Req_GuildDungeon_Giveup(int iStagePID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Giveup  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Giveup req_data = new Req_GuildDungeon_Giveup();
            req_data.iStagePID = iStagePID;
        
            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
        
            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);
        
            header.iRmiNo = P_Req_GuildDungeon_Giveup.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();
        
            FuncSendCommon();
        
            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Giveup(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);
        
            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_Giveup.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);
        
            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }
        
        /// <summary>
        /// Handles the give-up reply with the usual success-or-guild-error split.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Giveup(Rpy_GuildDungeon_Giveup rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Giveup  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Giveup(rpy);
            }
            else
            {
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Requests the give-up list for a stage. It has its own request and proxy call, separate
        /// from Send_Req_GuildDungeon_Giveup.
        /// </summary>
        public void Send_Req_GuildDungeon_GiveupList(int iStagePID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Giveup  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_GiveupList req_data = new Req_GuildDungeon_GiveupList();
            req_data.iStagePID = iStagePID;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_GiveupList.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_GiveupList(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_GiveupList.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the give-up list reply. Only byRet 1 passes the list to Info_Manager.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_GiveupList(Rpy_GuildDungeon_GiveupList rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_GiveupList  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_GiveupList(rpy);
            }
            else
            { 
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        /// <summary>
        /// Requests a ranking list for a stage. byRankType is sent unchecked alongside iStagePID.
        /// </summary>
        public void Send_Req_GuildDungeon_Rank_List(int iStagePID, byte byRankType)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_GuildDungeon_Giveup  전송");
            //패킷 데이터 생성
            Req_GuildDungeon_Rank_List req_data = new Req_GuildDungeon_Rank_List();
            req_data.iStagePID = iStagePID;
            req_data.byRankType = byRankType;

            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_GuildDungeon_Rank_List.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_GuildDungeon_Rank_List(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_GuildDungeon_Rank_List.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the ranking reply. byRet 1 goes to Info_Manager, and any other value shows a
        /// guild error.
        /// </summary>
        public void Recv_Rpy_GuildDungeon_Rank_List(Rpy_GuildDungeon_Rank_List rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_GuildDungeon_Rank_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_GuildDungeon_Rank_List(rpy);
            }
            else
            { 
                ErrorMessage_Guild(rpy.byRet);
            }
        }

        //대만 전용---------------------------------
        public void Send_Req_Taiwan_Billing_Finish(long lBMEventUID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Taiwan_Billing_Finish  전송");
            //패킷 데이터 생성
            Req_Taiwan_Billing_Finish req_data = new Req_Taiwan_Billing_Finish();
            req_data.lBMEventUID = lBMEventUID;


            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_Taiwan_Billing_Finish.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Taiwan_Billing_Finish(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_Taiwan_Billing_Finish.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the billing-finish reply. There is no else branch, so a byRet other than 1 only
        /// gets the common receive bookkeeping and no popup.
        /// </summary>
        public void Recv_Rpy_Taiwan_Billing_Finish(Rpy_Taiwan_Billing_Finish rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Taiwan_Billing_Finish  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Taiwan_Billing_Finish(rpy);
            }
        }

        /// <summary>
        /// Requests the BM product list. The request has no fields, so only the header identifies
        /// the call.
        /// </summary>
        public void Send_Req_BM_Product_List()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_BM_Product_List  전송");
            //패킷 데이터 생성
            Req_BM_Product_List req_data = new Req_BM_Product_List();


            //Common Header 생성
            _CommonHeader header = new _CommonHeader();
            header.byPhone = (byte)Application.platform;
            header.iLoginVersion = AppCommon.iLoginVersion;
            header.iChannelNo_CS = m_iChannel;
            header.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;

            DateTime now = DateTime.Now;
            System.DateTime dateRevert = now.ToLocalTime();
            header.lPacketSendTime = NetManager.DateTimeToUnixTimestamp(dateRevert);

            header.iRmiNo = P_Req_BM_Product_List.ID;
            header.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            //패킷, Header 넣어서 서버로 전송
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_BM_Product_List(HostID.HostID_Server, RmiContext.ReliableSend, header, req_data);

            //로컬 테스트
            Message message = new Message();
            RmiID rmiNo = P_Req_BM_Product_List.ID;
            message.Write(rmiNo);
            MyMarshaler.Write(message, header);
            MyMarshaler.Write(message, req_data);

            MonoSingleton<NetGS>.instance.Process_Enqueue(message, (int)rmiNo);
        }

        /// <summary>
        /// Handles the product list reply. The reply is stored in the Market part of Info_Manager
        /// rather than in Info_Manager itself.
        /// </summary>
        public void Recv_Rpy_BM_Product_List(Rpy_BM_Product_List rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_BM_Product_List  처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                // The market data is updated before the scene-change branch reads tBM_ProductInfo,
                // so anything the mission request triggers sees the new list.
                MonoSingleton<Info_Manager>.instance.Market.Recv_Rpy_BM_Product_List(rpy);

                //씬체인지 중이었으면 특별 패키지 자동오픈 설정 후 임무 목록 요청
                if (m_bSceneChange)
                {
                    // For example, lRemainTime 3600 makes IsAutoOpen true, while 0 or any negative
                    // value makes it false.
                    UI_SpecialPackage_Popup.IsAutoOpen = (rpy.tBM_ProductInfo.lRemainTime > 0);

                    // During a scene change, a product list reply leads straight into a request
                    // for all mission types, which chains the two calls.
                    Send_Req_MissionList(Info_Mission.EMISSION_TYPE.MISSION_TYPE_ALL);
                }
            }
            else
            {
                // Product list errors use their own handler, not ErrorMessage_Guild.
                ErrorMessage_BM_List(rpy.byRet);
            }
        }

        /// <summary>
        /// Chooses the popup for a failed product list request. Codes 100 to 118 go to the common
        /// error handler, and every other code opens one fixed message.
        /// </summary>
        public void ErrorMessage_BM_List(byte byRet)
        {
            // The upper bound is exclusive. For example, byRet 105 is handled by
            // ErrorMessage_Common, while 119 falls through to the switch below.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string MsgID = "NetworkMsg30";
            // Both the case 0 branch and the default branch set Popup12, so the NetworkMsg30 start
            // value never reaches the popup call.
            switch (byRet)
            {
                case 0:
                    MsgID = "Popup12";
                    break;
                default:
                    MsgID = "Popup12";
                    break;
            }

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(MsgID);
        }

        /// <summary>
        /// Send-side half of the request/reply bookkeeping. Every Send_Req method in this class
        /// calls it just before the proxy call.
        /// </summary>
        public void FuncSendCommon()
        {
            // The start time stamped here is what GetPacketTimeSpan in FuncRecvCommon measures
            // against.
            SetPacketStartTime();             //패킷 응답 속도 체크
            isPacketSend = true;
            // The indicator stays on until FuncRecvCommon turns it off, so a request with no reply
            // leaves it showing.
            MonoSingleton<GameManager>.instance.NetLoadingIndicator(true);
            // The peer is looked up by NetGS.iHostID, unlike FuncRecvCommon which uses
            // HostID_Server. Its total UDP send bytes are only logged. Before the login reply gives
            // the host id there is no such peer, and the count stays 0.
            NetPeerInfo info = MonoSingleton<NetGS>.instance.NetBase.m_client.GetPeerInfo((HostID)MonoSingleton<NetGS>.instance.iHostID);
            long byBps = (info != null) ? info.m_udpSendDataTotalBytes : 0;
            Debug.Log("통신량 : " + byBps.ToString());
        }

        /// <summary>
        /// Receive-side half of the bookkeeping, called first by every Recv_Rpy method. It clears
        /// the pending message and the network box, records the round trip, applies alarm bits from
        /// the header and syncs the server time.
        /// </summary>
        public void FuncRecvCommon(_CommonHeader Hd, int iPacketID)
        {
            // Removes the pending entry by the RMI number echoed in the header, not by iPacketID.
            MonoSingleton<NetGS>.instance.NetMsg_Pop(Hd.iRmiNo);

            // The end time must be set before GetPacketTimeSpan below, or the span would use a
            // stale end time.
            SetPacketEndTime();

            // Clearing the flag here pairs with FuncSendCommon setting it, so it reads true only
            // between a send and the next handled reply.
            isPacketSend = false;
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBox(UI_MsgBoxManager.EBOX_TYPE.NETWORK);



            // The log is emptied once it holds more than 100 entries. For example, with 101
            // entries the next reply clears it and then adds itself, leaving 1.
            if (lst_PacketTime.Count > 100)
            {
                lst_PacketTime.Clear();
            }


            // The server peer's queued send bytes are recorded with each entry. This stays 0 when
            // GetPeerInfo returns null.
            NetPeerInfo info = MonoSingleton<NetGS>.instance.NetBase.m_client.GetPeerInfo(HostID.HostID_Server);
            int iQSize = 0;
            if (info != null)
            {
                iQSize = info.sendQueuedAmountInBytes;
            }


            // Each entry stores the RMI name for iPacketID, the span, the queue size and the start
            // and end times as long time strings.
            SPacketTime tPacketTime = new SPacketTime();
            tPacketTime.szPacketID = MonoSingleton<NetGS>.instance.GetRmiName(iPacketID);
            tPacketTime.iTimeSpan = GetPacketTimeSpan();
            tPacketTime.lsendqsize = iQSize;
            tPacketTime.lSendTime = iPacketStartTime.ToLongTimeString();
            tPacketTime.lRecvTime = iPacketEndTime.ToLongTimeString();
            lst_PacketTime.Add(tPacketTime);

            // The indicator switched on in FuncSendCommon is turned off here, on error replies as
            // well as successful ones.
            MonoSingleton<GameManager>.instance.NetLoadingIndicator(false);

            // Every reply header carries alarm bits, so alarms are refreshed on each received
            // packet.
            CheckAlarm(Hd.iAlarm);

            // The server time is applied only while TimeManager is active. Otherwise
            // Hd.lServerTime is dropped for this reply.
            if (TimeManager.CheckActiveTimeManager())
            {
                MonoSingleton<TimeManager>.instance.SetServerTime(Hd.lServerTime);
            }
        }

        /// <summary>
        /// Turns the header's alarm bitfield into per-index UI alarm states, then refreshes the
        /// lobby button and all alarms.
        /// </summary>
        public void CheckAlarm(int iBitInfo)
        {
            // Only indexes 0 through 13 are checked. Bits from 14 up in iBitInfo have no effect
            // here.
            for (int i = 0; i < 14; i++)
            {
                SBitOperatorCalc Calc;
                // The result for index i is passed straight to SetAlarm, so a clear bit also
                // switches that alarm off.
                bool bChk = Calc.IsInValue_Int(iBitInfo, i);
                UI_Alarm.SetAlarm(i, bChk);
            }

            // The refresh runs once after all 14 flags are set, not after each one.
            UI_Alarm.CheckLobbyButtonAlarm();
            UI_Alarm.RefreshAllAlarm();
        }

        /// <summary>
        /// Returns true only when iPacketID is one of the thirteen packet IDs listed below, and
        /// false for every other value.
        /// </summary>
        public bool CheckMissionAlarm(int iPacketID)
        {
            bool bCan = false;
            // For example, 6005 returns true, while 6006 matches none of the listed values and
            // returns false.
            if (iPacketID == 6005 || iPacketID == 6028 || iPacketID == 6111 || iPacketID == 6039 || iPacketID == 6041 || iPacketID == 6018 || iPacketID == 6112 || iPacketID == 6044 || iPacketID == 6015 || iPacketID == 6013 || iPacketID == 6016 || iPacketID == 6045 || iPacketID == 6009)
            {
                bCan = true;
            }
            return bCan;
        }
    }
}
