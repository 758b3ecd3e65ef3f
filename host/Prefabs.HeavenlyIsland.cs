// The prefab of the heavenly island's panel: the three difficulty toggles (each its collider, widget, toggle and
// stamina label, in EISLAND_DIFFICULTY order), the boss's name, story and preview (a tap plays its touch motion),
// the island's countdown, the help box, the boss's skills, the definite and probable reward lists (item cards), and
// the deck button; and the icon cells of the deck screen's recommended deck.
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static bool s_IslandConfigured;

	static partial void RegisterHeavenlyIsland()
	{
		// The deck screen's recommended deck (the island's, the raid's) lists its cards in icon cells.
		if (!s_IslandConfigured)
		{
			s_IslandConfigured = true;
			Placeholders.AfterFill(typeof(UI_RecommendDeck), c => ScrollCell(Field<UIScrollPanel>(c, "scrollPanel"), typeof(UI_RecommendDeck_Icon)));
		}
		ModePanelPrefab(PanelManager.EPANEL.HEAVENLY_ISLAND, BuildHeavenlyIsland);
	}

	static void BuildHeavenlyIsland(GameObject go)
	{
		UI_HeavenlyIsland_Panel p = ModePanel<UI_HeavenlyIsland_Panel>(go, PanelManager.EPANEL.HEAVENLY_ISLAND);
		List<UI_Difficulty_Toggle> toggles = new List<UI_Difficulty_Toggle>();
		GameObject list = Placeholders.Child(go, "Difficulty");
		for (Info_HeavenlyIsland.EISLAND_DIFFICULTY d = Info_HeavenlyIsland.EISLAND_DIFFICULTY.EASY; d <= Info_HeavenlyIsland.EISLAND_DIFFICULTY.HARD; d++)
		{
			GameObject b = Placeholders.Child(list, "Toggle_" + d);
			UI_Difficulty_Toggle toggle = b.AddComponent<UI_Difficulty_Toggle>();
			Placeholders.Button(b, "", toggle, "OnClickToggle");
			Placeholders.Set(toggle, "_objectBOX", b.GetComponent<BoxCollider>());
			Placeholders.Set(toggle, "_objectWG", Placeholders.Add<UIWidget>(b, ""));
			UIToggle t = Placeholders.Add<UIToggle>(b, "");
			t.group = 47;
			Placeholders.Set(toggle, "_toggle", t);
			Placeholders.Set(toggle, "_Label_Stamina", Placeholders.Label(b, "Label_Stamina"));
			Placeholders.Label(b, "Label_Name", d.ToString());
			toggles.Add(toggle);
		}
		Placeholders.Set(p, "lstDiffToggle", toggles);
		Placeholders.Fill(p);

		ScrollCell(Field<UIScrollPanel>(p, "SkillList"), typeof(UI_Raid_SkillIcon));
		foreach (string rewards in new[] { "DefiniteRewardList", "ProbabilltyRewardList" })
		{
			FlexibleList2D rewardList = Field<FlexibleList2D>(p, rewards);
			GameObject item = FieldObject(rewardList, "_prefab");
			item.AddComponent<SRCardObjectCreator>().m_Type = SRCardObjectCreator.ECARDOBJECT_TYPE.EITEMSLOT_TYPE;
			ListItem(rewardList, typeof(SRCardObjectCreator), 4, 110f, 0f);
			// Held, an icon shows its item.
			Placeholders.Hold(item, "", p, "OnPressRewardItem", "OffPressRewardItem", item.GetComponentInChildren<SRCardObject>(true));
		}
		Placeholders.Button(FieldObject(p, "charPreviewGO"), "", p, "OnClickChar");
		ModeButton(go, "Button_Deck", p, "OnClickDeck", "Challenge");
	}
}
