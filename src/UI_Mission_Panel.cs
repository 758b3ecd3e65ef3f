/*
 * Shows a scrollable list of achievement or daily missions, one kind at a time. The kind lives in
 * the static eNowtype: OpenMissionPanel sets it, opens the panel, and requests the list from the
 * server. ActiveEvent, Refresh and the tab clicks rebuild the view through SetMissionPanel.
 * SetMissionPanel picks the source list, orders it with SortMissionList, updates the tabs, and
 * passes only the item count to the scroll panel. The scroll panel then calls SetCellData for each
 * cell, so lstShowMissionData must keep the order the cells were given. For daily missions a
 * repeating timer refreshes the reset countdown label until CloseEvent stops it. Server replies on
 * completion either refresh the list and open the reward popup, or forward a failure to the
 * matching cell.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using UnityEngine;

public class UI_Mission_Panel : PanelBase, IScrollCellDataLinker
{
    /// <summary>
    /// Key under which the countdown callback is registered in localTimeWork.
    /// </summary>
    private const string strMissionInitTime = "MissionInitTime";
    [SerializeField] UI_Mission_Reward_Popup script_Popup;	// 임무 보상 팝업 스크립트

    [SerializeField] UIScrollPanel scroll_Mission;
    [SerializeField] GameObject goMissionTabOn;
    [SerializeField] GameObject goDailyTabOn;

    [SerializeField] UILabel Label_dailyInitTime;           // 일간 임무 초기화 시간(조건)
    /// <summary>
    /// Shown missions in display order. SetCellData and Recv_Rpy_MissionComplete_Fail both index
    /// it, so a cell index equals a position in this list.
    /// </summary>
    private List<Info_Mission.Master_Mission> lstShowMissionData = new List<Info_Mission.Master_Mission>();
    /// <summary>
    /// String-table key for the text placed before the countdown in the daily label.
    /// </summary>
    private string strInitTime = "TestTower10+Explore18";

    /// <summary>
    /// Static, so the chosen kind survives between openings of the panel and is read by ActiveEvent
    /// and Refresh.
    /// </summary>
    private static Info_Mission.EMISSION_TYPE eNowtype;     // 현재 화면에 보여지는(보여질) 임무의 종류 업적/일일 임무

    protected override void Awake()
    {
        base.Awake();
        // Registers this panel as the data linker, so the scroll panel calls SetCellData to fill
        // its cells.
        scroll_Mission.InitScrollPanel(this);

        // Drives the repeating countdown callback. It is disposed in OnDestroy.
        localTimeWork = new LocalRefeatingTimeWork(this);
    }

    protected override void OnDestroy()
    {
        script_Popup = null;
        scroll_Mission = null;
        goMissionTabOn = null;
        goDailyTabOn = null;
        Label_dailyInitTime = null;
        localTimeWork.Dispose();

        base.OnDestroy();
    }

    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);

        // When the panel is shown again on return, it asks the server again for the stored kind's
        // list.
        if(_bOnReturn == true)
        {
            Singleton<SRNet.NetManager_GS>.instance.Send_Req_MissionList(eNowtype);
        }
    }

    /// <summary>
    /// 임무 패널을 Open 하는 함수
    /// </summary>
    /// <param name="type">보여지는 임무의 종류</param>
    public static void OpenMissionPanel(Info_Mission.EMISSION_TYPE type)
    {
        // Stored before the panel opens, so a later ActiveEvent or Refresh builds this kind.
        eNowtype = type;

        // 항상 패널을 새로 연다.
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.MISSION, false);

        Singleton<SRNet.NetManager_GS>.instance.Send_Req_MissionList(type);
    }

    public override void ESCCloseEvent()
    {
        // ESC closes an open reward popup first and leaves the panel open. A second ESC then
        // reaches the base close.
        if (script_Popup.CheckMissionRewardActive())
        {
            script_Popup.CloseMissionReward();
            return;
        }
        base.ESCCloseEvent();
    }

    protected override void CloseEvent()
    {
        scroll_Mission.OnClosePanel();
        // Stops the countdown so SetServerInitTime no longer writes to the label after closing.
        localTimeWork.OffRefeating();
    }

    public override void ForcedClose()
    {
        script_Popup.CloseMissionReward();
        scroll_Mission.OnClosePanel();
        ClosePanel();
    }

    protected override void ActiveEvent()
    {
        SetMissionPanel(eNowtype);
    }

    /// <summary>
    /// 보상 임무 진행 리스트
    /// </summary>
    /// <param name="type">임무 종류</param>
    public void SetMissionPanel(Info_Mission.EMISSION_TYPE type)
    {
        eNowtype = type;		// 현재 임무 종류를 갱신
        switch (eNowtype)
        {
            case Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION:
                // Achievements have no reset countdown, so the timer stops and the label is
                // hidden.
                localTimeWork.OffRefeating();
                Label_dailyInitTime.gameObject.SetActive(false);
                lstShowMissionData = SortMissionList(MonoSingleton<Info_Manager>.instance.Mission.GetActiveMissionList());
                break;
            case Info_Mission.EMISSION_TYPE.DAY_MISSION:
                // Builds a new countdown of the remaining time to reset. It registers
                // SetServerInitTime under the key to receive it while the timer repeats.
                initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit(), null);
                localTimeWork.InsertWork(strMissionInitTime, SetServerInitTime, initTime);
                localTimeWork.OnRefeating();
                Label_dailyInitTime.gameObject.SetActive(true);
                lstShowMissionData = SortMissionList(MonoSingleton<Info_Manager>.instance.Mission.GetActiveDayMissionList());
                break;
        }
        // 텝 갱신
        SetButton(eNowtype);
        // 리스트 갱신
        scroll_Mission.SetData(lstShowMissionData.Count, -1, true);
    }

    public override void Refresh()
    {
        SetMissionPanel(eNowtype);
    }

    public void OnClickMission()
    {
        // Clears the current cells before switching tabs, then rebuilds for the chosen kind.
        scroll_Mission.OnClosePanel();
        SetMissionPanel(Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION);
    }

    public void OnClickDaily()
    {
        scroll_Mission.OnClosePanel();
        SetMissionPanel(Info_Mission.EMISSION_TYPE.DAY_MISSION);
    }

    private TimeWork initTime;
    private LocalRefeatingTimeWork localTimeWork;
    /// <summary>
    /// Countdown callback. When the given work has ended, initTime is replaced with a new countdown
    /// to the next reset. The label always shows the localized prefix and the given work's time as
    /// HH_MM_SS.
    /// </summary>
    private void SetServerInitTime(TimeWork work)
    {
        if (work.IsEnd() == true)
        {
            initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit(), null);
        }
        Label_dailyInitTime.text = string.Format("{0} : {1}", MonoSingleton<Info_Manager>.instance.String.GetString(strInitTime), work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
    }

    private void SetButton(Info_Mission.EMISSION_TYPE _type)
    {
        goMissionTabOn.SetActive(_type == Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION);
        goDailyTabOn.SetActive(_type == Info_Mission.EMISSION_TYPE.DAY_MISSION);           
    }

    /// <summary>
    /// 임무 리스트를 정렬하는 함수
    /// </summary>
    private List<Info_Mission.Master_Mission> SortMissionList(List<Info_Mission.SMission_User> _lstSrcMission)
    {
        // The result is built in three groups, in this order. First come collectable missions, in
        // source order. Next come unfinished missions the user level allows, after the sort and
        // time filter. Last comes the mission with PID 17, if it was collectable with state 0. A
        // source entry whose PID has no master data is dropped, and so is any mission that fits no
        // group.
        List<Info_Mission.Master_Mission> lstSortRet = new List<Info_Mission.Master_Mission>();
        List<Info_Mission.Master_Mission> lstTempReward = new List<Info_Mission.Master_Mission>();
        List<Info_Mission.Master_Mission> lstTempNotComplete = new List<Info_Mission.Master_Mission>();

        // Index in the source list of the PID 17 mission. It stays -1 when that mission is not met
        // in the collectable branch with state 0.
        int iValue = -1;

        for (int i = 0; i < _lstSrcMission.Count; ++i)
        {
            Info_Mission.Master_Mission data = null;
            if (MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(_lstSrcMission[i].iPID, out data))
            {
                Info_Mission.SMission_User user = _lstSrcMission[i];
                if (data.IsOnRewardMission(ref user))
                {
                    // A collectable mission with a non-zero state goes first. One with state 0 is
                    // dropped, except the PID 17 mission, which is kept aside for the end.
                    if (user.byState != 0)
                    {
                        lstTempReward.Add(data);
                    }
                    else
                    {
                        if(data.iPID == 17)
                        {
                            iValue = i;
                        }
                    }
                }
                else if (user.iCurCount < data.iRequire_N && user.byState != 0)
                {
                    // The user level is computed from experience and compared with the mission's
                    // required level. Missions above the user's level are left out.
                    int iLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
                    if (iLevel >= data.byRequire_User_Level)
                    {
                        lstTempNotComplete.Add(data);
                    }
                }
            }
        }
        lstSortRet.AddRange(lstTempReward);

        // 정렬을 한번에 끝낸다.
        lstTempNotComplete.Sort(delegate (Info_Mission.Master_Mission _front, Info_Mission.Master_Mission _back)
        {
            if (_front.byResetType == (byte)Info_Mission.EMISSION_RESET.TIME && _back.byResetType != (byte)Info_Mission.EMISSION_RESET.TIME)
            {
                return 1;
            }
            else if (_front.byResetType != (byte)Info_Mission.EMISSION_RESET.TIME && _back.byResetType == (byte)Info_Mission.EMISSION_RESET.TIME)
            {
                return -1;
            }
            else
            {
                if (_front.iPID < _back.iPID)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        });

        for(int i = 0; i < lstTempNotComplete.Count; ++i)
        {
            // Of the sorted unfinished missions, only those for which IsTimeMissionNoneClear
            // returns true are shown.
            if(MonoSingleton<Info_Manager>.instance.Mission.IsTimeMissionNoneClear(lstTempNotComplete[i]))
            {
                lstSortRet.Add(lstTempNotComplete[i]);
            }
        }

        if (iValue != -1)
        {
            Info_Mission.Master_Mission data = null;
            // The kept mission is looked up again by PID from the stored source index, and added
            // after all other missions.
            if (MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(_lstSrcMission[iValue].iPID, out data))
            {
                lstSortRet.Add(data);
            }
        }
        
        return lstSortRet;
    }

    /// <summary>
    /// 임무 완료 성공 시 목록을 갱신하고 보상 팝업을 여는 함수
    /// </summary>
    public void Recv_Rpy_MissionComplete_Succ(Int32 iCompletePID, List<Info.SReward_Item> lst_Reward)
    {
        // The list is rebuilt first, so the completed mission already shows its new state behind
        // the popup.
        Refresh();
        script_Popup.OpenMissionReward(iCompletePID, lst_Reward);
    }

    ////////////// 임무 완료 실패 //////////////
    public void Recv_Rpy_MissionComplete_Fail(int iMissionPID)
    {
        if (scroll_Mission != null)
        {
            // The position in the shown list is the scroll cell index, because SetCellData fills
            // cells from the same list.
            int idx = lstShowMissionData.FindIndex(a => a.iPID == iMissionPID);

            if (idx >= 0)
            {
                // The 'as' cast gives null when the cell is not a mission item, and then nothing
                // is notified.
                UI_Mission_ListItem missionSlot = scroll_Mission.GetScrollCell(idx) as UI_Mission_ListItem;
                if (missionSlot != null)
                {
                    missionSlot.Recv_Rpy_MissionComplete_Fail();
                }
            }
        }
    }

    #region implement IScrollCellDataLinker

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Mission_ListItem cell = uiCell as UI_Mission_ListItem;

        // Cells of another type are ignored.
        if(cell == null)
        {
            return;
        }

        // Indexes outside the shown list leave the cell unchanged.
        if (idxItem >= 0 && idxItem < lstShowMissionData.Count)
        {
            cell.SetMissionItem(lstShowMissionData[idxItem]);
        }
    }
    #endregion
}
