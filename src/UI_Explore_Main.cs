/*
 * Runs the explore main page. Opening it shows the page and the Discover button and remembers the
 * manager that opened it, and a Discover click asks that manager to switch to the discover page.
 * The help button and help panel are toggled opposite each other.
 */
using UnityEngine;

public class UI_Explore_Main : CachingMonoBehaviour
{
	#region EditInspector
	[SerializeField] GameObject Button_Help;
	[SerializeField] GameObject Panel_Help;
	[SerializeField] GameObject Button_Discover;
	#endregion


	UI_Explore_Manager script_ExploreManager;


	
	protected override void OnDestroy()
	{
		Button_Help = null;
		Panel_Help = null;
		Button_Discover = null;

		script_ExploreManager = null;

		base.OnDestroy();
	}

	public void OpenExploreMain(UI_Explore_Manager uiExploreMgr)
	{
		script_ExploreManager = uiExploreMgr;

		Button_Discover.SetActive(true);
		this.SetActive(true);
	}

	public bool CheckHelpPanel()
	{
		return Panel_Help != null && Panel_Help.activeSelf;
	}

	public void CloseExploreMain()
	{
		this.SetActive(false);
	}

	public void OnClickDiscover()
	{
		// Requires OpenExploreMain to have run first, since script_ExploreManager is set only
		// there.
		script_ExploreManager.SetExplorePanel(UI_Explore_Manager.EEXPLORE_TYPE.DISCOVER);
	}

	public void OpenHelpPanel()
	{
		Button_Help.SetActive(false);
		Panel_Help.SetActive(true);
	}

	public void CloseHelpPanel()
	{
		Button_Help.SetActive(true);
		Panel_Help.SetActive(false);
	}
}
