// The system group's part of the prefabs: what the editor put on the objects for the services other code calls. The
// home buttons carry the sound linker that plays the UI click when a button is pressed. The DEBUG panel (home DEBUG
// button) holds the DebugManager with the log window it finds by path; its exit closes the window and the panel.
using UnityEngine;

public static partial class Prefabs
{
	static bool s_SystemConfigured;

	static partial void RegisterSystem()
	{
		EngineHost.RegisterPrefab(kPanelPath + Panels.PrefabName(PanelManager.EPANEL.DEBUG), BuildDebug);
		if (s_SystemConfigured)
			return;
		s_SystemConfigured = true;

		Placeholders.AfterFill(typeof(UI_HomeButton), c =>
		{
			SoundLinker_UIButton linker = Placeholders.Add<SoundLinker_UIButton>(c.gameObject, "");
			Placeholders.Set(linker, "_soundType", Info_Sound.E_UI.Click);
		});
	}

	// The log window: a text list (its label shows the lines) with a scroll bar, and the exit button.
	static void BuildDebug(GameObject go)
	{
		PanelBase p = NewPanel<PanelBase>(go, PanelManager.EPANEL.DEBUG);
		GameObject window = Placeholders.Child(go, "Debug");
		UITextList list = Placeholders.Add<UITextList>(window, "TextList");
		list.textLabel = Placeholders.Label(window, "TextList/Label");
		Placeholders.Add<UIScrollBar>(window, "Scroll Bar");
		SRNet.DebugManager debug = go.AddComponent<SRNet.DebugManager>();
		Placeholders.Button(window, "Button_Exit", debug, "ExitChat");
		Placeholders.Button(window, "Button_Exit", p, "ESCCloseEvent");
		Placeholders.Label(window, "Button_Exit/Label", "Exit");
		window.SetActive(false);
	}
}
