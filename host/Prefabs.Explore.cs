// The prefab of the explore farms (EPANEL.EXPLORE): the main screen (its discover and help buttons), the
// excavation screen (five slot places, the slot template with its ground, arrow, icon, reward box and digger
// icons, the selected slot's info, the arrows to the slot before and after, the guild buff's button that shows
// its tooltip while held) and the popup choosing a farm's type and time; each with the components and children
// the code takes from it and its buttons wired to the handlers the code names.
using UnityEngine;

public static partial class Prefabs
{
	static bool s_ExploreConfigured;

	static partial void RegisterExplore()
	{
		if (!s_ExploreConfigured)
		{
			s_ExploreConfigured = true;
			// A place a slot (Info_Explore.c_byMAX_DISCOVER); a digger icon a farm type.
			Placeholders.SetListCount(typeof(UI_Explore_Excavation_SlotList), "_slotPosList", Info_Explore.c_byMAX_DISCOVER);
			Placeholders.SetListCount(typeof(UI_Explore_Excavation_Slot_EffectIcon), "CharIconList", (int)UI_Explore_Popup.EDISCOVER_TYPE.END);
		}
		ModePanelPrefab(PanelManager.EPANEL.EXPLORE, BuildExplore);
	}

	static void BuildExplore(GameObject go)
	{
		UI_Explore_Manager p = ModePanel<UI_Explore_Manager>(go, PanelManager.EPANEL.EXPLORE);

		// The excavation screen: the slot template (a slot takes taps: its OnClick) before the list is filled.
		GameObject discover = Placeholders.Child(go, "_uiExploreDiscover");
		UI_Explore_Excavation excavation = discover.AddComponent<UI_Explore_Excavation>();
		UI_Explore_Excavation_SlotList slots = Placeholders.Add<UI_Explore_Excavation_SlotList>(discover, "Excavation_SlotList");
		GameObject template = Placeholders.Child(slots.gameObject, "Slot");
		UI_Explore_Excavation_Slot slot = template.AddComponent<UI_Explore_Excavation_Slot>();
		Placeholders.Fill(slot);
		// The reward box's opening effect plays a second (EffectAnimWatcher waits for it).
		Scenes.Animated(FieldObject(Field<UI_Explore_RewardBox>(slot, "RewardBox"), "Efx_Item_Open"), 1f);
		Placeholders.Button(template, "", null, null);
		Placeholders.Set(slots, "_prefab", template);
		Placeholders.Fill(slots);
		Placeholders.Set(excavation, "Excavation_SlotList", slots);
		Placeholders.Fill(excavation);
		ModeButton(discover, "Button_Left", excavation, "OnClickMoveLeftSlot");
		ModeButton(discover, "Button_Right", excavation, "OnClickMoveRightSlot");
		Placeholders.Hold(discover, "Button_GuildBuff", excavation, "OnGuildBuffButtonPressed", "OnGuildBuffButtonReleased");
		Placeholders.Set(p, "_uiExploreDiscover", excavation);

		// The popup: three type tabs, then three time tabs, and its close button.
		GameObject popGo = Placeholders.Child(go, "_uiExplorePopup");
		UI_Explore_Popup pop = popGo.AddComponent<UI_Explore_Popup>();
		object typePop = Placeholders.Get(pop, "Explore_SelectType");
		GameObject types = Placeholders.Child(popGo, "Explore_SelectType");
		Placeholders.Set(typePop, "root", types);
		string[] typeNames = { "Gold", "Experience", "Stamina" };
		UI_Explore_Popup.Explore_SelectTypePop.DISCOVER_TAB[] tabs = new UI_Explore_Popup.Explore_SelectTypePop.DISCOVER_TAB[typeNames.Length];
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i] = new UI_Explore_Popup.Explore_SelectTypePop.DISCOVER_TAB();
			GameObject tab = Placeholders.Child(types, "Tab_" + i);
			Placeholders.Set(tabs[i], "wd_Tab", Placeholders.Add<UIWidget>(tab, ""));
			Placeholders.Set(tabs[i], "button", ModeButton(tab, "", pop, "OnClickSelectTypeTab" + i, typeNames[i]).GetComponent<UIButton>());
		}
		Placeholders.Set(typePop, "_discoverTabs", tabs);
		object timePop = Placeholders.Get(pop, "Explore_SelectTime");
		GameObject times = Placeholders.Child(popGo, "Explore_SelectTime");
		Placeholders.Set(timePop, "root", times);
		Placeholders.Set(timePop, "Label_Title", Placeholders.Label(times, "Label_Title"));
		string[] timeNames = { "1 h", "3 h", "10 h" };
		UITexture[] timeTex = new UITexture[timeNames.Length];
		for (int i = 0; i < timeTex.Length; i++)
		{
			timeTex[i] = Placeholders.Add<UITexture>(times, "Time_" + i);
			ModeButton(timeTex[i].gameObject, "", pop, "OnClickSelectTimeTab" + i, timeNames[i]);
		}
		Placeholders.Set(timePop, "Tex_Time", timeTex);
		ModeButton(popGo, "Button_Close", pop, "CloseExplorePopup");
		popGo.SetActive(false);
		Placeholders.Set(p, "_uiExplorePopup", pop);

		Placeholders.Fill(p);
		UI_Explore_Main main = Field<UI_Explore_Main>(p, "_uiExploreMain");
		ModeButton(FieldObject(main, "Button_Discover"), "", main, "OnClickDiscover", "Discover");
		ModeButton(FieldObject(main, "Button_Help"), "", main, "OpenHelpPanel", "Help");
		GameObject help = FieldObject(main, "Panel_Help");
		ModeButton(help, "Button_Close", main, "CloseHelpPanel");
		help.SetActive(false);
	}
}
