/*
 * Keeps the client-side friend state in four separate lists: confirmed friends, requests received,
 * requests sent, and search or recommendation results. Each list is a LocalFriendData of
 * FriendData_local entries keyed by user number. Network replies come in through the Recv_Rpy_*
 * methods, which replace a whole list or add, remove or update single entries, while the other
 * public methods count, test, fetch and delete entries per list. Confirmed friends added from
 * SMyFriend data are stored as MyFriendData_Loacal, so they carry stamina and soldier flags, and a
 * cache of friends' soldiers is rebuilt from that list. Data_Init must run first, because the four
 * lists stay null until then.
 */
using System.Collections.Generic;
using SRNet;

public class Info_Friend : InfoType
{
    /// <summary>
    /// Selects which of the four lists TryGetFriendData(EFRIEND_DATA_TYPE) returns; each name is
    /// matched case by case in that switch.
    /// </summary>
    public enum EFRIEND_DATA_TYPE
    {
        MY_FRIEND,
        RECIEVE_REQUEST,
        SEND_REQUEST,
        SERACH,
    }

    /// <summary>
    /// Entry type shared by all lists. The base keeps only the friend data, and its stamina and
    /// soldier members report false and ignore writes, so those flags only work on
    /// MyFriendData_Loacal entries.
    /// </summary>
    public class FriendData_local
    {
        /// <summary>
        /// The constructor calls the virtual SetData. For a MyFriendData_Loacal the override
        /// therefore runs here first with all three flags at 0, and only then does the derived
        /// constructor store the real values.
        /// </summary>
        public FriendData_local(ref SFriend defaultData)
        {
            SetData(ref defaultData);
        }

        public SFriend data { get; protected set; }

        /// <summary>
        /// The base version ignores the three byte arguments. Calls through a FriendData_local
        /// reference take their defaults from this declaration, so calling with only the friend on
        /// a MyFriendData_Loacal resets its three flags to 0.
        /// </summary>
        public virtual void SetData(ref SFriend defaultData, byte sendTime = 0, byte recvTime = 0, byte gameTime = 0)
        {
            data = defaultData;
        }
        public virtual bool IsOnSendStamina() { return false; }
        public virtual void SetSendStamina(byte byRet) { }
        public virtual bool IsOnRecvStamina() { return false; }
        public virtual void SetRecvStamina(byte byRet) { }
        public virtual bool IsOnSoldier() { return false; }
        public virtual void SetOnSoldier(byte byRet) { }
    }

    /// <summary>
    /// Friend entry that also holds three flags from the server. Each IsOn method is true only when
    /// its flag equals exactly 1, so 0, 2 or any other value reads as off.
    /// </summary>
    public class MyFriendData_Loacal : FriendData_local
    {
        byte byLastSendTime = 0;
        byte byLastRecvTime = 0;
        byte byLastGameTime = 0;

        public MyFriendData_Loacal(ref SFriend defaultData, byte sendTime, byte recvTime, byte gameTime) : base(ref defaultData)
        {
            byLastSendTime = sendTime;
            byLastRecvTime = recvTime;
            byLastGameTime = gameTime;
        }

        public override void SetData(ref SFriend defaultData, byte sendTime = 0, byte recvTime = 0, byte gameTime = 0)
        {
            data = defaultData;
            byLastSendTime = sendTime;
            byLastRecvTime = recvTime;
            byLastGameTime = gameTime;
        }

        public override bool IsOnRecvStamina() { return byLastRecvTime == 1; }
        public override void SetRecvStamina(byte byRet)
        {
            byLastRecvTime = byRet;
        }

        public override bool IsOnSendStamina() { return byLastSendTime == 1; }
        public override void SetSendStamina(byte byRet)
        {
            byLastSendTime = byRet;
        }
        public override bool IsOnSoldier() { return byLastGameTime == 1; }
        public override void SetOnSoldier(byte byRet)
        {
            byLastGameTime = byRet;
        }
    }

    /// <summary>
    /// One list of friend entries, looked up by user number (lUserNo) or by name (strUserName).
    /// Lookups scan linearly and act on the first match only. AddFriendData refuses a user number
    /// already present, but the SetFriendDataList overloads store whatever they are given.
    /// </summary>
    public class LocalFriendData
    {
        private List<FriendData_local> lstData;

        public LocalFriendData()
        {
            lstData = new List<FriendData_local>();
        }

        public int Count
        {
            get
            {
                return (lstData == null) ? 0 : lstData.Count;
            }
        }

        public void Clear()
        {
            lstData.Clear();
        }

        /// <summary>
        /// Replaces the list with a new one rather than clearing it, so entries fetched earlier
        /// through TryGetFriendData remain usable objects but are no longer part of this list.
        /// </summary>
        public void SetFriendDataList(ref List<SFriend> lstNetData)
        {
            lstData = new List<FriendData_local>();
            foreach (var item in lstNetData)
            {
                // A foreach iteration variable cannot be passed by ref, so each element is first
                // copied into a local.
                var pData = item;

                lstData.Add(new FriendData_local(ref pData));
            }
        }

        /// <summary>
        /// Sorts the caller's list in place before copying, so the reply passed in is reordered as
        /// well. Every entry becomes a MyFriendData_Loacal carrying its three flags.
        /// </summary>
        public void SetFriendDataList(ref List<SMyFriend> lstNetData)
        {
            // Ordering: friends with byLastRecvTime == 1 first, then byLastSendTime == 1, then
            // logged-in friends, then smaller lLastLogoutTime. Equal keys return 0, but the sort is
            // not stable, so the order of ties may differ between refreshes.
            lstNetData.Sort((front, back) =>
            {
                // Example: front with byLastRecvTime 1 against back with 0 returns -1 here and
                // puts front first, even if back is logged in and front is not; later keys only
                // break ties.
                if (front.byLastRecvTime == 1 && back.byLastRecvTime != 1)
                    return -1;
                if (front.byLastRecvTime != 1 && back.byLastRecvTime == 1)
                    return 1;

                if (front.byLastSendTime == 1 && back.byLastSendTime != 1)
                    return -1;
                if (front.byLastSendTime != 1 && back.byLastSendTime == 1)
                    return 1;

                if (front.sFriend.byIsLogin == 1 && back.sFriend.byIsLogin != 1)
                    return -1;
                if (front.sFriend.byIsLogin != 1 && back.sFriend.byIsLogin == 1)
                    return 1;

                // A smaller lLastLogoutTime sorts first, so 100 goes before 200.
                if (front.sFriend.lLastLogoutTime < back.sFriend.lLastLogoutTime)
                    return -1;
                if (front.sFriend.lLastLogoutTime > back.sFriend.lLastLogoutTime)
                    return 1;

                // Reached only when all keys are equal, so the two elements compare equal.
                return 0;
            });

            lstData = new List<FriendData_local>();
            foreach (var item in lstNetData)
            {
                var pData = item.sFriend;
                MyFriendData_Loacal data = new MyFriendData_Loacal(ref pData, item.byLastSendTime, item.byLastRecvTime, item.byLastGameTime);
                lstData.Add(data);
            }
        }

        /// <summary>
        /// Returns false when no entry has the user number. Because only the friend is passed, a
        /// MyFriendData_Loacal entry found here has its three flags reset to 0 by the default
        /// arguments.
        /// </summary>
        public bool SetFriendData(SFriend _sFriendInfo)
        {
            int idx = lstData.FindIndex(item => item.data.lUserNo == _sFriendInfo.lUserNo);

            if (idx == -1)
                return false;

            lstData[idx].SetData(ref _sFriendInfo);

            return true;
        }

        public bool SetFriendData(SMyFriend _sFriendInfo)
        {
            int idx = lstData.FindIndex(item => item.data.lUserNo == _sFriendInfo.sFriend.lUserNo);
            if (idx == -1)
                return false;

            lstData[idx].SetData(ref _sFriendInfo.sFriend, _sFriendInfo.byLastSendTime, _sFriendInfo.byLastRecvTime, _sFriendInfo.byLastGameTime);

            return true;
        }

        /// <summary>
        /// Puts the given object itself at the index of the first entry with the same user number;
        /// the object may be of either entry type.
        /// </summary>
        public bool SetFriendData(FriendData_local frienddata)
        {
            int idx = lstData.FindIndex(item => item.data.lUserNo == frienddata.data.lUserNo);
            if (idx == -1)
                return false;
            lstData[idx] = frienddata;

            return true;
        }

        /// <summary>
        /// Removes only the first entry with that user number and returns whether one was found.
        /// </summary>
        public bool DeleteFriendData(long _lUserNo)
        {
            int idx = lstData.FindIndex(item => item.data.lUserNo == _lUserNo);

            if (idx == -1)
                return false;

            lstData.RemoveAt(idx);

            return true;
        }

        /// <summary>
        /// Same as the overload above but matches on strUserName, using an exact, case-sensitive
        /// string comparison.
        /// </summary>
        public bool DeleteFriendData(string strName)
        {
            int idx = lstData.FindIndex(item => item.data.strUserName == strName);

            if (idx == -1)
                return false;

            lstData.RemoveAt(idx);

            return true;
        }

        /// <summary>
        /// Returns false without adding when the user number is already present. New entries go to
        /// the end, so the sorted order from SetFriendDataList is not kept for them.
        /// </summary>
        public bool AddFriendData(ref SFriend _sFriendInfo)
        {
            if (ContainFriend(_sFriendInfo.lUserNo) == true)
                return false;

            var data = new FriendData_local(ref _sFriendInfo);
            lstData.Add(data);

            return true;
        }

        /// <summary>
        /// Adds a MyFriendData_Loacal so the three flags are kept; duplicates by user number are
        /// refused as above.
        /// </summary>
        public bool AddFriendData(ref SMyFriend _sFriendInfo)
        {
            if (ContainFriend(_sFriendInfo.sFriend.lUserNo) == true)
                return false;

            var data = new MyFriendData_Loacal(ref _sFriendInfo.sFriend,
                    _sFriendInfo.byLastSendTime, _sFriendInfo.byLastRecvTime, _sFriendInfo.byLastGameTime);
            lstData.Add(data);

            return true;
        }

        public bool ContainFriend(long _lUserNo)
        {
            int idx = lstData.FindIndex(item => item.data.lUserNo == _lUserNo);
            if (idx > -1)
                return true;

            return false;
        }

        /// <summary>
        /// Index lookup that the other TryGetFriendData overloads route through. For example, with
        /// Count 3, index 3 or -1 yields false and data null.
        /// </summary>
        public bool TryGetFriendData(int iIndex, out FriendData_local data)
        {
            if (lstData.Count > iIndex && iIndex > -1)
            {
                data = lstData[iIndex];
                return true;
            }

            data = null;
            return false;
        }

        /// <summary>
        /// FindIndex returns -1 when nothing matches, and the index overload turns that into false
        /// with data null.
        /// </summary>
        public bool TryGetFriendData(long lFriendNo, out FriendData_local data)
        {
            return TryGetFriendData(lstData.FindIndex(item => item.data.lUserNo == lFriendNo), out data);
        }

        public bool TryGetFriendData(string strID, out FriendData_local data)
        {
            return TryGetFriendData(lstData.FindIndex(item => item.data.strUserName == strID), out data);
        }
    }

    /// <summary>
    /// User number of the friend chosen for a match. Send_Req_Friend_Arena_Start sends it even when
    /// no entry was found for it.
    /// </summary>
    private long _lMatchFriendNO;
    /// <summary>
    /// Entry found for _lMatchFriendNO in the confirmed-friend list, or null. It keeps pointing at
    /// that object even if MyFriendData is later replaced.
    /// </summary>
    private FriendData_local _matchFriendData;

    private LocalFriendData RecvFriendRequest;
    private LocalFriendData SendFriendRequest;
    private LocalFriendData MyFriendData;
    private LocalFriendData SearchFriendData;

    private SSoldierIcon sMyMercenary = new SSoldierIcon();

    public struct SFriendSoldier
    {
        public long lUserNo;
        public string strName;
        public PlayerCharInfo sCardInfo;
    }
    /// <summary>
    /// Soldiers of confirmed friends, rebuilt by SetSoldierList; later changes to MyFriendData do
    /// not update it.
    /// </summary>
    private List<SFriendSoldier> lstFriendSolider = new List<SFriendSoldier>();

    public Info_Friend()
    {
    }

    /// <summary>
    /// Returns false for a value outside the four cases. It also returns false when the chosen list
    /// is still null because Data_Init has not run.
    /// </summary>
    public bool TryGetFriendData(EFRIEND_DATA_TYPE type, out LocalFriendData data)
    {
        switch (type)
        {
            case EFRIEND_DATA_TYPE.MY_FRIEND: data = MyFriendData; break;
            case EFRIEND_DATA_TYPE.RECIEVE_REQUEST: data = RecvFriendRequest; break;
            case EFRIEND_DATA_TYPE.SEND_REQUEST: data = SendFriendRequest; break;
            case EFRIEND_DATA_TYPE.SERACH: data = SearchFriendData; break;
            default: data = null;
                break;
        }

        return (data != null);
    }

    /// <summary>
    /// These counters dereference the lists directly and throw a NullReferenceException if
    /// Data_Init has not been called.
    /// </summary>
    public int GetRecvFriendDataCnt()
    {
        return RecvFriendRequest.Count;
    }
    public int GetSendFriendDataCnt()
    {
        return SendFriendRequest.Count;
    }
    public int GetMyFriendDataCnt()
    {
        return MyFriendData.Count;
    }
    public int GetRecommendFriendDataCnt()
    {
        return SearchFriendData.Count;
    }

    public bool ContainRecvFriendData(long lFriendNO)
    {
        return RecvFriendRequest.ContainFriend(lFriendNO);
    }
    public bool ContainSendFriendData(long lFriendNO)
    {
        return SendFriendRequest.ContainFriend(lFriendNO);
    }
    public bool ContainMyFriendData(long lFriendNO)
    {
        return MyFriendData.ContainFriend(lFriendNO);
    }
    public bool ContainRecommendFriendData(long lFriendNO)
    {
        return SearchFriendData.ContainFriend(lFriendNO);
    }

    public bool DeleteRecvFriendData(long lFriendNO)
    {
        return RecvFriendRequest.DeleteFriendData(lFriendNO);
    }
    public bool DeleteRecvFriendData(string strName)
    {
        return RecvFriendRequest.DeleteFriendData(strName);
    }
    public bool DeleteSendFriendData(long lFriendNO)
    {
        return SendFriendRequest.DeleteFriendData(lFriendNO);
    }
    public bool DeleteSendFriendData(string strName)
    {
        return SendFriendRequest.DeleteFriendData(strName);
    }
    public bool DeleteMyFriendData(long lFriendNO)
    {
        return MyFriendData.DeleteFriendData(lFriendNO);
    }
    public bool DeleteMyFriendData(string strName)
    {
        return MyFriendData.DeleteFriendData(strName);
    }
    public bool DeleteRecommendFriendData(long lFriendNO)
    {
        return SearchFriendData.DeleteFriendData(lFriendNO);
    }
    public bool DeleteRecommendFriendData(string strName)
    {
        return SearchFriendData.DeleteFriendData(strName);
    }

    /// <summary>
    /// Creates the four lists; this must run before any other member that touches them.
    /// </summary>
    public override void Data_Init()
    {
        RecvFriendRequest = new LocalFriendData();
        SendFriendRequest = new LocalFriendData();
        MyFriendData = new LocalFriendData();
        SearchFriendData = new LocalFriendData();

        base.Data_Init();
    }

    /// <summary>
    /// Empties the lists without setting them to null, so the Get, Contain and Delete members keep
    /// working afterwards. The null checks cover a release that happens before any Data_Init.
    /// </summary>
    public override void Data_Release()
    {
        if (RecvFriendRequest != null)
            RecvFriendRequest.Clear();

        if (SendFriendRequest != null)
            SendFriendRequest.Clear();

        if (MyFriendData != null)
            MyFriendData.Clear();

        if (SearchFriendData != null)
            SearchFriendData.Clear();

        sMyMercenary = new SSoldierIcon();
        Util.ListDeleteAll(lstFriendSolider);

        _matchFriendData = null;
    }

    /// <summary>
    /// 친구창을 열때 한번만 호출해준다
    /// </summary>
    public void SetSoldierList()
    {
        // Builds into a temporary list and swaps it in at the end. Only friends whose soldier icon
        // has a nonzero iChar_PID get an entry.
        var lstTemp = new List<SFriendSoldier>();
        for (int i = 0; i < MyFriendData.Count; i++)
        {
            FriendData_local pData = null;
            if (MyFriendData.TryGetFriendData(i, out pData))
            {
                SFriend pFriend = pData.data;
                if (pFriend.sSoldierIcon.iChar_PID != 0)
                {
                    var pSoilder = new SFriendSoldier();
                    pSoilder.lUserNo = pData.data.lUserNo;
                    pSoilder.strName = pData.data.strUserName;
                    pSoilder.sCardInfo = PlayerCharInfo.CreateFriendSoldierInfo(pData.data.sSoldierIcon);

                    lstTemp.Add(pSoilder);
                }
            }
        }

        lstFriendSolider = new List<SFriendSoldier>(lstTemp);
    }
    /// <summary>
    /// List.Find returns the default SFriendSoldier when nothing matches, so callers get lUserNo 0
    /// instead of an error; the same holds for the lookups below.
    /// </summary>
    public SFriendSoldier GetFriendSoldier_UserNo(long _UserNo)
    {
        return lstFriendSolider.Find(item => item.lUserNo == _UserNo);
    }
    public SFriendSoldier GetFriendSoldier_CharPID(int _iPID)
    {
        return lstFriendSolider.Find(item => item.sCardInfo.iCard_PID == _iPID);
    }
    public SFriendSoldier GetFriendSoldier_SoliderUID(long _CardUID)
    {
        return lstFriendSolider.Find(item => item.sCardInfo.nCard_UID == _CardUID);
    }
    public PlayerCharInfo GetFriendSoliderCard(int _iPID, long _iSoliderUID)
    {
        // When no soldier matches both the PID and the UID, this returns the sCardInfo of a
        // default SFriendSoldier.
        return lstFriendSolider.Find(item => item.sCardInfo.nCard_UID == _iSoliderUID && item.sCardInfo.iCard_PID == _iPID).sCardInfo;
    }

    /// <summary>
    /// The lookup searches only the confirmed-friend list, and on a miss TryGetFriendData leaves
    /// the cached entry null.
    /// </summary>
    public void SetMatchFriendNO(long userUID)
    {
        _lMatchFriendNO = userUID;

        _matchFriendData = null;
        MyFriendData.TryGetFriendData(_lMatchFriendNO, out _matchFriendData);
    }
    public int GetMatchUserLevel()
    {
        // Falls back to level 1 when no match entry is cached.
        return (_matchFriendData == null) ? 1 : _matchFriendData.data.iUserLevel;
    }
    public string GetMatchUserNick()
    {
        return (_matchFriendData == null) ? string.Empty : _matchFriendData.data.strUserName;
    }

    public void Send_Req_Friend_Arena_Start()
    {
        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Arena_Start(_lMatchFriendNO);
    }

    /// <summary>
    /// Replaces the confirmed-friend list, sorting the reply in place, then rebuilds the soldier
    /// cache from the new entries.
    /// </summary>
    public void Recv_Rpy_Friend_My_List(Rpy_Friend_My_List rpy)
    {
        MyFriendData.SetFriendDataList(ref rpy.lstMyFriend);
        sMyMercenary = rpy.sSoldierInfo;

        SetSoldierList();
    }

    public void Recv_Rpy_Friend_Popup_List(Rpy_Friend_Popup_List rpy)
    {
        // Reply types other than these three cases are ignored.
        switch ((EFRIEND_REQ_TYPE)rpy.byReqType)
        {
            case EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_ACCEPT: // 수신목록
                RecvFriendRequest.SetFriendDataList(ref rpy.lstFriend);
                break;
            case EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_WAIT_PROPOSE: // 요청목록
                SendFriendRequest.SetFriendDataList(ref rpy.lstFriend);
                break;
            case EFRIEND_REQ_TYPE.EFRIEND_REQ_TYPE_RANDOM: // 추천친구
                // Recommendations drop the user's own nickname and anyone already a friend or in
                // either request list. The filter uses whatever those three lists hold at this
                // moment.
                string strNickName = MonoSingleton<Info_Manager>.instance.User.sUser.strNickName;
                List<SFriend> pList = new List<SFriend>();
                for (int i = 0; i < rpy.lstFriend.Count; ++i)
                {
                    if (rpy.lstFriend[i].strUserName != strNickName
                        && ! MyFriendData.ContainFriend(rpy.lstFriend[i].lUserNo)
                        && ! RecvFriendRequest.ContainFriend(rpy.lstFriend[i].lUserNo)
                        && ! SendFriendRequest.ContainFriend(rpy.lstFriend[i].lUserNo)
                        )
                    {
                        pList.Add(rpy.lstFriend[i]);
                    }
                }

                SearchFriendData.SetFriendDataList(ref pList);
                break;
        }
    }

    public void Recv_Rpy_Friend_Management_Propose(Rpy_Friend_Management rpy)
    {
        // Stored as a plain FriendData_local, so the entry carries no flags; a duplicate user
        // number leaves the list unchanged.
        SendFriendRequest.AddFriendData(ref rpy.sMyFriend.sFriend);

        // 요청한 친구는 추천목록에서 사라진다
        SearchFriendData.DeleteFriendData(rpy.sMyFriend.sFriend.lUserNo);
    }

    /// <summary>
    /// Adds the new friend with its flags at the end of the list, then removes the received request
    /// by name rather than by user number.
    /// </summary>
    public void Recv_Rpy_Friend_Management_Accept(Rpy_Friend_Management rpy)
    {
        MyFriendData.AddFriendData(ref rpy.sMyFriend);
        RecvFriendRequest.DeleteFriendData(rpy.sMyFriend.sFriend.strUserName);
    }

    public void Recv_Rpy_Friend_Stamina_Send(Rpy_Friend_Stamina_Send rpy)
    {
        // Friends in the reply who are not in the confirmed list are skipped. For each one found,
        // the send flag is set to 0, so IsOnSendStamina turns false, and the entry is written back
        // by user number.
        int iCount = rpy.lstFriendStamina.Count;
        for (int i = 0; i < iCount; ++i)
        {
            FriendData_local pTemp = null;
            if (MyFriendData.TryGetFriendData(rpy.lstFriendStamina[i].lUserNo, out pTemp) == false)
                continue;
            pTemp.SetSendStamina((byte)0);
            MyFriendData.SetFriendData(pTemp);
        }
    }
    public void Recv_Rpy_Friend_Stamina_Recv(Rpy_Friend_Stamina_Recv rpy)
    {
        // Same as Recv_Rpy_Friend_Stamina_Send, but clears the receive flag, so IsOnRecvStamina
        // turns false.
        int iCount = rpy.lstFriendStamina.Count;
        for (int i = 0; i < iCount; ++i)
        {
            FriendData_local pTemp = null;
            if (MyFriendData.TryGetFriendData(rpy.lstFriendStamina[i].lUserNo, out pTemp) == false)
                continue;
            pTemp.SetRecvStamina((byte)0);
            MyFriendData.SetFriendData(pTemp);
        }
    }

    /// <summary>
    /// Search results replace the recommendation list unfiltered, unlike the random case of
    /// Recv_Rpy_Friend_Popup_List.
    /// </summary>
    public void Recv_Rpy_Friend_Find(Rpy_Friend_Find rpy)
    {
        SearchFriendData.SetFriendDataList(ref rpy.lstFriend);
    }
}
