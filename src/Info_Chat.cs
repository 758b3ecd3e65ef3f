/*
 * Keeps the client's chat state: two capped message histories (normal and guild), a queue of
 * notice strings, and a flag that records a server chat block. Player input goes through
 * ChattingData.Send_Ntf_CS_Chat, which applies a flood interval unless a block was received. It
 * then goes through Info_Chat.Send_Ntf_CS_Chat, which filters forbidden words, adds the nickname
 * and guild rank, and sends through NetManager_CS. Incoming packets are sorted by chat type in the
 * receive handlers, wrapped in color tags, and pushed into a history (which forwards them to
 * UI_ChatManager) and, for some types, into the notice queue. Data_Release resets this shared
 * state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SRNet;
using UnityEngine;

public class Info_Chat : InfoType
{
    /// <summary>
    /// Set when a block packet arrives. Cleared when the player's own chat comes back from the
    /// server, and on Data_Release. While it is set, ChattingData.Send_Ntf_CS_Chat skips the
    /// flood-interval check.
    /// </summary>
    private bool _isRecvChatBlock;
    /// <summary>
    /// Cap passed to every ChattingData.PushMessage call. Changing it through SetMaxCachedChatMsg
    /// only affects later pushes; existing entries are trimmed on the next push.
    /// </summary>
    private int _maxStockMsgCount = 50;
    /// <summary>
    /// Filled by pushToNotice and drained one entry per read of the NoticeMsg getter.
    /// </summary>
    private Queue<string> _queNoticeMsg = new Queue<string>();
    private ChattingData _normalChat = new ChattingData(ECHAT_TYPE.ECHAT_NORMAL);
    private ChattingData _guildChat = new ChattingData(ECHAT_TYPE.ECHAT_GUILD);

    public enum E_GUILD_NOTICE_TYPE : long
    {
        /// <summary>
        /// This negative value is sent in the user-number field in place of a player number; the
        /// receive handlers treat any user number of 0 or less as a system notice.
        /// </summary>
        GuildDungeonStageClear = -1
    }

    /// <summary>
    /// One channel's message history plus its own flood timer, so normal and guild sends are
    /// rate-limited separately.
    /// </summary>
    public class ChattingData
    {
        private ECHAT_TYPE _chatType;
        /// <summary>
        /// Time.timeSinceLevelLoad of the last send or own-message echo; 0 means nothing has been
        /// sent yet, which disables the flood check.
        /// </summary>
        private float _chatLastSendTime;
        private List<string> _lstStockedMsg = new List<string>();

        public ChattingData(ECHAT_TYPE type)
        {
            _chatType = type;
        }

        public int Count
        {
            get { return _lstStockedMsg.Count; }
        }

        public void Release()
        {
            _lstStockedMsg.Clear();
            _chatLastSendTime = 0.0f;
        }


        /// <summary>
        /// Evicts from the front until a slot is free, then appends and forwards to the UI. With a
        /// cap of 50 and 50 stored messages, index 0 is removed and the count returns to 50 after
        /// the add.
        /// </summary>
        public void PushMessage(string strMsg, int maxStockMsgCount)
        {
            while (_lstStockedMsg.Count >= maxStockMsgCount)
                _lstStockedMsg.RemoveAt(0);
            _lstStockedMsg.Add(strMsg);

            UI_ChatManager.PushMessage(_chatType, strMsg);
        }

        /// <summary>
        /// Returns the list's struct enumerator so foreach works without allocation; a push during
        /// enumeration invalidates it.
        /// </summary>
        public List<string>.Enumerator GetEnumerator()
        {
            return _lstStockedMsg.GetEnumerator();
        }

        public void Send_Ntf_CS_Chat(string strInput)
        {
            Info_Chat info_Chat = MonoSingleton<Info_Manager>.instance.Chatting;
            bool sendable = true;
            // When the server has reported a block, the flood check is skipped and the text goes
            // straight to sending.
            if (info_Chat._isRecvChatBlock == false)
            {
                float currTime = Time.timeSinceLevelLoad;
                // The currTime >= last check skips the flood test when the clock is behind the
                // stored time, as after a level load resets timeSinceLevelLoad.
                if (_chatLastSendTime > 0.0f && currTime >= _chatLastSendTime)
                {
                    // Example: with a limit of 3 s, a last send at 10.0 and now at 11.2, elapsed
                    // is 1.2, so sending is refused and the warning shows 1.8 s remaining.
                    float remainTime = currTime - _chatLastSendTime;
                    if (remainTime < Info_Def.VAL.chatDef.chatFloodLimitTime)
                    {
                        sendable = false;
                        float cooltime = Info_Def.VAL.chatDef.chatFloodLimitTime - remainTime;
                        info_Chat.PushChatFloodMessage(this, cooltime);
                    }
                }
            }

            if (sendable)
            {
                // If validation leaves an empty string, nothing is sent and the flood timer is not
                // restarted.
                strInput = Info_String.ValidateInputString(strInput);
                if (string.IsNullOrEmpty(strInput) == false)
                {
                    info_Chat.Send_Ntf_CS_Chat(_chatType, strInput);
                    _chatLastSendTime = Time.timeSinceLevelLoad;
                }
            }
        }

        /// <summary>
        /// Called when the server echoes this player's message, so the flood interval is measured
        /// from the confirmed send.
        /// </summary>
        public void OnRecvMyChat()
        {
            _chatLastSendTime = Time.timeSinceLevelLoad;
        }
    }

    public int NoticeMsgCount
    {
        get { return _queNoticeMsg.Count; }
    }

    /// <summary>
    /// Reading this getter removes the entry, and Queue.Dequeue throws on an empty queue, so check
    /// NoticeMsgCount first.
    /// </summary>
    public string NoticeMsg
    {
        get { return _queNoticeMsg.Dequeue(); }
    }

    public ChattingData NormalChat
    {
        get { return _normalChat; }
    }

    public ChattingData GuildChat
    {
        get { return _guildChat; }
    }

    /// <summary>
    /// _maxStockMsgCount is kept, so a cap set through SetMaxCachedChatMsg survives a release.
    /// </summary>
    public override void Data_Release()
    {
        _isRecvChatBlock = false;
        _queNoticeMsg.Clear();
        _normalChat.Release();
        _guildChat.Release();
    }

    public void SetMaxCachedChatMsg(int maxCount)
    {
        _maxStockMsgCount = maxCount;
    }

    public void PushChatFloodMessage(ChattingData chatData, float fRemainTime)
    {
        Info_Manager kInfoMng = MonoSingleton<Info_Manager>.instance;
        string strFormat = kInfoMng.String.GetString("Popup98");
        // Formats with up to two decimals, so 1.8 becomes "1.8" and 2.0 becomes "2".
        string strTime = string.Format("{0:0.##}", fRemainTime);
        string strMsg = string.Format(strFormat, strTime);
        // The [color]...[-] pair colors only this text; [-] closes the tag.
        pushToChatList(chatData, string.Format("[{0}]{1}[-]", Info_Def.VAL.chatColor.warnAlarm, strMsg));
    }


    private void pushToChatList(ChattingData chatData, string strMsg)
    {
        chatData.PushMessage(strMsg, _maxStockMsgCount);
    }

    private void pushToNotice(string strMsg)
    {
        _queNoticeMsg.Enqueue(strMsg);
        Notice_CS.NotifyRecvNewNotice();
    }

    /// <summary>
    /// Builds a block-duration text with at most two units. 90061 s gives 1 day (Info14) and 1 hour
    /// (Info15), with minutes dropped. 3725 s gives 1 hour and 2 minutes (Info16). 125 s gives "
    /// 2{Info16} 5{Info23}", and this seconds branch starts with a space.
    /// </summary>
    private string makeChatBlockMsg(long remainSec)
    {
        StringBuilder builder = new StringBuilder();
        Info_String strInfo = MonoSingleton<Info_Manager>.instance.String;
        long day = remainSec / 86400; // 1day = 24hour = 1440minute = 86400second
        remainSec %= 86400;
        long hour = remainSec / 3600; // 1hour = 60minute = 3600second
        if (day > 0)
        {
            builder.AppendFormat("{0}{1}", day, strInfo.GetString("Info14"));
            if (hour > 0)
                builder.AppendFormat(" {0}{1}", hour, strInfo.GetString("Info15"));
        }
        else
        {
            remainSec %= 3600;
            long min = remainSec / 60;
            if (hour > 0)
            {
                builder.AppendFormat("{0}{1}", hour, strInfo.GetString("Info15"));
                if (min > 0)
                    builder.AppendFormat(" {0}{1}", min, strInfo.GetString("Info16"));
            }
            else
            {
                remainSec %= 60;
                if (min > 0)
                    builder.AppendFormat(" {0}{1}", min, strInfo.GetString("Info16"));
                builder.AppendFormat(" {0}{1}", remainSec, strInfo.GetString("Info23"));
            }
        }
        return builder.ToString();
    }

    public void Send_Ntf_CS_Chat(ECHAT_TYPE chatType, string strInput)
    {
        Info_Manager kInfoMng = MonoSingleton<Info_Manager>.instance;
        // Forbidden words are replaced in the caller's text before it is formatted.
        kInfoMng.String.ChangeForbiddenWord_Chat(ref strInput);

        string strGuildNotice = string.Empty;
        if (chatType == ECHAT_TYPE.ECHAT_GUILD)
        {
            if (kInfoMng.Guild.IsGuildMaster())
            {
                strGuildNotice = string.Format("({0})", kInfoMng.String.GetString("Guild56")); //길드장
            }
            else if (kInfoMng.Guild.IsGuildSubMaster())
            {
                strGuildNotice = string.Format("({0})", kInfoMng.String.GetString("Guild99")); //길드 부원장
            }
        }
        // The "[-]" closes the color tag that the receiver puts before the whole message, so only
        // the nickname and rank are colored, not the typed text.
        string FullMsg = string.Format("{0}{1}[-] {2}", kInfoMng.User.sUser.strNickName, strGuildNotice, strInput);

        long userNo = kInfoMng.User.sUser.lUserNo;
        // The sender's user number goes with the message so the echo can be recognized by
        // IsMyUserSN.
        Singleton<NetManager_CS>.instance.Send_Ntf_CS_Chat(FullMsg, (byte)chatType, userNo);
    }

    public void Send_Ntf_CS_GuildNotice_DungeonStageClear(int stagePID)
    {
        // The stage id is sent as text with the notice marker as the user number;
        // parseGuildDungeonNotice reads it back.
        string FullMsg = stagePID.ToString();
        long userNo = (long)E_GUILD_NOTICE_TYPE.GuildDungeonStageClear;
        Singleton<NetManager_CS>.instance.Send_Ntf_CS_Chat(FullMsg, (byte)ECHAT_TYPE.ECHAT_GUILD, userNo);
    }

    public void Recv_Ntf_CS_Chat(ref Ntf_CS_Chat rpy)
    {
        Info_Def.DefVal.ChatColor kColor = Info_Def.VAL.chatColor;
        ChattingData chatData = null;
        string strChat = null;
        ECHAT_TYPE chatType = (ECHAT_TYPE)rpy.byChatType;

        if (chatType == ECHAT_TYPE.ECHAT_BLOCK)
        {
            _isRecvChatBlock = true;
            // The block text goes to whichever tab the chat UI is currently showing.
            chatData = (UI_ChatManager.GetCurrChatType() == ECHAT_TYPE.ECHAT_GUILD) ? _guildChat : _normalChat;
            // For block packets the message text holds the remaining block time in seconds.
            long remainSec = Convert.ToInt64(rpy.strMsg);
            string strFormat = MonoSingleton<Info_Manager>.instance.String.GetString("NetworkMsg423");

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("[{0}]", kColor.warnAlarm);
            sb.AppendFormat(strFormat, makeChatBlockMsg(remainSec));
            sb.Append("[-]");
            strChat = sb.ToString();
        }
        else if (chatType == ECHAT_TYPE.ECHAT_BROADCAST)
        {
            chatData = _normalChat;
            strChat = rpy.strMsg;
        }
        else
        {
            Info_Def.DefVal.ChatNickColorSet colorSet = null;
            // User numbers of 0 or less are system notices. Only a guild stage-clear notice with
            // an integer stage id produces text; otherwise strChat stays empty and nothing is
            // pushed.
            if (rpy.lUserNo <= 0)
            {
                if (chatType == ECHAT_TYPE.ECHAT_GUILD)
                {
                    if (parseGuildDungeonNotice(rpy.lUserNo, rpy.strMsg, out strChat))
                    {
                        chatData = _guildChat;
                    }
                }
            }
            else
            {
                if (chatType == ECHAT_TYPE.ECHAT_GUILD)
                {
                    colorSet = kColor.guildUser;
                    chatData = _guildChat;
                }
                else
                {
                    colorSet = kColor.normalUser;
                    chatData = _normalChat;
                }

                // When the player's own message comes back, the block flag is cleared and the
                // flood timer restarts.
                bool isMyChat = MonoSingleton<Info_Manager>.instance.User.IsMyUserSN(rpy.lUserNo);
                string strNick = (isMyChat) ? colorSet.myNick : colorSet.otherNick;
                strChat = string.Format("[{0}]{1}", strNick, rpy.strMsg);
                if (isMyChat)
                {
                    _isRecvChatBlock = false;
                    chatData.OnRecvMyChat();
                    UI_ChatManager.Recv_Ntf_CS_MyChat();
                }
            }

            // Player chat and dungeon notices also feed the notice queue; block and broadcast
            // messages do not.
            if (string.IsNullOrEmpty(strChat) == false)
            {
                pushToNotice(strChat);
            }
        }

        if (chatData != null && string.IsNullOrEmpty(strChat) == false)
        {
            pushToChatList(chatData, strChat);
        }
    }

    public void Recv_Ntf_CS_Save_Guild_Chat(Ntf_CS_Save_Guild_Chat ntf)
    {
        Info_Def.DefVal.ChatColor kColor = Info_Def.VAL.chatColor;
        ChattingData chatData = null;
        string strChat = null;
        Info_Def.DefVal.ChatNickColorSet colorSet = null;

        colorSet = kColor.guildUser;
        chatData = _guildChat;

        // Both characters are '#', so Split breaks at each '#'. "123##hello" gives ["123", "",
        // "hello"], and Substring then keeps the text after the number and its two-character
        // separator.
        char[] sep = new char[2] { '#', '#' };
        foreach (string chatText in ntf.lstChat)
        {
            bool isDungeonNotice = false;
            bool isMyChat = false;

            string strTemp = chatText;
            string[] splitTexts = strTemp.Split(sep);
            // Entries without a '#' or without a numeric prefix keep their full text and are shown
            // with the other-user color.
            if (splitTexts != null && splitTexts.Length > 1)
            {
                string strUserNo = splitTexts[0];
                long userNo;
                if(long.TryParse(strUserNo, out userNo))
                {
                    strTemp = strTemp.Substring(strUserNo.Length + 2);

                    if(userNo <= 0)
                    {
                        isDungeonNotice = parseGuildDungeonNotice(userNo, strTemp, out strChat);
                    }
                    else
                    {
                        isMyChat = MonoSingleton<Info_Manager>.instance.User.IsMyUserSN(userNo);
                    }
                }
            }

            if(isDungeonNotice == false)
            {
                string strNick = (isMyChat) ? colorSet.myNick : colorSet.otherNick;
                strChat = string.Format("[{0}]{1}", strNick, strTemp);
            }

            // All stored entries go to the guild history in list order, without touching the
            // notice queue.
            pushToChatList(chatData, strChat);
        }
    }

    /// <summary>
    /// Returns false with an empty string for any notice type other than stage clear, or when the
    /// text is not an integer.
    /// </summary>
    private bool parseGuildDungeonNotice(long noticeType, string szChat, out string strNotice)
    {
        bool b = false;
        strNotice = string.Empty;
        switch (noticeType)
        {
            case (long)E_GUILD_NOTICE_TYPE.GuildDungeonStageClear :
            {
                int iStagePID;
                if (int.TryParse(szChat, out iStagePID))
                {
                    b = true;
                    Info_Manager kInfo = MonoSingleton<Info_Manager>.instance;
                    string strStageName = string.Format("{0}", kInfo.GuildJourney.GetStageName(iStagePID));
                    string strFormat = kInfo.String.GetString("Popup108");
                    strNotice = string.Format(strFormat, strStageName);
                }
                break;
            }
        }
        return b;
    }

    public void Send_Ntf_CS_ClientBroadcasting(long lUserNo, string strMsg)
    {
        // The given user number is sent unchanged as the sender field.
        Singleton<NetManager_CS>.instance.Send_Ntf_CS_Chat(strMsg, (byte)ECHAT_TYPE.ECHAT_BROADCAST, lUserNo);
    }

    public void Recv_Ntf_CS_Notice(string strRollingMsg)
    {
        pushToNotice(strRollingMsg);
        // Rolling notices go both to the notice queue and to the normal history.
        pushToChatList(_normalChat, strRollingMsg);
    }

    /// <summary>
    /// Only the listed card and spell types produce text. eNoticeType_Notice and unlisted types
    /// return an empty string and push nothing. Enhance types omit the star, so a level 5 evolution
    /// reads like "[nick]name[-], [type]5★ CharName[-] message".
    /// </summary>
    public string Recv_Ntf_CS_PlayerGet(ref Ntf_CS_PlayerGet rpy)
    {
        string strNotice = string.Empty;
        ENoticeType noticeType = (ENoticeType)rpy.byNoticeType;
        Info_Manager kInfoMng = MonoSingleton<Info_Manager>.instance;

        string strKey = null;
        bool isUpgradeEvent = true;
        switch (noticeType)
        {
            case ENoticeType.eNoticeType_Card_Evolution:
                strKey = "NetworkMsg317";
                strNotice = kInfoMng.Char.GetCharName(rpy.iPID);
                break;

            case ENoticeType.eNoticeType_Card_Enhance:
                strKey = "NetworkMsg318";
                strNotice = kInfoMng.Char.GetCharName(rpy.iPID);
                isUpgradeEvent = false;
                break;

            case ENoticeType.eNoticeType_Spell_Evolution:
                strKey = "NetworkMsg319";
                strNotice = kInfoMng.Spell.GetSpiritNameText(rpy.iPID);
                break;

            case ENoticeType.eNoticeType_Spell_Enhance:
                strKey = "NetworkMsg320";
                strNotice = kInfoMng.Spell.GetSpiritNameText(rpy.iPID);
                isUpgradeEvent = false;
                break;

            case ENoticeType.eNoticeType_Premium_RandomBox_Card:
                strKey = "NetworkMsg321";
                strNotice = kInfoMng.Char.GetCharName(rpy.iPID);
                break;

            case ENoticeType.eNoticeType_VIP_RandomBox_Card:
                strKey = "NetworkMsg322";
                strNotice = kInfoMng.Char.GetCharName(rpy.iPID);
                break;
            
            case ENoticeType.eNoticeType_Card_Chest:
                strKey = "NetworkMsg372";
                strNotice = kInfoMng.Char.GetCharName(rpy.iPID);
                break;

            case ENoticeType.eNoticeType_Notice: //공지 사항
                break;
        }

        if(strKey != null)
        {
            Info_Def.DefVal.ChatColor kColor = Info_Def.VAL.chatColor;
            // byValue is shown as the level number before the optional star.
            int iLevel = rpy.byValue;
            string strMark = (isUpgradeEvent) ? "★" : string.Empty;

            strKey = kInfoMng.String.GetString(strKey);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("[{0}]{1}[-], [{2}]{3}{4} {5}[-] {6}",
                kColor.eventUserNick, rpy.strName, kColor.eventType, iLevel, strMark, strNotice, strKey);
            strNotice = sb.ToString();
            pushToChatList(_normalChat, strNotice);
            pushToNotice(strNotice);
        }
        else
        {
            strNotice = string.Empty;
        }

        return strNotice;
    }

    /// <summary>
    /// Appends a colored channel-change line to the normal history and also returns it to the
    /// caller.
    /// </summary>
    public string Recv_Rpy_CS_Change_Channel(int iChannelNo)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        Info_Manager kInfo = MonoSingleton<Info_Manager>.instance;
        string strNotice = kInfo.String.GetString("Popup60");
        string strChat = kInfo.String.GetString("Popup61");
        sb.AppendFormat("[{0}][{1}] Channel{2} {3}[-]",
            Info_Def.VAL.chatColor.defAlarm, strNotice, iChannelNo, strChat);
        string retStr = sb.ToString();
        pushToChatList(_normalChat, retStr);
        return retStr;
    }

    public void OnLanguageChanged()
    {
        // Re-emits the channel line in the new language using NetManager_GS's current channel; it
        // adds a new line rather than replacing the earlier one.
        Recv_Rpy_CS_Change_Channel(Singleton<SRNet.NetManager_GS>.instance.m_iChannel);
    }
}
