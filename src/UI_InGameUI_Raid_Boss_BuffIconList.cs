/*
 * Buff icon list for the raid boss panel; Init calls the base Preload with 1.
 */
using UnityEngine;

public class UI_InGameUI_Raid_Boss_BuffIconList : UI_InGameUI_BuffIconBaseList
{
    public void Init()
    {
        Preload(1);
    }
}
