/*
 * Holds the guild main tab buttons and drives them together. Init, notice refresh and
 * close-on-disable go to every tab. Refresh reloads only the first selected tab, or selects the
 * first tab when none is selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Guild_Main_Contents : CachingMonoBehaviour 
{	
	[SerializeField]
	List<UI_Guild_Main_Tab_Button> _uiTabButtons = new List<UI_Guild_Main_Tab_Button>();

	protected override void OnDestroy()
	{
		_uiTabButtons.Clear();
		_uiTabButtons = null;

		base.OnDestroy();
	}

	void OnDisable()
	{
		CloseContents();
	}

	public void InitContents()
	{
		foreach(var iter in _uiTabButtons)
		{
			iter.Init();
		}
	}

	public void OpenContents()
	{
		// An empty list leaves no tab selected.
		if(_uiTabButtons.Count > 0)
		{
			_uiTabButtons[0].SetSelected();
		}		
	}

	public void CloseContents()
	{
		foreach(var iter in _uiTabButtons)
		{
			iter.NotifyPanelClosed();
		}
	}

	public void Refresh()
	{
		UI_TabButton selectedTabButton = null;
		foreach (var iter in _uiTabButtons)
		{
			if(iter.isSelected)
			{
				selectedTabButton = iter;
				selectedTabButton.RefreshContent();
				break;
			}
		}

		if(selectedTabButton == null)
		{
			OpenContents();
		}
	}

	public void RefreshNotice()
	{
		foreach (var iter in _uiTabButtons)
		{
			iter.RefreshNotice();
		}
	}

}
