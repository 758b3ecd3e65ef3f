// The system group's part of the prefabs: what the editor put on the objects for the services other code calls. The
// home buttons carry the sound linker that plays the UI click when a button is pressed.
using UnityEngine;

public static partial class Prefabs
{
	static bool s_SystemConfigured;

	static partial void RegisterSystem()
	{
		if (s_SystemConfigured)
			return;
		s_SystemConfigured = true;

		Placeholders.AfterFill(typeof(UI_HomeButton), c =>
		{
			SoundLinker_UIButton linker = Placeholders.Add<SoundLinker_UIButton>(c.gameObject, "");
			Placeholders.Set(linker, "_soundType", Info_Sound.E_UI.Click);
		});
	}
}
