/*
 * Settings tab that holds a scroll panel and acts as its cell-data linker.
 */
using UnityEngine;

public class UI_SettingTab_Language : UI_SettingTab, IScrollCellDataLinker
{
	[SerializeField]
	private UIScrollPanel _uiScrollList;

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
	}
}
