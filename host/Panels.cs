// The lobby panels: the PanelManager's list (EPANEL, panel type, prefab path under Prefab/UI/Lobby/Panel/) for every
// EPANEL that has a PanelBase class, and the panel prefabs, each with its class, its name and type, and its filled
// references.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Panels
{
	const string kPath = "Prefab/UI/Lobby/Panel/";

	// EPANEL → the PanelBase class PanelManager.SetPanelScript expects for it.
	static readonly Dictionary<PanelManager.EPANEL, Type> s_Classes = new Dictionary<PanelManager.EPANEL, Type>
	{
		{ PanelManager.EPANEL.BACKGROUND, typeof(UI_Background) },
		{ PanelManager.EPANEL.MAIN_TOP, typeof(UI_TopInfo_Manager) },
		{ PanelManager.EPANEL.HOME, typeof(UI_Home_Manager) },
		{ PanelManager.EPANEL.UNIT, typeof(UI_Unit_Manager) },
		{ PanelManager.EPANEL.SUMMONER, typeof(UI_UserInfoPopup) },
		{ PanelManager.EPANEL.INVENTORY, typeof(UI_Inventory) },
		{ PanelManager.EPANEL.FRIEND, typeof(UI_Friend_Panel) },
		{ PanelManager.EPANEL.GUILD, typeof(UI_Guild_Manager) },
		{ PanelManager.EPANEL.MARKET, typeof(UI_Market_Manager) },
		{ PanelManager.EPANEL.ADVENTURE_ENTER, typeof(UI_Adventure_Manager) },
		{ PanelManager.EPANEL.ARENA, typeof(UI_ArenaManager) },
		{ PanelManager.EPANEL.MAIL, typeof(UI_Mail_Panel) },
		{ PanelManager.EPANEL.CHAT, typeof(UI_ChatManager) },
		{ PanelManager.EPANEL.RANK, typeof(UI_RankManager) },
		{ PanelManager.EPANEL.DAILY_DUNGEON, typeof(UI_DailyDungeon) },
		{ PanelManager.EPANEL.MISSION, typeof(UI_Mission_Panel) },
		{ PanelManager.EPANEL.SUMMONTRAINING, typeof(UI_SummonTraining) },
		{ PanelManager.EPANEL.CHAOSTOWER, typeof(UI_ChaosTower) },
		{ PanelManager.EPANEL.ATTENDANCE, typeof(UI_Attendance_Panel) },
		{ PanelManager.EPANEL.BM_SHOP, typeof(UI_BMShop) },
		{ PanelManager.EPANEL.EXPLORE, typeof(UI_Explore_Manager) },
		{ PanelManager.EPANEL.SPELLBOOK, typeof(UI_SpellBook_Manager) },
		{ PanelManager.EPANEL.DECKSETTING, typeof(UI_DeckSetting) },
		{ PanelManager.EPANEL.EVENT, typeof(UI_Event_Panel) },
		{ PanelManager.EPANEL.RAID, typeof(UI_Raid_Panel) },
		{ PanelManager.EPANEL.HEAVENLY_ISLAND, typeof(UI_HeavenlyIsland_Panel) },
		{ PanelManager.EPANEL.ROULETTE, typeof(UI_Roulette_Panel) },
		{ PanelManager.EPANEL.ATTENDANCE_7DAY, typeof(UI_7DayAttend_Panel) },
		{ PanelManager.EPANEL.GUILD_JOURNEY, typeof(UI_Guild_Journey) },
		{ PanelManager.EPANEL.SEASON, typeof(UI_SeasonManager) },
		{ PanelManager.EPANEL.DEBUG, typeof(PanelBase) },
	};

	// Panels drawn over the current one (closed by Esc first); the background and top bar are their own layers;
	// the rest replace the screen.
	static PanelBase.EPANEL_TYPE TypeOf(PanelManager.EPANEL panel)
	{
		switch (panel)
		{
		case PanelManager.EPANEL.BACKGROUND:
			return PanelBase.EPANEL_TYPE.EPANEL_BACKGROUND;
		case PanelManager.EPANEL.MAIN_TOP:
			return PanelBase.EPANEL_TYPE.EPANEL_TOP;
		case PanelManager.EPANEL.SUMMONER:
		case PanelManager.EPANEL.MAIL:
		case PanelManager.EPANEL.CHAT:
		case PanelManager.EPANEL.MISSION:
		case PanelManager.EPANEL.ATTENDANCE:
		case PanelManager.EPANEL.ATTENDANCE_7DAY:
		case PanelManager.EPANEL.ROULETTE:
			return PanelBase.EPANEL_TYPE.EPANEL_SEMI;
		}
		return PanelBase.EPANEL_TYPE.EPANEL_DEFAULT;
	}

	public static string PrefabName(PanelManager.EPANEL panel)
	{
		return "Panel_" + panel;
	}

	// The serialized list of the PanelManager.
	public static List<PanelManager.PanelInfo> PanelInfos()
	{
		List<PanelManager.PanelInfo> list = new List<PanelManager.PanelInfo>();
		foreach (KeyValuePair<PanelManager.EPANEL, Type> kv in s_Classes)
		{
			PanelManager.PanelInfo info = new PanelManager.PanelInfo();
			info.ePanel = kv.Key;
			info.ePanelType = TypeOf(kv.Key);
			info.strPanelPath = PrefabName(kv.Key);
			list.Add(info);
		}
		return list;
	}

	public static void Register()
	{
		foreach (KeyValuePair<PanelManager.EPANEL, Type> kv in s_Classes)
		{
			PanelManager.EPANEL panel = kv.Key;
			Type type = kv.Value;
			EngineHost.RegisterPrefab(kPath + PrefabName(panel), go => Build(go, panel, type));
		}
	}

	static void Build(GameObject go, PanelManager.EPANEL panel, Type type)
	{
		go.layer = Scenes.MainUILayer;
		PanelBase p = (PanelBase)go.AddComponent(type);
		Placeholders.Set(p, "ePanel_Name", panel);
		Placeholders.Set(p, "ePanel_Type", TypeOf(panel));
		Placeholders.Set(p, "eActiveTiming", PanelBase.EACTIVE_TIMING.IMMEDIATE);
		// No inner popups: an open one would keep help from opening.
		Placeholders.Set(p, "lstInnerPopup", new List<GameObject>());
		Placeholders.Skip(typeof(PanelBase), "lstInnerPopup");
		switch (panel)
		{
		case PanelManager.EPANEL.HOME:
			BuildHome(go, (UI_Home_Manager)p);
			break;
		case PanelManager.EPANEL.MAIN_TOP:
			BuildTop(go, (UI_TopInfo_Manager)p);
			break;
		}
		Placeholders.Fill(p);
	}

	// Home: a button for each home-screen entry, each running its UI_HomeButton.OnClick_Home.
	static void BuildHome(GameObject go, UI_Home_Manager home)
	{
		GameObject list = Placeholders.Child(go, "Buttons");
		foreach (UI_HomeButton.eHOMEBUTTON e in Enum.GetValues(typeof(UI_HomeButton.eHOMEBUTTON)))
		{
			GameObject b = Placeholders.Child(list, "Button_" + e);
			UI_HomeButton hb = b.AddComponent<UI_HomeButton>();
			hb.eButtonType = e;
			hb.ePosition = UI_HomeButton.EBUTTON_POSITION.HOME;
			Placeholders.Button(b, "", hb, "OnClick_Home");
			UILabel text = Placeholders.Label(b, "Label_Text", e.ToString());
			Placeholders.Set(hb, "Label_Text", text);
			Placeholders.Fill(hb);
			Placeholders.Child(b, "event_effect").SetActive(false);
			// The shop buttons dim their category mark while the shop is closed.
			if (e == UI_HomeButton.eHOMEBUTTON.MARKET_MYSTERY || e == UI_HomeButton.eHOMEBUTTON.MARKET_BLACK)
				Placeholders.Add<UIWidget>(b, "Categori");
		}
	}

	// Top bar: the summoner, and gold, diamonds, stamina and arena tries in the order of UI_TopInfo.ETOPINFO_TYPE.
	static void BuildTop(GameObject go, UI_TopInfo_Manager top)
	{
		UI_TopInfo info = Placeholders.Add<UI_TopInfo>(go, "TopInfo");
		Type[] kinds = { typeof(UI_Top_Gold), typeof(UI_Top_Dia), typeof(UI_Top_Stamina), typeof(UI_Top_ArenaTry) };
		List<UI_TopIconBase> icons = new List<UI_TopIconBase>();
		GameObject root = Placeholders.Child(info.gameObject, "TopInfoRoot");
		for (int i = 0; i < kinds.Length; i++)
		{
			UI_TopInfo.ETOPINFO_TYPE e = (UI_TopInfo.ETOPINFO_TYPE)i;
			GameObject slot = Placeholders.Child(root, "Top_" + e);
			UI_TopIconBase icon = (UI_TopIconBase)slot.AddComponent(kinds[i]);
			icon.eTopType = e;
			if (kinds[i].GetMethod("OnClickButton") != null)
				Placeholders.Button(slot, "", icon, "OnClickButton");
			// The stamina's label shows its times while it is held.
			if (kinds[i].GetMethod("OnPressLabel") != null)
				Placeholders.Hold(slot, "Label_Value", icon, "OnPressLabel", "OnReleaseLabel");
			Placeholders.Fill(icon);
			icons.Add(icon);
		}
		Placeholders.Set(info, "lstTopInfo", icons);
		Placeholders.Set(info, "TopInfoRoot", root);
		Placeholders.Set(info, "Button_MoreGame", Placeholders.Button(info.gameObject, "Button_MoreGame", info, "OnClickMoreGame").gameObject);
		Placeholders.Set(top, "_uiTopInfo", info);
		Placeholders.Fill(info);

		// The home menu toggle of the top bar.
		UI_HomeInfo home = Placeholders.Add<UI_HomeInfo>(go, "HomeInfo");
		Placeholders.Set(home, "QuickButton", Placeholders.Button(home.gameObject, "QuickButton", home, "OnOpenClose").transform);
		Placeholders.Fill(home);
		Placeholders.Set(top, "_uiHomeInfo", home);
	}
}
