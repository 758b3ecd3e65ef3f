/*
 * Shows the old and new VIP levels as text and opens the shared level-up popup in VIP mode.
 */
using UnityEngine;

public class UI_LevelUp_VIP_Popup : UI_LevelUp_Base
{	
	[SerializeField]
	private UILabel Label_PrevVIP;
	[SerializeField]
	private UILabel Label_NowVIP;

    protected override void OnDestroy()
    {
		Label_PrevVIP = null;
		Label_NowVIP = null;

        base.OnDestroy();
    }

    public void SetVIPInfo(byte byPrevVIP, byte byNowVIP)
    {
        // The panel is shown before its labels are filled.
        SetActive(true);
        Label_PrevVIP.text = MonoSingleton<Info_Manager>.instance.VIP.ConvSummonLevelToString(byPrevVIP);
        Label_NowVIP.text = MonoSingleton<Info_Manager>.instance.VIP.ConvSummonLevelToString(byNowVIP);
        MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.VIP);
    }

    /// <summary>
    /// Closing runs no extra step.
    /// </summary>
    protected override void onCloseThisContent()
    {
    }
}
