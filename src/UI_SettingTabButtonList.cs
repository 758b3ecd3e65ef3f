/*
 * Builds the settings tab buttons after two forced removals with argument 1.
 */
using UnityEngine;

public class UI_SettingTabButtonList : UI_TabButtonList<UI_TabButton>
{
	public void Init()
	{
		ForceRemoveMakeTabButtonInfo(1);
		ForceRemoveMakeTabButtonInfo(1);
		InitButtonList();
	}
}
