/// <summary>
/// Base for the info screen's tab panels. SetUI stores the area and stage PIDs and resolves the
/// master dungeon and then its stage. It activates the panel only when both lookups succeed; on a
/// failure it returns without changing whether the panel is active. CloseUI hides the panel, and
/// RefreshUI is an empty virtual hook.
/// </summary>
public class UI_Guild_JourneyInfo_ContentUI : CachingMonoBehaviour {
    protected int                               iAreaPID;
    protected int                               iStagePID;
    
    protected Info_GuildJourney.GuildDungeon_Master     _masterDungeon;
    protected Info_GuildJourney.GuildDungeon_Stage      _masterStage;

    //------------------------------------------------------
    protected override void OnDestroy() {
        base.OnDestroy();
    }

    public virtual void SetUI(int areaPID, int stagePID) {
        iAreaPID	                                            = areaPID;
        iStagePID	                                            = stagePID;
        if (Info_Manager.instance.GuildJourney.TryGetGuildDungeonMaster(iAreaPID, out _masterDungeon)) {
            if (!_masterDungeon.TryGetStage(iStagePID, out _masterStage)) {
                return;
            }
        } else {
            return;
        }

        SetActive(true);
    }

    public void CloseUI() {
        SetActive(false);
    }

    // virtual functions
    protected virtual void RefreshUI() { }
}
