/*
 * Builds and sends game-server requests for stage clear and failure, a cheat command, inventory
 * loading, item equip and combine, card enhance and evolution, character skill-up and artifact
 * enhance, and handles the matching replies. Every Send_ method fills a request struct and a
 * _CommonHeader carrying the platform, login version, channel, last login time, send time, RMI
 * number and a fresh sequence number. It then calls FuncSendCommon, sends through the proxy with a
 * secure RmiContext, and marshals the same header and body into a Message queued on NetGS under
 * the same RMI id. Most Recv_ methods run FuncRecvCommon, forward the reply to Info_Manager when
 * byRet is 1, and otherwise pass byRet to an ErrorMessage_ method. Each ErrorMessage_ method hands
 * codes 100 to 118 to ErrorMessage_Common and maps other codes to a string key for a network error
 * popup.
 */
using Defines;
using Nettention.Proud;
using System.Collections.Generic;
using UnityEngine;

namespace SRNet
{
    public partial class NetManager_GS : Singleton<NetManager_GS>
    {
        /// <summary>
        /// Reports a cleared stage to the server with its star count, gold, dropped items, quest
        /// actions and in-game check values, plus a reward checksum and a _CheckSum block. The
        /// reply comes back through Recv_Rpy_Game_Success.
        /// </summary>
        public void Send_Req_Game_Success(byte byDeckNo, int iStage_PID, byte byGametype, byte byStarcount, int iReward_Gold, List<SReward_Item> listReward_Item,
                                          List<TQuestClientAct> lstQuestClientAct, List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Game_Success전송");
            Req_Game_Success req = new Req_Game_Success();
            req.byDeckNo = byDeckNo;
            req.iStage_PID = iStage_PID;

            req.iReward_Gold = iReward_Gold;
            req.byGameMode = byGametype;
            req.byStar_Count = byStarcount;
            req.listReward_Item = new List<SReward_Item>();
            req.listReward_Item = listReward_Item;

            // Copies the quest action list, so later changes to the caller's list do not reach the
            // request; a null list throws here. The check value list on the next line is stored by
            // reference, not copied.
            req.lstQuestClientAct = new List<TQuestClientAct>(lstQuestClientAct);
            req.lstCheckValue = lstCheckValue;

            // The checksum is computed from the same reward list object that was just stored on
            // the request, so it covers exactly the items being sent.
            req.iReward_CheckSum = CalcGameDropListCheckSum(listReward_Item);

            // The header fields are filled the same way in every Send_ method here; only iRmiNo
            // changes. GetSeqNo is called once per request, so each send consumes one sequence
            // number.
            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Game_Success;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            // FuncSendCommon runs after the header is complete and before the checksum block is
            // filled. GetCheckSum writes into Cs through ref, and that one Cs value goes into both
            // the proxy call and the queued Message.
            FuncSendCommon();
            _CheckSum Cs = new _CheckSum();
            GetCheckSum(ref Cs);

            // Sends to the server host through the generated proxy, using an RmiContext taken from
            // NetBase in EM_Secure mode.
            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Game_Success(HostID.HostID_Server, sendcontext, Hd, req, Cs);

            // Rebuilds the packet by hand: the RmiID first, then header, request and checksum, in
            // the same order as the proxy arguments. Whatever reads this message back relies on
            // that order, so a field added to the proxy call must also be written here in the same
            // position.
            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Game_Success;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);
            MyMarshaler.Write(msg, Cs);

            // Queues the marshaled copy on NetGS, keyed by the same RMI id that was stamped into
            // Hd.iRmiNo.
            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// Stamina and its refill time are applied before byRet is checked, so they update even
        /// when the server rejects the result. Only byRet 1 hands the reply to Info_Manager; any
        /// other code goes to ErrorMessage_Game.
        /// </summary>
        public void Recv_Rpy_Game_Success(Rpy_Game_Success rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Game_Success처리시작");
            FuncRecvCommon(Hd, iPacketID);
            Info_Manager _info = MonoSingleton<Info_Manager>.instance;

            SetStaminaAndRefillTime(_info, rpy.iStamina, rpy.IStamina_NextTime, "Rpy_Game_Success");

            if (rpy.byRet == 1)
            {
                _info.Recv_Rpy_Game_Success(rpy);
            }
            else
            {
                ErrorMessage_Game(rpy.byRet);
            }
        }

        /// <summary>
        /// Reports a lost or abandoned stage. It follows the same path as Send_Req_Game_Success,
        /// but the request has no reward list or reward checksum; only the quest actions, check
        /// values, game mode, mode result and stage id are sent, plus the _CheckSum block.
        /// </summary>
        public void Send_Req_Game_Failure(byte byDeckNo, byte byGamemodeResult, byte byGameMode, int iStage_PID, List<TQuestClientAct> lstQuestClientAct, List<TInGame_CheckValue> lstCheckValue)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Game_Failure전송");
            Req_Game_Failure req = new Req_Game_Failure();
            req.byDeckNo = byDeckNo;
            req.byGameMode = byGameMode;
            req.byGamemodeResult = byGamemodeResult;
            req.iStage_PID = iStage_PID;

            // Copies the quest list as in the success path; the check value list is shared by
            // reference.
            req.lstQuestClientAct = new List<TQuestClientAct>(lstQuestClientAct);
            req.lstCheckValue = lstCheckValue;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Game_Failure;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();
            _CheckSum Cs = new _CheckSum();
            GetCheckSum(ref Cs);

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Game_Failure(HostID.HostID_Server, sendcontext, Hd, req, Cs);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Game_Failure;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);
            MyMarshaler.Write(msg, Cs);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// There is no byRet branch here. Stamina is applied and the whole reply always goes to
        /// Info_Manager, which has to handle any failure code itself.
        /// </summary>
        public void Recv_Rpy_Game_Failure(Rpy_Game_Failure rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Game_Failure처리시작");
            FuncRecvCommon(Hd, iPacketID);
            Info_Manager _info = MonoSingleton<Info_Manager>.instance;

            SetStaminaAndRefillTime(_info, rpy.iStamina, rpy.IStaminaNextTime, "Rpy_Game_Failure");

            _info.Recv_Rpy_Game_Failure(rpy);
        }

        /// <summary>
        /// Sends a typed command with two long values and a deck number. Unlike the game result
        /// requests, it builds no _CheckSum, so only the header and body are passed to the proxy
        /// and written into the queued Message.
        /// </summary>
        public void Send_Req_Cheat(byte byType, long lValue, long lValue2, byte byDeckNo)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Send_Req_Cheat전송");
            Req_Cheat req = new Req_Cheat();
            req.byType = byType;
            req.lValue = lValue;
            req.lValue2 = lValue2;
            req.byDeckNo = byDeckNo;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Cheat;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Cheat(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Cheat;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);
            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// Codes 100 to 118 go to ErrorMessage_Common; 118 is handled there, while 119 falls
        /// through to the switch. Code 126 shows Popup70. Code 0 and any unlisted code show
        /// NetworkMsg30, since that is also the starting value. Nothing is logged here.
        /// </summary>
        public void ErrorMessage_Cheat(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "NetworkMsg30";
                    break;
                case 126:
                    str = "Popup70";
                    break;
            } // switch
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// On success there is nothing to apply beyond FuncRecvCommon; only failure codes lead to a
        /// popup.
        /// </summary>
        public void Recv_Rpy_Cheat(Rpy_Cheat rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Cheat처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet != 1)
            {
                ErrorMessage_Cheat(rpy.byRet);
            }
        }

        /// <summary>
        /// Before sending, it shows a localized label on the login screen through NetManager_AS,
        /// with ".." appended to the string for NetworkMsg330. The request body has no fields of
        /// its own.
        /// </summary>
        public void Send_Req_Inventory()
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Inventory전송");
            string str1 = MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg330");
            Singleton<NetManager_AS>.instance.Display_Msg_Login_Label(str1 + "..");

            Req_Inventory req = new Req_Inventory();

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Inventory;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Inventory(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Inventory;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// The inventory can arrive over several replies, and each successful page is passed to
        /// Info_Manager. When iPageCurCnt equals iPageMaxCnt minus one, it sends the stage request
        /// with 0. For example, with iPageMaxCnt 3 that happens on the reply whose iPageCurCnt is
        /// 2, and not on pages 0 or 1.
        /// </summary>
        public void Recv_Rpy_Inventory(Rpy_Inventory rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Inventory처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Inventory(rpy);

                // This check sits inside the success branch, so a failing page shows the inventory
                // error and never triggers Send_Req_Stage.
                if (rpy.iPageCurCnt == (rpy.iPageMaxCnt - 1))
                {
                    Send_Req_Stage(0);
                }
            }
            else
            {
                ErrorMessage_Inventory(rpy.byRet);
            }
        }

        /// <summary>
        /// Apart from the common 100 to 118 range, only code 0 differs, showing Popup12. Every
        /// other code keeps NetworkMsg30.
        /// </summary>
        public void ErrorMessage_Inventory(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "Popup12";
                    break;
            } // switch

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// Unlike most of these handlers, the default branch here sets Popup12, so any unlisted
        /// code such as 12 shows Popup12 instead of NetworkMsg30. Codes 9 and 10 share
        /// NetworkMsg56. The chosen key is logged before the popup opens.
        /// </summary>
        public void ErrorMessage_Item_PutOn(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "Popup12";
                    break;
                case 1:
                    str = "Popup11";
                    break;

                case 2:
                    str = "NetworkMsg49";
                    break;

                case 3:
                    str = "NetworkMsg50";
                    break;

                case 4:
                    str = "NetworkMsg51";
                    break;

                case 5:
                    str = "NetworkMsg52";
                    break;

                case 6:
                    str = "NetworkMsg53";
                    break;

                case 7:
                    str = "NetworkMsg54";
                    break;

                case 8:
                    str = "NetworkMsg55";
                    break;

                case 9:
                    str = "NetworkMsg56";
                    break;
                case 10:
                    str = "NetworkMsg56";
                    break;

                case 11:
                    str = "NetworkMsg58";
                    break;

                default:
                    str = "Popup12";
                    break;
            } // switch

            MonoSingleton<LogWrite>.instance.SendLogMessage(str);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// Sends an equip request for the target identified by lEquip_UID and iEquip_PID. It
        /// carries the slot flag, slot number and the whole SItem being put on.
        /// </summary>
        public void Send_Req_Item_PutOn(long lEquip_UID, int iEquip_PID, byte byIsEquipSlot, int iSlotNum,
                                        SItem sItem)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Item_PutOn전송");
            Req_Item_PutOn req = new Req_Item_PutOn();
            req.lEquip_UID = lEquip_UID;
            req.iEquip_PID = iEquip_PID;
            req.byIsEquipSlot = byIsEquipSlot;
            req.iSlotNum = iSlotNum;
            req.sItem = sItem;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Item_PutOn;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_PutOn(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Item_PutOn;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// On success, Info_Manager updates its state only when byIsEquipSlot is not 3. For every
        /// success, including slot type 3, client alarms are rechecked and refreshed, with
        /// CheckClientAlarm run before RefreshAllAlarm.
        /// </summary>
        public void Recv_Rpy_Item_PutOn(Rpy_Item_PutOn rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Recv_Rpy_Item_PutOn처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                if (rpy.byIsEquipSlot != 3)
                {
                    MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_PutOn(rpy, this);
                }
                UI_Alarm.CheckClientAlarm();
                UI_Alarm.RefreshAllAlarm();
            }
            else
            {
                ErrorMessage_Item_PutOn(rpy.byRet);
            }
        }

        // 카드 강화
        public void Send_Req_Card_Enhance(long lCard_UID, int iCard_PID, byte byEnhance)
        {
            // Sends the card UID, card PID and enhance value; the reply is handled by
            // Recv_Rpy_Card_Enhance.
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Card_Enhance전송");
            Req_Card_Enhance req = new Req_Card_Enhance();
            req.lCard_UID = lCard_UID;
            req.iCard_PID = iCard_PID;
            req.byEnhance = byEnhance;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Card_Enhance;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Card_Enhance(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Card_Enhance;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        //========================================================
        // 카드 강화 - 에러 체크                                   
        //========================================================
        public void ErrorMessage_Card_Enhance(byte byRet)
        {
            // Codes 0 to 7 map to their own keys. For any other code outside 100 to 118, the
            // default branch appends "+Popup12" to the starting key. That combined string is what
            // gets logged and passed to the popup.
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "NetworkMsg59";
                    break;
                case 1:
                    str = "Popup20";
                    break;
                case 2:
                    str = "NetworkMsg61";
                    break;
                case 3:
                    str = "NetworkMsg62";
                    break;
                case 4:
                    str = "NetworkMsg63";
                    break;
                case 5:
                    str = "NetworkMsg64";
                    break;
                case 6:
                    str = "NetworkMsg65";
                    break;
                case 7:
                    str = "NetworkMsg66";
                    break;
                default:
                    str += "+Popup12";
                    break;
            } // switch
            MonoSingleton<LogWrite>.instance.SendLogMessage(str);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        //========================================================
        // 캐릭터 강화(Rpy_Card_Enhance)                         
        //========================================================
        public void Recv_Rpy_Card_Enhance(Rpy_Card_Enhance rpy, _CommonHeader Hd, int iPacketID)
        {
            // Success forwards the reply to Info_Manager; any other code goes to
            // ErrorMessage_Card_Enhance.
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Card_Enhance처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Card_Enhance(rpy);
            }
            else
            {
                ErrorMessage_Card_Enhance(rpy.byRet);
            }
        }

        // 영혼석 진화(Req_Card_Evolution)
        public void Send_Req_Card_Evolution(long lCard_UID, int iCard_PID, int iNeedGold,
                                            long lNeed_SummonStone_UID, int iNeed_SummonStone_PID, int iNeed_SummonStone_Qty)
        {
            // The request is filled from the card UID, card PID and summon stone PID, then follows
            // the common send path without a _CheckSum block.
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Card_Evolution전송");
            Req_Card_Evolution req = new Req_Card_Evolution();
            req.lCard_UID = lCard_UID;
            req.iCard_PID = iCard_PID;
            req.iNeed_SummonStone_PID = iNeed_SummonStone_PID;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Card_Evolution;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Card_Evolution(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Card_Evolution;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// Success forwards the reply to Info_Manager; any other code goes to
        /// ErrorMessage_Evolution.
        /// </summary>
        public void Recv_Rpy_Card_Evolution(Rpy_Card_Evolution rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Card_Evolution처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Card_Evolution(rpy);
            }
            else
            {
                ErrorMessage_Evolution(rpy.byRet);
            }
        }

        /// <summary>
        /// Specific codes here start at 50: codes 50 to 57 and code 0 have their own keys. Codes 1
        /// to 49 and 58 to 99 keep NetworkMsg30, and nothing is logged.
        /// </summary>
        public void ErrorMessage_Evolution(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "Popup12";
                    break;
                case 50:
                    str = "Toast52";
                    break;
                case 51:
                    str = "NetworkMsg68";
                    break;
                case 52:
                    str = "NetworkMsg69";
                    break;
                case 53:
                    str = "NetworkMsg49";
                    break;
                case 54:
                    str = "NetworkMsg71";
                    break;
                case 55:
                    str = "Toast50";
                    break;
                case 56:
                    str = "Toast55";
                    break;
                case 57:
                    str = "NetworkMsg381";
                    break;
            } // switch

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// The receipt list is stored by reference, so changing it before the proxy call and
        /// marshal finish would change what gets sent.
        /// </summary>
        public void Send_Req_Item_Combine(List<int> lstCombineReceipt)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Item_Combine전송");
            Req_Item_Combine req = new Req_Item_Combine();

            req.lstCombineReceipt = lstCombineReceipt;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Item_Combine;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Item_Combine(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Item_Combine;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// Code 0 shows Popup12. Codes 2 and 3, and 50 to 54, have their own keys, and code 1 and
        /// other unlisted codes keep NetworkMsg30. The chosen key is logged before the popup opens.
        /// </summary>
        public void ErrorMessage_Item_Combine(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "Popup12";
                    break;
                case 2:
                    str = "NetworkMsg31";
                    break;
                case 3:
                    str = "NetworkMsg32";
                    break;
                case 50:
                    str = "NetworkMsg61";
                    break;
                case 51:
                    str = "NetworkMsg69";
                    break;
                case 52:
                    str = "NetworkMsg49";
                    break;
                case 53:
                    str = "Toast55";
                    break;
                case 54:
                    str = "NetworkMsg50";
                    break;
            } // switch

            MonoSingleton<LogWrite>.instance.SendLogMessage(str);
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// The reply is passed to Info_Manager by ref, so Info_Manager can reassign it. Error codes
        /// go to ErrorMessage_Item_Combine.
        /// </summary>
        public void Recv_Rpy_Item_Combine(Rpy_Item_Combine rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Item_Combine처리시작");
            FuncRecvCommon(Hd, iPacketID);

            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Item_Combine(ref rpy);
            }
            else
            {
                ErrorMessage_Item_Combine(rpy.byRet);
            }
        }

        /// <summary>
        /// Sends the card, skill slot, skill PID, the user's skill points and the gold needed for
        /// the skill level-up.
        /// </summary>
        public void Send_Req_Char_SkillUp(long lCard_UID, int iCard_PID, byte bySkillSlot, int iSkill_PID, int iUser_SkillPoint,
                                          int iNeedGold)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Char_SkillUp전송");
            Req_Char_SkillUp req = new Req_Char_SkillUp();
            req.lCard_UID = lCard_UID;
            req.iCard_PID = iCard_PID;
            req.bySkillSlot = bySkillSlot;
            req.iSkill_PID = iSkill_PID;
            req.iUser_SkillPoint = iUser_SkillPoint;
            req.iNeedGold = iNeedGold;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Char_SkillUp;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Char_SkillUp(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Char_SkillUp;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// Success forwards the reply to Info_Manager; any other code goes to
        /// ErrorMessage_CharSkillUp.
        /// </summary>
        public void Recv_Rpy_Char_SkillUp(Rpy_Char_SkillUp rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Char_SkillUp처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Char_SkillUp(rpy);
            }
            else
            {
                ErrorMessage_CharSkillUp(rpy.byRet);
            }
        }

        /// <summary>
        /// Code 0 shows Popup12, and codes 2 to 9 have their own keys. Code 8 shares NetworkMsg296
        /// with code 7 in ErrorMessage_Artifact_Enhance. Code 1, 10 and other unlisted codes keep
        /// NetworkMsg30.
        /// </summary>
        public void ErrorMessage_CharSkillUp(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "Popup12";
                    break;
                case 2:
                    str = "NetworkMsg49";
                    break;
                case 3:
                    str = "NetworkMsg50";
                    break;
                case 4:
                    str = "NetworkMsg76";
                    break;
                case 5:
                    str = "NetworkMsg77";
                    break;
                case 6:
                    str = "NetworkMsg78";
                    break;
                case 7:
                    str = "NetworkMsg79";
                    break;
                case 8:
                    str = "NetworkMsg296";
                    break;
                case 9:
                    str = "NetworkMsg80";
                    break;
            } // switch
            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// Enhances the item in iTarget_SlotNum of the given card, sending the material item list
        /// by reference. byUseDia defaults to 0 when the caller leaves it out.
        /// </summary>
        public void Send_Req_Artifact_Enhance(long lCard_UID, int iCard_PID, int iTarget_SlotNum, int iItem_Target_PID,
                                              List<SItem> ItemList, byte byUseDia = 0)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Req_Artifact_Enhance전송");
            Req_Artifact_Enhance req = new Req_Artifact_Enhance();
            req.lCard_UID = lCard_UID;
            req.iCard_PID = iCard_PID;
            req.iTarget_SlotNum = iTarget_SlotNum;
            req.iItem_Target_PID = iItem_Target_PID;
            req.byUseDia = byUseDia;
            req.ItemList = ItemList;

            _CommonHeader Hd = new _CommonHeader();
            Hd.byPhone = (byte)Application.platform;
            Hd.iLoginVersion = AppCommon.iLoginVersion;
            Hd.iChannelNo_CS = m_iChannel;
            Hd.lLastLoginTime = MonoSingleton<Info_Manager>.instance.User.sUser.lLastLoginTime;
            Hd.lPacketSendTime = TimeManager.DateTimeToUnixTimestamp(System.DateTime.Now.ToLocalTime());
            Hd.iRmiNo = (int)EGS_Define.P_Req_Artifact_Enhance;
            Hd.iSeqNo = MonoSingleton<NetGS>.instance.GetSeqNo();

            FuncSendCommon();

            RmiContext sendcontext = MonoSingleton<NetGS>.instance.NetBase.GetRmiContextEncrypt(EncryptMode.EM_Secure);
            MonoSingleton<NetGS>.instance.m_c2sProxy.P_Req_Artifact_Enhance(HostID.HostID_Server, sendcontext, Hd, req);

            Message msg = new Message();
            RmiID rid = (RmiID)EGS_Define.P_Req_Artifact_Enhance;
            msg.Write(rid);

            MyMarshaler.Write(msg, Hd);
            MyMarshaler.Write(msg, req);

            MonoSingleton<NetGS>.instance.Process_Enqueue(msg, (int)rid);
        }

        /// <summary>
        /// Code 0 shows Popup12, and codes 2 to 10 have their own keys. Code 1, 11 and other
        /// unlisted codes keep NetworkMsg30, and nothing is logged.
        /// </summary>
        public void ErrorMessage_Artifact_Enhance(byte byRet)
        {
            if (byRet >= 100 && byRet < 119)
            {
                ErrorMessage_Common(byRet);
                return;
            }

            string str = "NetworkMsg30";
            switch (byRet)
            {
                case 0:
                    str = "Popup12";
                    break;
                case 2:
                    str = "NetworkMsg49";
                    break;
                case 3:
                    str = "NetworkMsg50";
                    break;
                case 4:
                    str = "NetworkMsg87";
                    break;
                case 5:
                    str = "NetworkMsg88";
                    break;
                case 6:
                    str = "NetworkMsg89";
                    break;
                case 7:
                    str = "NetworkMsg296";
                    break;
                case 8:
                    str = "NetworkMsg304";
                    break;
                case 9:
                    str = "Toast64";
                    break;
                case 10:
                    str = "Toast56";
                    break;
            } // switch

            MonoSingleton<UI_PopupManager>.instance.OpenNetErrorMsgBox(str);
        }

        /// <summary>
        /// Success forwards the reply to Info_Manager; any other code goes to
        /// ErrorMessage_Artifact_Enhance.
        /// </summary>
        public void Recv_Rpy_Artifact_Enhance(Rpy_Artifact_Enhance rpy, _CommonHeader Hd, int iPacketID)
        {
            MonoSingleton<LogWrite>.instance.SendLogMessage("Rpy_Artifact_Enhance처리시작");
            FuncRecvCommon(Hd, iPacketID);
            if (rpy.byRet == 1)
            {
                MonoSingleton<Info_Manager>.instance.Recv_Rpy_Artifact_Enhance(rpy);
            }
            else
            {
                ErrorMessage_Artifact_Enhance(rpy.byRet);
            }
        }
    } // NetManager_GS
}
