/*
 * Drives a scrollable list of one guild dungeon's stages and keeps a stage detail panel in step
 * with the chosen stage. OpenedDungeonUI looks up the runtime dungeon data, makes the requested
 * dungeon and stage current through SetDungeon, and fills the list. When no stage was given, it
 * also selects the first cell. Clicking a cell goes through OnSelected, which moves the shared
 * highlight under that cell and runs SetDungeon again for that cell's stage. OpenedDungeonUI must
 * run before Refresh, SetCellData or OnSelected, because they read _runtimeDungeonData and
 * _masterDungeon without a null check.
 */
using UnityEngine;

public class UI_Guild_JourneyDungeonList : CachingMonoBehaviour, IScrollCellDataLinker
{
    //---------------------------------
    [SerializeField] UI_Guild_JourneyDungeonStage	_dungeonStage;
    [SerializeField] UIScrollPanel					_scroll_DungeonList;
    [SerializeField] Transform						_selectedTR;
    [SerializeField] UILabel 						_Label_AreaName;
    private GameObject                              _selectedGO_caching;
    /// <summary>
    /// Caches the highlight transform's GameObject the first time it is read, so later reads skip
    /// the transform lookup.
    /// </summary>
    private GameObject								_selectedGO { get { if(_selectedGO_caching == null) { _selectedGO_caching = _selectedTR.gameObject; } return _selectedGO_caching; } }	

    //---------------------------------
	Info_GuildJourney.GuildDungeon_Master					_masterDungeon		= null;
    Info_GuildJourney.RunTime_GuildDungeonData				_runtimeDungeonData	= null;
    
    
    
    //------------------------------------------------------
    // Common Func
    void Awake( ) {
        // The panel is given this object as its IScrollCellDataLinker, whose SetCellData fills
        // each cell. The selection callbacks are registered here in Awake, before any data is set.
        _scroll_DungeonList.InitScrollPanel(this);
        _scroll_DungeonList.SetFuncOnSelected(OnSelected);
        _scroll_DungeonList.SetFuncOnSelectedCellInvisibled(OnSelectedCellInvisibled);
    }
    protected override void OnDestroy()	{
        _dungeonStage		= null;
        _masterDungeon		= null;
        _scroll_DungeonList	= null;
        _selectedTR			= null;
        _selectedGO_caching	= null;
        _Label_AreaName		= null;
        base.OnDestroy();
    }
    /// <summary>
    /// A stagePID of 0 fills the list in non-refresh mode and then selects cell 0 explicitly, so
    /// SetDungeon runs a second time with that cell's stage. A nonzero stagePID keeps that stage
    /// and uses refresh mode.
    /// </summary>
    public void OpenedDungeonUI(int dungeonPID, int stagePID=0) {
        var lInstance				= Info_Manager.instance.GuildJourney;
		lInstance.TryGetRunTimeGuildDungeonData(dungeonPID, out _runtimeDungeonData);
        SetDungeon(dungeonPID, stagePID);
        SetDungeonList(stagePID != 0);

        if(stagePID == 0) {
            OnSelected(_scroll_DungeonList.GetScrollCell(0), 0, true);
        }
    }

    public void Refresh() {
        // Reuses the stage that the Info manager reports as current, so the panel and list redraw
        // without changing the selection.
        SetDungeon(_runtimeDungeonData._masterDungeon.iPID, Info_Manager.instance.GuildJourney.GetCurrDungeonStage().iPID);
        SetDungeonList(true);
    }

    //------------------------------------------------------
    private void SetDungeon(int dungeonPID, int stagePID) {
        Info_GuildJourney.GuildDungeon_Stage lMasterStageData		= null;
        var lInstance				= Info_Manager.instance.GuildJourney;
        // SetCurrDungeon returns the master dungeon, and its out value is the master stage whose
        // iPID is passed to the stage panel.
        _masterDungeon				= lInstance.SetCurrDungeon(dungeonPID, stagePID, out lMasterStageData);
        _dungeonStage.SetStage(_runtimeDungeonData, lMasterStageData.iPID);
        _Label_AreaName.text		= _masterDungeon.GetDungeonName();
    }

    void SetDungeonList(bool bRefresh) {
        // The cell count equals the number of stage PIDs. The second argument is -1 when
        // refreshing and 0 otherwise.
        _scroll_DungeonList.SetData(_masterDungeon.lstStagePID.Count, bRefresh ? -1 : 0, false);
    }

    void SetSelectedStage(int stagePID) {
        SetDungeon(_masterDungeon.iPID, stagePID);
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem) {
        var tabUI	= uiCell as UI_Guild_JourneyDungeon_Tab;
        // Skips cells that are not dungeon tabs and indices past the end of the stage list.
        if( tabUI != null && _masterDungeon.lstStagePID.Count > idxItem ) {
            tabUI.SetTabData(_runtimeDungeonData, _masterDungeon.lstStagePID[idxItem]);
        }
    }

	// UI cell Selected switching
	public void OnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData) {
        // All cells share one highlight object. Reparenting it and zeroing its local position puts
        // it on the chosen cell, and MarkParentAsChanged tells NGUI that its parent changed.
        // bJustRefreshData is not read.
        _selectedGO.SetActive(true);
        _selectedTR.parent				= uiCell.cachingTR;
        _selectedTR.localPosition		= Vector3.zero;
        NGUITools.MarkParentAsChanged(_selectedGO);
        
        var tabData		    = _masterDungeon.lstStagePID[idxItem];
        SetSelectedStage(tabData);
    }

    /// <summary>
    /// Hides the shared highlight when its cell scrolls out of view. The next OnSelected shows it
    /// again.
    /// </summary>
    public void OnSelectedCellInvisibled() {
        _selectedGO.SetActive(false);
    }
}
