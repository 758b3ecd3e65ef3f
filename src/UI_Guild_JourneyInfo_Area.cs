/*
 * A row in the info screen's area list that shows an area's name and, when clicked, asks the
 * parent screen to switch to that area. SetAreaUI reactivates the pooled row, stores the area and
 * whether it is current, and names the GameObject "Area_" followed by the area PID.
 */
using UnityEngine;

public class UI_Guild_JourneyInfo_Area : CachingMonoBehaviour {
    //---------------------------------
    [SerializeField] UI_Guild_JourneyInfo   _infoUI;
    [SerializeField] UILabel                _label_AreaName;

    //---------------------------------
    Info_GuildJourney.GuildDungeon_Master   _dungeonData;
    bool                                    _selected;
    
    //------------------------------------------------------
    protected override void OnDestroy( ) {
        _infoUI					= null;
        _label_AreaName			= null;
        base.OnDestroy( );
    }
    
    public void SetAreaUI(Info_GuildJourney.GuildDungeon_Master dungeonData, bool bSelected) {
        SetActive(true);
        _dungeonData				= dungeonData;
        _selected					= bSelected;
        cachingGO.name				= string.Format("Area_{0}", _dungeonData.iPID);
        _label_AreaName.text		= _dungeonData.GetDungeonName();
    }
	
	// Event Func
    public void OnClickArea() {
        // Clicking the area that is already selected does nothing, which avoids a rebuild and a
        // reset to its first stage.
        if( _selected ) {
            return;
        }
        
        _infoUI.OnSelectArea(_dungeonData);
    }
}
