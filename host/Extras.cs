// Components the code takes with GetComponent from objects that a serialized field names, beyond the field's own
// type, as the prefabs carried them.
using UnityEngine;

public static class Extras
{
	public static void Register()
	{
		Placeholders.Extra(typeof(UI_Quest_Popup), "trans_Contents", typeof(UIDragObject));
		Placeholders.Extra(typeof(UI_Top_Stamina), "gTimeObject", typeof(UISprite), "Background");
		// The times shown while the stamina label is pressed lie in the object the press shows.
		Placeholders.AfterFill(typeof(UI_Top_Stamina), c =>
		{
			Transform time = ((GameObject)Placeholders.Get(c, "gTimeObject")).transform;
			foreach (string field in new[] { "Label_ServerTime", "Label_AccureTime", "Label_BuyStaminacount", "Label_MaxStaminaTime", "Label_RefreshTime" })
				((Component)Placeholders.Get(c, field)).transform.SetParent(time, false);
		});

		// A scroll list placed in the editor had a cell size and a clipped view.
		Placeholders.AfterFill(typeof(UIScrollPanel), c =>
		{
			UIScrollPanel panel = (UIScrollPanel)c;
			if (panel.cellSize == Vector2.zero)
				panel.cellSize = new Vector2(200f, 200f);
			if (panel.baseClipRegion.z <= 0f || panel.baseClipRegion.w <= 0f)
				panel.baseClipRegion = new Vector4(0f, 0f, 1200f, 600f);
		});
	}
}
