/*
 * Switches the explore panel between the main page and the discover page. A fresh open sends a
 * farm state request instead of activating the panel, while a return from another panel simply
 * reactivates it. On activation the current page is shown with the slot index saved in
 * Info_Manager.Explore. Escape first closes the popup, then returns to the main page, and only
 * closes the panel from the main page.
 */
using UnityEngine;

public class UI_Explore_Manager : PanelBase
{
	public enum EEXPLORE_TYPE : byte
	{
		  MAIN = 0
		, DISCOVER
		, END
	}


	[SerializeField] UI_Explore_Main		_uiExploreMain;
	[SerializeField] UI_Explore_Excavation	_uiExploreDiscover;
	[SerializeField] UI_Explore_Popup		_uiExplorePopup;

	EEXPLORE_TYPE _eNowType;



	protected override void OnDestroy()
	{
		_uiExploreMain = null;
		_uiExploreDiscover = null;
		_uiExplorePopup = null;

		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnRetrun = false)
	{
		base.OpenPanel(_bOnRetrun);

		if (!_bOnRetrun)
		{
			MonoSingleton<Info_Manager>.instance.Explore.Send_Req_Explore_My_Farm_State(EEXPLORE_TYPE.MAIN);
		}
		else
		{
			this.SetActive(true);
		}
	}

	protected override void ActiveEvent()
	{
		base.ActiveEvent();

		byte bRegSlot = MonoSingleton<Info_Manager>.instance.Explore.GetRegDiscoverSlot();
		// _eNowType keeps the last page, so a return reopens discover on the slot that was
		// selected before.
		SetExplorePanel(_eNowType, bRegSlot);
	}

	public override void ESCCloseEvent()
	{
		if(_uiExplorePopup.activeSelf)
		{
			_uiExplorePopup.CloseExplorePopup();
		}
		else if(_eNowType != EEXPLORE_TYPE.MAIN)
		{
			SetExplorePanel(EEXPLORE_TYPE.MAIN);
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	public void SetExplorePanel(EEXPLORE_TYPE explType, byte byForceSelSlotIndex = 0)
	{
		_eNowType = explType;

		switch(_eNowType)
		{
		case EEXPLORE_TYPE.MAIN:
			_uiExploreMain.OpenExploreMain(this);
			_uiExploreDiscover.SetActive(false);
			break;

		case EEXPLORE_TYPE.DISCOVER:
			_uiExploreDiscover.OpenExcavation(byForceSelSlotIndex);
			_uiExploreMain.SetActive(false);
			break;
		}
	}

	public void OpenSelectTypePop()
	{
		// 발굴 타입 선택 팝업
		_uiExplorePopup.OpenSelectTypePop();
	}
}
