/*
 * Forwards notice refreshes to its linked tab when that tab is a guild main tab.
 */
using UnityEngine;

public class UI_Guild_Main_Tab_Button : UI_TabButton
{
    public void RefreshNotice()
    {
        UI_Guild_Main_Tab linkedTab = _uiLinkedTab as UI_Guild_Main_Tab;
        if(linkedTab != null)
            linkedTab.RefreshNotice();
    }
}
