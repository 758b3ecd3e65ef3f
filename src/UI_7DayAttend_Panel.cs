/*
 * Shows the seven-day attendance rewards for a new or returning user when the panel opens.
 * SetAttendUI sets the title from the user type and reads the attendance list from
 * Info_Attendance, closing the panel if the list is empty. It then picks today's index, fills each
 * reward slot, moves the selection marker and handles today's reward. iCurDay is shared by those
 * steps and indexes both the data list and the reward slot list, so both lists must cover it.
 */
using SRNet;
using System.Collections.Generic;
using UnityEngine;

public class UI_7DayAttend_Panel : PanelBase
{
    [SerializeField]
    private GameObject _selectedGO;
    [SerializeField]
    private Transform _selectedTR;

    [SerializeField]
    private List<UI_7DayAttend_Reward> _lstRewardUI;
    [SerializeField]
    private UILabel Label_Title;

    [SerializeField]
    private Vector3 _vecRevision;

    /// <summary>
    /// Zero-based index of the day shown as today; SetAttendUI sets it, and SetSelectedSlot and
    /// CheckCurDayReward read it.
    /// </summary>
    private int iCurDay;
    private List<SNew_User_Attendance_List> _lst7DayAttendData;

    #region MonoBehaviour Overrides
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnDestroy()
    {
        _lstRewardUI = null;
        _selectedGO = null;
        _selectedTR = null;

        base.OnDestroy();
    }

    #endregion

    #region Panel Functions

    protected override void CloseEvent()
    {
        base.CloseEvent();
    }

    public override void ESCCloseEvent()
    {
        base.ESCCloseEvent();
    }

    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);

        SetAttendUI();
    }

    public override void SetActive(bool bActive)
    {
        // Navigation is turned back on whenever the panel is hidden.
        if (bActive == false)
            MonoSingleton<EventSysManager>.instance.mNavigation.SetEnable(true);

        base.SetActive(bActive);
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    #endregion

    private void SetAttendUI()
    {
        string title = string.Empty;
        // User types other than NEW and RETURN leave the title empty.
        switch(MonoSingleton<Info_Manager>.instance.User._userType)
        {
            case DEF_USER_TYPE.NEW:
                title = MonoSingleton<Info_Manager>.instance.String.GetString("Attenance13");
                break;
            case DEF_USER_TYPE.RETURN:
                title = MonoSingleton<Info_Manager>.instance.String.GetString("Attenance18");
                break;
        }

        Label_Title.text = title;

        Info_Attendance info = MonoSingleton<Info_Manager>.instance.Attendance;
        info.TryGet7DayAttendList(out _lst7DayAttendData);
        
        if(_lst7DayAttendData.Count == 0)
        {
            // Check. 없으면 패널을 닫아주자
            ClosePanel();

            return;
        }

        // Today is the first entry not yet received, but only if its byDays matches the server day
        // from GetCurDay. Otherwise the last received entry is used, or index 0 if none was
        // received. Example: byRecv 1,1,0 with GetCurDay 3 and entry 2 having byDays 3 gives index
        // 2, while GetCurDay 2 falls back to index 1. The iCurDay < 0 test comes first, so the
        // list is never indexed at -1.
        iCurDay = _lst7DayAttendData.FindIndex(item => item.byRecv == 0);
        if(iCurDay < 0 || MonoSingleton<Info_Manager>.instance.Attendance.GetCurDay() != _lst7DayAttendData[iCurDay].byDays)
        {
            iCurDay = _lst7DayAttendData.FindLastIndex(item => item.byRecv == 1);
            if(iCurDay == -1)
                iCurDay = 0;
        }


        int iIdx = 0;
        foreach(var item in _lstRewardUI)
        {
            if(_lst7DayAttendData.Count > iIdx)
            {
                // Today's slot is first drawn as not received, and CheckCurDayReward updates it
                // afterwards. Slots beyond the data count are left as they are.
                bool bRecv = iIdx != iCurDay ? _lst7DayAttendData[iIdx].byRecv == 1 : false;
                item.SetAttendReward(_lst7DayAttendData[iIdx].sProduct, _lst7DayAttendData[iIdx].sBonusProduct, _lst7DayAttendData[iIdx].byDays, bRecv);
            }

            iIdx++;
        }

        SetSelectedSlot(iCurDay);

        CheckCurDayReward();
    }

    private void SetSelectedSlot(int iDay)
    {
        int iTargetDay = iDay;
        // An index of 6 or more, or one past the slot count, gets no target, and that hides the
        // marker.
        Transform target = _lstRewardUI.Count > iTargetDay && iTargetDay < 6 ? _lstRewardUI[iTargetDay].cachingTR : null;

        // Falls back to the marker object's own transform when none was assigned.
        if(_selectedTR == null)
            _selectedTR = _selectedGO.transform;

        if(target != null)
        {
            _selectedTR.SetParent(target);
            _selectedTR.localPosition = _vecRevision;

            _selectedGO.SetActive(true);
        }
        else
        {
            _selectedGO.SetActive(false);
        }
    }

    private void CheckCurDayReward()
    {
        Info_Attendance info = MonoSingleton<Info_Manager>.instance.Attendance;
        SNew_User_Attendance_Reward recvData = new SNew_User_Attendance_Reward(); 
        // When a reward for today comes back, the slot plays its receive animation; otherwise
        // today's slot is redrawn as already received.
        bool bHas7DayReward = info.TryGetCur7DayReward(out recvData);

        int iDay = iCurDay;
        if(bHas7DayReward)
            _lstRewardUI[iDay].OnReceiveReward(recvData);
        else
            _lstRewardUI[iDay].SetAttendReward(_lst7DayAttendData[iDay].sProduct, _lst7DayAttendData[iDay].sBonusProduct, _lst7DayAttendData[iDay].byDays, true);
            

        // Reaching the seventh day (index 6) turns the user into an existing user.
        if( iCurDay == 6)
            MonoSingleton<Info_Manager>.instance.User.SetUserType(DEF_USER_TYPE.EXISTING);
    }
}
