/*
 * Shows a month of attendance rewards in a scroll panel, plus a separate slot for the highlighted
 * milestone reward. Opening the panel asks the server for the reward list when none is cached or
 * alarm 5 is set; otherwise it draws at once. Refresh reads the list from Info_Manager, picks the
 * highlight, fills the scroll cells through SetCellData and then requests the first claimable
 * reward. The server reply marks that entry as received and plays its effect. A static flag
 * records the reply so that closing with ESC can switch on the 7-day event panel's auto-open.
 */
using SRNet;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Acts as the data source for its scroll panel, which calls SetCellData for each visible cell.
/// </summary>
public class UI_Attendance_Panel : PanelBase, IScrollCellDataLinker
{
    //! 출석 팝업의 HDPopup Object
    [SerializeField] private UI_AttendReward_Popup PopupObject;

    //! 한달째 소진한 아이템 UI
    [SerializeField] private LastRewardUI _lastReward;

    //! 이벤트들이 모여있는 스크롤 판넬
    [SerializeField] private UIScrollPanel _rewardScrollPanel;

    //! 테이블에 불러온 리스트(데이터)
    private List<Info_Attendance.SAttendance> _lstAttendanceReward = new List<Info_Attendance.SAttendance>();
    
    //! 아이템 받기를 요청한 index
    private int _idxReqGetRewardItem = -1;
    
    //! 강조할 아이템의 index
    private int iHighLightIdx = 0;

    /// <summary>
    /// Static, so it is shared by every instance and outlives a single open of the panel; it is set
    /// by a reward reply and cleared on ESC close.
    /// </summary>
    private static bool bRecvAttendReward = false;

    public UI_AttendReward_Popup m_RewardPopup
    {
        get { return PopupObject; }
    }

    public bool m_activeSelf
    {
        get
        {
            return this.cachingGO.activeSelf;
        }
    }

    public bool bInit
    {
        get { return _rewardScrollPanel.isInitialized; }
    }

    #region AWAKEABLE OBJECT OVERRIDE
    protected override void Awake()
    {
        base.Awake();

        //! 스크롤 판넬 초기화
        _rewardScrollPanel.InitScrollPanel(this);

        // The reward popup is initialised here, after the scroll panel has been given this panel
        // as its data source.
        PopupObject.InitObject();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        _lastReward.Remove();

        //! 스크롤 패널 오브젝트 변화가 대해 필요 데이터 삭제
        _rewardScrollPanel = null;

        // Clears the list before dropping the reference, so the later null checks in SetCellData,
        // AutoRecieve and the reply handler make them return early.
        if (_lstAttendanceReward != null)
        {
            _lstAttendanceReward.Clear();
            _lstAttendanceReward = null;
        }
    }
    #endregion


    #region PanelBase OVERRIDE
    /// <summary>
    /// When the request branch is taken, the panel stays undrawn until SetAttendancePanel is
    /// called.
    /// </summary>
    public override void OpenPanel(bool _bOnReturn=false)
    {
        base.OpenPanel(_bOnReturn);


        //리스트 요청 알림
        if (!MonoSingleton<Info_Manager>.instance.Attendance.IsHaveAttendList() || UI_Alarm.GetAlarm(5))
        {
            //출석체크 리스트 요청
            Singleton<NetManager_GS>.instance.Send_Req_Attendance_RewardList();
        }
        else
        {
            this.SetAttendancePanel();
        }
    }

    protected override void CloseEvent()
    {
        //! 스크롤뷰 카드 Object 반환
        if (_rewardScrollPanel != null)
        {
            // Hands the scroll view's cards back before the base close logic runs.
            _rewardScrollPanel.OnClosePanel();
        }

        base.CloseEvent();
    }

	public override void SetActive(bool bActive)
	{
        //닫기 변경될 시.
        if (bActive == false)
        {
            // Navigation is turned back on whenever the panel is hidden.
            MonoSingleton<EventSysManager>.instance.mNavigation.SetEnable(true);
        }

        base.SetActive(bActive);
    }

    public override void ESCCloseEvent()
    {
        // ESC first closes an open reward popup and leaves the panel itself open.
        if (PopupObject.m_activeSelf)
        {
            PopupObject.OnCloseGetItemPopup();
            return;
        }

        // Only after a reward reply in this session does closing request the event panel's
        // auto-open, and only while the 7-day event reward is on.
        if (bRecvAttendReward)
        {
            if (MonoSingleton<Info_Manager>.instance.Event.IsOn_7DayEventReward())
            {
                UI_Event_Panel.IsOnAutoOpen=true;
            }

            bRecvAttendReward = false;
        }

        base.ESCCloseEvent();
    }
#endregion



    #region PUBLIC FUNCTION
    //! 출석부 페널 초기화
    public void SetAttendancePanel()
    {
        SetActive(true);

        // Resetting to -1 makes the reply handler ignore replies until AutoRecieve records a new
        // request.
        _idxReqGetRewardItem = -1;

        //출력
        Refresh();
    }

    public override void Refresh()
    {
        //! 테이블에 불러온 리스트(데이터)
        _lstAttendanceReward = MonoSingleton<Info_Manager>.instance.Attendance.GetRewardList();

        int iViewCount = _lstAttendanceReward.Count;

        //! 한달째 소진한 아이템 index
        iHighLightIdx = GetHighlightRewardIndex(MonoSingleton<Info_Manager>.instance.Attendance.GetAttendCount());
                

        //! 마지막 리셋 아이템 ui setting
        _lastReward.SetActive(iViewCount > 0 ? true : false);

        // An empty list hides the last-reward slot and skips the scroll setup and the auto
        // request.
        if (iViewCount <= 0)
            return;

        // Counts below 3 always return 3 and a milestone day may lie past a short list, so the
        // highlight is capped to the last entry.
        iHighLightIdx = Math.Min(iHighLightIdx, iViewCount - 1);
        SRNet.SAttendance_RewardList _sTemp = _lstAttendanceReward[iHighLightIdx].sReward;

        // The day shown is one-based, so index 10 is shown as day 11.
        _lastReward.SetItemData(ref _sTemp, iHighLightIdx + 1);


        //! UIScrollPanel에 들어가는 것만 setting
        int iAttendancePanelCount = _lstAttendanceReward.Count;

        if (_rewardScrollPanel != null)
        {
            //! 초기 값 세팅
            _rewardScrollPanel.SetData(iAttendancePanelCount);

        }

        //! 스크롤 뷰 데이터 세팅
        int iCurrentCount = MonoSingleton<Info_Manager>.instance.Attendance.GetAttendCount();

        //! 화면에 보여지는 index 
        _rewardScrollPanel.SetVisibleData(iCurrentCount, bShowScroll:false);

        // Runs after the cells are set, so the index it records matches the list just shown.
        AutoRecieve();
    }

    public void Recv_Rpy_Attendance_Reward_Item(SItem _delta, byte _byObject)
    {
        // Ignores replies with no recorded request or an index outside the current list.
        if (_lstAttendanceReward == null || _idxReqGetRewardItem < 0
            || _idxReqGetRewardItem >= _lstAttendanceReward.Count)
            return;

        var _sAttend = _lstAttendanceReward[_idxReqGetRewardItem];
        _sAttend.bIsGet = true;
        _sAttend.bCanGet = false;
        // The edited entry is stored back; with a value-type entry, editing the local copy alone
        // would leave the list unchanged.
        _lstAttendanceReward[_idxReqGetRewardItem] = _sAttend;

        UI_Attendance _ui = _rewardScrollPanel.GetScrollCell(_idxReqGetRewardItem) as UI_Attendance;

        // 이펙트 재생
        _ui.PlayEffect(_delta, _byObject, _sAttend);

        // Read later by ESCCloseEvent.
        bRecvAttendReward = true;
    }
    #endregion


    #region PRIVATE FUNCTION
    //! 강조할 Item Index 구하기
    private int GetHighlightRewardIndex(int iCurrentIndex)
    {
        // If nothing is claimable, today's reward is already taken, so the count steps back one
        // day.
        if (_lstAttendanceReward.FindIndex(item => item.bCanGet == true) == -1)
            --iCurrentIndex;

        // A count not below the list length logs an error and returns 0.
        if (_lstAttendanceReward.Count > iCurrentIndex)
        {
            int ret = 0;

            // Counts below 3, including -1 from the step back, return index 3 without the
            // decrement below.
            if (iCurrentIndex < 3)
                ret = 3;
            else
            {
                // The count plus one picks the next milestone day: 11, 18 or 25, or the list
                // length after day 24. Example: count 5 gives 6, then 11, then index 10.
                switch (iCurrentIndex + 1)
                {
                    case (4):
                    case (5):
                    case (6):
                    case (7):
                    case (8):
                    case (9):
                    case (10):
                        ret = 11;
                        break;

                    case (11):
                    case (12):
                    case (13):
                    case (14):
                    case (15):
                    case (16):
                    case (17):
                        ret = 18;
                        break;

                    case (18):
                    case (19):
                    case (20):
                    case (21):
                    case (22):
                    case (23):
                    case (24):
                        ret = 25;
                        break;

                    default:
                        ret = _lstAttendanceReward.Count;
                        break;
                }

                // Turns the milestone day into a zero-based index.
                --ret;
            }

            return ret;
        }

        Debug.LogError(string.Format("error : GetHighlightReward method - iCurrentIndex({0}) is failed", iCurrentIndex));

        return 0;
    }


    //! 스크롤 판넬 데이터 생성 delegate function
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Cells of any other type are left untouched.
        UI_Attendance _ui = uiCell as UI_Attendance;

        if (_ui == null)
            return;

        if (_lstAttendanceReward != null && idxItem >= 0
                                  && idxItem < _lstAttendanceReward.Count)
        {
            // Only the cell whose index equals the highlight index gets the highlight flag.
            _ui.SetRewardInfo(_lstAttendanceReward[idxItem], idxItem, iHighLightIdx == idxItem);
            

        }

    }

    //! 자동으로 아이템 받기를 받아야하는 item의 index 구하기
    private void AutoRecieve()
    {
        if (_lstAttendanceReward == null)
            return;

        // Only the first claimable entry is requested on each refresh.
        int findItemIndex = _lstAttendanceReward.FindIndex(item => item.bCanGet == true);

        if (findItemIndex != -1)
        {
            // The index is recorded only when the send reports success; otherwise it stays -1 and
            // a reply is dropped.
            if (MonoSingleton<Info_Manager>.instance.Attendance.Send_Req_Attendance_Reward_Item())
                _idxReqGetRewardItem = findItemIndex;
        }
    }
#endregion

    #region OBJECT CLASS

    [Serializable]
    public class LastRewardUI
    {
        [SerializeField] private GameObject gObject;

        [SerializeField] private SRCardObjectCreator uiItemIcon;

        [SerializeField] private UILabel Label_Day;

        [SerializeField] private UILabel Label_Name;

        [SerializeField] private GameObject gIsCard;

        [SerializeField] private GameObject specialEffectGO;

        //! 제거 및 초기화
        public void Remove()
        {
            // Clears the icon, label, root and effect references held by this slot.
            gObject = null;

            uiItemIcon = null;

            Label_Day = null;

            Label_Name = null;

            specialEffectGO = null;
        }

        public void SetActive(bool bActive)
        {
            gObject.SetActive(bActive);
        }

        public void SetItemData(ref SRNet.SAttendance_RewardList _sInfo, int iDay)
        {
            // A pid of 0 shows an empty card of type none and a blank name.
            if (_sInfo.iPid == 0)
            {
                gIsCard.SetActive(false);
                uiItemIcon.SetCardData((SRCardObject.ECARD_TYPE)(byte)(SRCardObject.ECARD_TYPE.ECT_TYPE_NONE), 0, 0, 0, 0, true, 0, true);
                Label_Name.text = String.Empty;
                


            } 
            else if (_sInfo.byObject_type != (byte)EItemType.Char) //일반 아이템
            {
                // Non-character rewards show an item icon and a name built as item name, quantity
                // and the Popup15 suffix, such as name, 3, suffix.
                gIsCard.SetActive(false);
                uiItemIcon.SetCardData((SRCardObject.ECARD_TYPE)(byte)(SRCardObject.ECARD_TYPE.ECT_TYPE_ITEM), _sInfo.iPid, 0, 0, 0, true, 0, true);
                
                Label_Name.text = String.Format("{0} {1}{2}", MonoSingleton<Info_Manager>.instance.String.GetString(MonoSingleton<Info_Manager>.instance.Item.FindItem(_sInfo.iPid).Name), _sInfo.iQty, MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));

            }
            else  //카드
            {
                // Character rewards turn on the card marker and use the character's name.
                gIsCard.SetActive(true);
                uiItemIcon.SetCardData((SRCardObject.ECARD_TYPE)(byte)(SRCardObject.ECARD_TYPE.ECT_TYPE_CHAR), _sInfo.iPid, 0, 0, 0, true, 0, true);

                Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(_sInfo.iPid);
            }

            specialEffectGO.SetActive(true);
            
            // The Attenance9 string is a format string that takes the one-based day.
            Label_Day.text = String.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Attenance9"), iDay);
        }
    }
    #endregion
}
