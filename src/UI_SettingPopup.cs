/*
 * Settings popup with an option tab and a game info tab that share one sub-popup manager. Awake
 * initialises the tab list and the manager, then hands the manager to both tabs. OpenPopup pushes
 * the popup onto the popup call stack, hides the sub-popups and selects tabs one frame later.
 * ClosePopup notifies the tab list before the base close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using SERVICE.TID;

public class UI_SettingPopup : PopupBase
{
	private enum E_TAB_TYPE : int
	{
		Tab_Option = 0,
		Tab_GameInfo
	}

    [SerializeField]
    private UI_SettingTabButtonList _uiTabButtonList;
	[SerializeField]
	private UI_Setting_SubPopupMgr _uiSubPopupMgr;

	public UI_SettingTab_Option OptionTab
	{
		// Null when the tab content at the option index is not a UI_SettingTab_Option.
		get { return _uiTabButtonList.GetTabContent((int)E_TAB_TYPE.Tab_Option) as UI_SettingTab_Option; }
	}

	void Awake()
	{
		_uiTabButtonList.Init();
		_uiSubPopupMgr.Init();

		OptionTab.Init( _uiSubPopupMgr );

		UI_SettingTab_GameInfo gameInfoTab = _uiTabButtonList.GetTabContent( (int)E_TAB_TYPE.Tab_GameInfo ) as UI_SettingTab_GameInfo;
		if( gameInfoTab != null )
			gameInfoTab.Init( _uiSubPopupMgr );
	}

	protected override void OnDestroy()
	{
		_uiTabButtonList = null;
		_uiSubPopupMgr = null;

		base.OnDestroy();
	}

	public void OpenPopup(bool bLobby)
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack( this );
		SetActive(true);

		_uiSubPopupMgr.SetActive(false);

		//튜토리얼 전투중에 설정팝업을 띄우는 경우가 있어서 다음 프레임에 탭을 선택해준다.
		StartCoroutine(co_SetEnableTab(bLobby));
	}

	IEnumerator co_SetEnableTab(bool bLobby)
	{
		yield return null;
		
		// The game info tab is enabled only when bLobby is true, while the option tab is selected
		// on every open.
		_uiTabButtonList.SetEnableTab( (int)E_TAB_TYPE.Tab_GameInfo, bLobby );
		_uiTabButtonList.SetSelectedTab( (int)E_TAB_TYPE.Tab_Option );
	}

    public override void ClosePopup()
    {
        _uiTabButtonList.NotifyPanelClosed();
        base.ClosePopup();
    }

    public void OnClickClose()
	{
		ClosePopup();
	}
}
