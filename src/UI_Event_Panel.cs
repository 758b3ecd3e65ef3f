/*
 * Lists the player's events in a scroll view and shows the selected event's page. OpenPanel sends
 * an event-list request, and Recv_Event_List turns the reply into EventData entries, keeps those
 * with master data and sorts them. OnEventPanel then fills the scroll cells through SetCellData,
 * moves the selection marker and shows the notice or reward page through SetEventContents. Each
 * EventData registers a repeating timer in localTimer, keyed by its UID, which runs only while the
 * panel is active. Recv_Event_Reward marks a claimed step in the matching entry and refreshes both
 * its scroll row and the reward page.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Event_Panel : PanelBase, IScrollCellDataLinker
{
    /// <summary>
    /// When set, the next event list opens on a specific login event instead of the first entry;
    /// Recv_Event_List clears it after use.
    /// </summary>
    public static bool IsOnAutoOpen = false;

    // Rwquired
    [SerializeField] private UI_Event_RewardContents _event_Reward = null;
    [SerializeField] private UI_Event_NoticeContents _event_Notice = null;
    [SerializeField] private Transform selectEventTR = null;
    [SerializeField] private UIScrollPanel scrollEvent = null;

    /// <summary>
    /// Sorted entries; an index here is also the scroll cell index used by SetCellData, OnSelected
    /// and RefreshData.
    /// </summary>
    private List<EventData> lstEventData = new List<EventData>();

    /// <summary>
    /// Created in Awake; holds one repeating work per event, keyed by event UID.
    /// </summary>
    private LocalRefeatingTimeWork localTimer;


    /// <summary>
    /// One event's client-side state, built from a server record and its master data. The reward
    /// steps, remaining time and the user's progress value live here and are updated in place.
    /// </summary>
    public class EventData
    {
        public readonly long lUID;
        public readonly string strEventTitle;
        public readonly string strEventText;
        public readonly int iEventStatCount;
        
        private SRNet.EEVENT_STATE eState;
        private long lRemainTime;
        private int iEventUserValue;
        private List<SRNet.SEvent_Reward> lstEventReward;
        private Info_Event.Master_EventData masterData;

        /// <summary>
        /// Created only when master data was found. CheckAtEventReward calls IsEnd on it, so an
        /// entry without master data must not be queried.
        /// </summary>
        private TimeWork timeWork;
        
        // Local Timer 동작
        private TimeWork.AtTimeMethod UIlinkMethod;

        public EventData(ref SRNet.SEvent netData, UI_Event_Panel panel)
        {
            // Leaves masterData null when no master entry matches; the panel drops such entries.
            MonoSingleton<Info_Manager>.instance.Event.TryGetEventMasterData(ref netData, out masterData);

            lUID = netData.lUID;
            iEventStatCount = netData.iEventStatCount;
            iEventUserValue = netData.iEventUserValue;
            lRemainTime = netData.lEventRemainTime;
            eState = (SRNet.EEVENT_STATE)netData.byState;

            lstEventReward = netData.lstEventReward;

            int iBuffer = 0;
            // A numeric title is treated as a string-table id and any other text is used as is,
            // e.g. "105" is looked up through GetEventString(105).
            if (int.TryParse(netData.strEventTitle, out iBuffer))
            {
                strEventTitle = MonoSingleton<Info_Manager>.instance.String.GetEventString(iBuffer);
            }
            else
            {
                strEventTitle = netData.strEventTitle;
            }
            // Both title and text are then formatted with iEventStatCount as {0}.
            strEventTitle = string.Format(strEventTitle,iEventStatCount);

            if (int.TryParse(netData.strEventText, out iBuffer))
            {
                strEventText = MonoSingleton<Info_Manager>.instance.String.GetEventString(iBuffer);
            }
            else
            {
                strEventText = netData.strEventText;
            }

            strEventText = string.Format(strEventText, iEventStatCount);

            if(masterData != null)
            {
                // Counts down lRemainTime; the panel's timer calls RefeatMethod on each repeat
                // under the UID key.
                timeWork = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, lRemainTime, EndTimeWork);
                panel.AddLocalTimeWork(CreatTimeKey(), timeWork, RefeatMethod);
            }   
        }

        public Info_Event.Master_EventData _masterData
        {
            get { return masterData; }
        }

        public void GetRewardList(out List<SRNet.SEvent_Reward> lst)
        {
            lst = lstEventReward;
        }

        public bool CheckAtEventReward()
        {
            // True only for a running event whose timer has not ended and that has at least one
            // ALRAM step. This drives the slot's alarm badge and the list order.
            if(eState == SRNet.EEVENT_STATE.EVENT_PROGRESSING
                && !timeWork.IsEnd())
            {
                if(lstEventReward == null)
                {
                    Debug.LogWarning(string.Format("CheckAtEventReward(evetPID: {0}) is NOT exist in Info_Event!!!", lUID));
                    return false;
                }

                foreach (SRNet.SEvent_Reward step in lstEventReward)
                    if (step.byIsReward == (byte)SRNet.EEVENT_REWARD.ALRAM)
                        return true;
            }

            return false;
        }

        public SRNet.EEVENT_STATE GetState()
        {
            return eState;
        }

        public int GetEventUserValue()
        {
            return iEventUserValue;
        }

        public long GetRemainTime()
        {
            return lRemainTime;
        }

        public void SetRewardState(int iSeqNo, SRNet.EEVENT_REWARD state)
        {
            // Matches the step by iSeqNo; an unknown number changes nothing.
            int idx = lstEventReward.FindIndex(item => item.iSeqNo == iSeqNo);

            if(idx != -1)
            {
                // The entry is copied out, changed and written back at the same index, so the list
                // holds the new state that UI_Event_RewardContents reads through GetRewardList.
                SRNet.SEvent_Reward set = lstEventReward[idx];
                set.byIsReward = (byte)state;
                lstEventReward[idx] = set;
            }
        }

        public TimeWork GetTimeWork()
        {
            return timeWork;
        }

        #region [LinkTimer]
        /// <summary>
        /// Lets one UI callback receive this event's timer ticks; a later call replaces the earlier
        /// one, and UnLinkTimer clears it.
        /// </summary>
        public void LinkTimer(TimeWork.AtTimeMethod method)
        {
            UIlinkMethod = method;
        }

        public void UnLinkTimer()
        {
            UIlinkMethod = null;
        }
        #endregion

        #region [RefeatMethod]
        private void EndTimeWork(TimeWork time)
        {

        }

        /// <summary>
        /// Runs on every repeat of the event's timer, even when no UI is linked, so the play-time
        /// counter keeps growing while the panel is active.
        /// </summary>
        private void RefeatMethod(TimeWork time)
        {
            if(UIlinkMethod != null)
                UIlinkMethod(time);

            // 누적 플레이타임
            if (masterData != null && masterData.eEventType == SRNet.EEVENT_TYPE.ACCURE_PLAY_TIME_EVENT)
            {
                // Adds one per repeat; UI_Event_RewardContents.RefreshTime shows this value as
                // seconds.
                iEventUserValue++;
            }
        }
        #endregion

        private string CreatTimeKey()
        {
            // The UID as text is the key in localTimer.
            return lUID.ToString();
        }
    }

    #region [Local Timer]
    /// <summary>
    /// Lets EventData register its timer on the panel's LocalRefeatingTimeWork.
    /// </summary>
    private void AddLocalTimeWork(string strKey, TimeWork time, TimeWork.AtTimeMethod refetMethod)
    {
        localTimer.InsertWork(strKey, refetMethod, time);
    }
    #endregion

    #region [SetEventDataList]
    private void SetEventDataList(ref List<SRNet.SEvent> lstEvent)
    {
        // Both the list and every timer work are cleared first, so entries and works from a
        // previous reply do not pile up.
        lstEventData.Clear();
        localTimer.ClearAllWork();

        foreach(SRNet.SEvent evt in lstEvent)
        {
            // Copied to a local because a foreach variable cannot be passed by ref.
            SRNet.SEvent data = evt;

            EventData iData = new EventData(ref data, this);
            // Events without master data are left out of the list entirely.
            if(iData._masterData != null)
            {
                lstEventData.Add(new EventData(ref data, this));
            }
        }

        // 진행중 우선, 보상창 우선
        lstEventData.Sort(
            (EventData front, EventData back) => {
                // Running events come before the rest, and among equals, events with a claimable
                // step come first. E.g. standby A, running B with an ALRAM step and running C
                // without one give B, C, A. List.Sort is not stable, so ties may change order.
                if (front.GetState() == SRNet.EEVENT_STATE.EVENT_PROGRESSING
                && back.GetState() != SRNet.EEVENT_STATE.EVENT_PROGRESSING)
                {
                    return -1;
                }
                else if (front.GetState() != SRNet.EEVENT_STATE.EVENT_PROGRESSING
                && back.GetState() == SRNet.EEVENT_STATE.EVENT_PROGRESSING)
                {
                    return 1;
                }
                else if(front.CheckAtEventReward() && !back.CheckAtEventReward())
                {
                    return -1;
                }
                else if(back.CheckAtEventReward() && !front.CheckAtEventReward())
                {
                    return 1;
                }

                return 0;
            });
    }
    #endregion

    #region [FindEventUID]
    private long GetFirstEventUID()
    {
        // 0 stands for "no event" here and in FindEventUID.
        return (lstEventData.Count > 0) ? lstEventData[0].lUID : 0;
    }

    private long FindEventUID(SRNet.EEVENT_TYPE type, SRNet.EEVENT_SUBTYPE_ENUM sub1, int sub1Value, SRNet.EEVENT_SUBTYPE_ENUM sub2, int sub2Value)
    {
        // Matches on both subtypes of each entry's master data and on their values.
        int idx = lstEventData.FindIndex(item => item._masterData.eSubType_1 == sub1  && item._masterData.eSubType_2 == sub2 
                                                && item._masterData.SubType_1_Value == sub1Value && item._masterData.SubType_2_Value == sub2Value);

        return idx == -1 ? 0 : lstEventData[idx].lUID;
    }

    public bool TryGetEventData(long lUID, out EventData data)
    {
        data = null;
        // Linear search by UID; data stays null on failure.
        int idx = lstEventData.FindIndex(item => item.lUID == lUID);

        if(idx != -1)
        {
            data = lstEventData[idx];
            return true;
        }

        return false;
    }
    #endregion

    #region [Recv]
    #region [Event_List]
    public void Recv_Event_List(SRNet.Rpy_Event_List rpy)
    {
        // The list is rebuilt before choosing which event to open, since both lookups read
        // lstEventData.
        SetEventDataList(ref rpy.lstEvent);

        // 신규 유저 튜토리얼
        long index = IsOnAutoOpen ? FindEventUID(SRNet.EEVENT_TYPE.LOGIN_EVENT, SRNet.EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN_, 2, SRNet.EEVENT_SUBTYPE_ENUM.EEVENT_SUBTYPE_LOGIN2_, 1)
            : GetFirstEventUID();
        
        // The flag is reset after opening, so only the first list after it was set opens the login
        // event.
        OnEventPanel(index);

        IsOnAutoOpen = false;
    }
    #endregion

    #region [Event_Recieve]
    public void Recv_Event_Reward(SRNet.Rpy_Event_Reward rpy)
    {
        EventData getData = null;
        // Finds the event by the UID in the reply. An unknown UID skips the state change and row
        // refresh but still refreshes the reward page and logs with null data.
        int idx = lstEventData.FindIndex(item => item.lUID == rpy.lEventUID);
        
        if(idx != -1)
        {
            getData = lstEventData[idx];
            getData.SetRewardState(rpy.iSeqNo, SRNet.EEVENT_REWARD.RECEIVED);
            // Redraws only that row, so its alarm badge reflects the claimed step.
            scrollEvent.RefreshData(idx);
        }

        // Rebuilds the reward page's steps from the updated entry.
        _event_Reward.Refresh();

        // iGAW 로깅
        MonoSingleton<IGAW_Manager>.instance.InAppActivity_Event(getData, rpy.iSeqNo);
    }
    #endregion
    #endregion

    // CView Life Cycle
    #region [Awake]
    protected override void Awake()
    {
        base.Awake();

        // The timer is created before any list arrives, since EventData registers works on it
        // during Recv_Event_List.
        localTimer = new LocalRefeatingTimeWork(this);
        // Registers this panel as the cell data linker, so the scroll view calls SetCellData to
        // fill cells.
        scrollEvent.InitScrollPanel(this);


        scrollEvent.SetFuncOnSelected(OnSelected);
        scrollEvent.SetFuncOnSelectedCellInvisibled(OnSelectedCellInvisibled);
    }
    #endregion

    #region [Destroy]
    protected override void OnDestroy()
    {
        _event_Reward = null;
        _event_Notice = null;
        scrollEvent = null;

        base.OnDestroy();
    }
    #endregion

    public override void ESCCloseEvent()
    {
        base.ESCCloseEvent();
    }

	#region [AniEvent]
    protected override void CloseEvent()
    {
        // Before closing, the selection marker is moved back under the panel's own transform at
        // its origin, so it is not left under a scroll cell.
        selectEventTR.parent = cachingTR;
        selectEventTR.localPosition = Vector3.zero;
        scrollEvent.OnClosePanel();

        base.CloseEvent();
    }
	#endregion

    #region [OnOpen]
    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);
        // The page is filled only when the reply reaches Recv_Event_List.
        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Event_List();
    }
    #endregion

    #region [SetActive]
    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        // Local Timelink Start/Stop
        if (bActive)
        {
            // Timer works repeat only while the panel is active, so play-time counters stop
            // advancing while it is hidden.
            localTimer.OnRefeating();
        }
        else
        {
            localTimer.OffRefeating();
        }
    }
    #endregion

    #region [Refresh]
    public override void Refresh()
    {
        base.Refresh();
    }

    #endregion

    #region [OnEvent]
    private void OnEventPanel(long EventUID)
    {
        // Activating the panel here also starts the timer repeats.
        SetActive(true);
        
        // The cell count is set before the cell lookup, so the selected index refers to the new
        // data.
        scrollEvent.SetData(lstEventData.Count);

        // FindIndex yields -1 for an unknown UID; a null cell from GetScrollCell then hides the
        // marker in OnSelected.
        int idx = lstEventData.FindIndex(item => item.lUID == EventUID);
        UIScrollCell selectSlot = scrollEvent.GetScrollCell(idx);
        OnSelected(selectSlot, idx, false);

        SetEventContents(EventUID);
    }


    #endregion

    #region [SetEventContents]
    public void SetEventContents(long lEventUID)
    {
        EventData data = null;

        if (TryGetEventData(lEventUID, out data))
        {
            
            // Shows the page matching the event's contents type and hides the other one, passing
            // true as the scroll reset flag. A type matching neither case changes neither page.
            switch (data._masterData.eEventContents)
            {
                case Info_Event.EEVENT_CONTENTS_TYPE.NOTICE:
                    _event_Notice.SetEventData(ref data, true);
                    _event_Reward.SetActive(false);
                    break;
                case Info_Event.EEVENT_CONTENTS_TYPE.REWARD:
                    _event_Reward.SetEventData(ref data, true);
                    _event_Notice.SetActive(false);
                    break;
            }
        }
        else
        {
            // An unknown UID hides both pages.
            _event_Notice.SetActive(false);
            _event_Reward.SetActive(false);
        }
    }
    #endregion

    #region [IScrollCellDataLinker]
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Cells that are not UI_Event_Slot, and indexes past the list end, are left as they are.
        UI_Event_Slot slot = uiCell as UI_Event_Slot;

        if (slot != null 
            && idxItem < lstEventData.Count)
        {
            EventData data = lstEventData[idxItem];

            slot.SetEventSlot(ref data, this);
        }
    }

    /// <summary>
    /// Also called directly by OnEventPanel; bJustRefreshData is not read here.
    /// </summary>
    public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData)
    {
        if (selectEventTR != null)
        {
            if (uiCell == null)
            {
                selectEventTR.gameObject.SetActive(false);
            }
            else
            {
                selectEventTR.gameObject.SetActive(true);

                // The marker is parented under the selected cell at its origin, so it scrolls with
                // that cell.
                selectEventTR.parent = uiCell.cachingTR;
                selectEventTR.localPosition = Vector3.zero;
                // Tells NGUI that the marker's widgets have a new parent, so they are redrawn
                // under the cell's panel.
                NGUITools.MarkParentAsChanged(selectEventTR.gameObject);
            }
        }
    }

    public void OnSelectedCellInvisibled()
    {
        if (selectEventTR != null)
        {
            // Hides the marker when the selected cell scrolls out of view.
            selectEventTR.gameObject.SetActive(false);
        }
    }

    #endregion

}
