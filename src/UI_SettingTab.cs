/*
 * Base for settings tab contents: selecting a tab shows it and then calls the onOpenTab hook,
 * while deselecting calls onCloseTab before hiding it.
 */
using UnityEngine;
using AssetBundles;
using SERVICE.TID;

public class UI_SettingTab : UI_TabContent
{
	public override void SetSelected( bool bSelected )
	{
		if(bSelected)
			OpenTab();
		else
			CloseTab();
	}

	protected virtual void onOpenTab() {}
	void OpenTab()
	{
		SetActive(true);
		onOpenTab();
	}


	protected virtual void onCloseTab() {}
	void CloseTab()
	{
		onCloseTab();	
		SetActive(false);
	}
}
