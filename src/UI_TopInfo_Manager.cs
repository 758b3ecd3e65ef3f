/*
 * Keeps the top bar in step with the panel on screen: Awake registers SetTopinfo as a PanelManager
 * change-panel observer, so every panel change refreshes the top slot and decides whether the
 * home-info widget is shown. RefreshTopInfo reloads user info and then runs the same path for the
 * current panel, and OpenIconBox forwards to the icon box.
 */
using UnityEngine;

public class UI_TopInfo_Manager : PanelBase 
{
	[SerializeField]
	private UI_HomeInfo _uiHomeInfo;
	public UI_HomeInfo script_HomeInfo	{
		get { return _uiHomeInfo; }
	}
	[SerializeField]
	private UI_TopInfo _uiTopInfo;
	public UI_TopInfo script_TopInfo	{
		get { return _uiTopInfo; }
	}
	[SerializeField]
	private UI_Top_IconBox _uiIconBox;//인포 버튼

	protected override void Awake() 
	{
		base.Awake();
		MonoSingleton<PanelManager>.instance.AddChangePanelObserver(new PanelManager.ObserveChangePanel(SetTopinfo));
	}
	protected override void OnDestroy()
	{
		_uiHomeInfo = null;
		_uiTopInfo = null;
		_uiIconBox = null;
		base.OnDestroy();
	}

	public void RefreshTopInfo()
	{
		_uiTopInfo.SetUserInfo();
		var curPanel = MonoSingleton<PanelManager>.instance.GetNowPanel();
		// Passing false for bReturn means that a refresh on ADVENTURE_ENTER closes the home widget
		// if its button state is open.
		SetTopinfo(curPanel, false);
	}

	/// <summary>
	/// Semi panels (EPANEL_SEMI) leave the top slot and the home widget untouched, so only the
	/// alarm check at the end runs for them. Panels that are not listed in the switch leave the
	/// widget in whatever state it already had.
	/// </summary>
	void SetTopinfo(PanelManager.EPANEL name, bool bReturn)
	{
		PanelBase.EPANEL_TYPE type = MonoSingleton<PanelManager>.instance.GetPanelType(name);
		if(type != PanelBase.EPANEL_TYPE.EPANEL_SEMI)
		{
			_uiTopInfo.SetTopSlot(name);
			_uiTopInfo.UpdateAllTop();

			switch(name)
			{
			case PanelManager.EPANEL.HOME:
			script_HomeInfo.SetActive(true);
				break;
			case PanelManager.EPANEL.ADVENTURE_ENTER:
				// A map place type above INFO_NONE hides the home widget. Otherwise the widget is
				// shown, and its open button state is closed unless this change is a return
				// (bReturn true).
				if(((SAppearPlaceInfo.ETYPE_APPEAR_PLACE_INFO)MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.CheckAppearPlaceType()) > SAppearPlaceInfo.ETYPE_APPEAR_PLACE_INFO.INFO_NONE)
				{
					// 맵에 특별한 팝업을 띄울때 홈화면 버튼은 홈 화면으로 나가기 버튼으로 처리된다.
					script_HomeInfo.SetActive(false);
				}
				else
				{
					if(script_HomeInfo.activeSelf == false)
					{
						script_HomeInfo.SetActive(true);
					}

					if(script_HomeInfo.GetButtonState() && bReturn == false)
					{
						script_HomeInfo.OnClose();
					}
				}
				break;
			case PanelManager.EPANEL.UNIT:
			case PanelManager.EPANEL.FRIEND:
			case PanelManager.EPANEL.GUILD:	
			case PanelManager.EPANEL.MARKET:
			case PanelManager.EPANEL.ARENA:
			case PanelManager.EPANEL.DAILY_DUNGEON:
			case PanelManager.EPANEL.SUMMONTRAINING:
			case PanelManager.EPANEL.CHAOSTOWER:
			case PanelManager.EPANEL.BM_SHOP:
			case PanelManager.EPANEL.EXPLORE:
			case PanelManager.EPANEL.SPELLBOOK:
			case PanelManager.EPANEL.DECKSETTING:
			case PanelManager.EPANEL.EVENT:
			case PanelManager.EPANEL.RAID:
			case PanelManager.EPANEL.HEAVENLY_ISLAND:
			case PanelManager.EPANEL.GUILD_JOURNEY:
				script_HomeInfo.SetActive(false);
				break;

			}
		}

		if(script_HomeInfo.activeSelf)
		{
			script_HomeInfo.CheckQuickButtonAlarm();
		}
	}

	public void OpenIconBox()
	{
		_uiIconBox.ForceOpen();
	}

}
