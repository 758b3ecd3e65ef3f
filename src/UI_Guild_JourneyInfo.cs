/*
 * Builds the guild journey info screen: a table with a row for every guild dungeon area, followed
 * by stage rows for the selected area, plus a content panel that switches between the reward and
 * rank tabs. Row objects are pooled in two lists. Each refresh first parks all rows under a
 * caching transform, then moves the needed ones back into the table in enumeration order, cloning
 * new rows only when a pool is short. The current dungeon and stage PIDs are shared state. Area or
 * stage clicks update them, rebuild the list and pass them to the panel that _curUI points at.
 * Server replies are forwarded to the matching panel.
 */
using UnityEngine;
using System.Collections.Generic;

using SRNet;

public class UI_Guild_JourneyInfo : CachingMonoBehaviour 
{
    //---------------------------------
    [SerializeField] UI_Guild_JourneyInfo_Rank      _rankInfoUI;
    [SerializeField] UI_Guild_JourneyInfo_Reward    _rewardInfoUI;

    [SerializeField] UIScrollView                   _scroll_AreaDungeon;
    [SerializeField] UITable                        _table_AreaDungeon;

    [SerializeField] UIToggle                       _toggle_Reward;
    [SerializeField] UIToggle                       _toggle_Rank;

    [SerializeField] UI_Guild_JourneyInfo_Area      _areaPrefab;   
    [SerializeField] UI_Guild_JourneyInfo_Stage     _dungeonPrefab;

    [SerializeField] Transform                      _trans_PrefabCaching;

    //---------------------------------
    int                                             _iCurDungeonPID;
    int                                             _iCurStagePID;

    /// <summary>
    /// Pools reused across refreshes. Index i holds the row for the i-th area or stage, and rows
    /// are not destroyed here.
    /// </summary>
    List<UI_Guild_JourneyInfo_Area>                 _lstAreaUI      = new List<UI_Guild_JourneyInfo_Area>();
    List<UI_Guild_JourneyInfo_Stage>                _lstDungeonUI   = new List<UI_Guild_JourneyInfo_Stage>();

    /// <summary>
    /// The content panel currently shown. It is null until the first tab handler runs, and
    /// OpenGuildJourneyInfo runs one for the reward tab.
    /// </summary>
    UI_Guild_JourneyInfo_ContentUI                  _curUI;

    //---------------------------------------------------------------
    // Common Func
    protected override void OnDestroy( ) {
        _rankInfoUI			    = null;
        _rankInfoUI			    = null;
        _scroll_AreaDungeon		= null;
        _table_AreaDungeon		= null;
        _toggle_Reward			= null;
        _toggle_Rank			= null;
        _areaPrefab			    = null;
        _dungeonPrefab			= null;
        _lstAreaUI.Clear();		_lstAreaUI          = null;
        _lstDungeonUI.Clear();	_lstDungeonUI       = null;
        _curUI					= null;
        base.OnDestroy();
    }
    

    //---------------------------------------------------------------
    public void OpenGuildJourneyInfo(int curDungeonPID, int curStagePID) {
        SetActive(true);

        _rankInfoUI.SetActive(false);
        _rewardInfoUI.SetActive(false);

        _iCurDungeonPID		= curDungeonPID;
        _iCurStagePID		= curStagePID;

        RefreshListUI();
        _scroll_AreaDungeon.ResetPosition();
        // The reward toggle is switched on and OnClickRewardTab is called directly, so the reward
        // panel gets the new PIDs whichever tab was shown before.
        _toggle_Reward.value = true;
        OnClickRewardTab();
    }

    public void CloseInfo() {
        SetActive(false);
    }

    //---------------------------------------------------------------
    GameObject CreateUIPrefab(GameObject prefab) {
        // Clones go under the caching transform with unit scale and zero position, the same parked
        // place that InitListUI returns rows to.
        var objClone		= Instantiate(prefab);
        var transClone		= objClone.transform;
        transClone.parent	= _trans_PrefabCaching;
        transClone.localScale	= Vector3.one;
        transClone.localPosition	= Vector3.zero;
        return objClone;
    }

    UI_Guild_JourneyInfo_Area CreateAreaUI() {
        var cloneGO			= CreateUIPrefab(_areaPrefab.cachingGO);
        return cloneGO.GetComponent<UI_Guild_JourneyInfo_Area>();
    }
    
    UI_Guild_JourneyInfo_Stage CreateDungeonStageUI() {
        var cloneGO			= CreateUIPrefab(_dungeonPrefab.cachingGO);
        return cloneGO.GetComponent<UI_Guild_JourneyInfo_Stage>();
    }

    // 전체 던전 리스트 보여주기
    void SetAreaListUI() {
        // Area rows enter the table in dictionary enumeration order. The selected area's stage
        // rows are reparented right after its own row, so they follow it among the table's
        // children. Surplus pooled rows stay parked where InitListUI left them.
        int idx					= 0;
        var dataDicEnumerator	= Info_Manager.instance.GuildJourney.GetGuildDungeonMasterDicEnumerator();
        while(dataDicEnumerator.MoveNext()) {
            UI_Guild_JourneyInfo_Area ui	= null;
            if(_lstAreaUI.Count <= idx) {
                ui				= CreateAreaUI();
                _lstAreaUI.Add(ui);
            }
            else {
                ui				= _lstAreaUI[idx];
            }
            ui.cachingTR.SetParent(_table_AreaDungeon.cachedTransform);

            // 던전 List
            bool isAreaSelected	= (dataDicEnumerator.Current.Key == _iCurDungeonPID);
            if(isAreaSelected) {
                SetDungeonStageListUI(dataDicEnumerator.Current.Value);
            }
            ui.SetAreaUI(dataDicEnumerator.Current.Value, isAreaSelected);
            ++idx;
        }
    }
    // 구간 리스트 보여주기
    void SetDungeonStageListUI(Info_GuildJourney.GuildDungeon_Master dungeonData) {
        int idx	= 0;
        var itGuildDungeonStage		= dungeonData.lstStagePID.GetEnumerator();
        while(itGuildDungeonStage.MoveNext()) {
            UI_Guild_JourneyInfo_Stage ui	= null;
            if(_lstDungeonUI.Count <= idx) {
                ui				= CreateDungeonStageUI();
                _lstDungeonUI.Add(ui);
            }
            else {
                ui				= _lstDungeonUI[idx];
            }
            
            Info_GuildJourney.GuildDungeon_Stage masterStage	= null;
            // A stage PID the master cannot resolve gets its row deactivated and left parked. The
            // row still uses a pool slot, which keeps idx in step with the stage list.
            if(dungeonData.TryGetStage(itGuildDungeonStage.Current, out masterStage)) {
                ui.cachingTR.SetParent(_table_AreaDungeon.cachedTransform);
                
                bool isStageSelected	= (_iCurStagePID == itGuildDungeonStage.Current);
                ui.SetStageUI(masterStage, isStageSelected);
            }
            else {
                ui.SetActive(false);
            }
            ++idx;
        }
    }

    /// <summary>
    /// Moves every pooled row out of the table, so only rows placed again by SetAreaListUI sit
    /// under it.
    /// </summary>
    void InitListUI() {
        var itAreaUI	= _lstAreaUI.GetEnumerator();
        while(itAreaUI.MoveNext()) {
            itAreaUI.Current.cachingTR.SetParent(_trans_PrefabCaching);
        }

        var itDungeonUI	= _lstDungeonUI.GetEnumerator();
        while(itDungeonUI.MoveNext()) {
            itDungeonUI.Current.cachingTR.SetParent(_trans_PrefabCaching);
        }
    }

    void RefreshListUI() {
        InitListUI();
        SetAreaListUI();
        // Has the table lay out the children it now holds.
        _table_AreaDungeon.Reposition();
    }

    //---------------------------------------------------------------
    public void OnSelectArea(Info_GuildJourney.GuildDungeon_Master dungeonData) {
        _iCurDungeonPID	= dungeonData.iPID;
        // Choosing an area always starts at its first stage, so the area must have at least one
        // stage PID.
        _iCurStagePID	= dungeonData.lstStagePID[0];

        RefreshListUI();

        // Needs _curUI to be set; OpenGuildJourneyInfo sets it by opening the reward tab.
        _curUI.SetUI(_iCurDungeonPID, _iCurStagePID);
    }

    public void OnSelectStage(Info_GuildJourney.GuildDungeon_Stage stageData) {
        _iCurStagePID	= stageData.iPID;
        
        RefreshListUI();

        _curUI.SetUI(_iCurDungeonPID, _iCurStagePID);
    }

    //------------------------------------
    // tab button
    public void OnClickRewardTab() {        // 구간결과 리워드 정보
        // Closes the previous panel before swapping, so only one content panel is active at a
        // time.
        if(_curUI != null) {
            _curUI.CloseUI();
        }
        _curUI				= _rewardInfoUI;
        _curUI.SetUI(_iCurDungeonPID, _iCurStagePID);
    }

    public void OnClickRankTab() {		    // 구간 딜량 랭킹정보
        if(_curUI != null) {
            _curUI.CloseUI();
        }
        _curUI				= _rankInfoUI;
        _curUI.SetUI(_iCurDungeonPID, _iCurStagePID);
    }

    //------------------------------------
    // recv
    public void Recv_Rpy_GuildDungeon_GiveupList(Rpy_GuildDungeon_GiveupList rpy) {
        _rewardInfoUI.Recv_Rpy_GuildDungeon_GiveupList(rpy);
    }

    public void Recv_Rpy_GuildDungeon_Rank_List() {
        _rankInfoUI.Recv_Rpy_GuildDungeon_Rank_List();
    }

    public void Recv_Rpy_GuildDungeon_Giveup() {
        _rewardInfoUI.Recv_Rpy_GuildDungeon_Giveup();
    }
}
