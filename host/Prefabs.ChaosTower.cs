// The prefab of the chaos tower (EPANEL.CHAOSTOWER): the floor, its boss (a concealed card, or the boss's card on an
// event floor) and monster cards (concealed, with their count), its reward list (a cell an item), the monthly reward
// box, the tries and the event's time, the arrows to the floor above and below (held down they repeat) and the start
// button, whose on state (the floor is open) runs UI_ChaosTower.OnStartGame; each with the components and children
// the code takes from it.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterChaosTower()
	{
		ModePanelPrefab(PanelManager.EPANEL.CHAOSTOWER, BuildChaosTower);
	}

	static void BuildChaosTower(GameObject go)
	{
		UI_ChaosTower p = ModePanel<UI_ChaosTower>(go, PanelManager.EPANEL.CHAOSTOWER);

		// The start button: the panel sets its state itself; a tap in the off state does nothing.
		GameObject startGo = Placeholders.Child(go, "Button_Start");
		StateButton start = startGo.AddComponent<StateButton>();
		Placeholders.Set(start, "ControlOutSide", true);
		Placeholders.Set(start, "OnStateColor", Color.white);
		Placeholders.Set(start, "OffStateColor", Color.gray);
		Placeholders.Set(start, "onStateClickEvent", new EventDelegate(p, "OnStartGame"));
		Placeholders.Set(start, "offStateClickEvent", new EventDelegate());
		Placeholders.Fill(start);
		Placeholders.Label(startGo, "Label", "Start");
		Placeholders.Set(p, "btnStart", start);
		Placeholders.Set(p, "startBox", startGo.AddComponent<BoxCollider>());

		// The arrows (a tap is a press and a release: one floor).
		foreach (string arrow in new[] { "floorUpListener", "floorDownListener" })
		{
			GameObject b = Placeholders.Child(go, arrow == "floorUpListener" ? "Button_FloorUp" : "Button_FloorDown");
			b.AddComponent<BoxCollider>();
			Placeholders.Set(p, arrow, b.AddComponent<UIEventListener>());
		}

		// The boss (its card under the object shown on an event floor) and the monster cards.
		UI_ChaosTower_Boss boss = Concealed<UI_ChaosTower_Boss>(go, "bossData");
		GameObject card = Placeholders.Child(boss.gameObject, "cardObject");
		Placeholders.Set(boss, "cardObject", card);
		SRCardObjectCreator bossCard = Placeholders.Add<SRCardObjectCreator>(card, "unitData");
		Placeholders.Fill(bossCard);
		Placeholders.Set(boss, "unitData", bossCard);
		Placeholders.Fill(boss);
		Placeholders.Set(p, "bossData", boss);
		UI_ChaosTower_Minion minion = Concealed<UI_ChaosTower_Minion>(go, "minionData");
		Placeholders.Fill(minion);
		Placeholders.Set(p, "minionData", minion);

		Placeholders.Fill(p);
		// A reward cell shows its item on an item card.
		UIScrollPanel rewards = Field<UIScrollPanel>(p, "_rewardScroll");
		if (rewards.cellPrefab == null)
			rewards.cellPrefab = Placeholders.Child(rewards.gameObject, "Cell");
		UI_ChaosTower_RewardItem cell = rewards.cellPrefab.AddComponent<UI_ChaosTower_RewardItem>();
		SRCardObjectCreator itemCard = Placeholders.Add<SRCardObjectCreator>(rewards.cellPrefab, "itemCardData");
		itemCard.m_Type = SRCardObjectCreator.ECARDOBJECT_TYPE.EITEMSLOT_TYPE;
		Placeholders.Fill(itemCard);
		Placeholders.Set(cell, "itemCardData", itemCard);
		ScrollCell(rewards, typeof(UI_ChaosTower_RewardItem));
	}

	// A concealed card's view (filled by the caller): its concealing object with the level, enhance and evolution.
	static T Concealed<T>(GameObject go, string path) where T : UI_ChaosTower_Hide
	{
		T c = Placeholders.Add<T>(go, path);
		GameObject hide = Placeholders.Child(c.gameObject, "hideGO");
		Placeholders.Set(c, "hideGO", hide);
		Placeholders.Set(c, "Label_Level", Placeholders.Label(hide, "Label_Level"));
		Placeholders.Set(c, "Label_Enhance", Placeholders.Label(hide, "Label_Enhance"));
		UIEvolutionStars stars = Placeholders.Add<UIEvolutionStars>(hide, "Evolution");
		Placeholders.Fill(stars);
		Placeholders.Set(c, "Evolution", stars);
		return c;
	}
}
