// The prefab of the guild journey (guild dungeon, EPANEL.GUILD_JOURNEY): the map with a button a dungeon
// (GuildDungeon_Master_Table), the dungeon view (its stages in a list, the chosen stage with its enter or open button,
// the member's place and tries, and who plays it now), the info (the areas and their stages, clear and rank rewards,
// the rankings) and the list of the members who gave up their share; each with the components and children the
// UI_Guild_Journey* scripts take from it, its lists' cells (with a cell size and a clipped view) and its buttons wired
// to the handlers the code names; and the result panel of its battles.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	// The map's dungeons (their PIDs in GuildDungeon_Master_Table).
	static readonly int[] s_JourneyDungeons = { 1, 2 };

	static bool s_GuildJourneyConfigured;

	static partial void RegisterGuildJourney()
	{
		if (!s_GuildJourneyConfigured)
		{
			s_GuildJourneyConfigured = true;
			// The member's share is a row of its own (below), not a group of the script's object.
			Placeholders.Skip(typeof(UI_Guild_JourneyInfo_ClearReward), "_curMyReward");
		}
		ModePanelPrefab(PanelManager.EPANEL.GUILD_JOURNEY, BuildGuildJourney);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_DungeonResult", BuildDungeonResult);
	}

	// The guild dungeon's result: the member's damage and place before and after, the battle's total damage and
	// the way back to the lobby.
	static void BuildDungeonResult(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		Panel_DungeonResult p = go.AddComponent<Panel_DungeonResult>();
		Placeholders.Fill(p);
		ModeButton(go, "Button_TotalDamage", p, "OnClickTotalDamage", "Total damage");
		ModeButton(go, "_Button_Home", p, "OnClickHome", "OK");
	}

	// A list's cell template: its cell component, set up by before (the lists it holds), then filled; a cell takes taps.
	static T JourneyScroll<T>(GameObject go, string path, Vector2 cellSize, Vector4 clip, Action<T> before = null) where T : UIScrollCell
	{
		UIScrollPanel panel = Placeholders.Add<UIScrollPanel>(go, path);
		panel.cellSize = cellSize;
		panel.baseClipRegion = clip;
		panel.cellPrefab = Placeholders.Child(panel.gameObject, "Cell");
		T cell = panel.cellPrefab.AddComponent<T>();
		if (before != null)
			before(cell);
		Placeholders.Fill(cell);
		Placeholders.Button(panel.cellPrefab, "", null, null);
		panel.cellPrefab.SetActive(false);
		return cell;
	}

	// A tab: a toggle of a radio group whose tap runs target.method.
	static UIToggle JourneyTab(GameObject go, string path, MonoBehaviour target, string method, string text, int group)
	{
		GameObject tab = ModeButton(go, path, target, method, text);
		UIToggle toggle = Placeholders.Add<UIToggle>(tab, "");
		toggle.group = group;
		return toggle;
	}

	static void BuildGuildJourney(GameObject go)
	{
		UI_Guild_Journey p = ModePanel<UI_Guild_Journey>(go, PanelManager.EPANEL.GUILD_JOURNEY);

		// The map: a button a dungeon, its name and the glow of a dungeon with an open stage.
		UI_Guild_JourneyMap map = Placeholders.Add<UI_Guild_JourneyMap>(go, "Map");
		List<UI_Guild_JourneyButton> buttons = new List<UI_Guild_JourneyButton>();
		foreach (int pid in s_JourneyDungeons)
		{
			GameObject b = Placeholders.Child(map.gameObject, "Dungeon_" + pid);
			UI_Guild_JourneyButton button = b.AddComponent<UI_Guild_JourneyButton>();
			Placeholders.Set(button, "_pid", pid);
			Placeholders.Set(button, "_type", Def.EGUILD_JOURNEY_TYPE.OPENED_DUNGEON);
			Placeholders.Set(button, "_label_Name", Placeholders.Label(b, "Label_Name"));
			Placeholders.Set(button, "_efxOpened", Placeholders.Child(b, "Efx_Opened"));
			Placeholders.Button(b, "", button, "OnClickStartJourney");
			buttons.Add(button);
		}
		Placeholders.Set(map, "_lstDungeonButton", buttons);
		Placeholders.Set(p, "_map", map);

		UI_Guild_JourneyDungeon dungeon = Placeholders.Add<UI_Guild_JourneyDungeon>(go, "Dungeon");
		Placeholders.Set(p, "_dungeon", dungeon);
		BuildJourneyStages(dungeon);
		BuildJourneyInfo(dungeon);
		BuildJourneyDonations(dungeon);
		ModeButton(dungeon.gameObject, "Button_Info", dungeon, "OpenGuildJourneyInfo", "Info");
		Placeholders.Fill(dungeon);
		dungeon.gameObject.SetActive(false);
		Placeholders.Fill(p);
	}

	// The dungeon view: the area's name, its stages (progress or the cost of opening) and the chosen stage.
	static void BuildJourneyStages(UI_Guild_JourneyDungeon dungeon)
	{
		UI_Guild_JourneyDungeonList list = Placeholders.Add<UI_Guild_JourneyDungeonList>(dungeon.gameObject, "List");
		Placeholders.Set(dungeon, "_dungeonList", list);
		UI_Guild_JourneyDungeon_Tab tab = JourneyScroll<UI_Guild_JourneyDungeon_Tab>(list.gameObject, "Scroll_Stages", new Vector2(320f, 80f),
			new Vector4(0f, 0f, 320f, 400f), t =>
			{
				Placeholders.Set(t, "_lockColor", new Color(0.5f, 0.5f, 0.5f, 1f));
				Placeholders.Set(t, "_unlockColor", Color.white);
				UIProgressBar bar = Placeholders.Add<UIProgressBar>(t.gameObject, "Bar_Value");
				bar.foregroundWidget = Placeholders.Add<UISprite>(bar.gameObject, "Foreground");
				Placeholders.Set(t, "Bar_Value", bar);
			});
		Placeholders.Set(list, "_scroll_DungeonList", tab.transform.parent.GetComponent<UIScrollPanel>());
		Placeholders.Set(list, "_selectedTR", Placeholders.Child(list.gameObject, "Selected").transform);

		// The stage: its art, story and tip, the member's place and tries (an open stage), the enter / open button
		// (a two-state button the script sets), and who plays it now.
		UI_Guild_JourneyDungeonStage stage = Placeholders.Add<UI_Guild_JourneyDungeonStage>(list.gameObject, "Stage");
		GameObject enter = Placeholders.Button(stage.gameObject, "Button_Enter", null, null).gameObject;
		StateButton state = enter.AddComponent<StateButton>();
		Placeholders.Set(state, "ControlOutSide", true);
		Placeholders.Set(state, "OnStateColor", Color.white);
		Placeholders.Set(state, "OffStateColor", Color.white);
		Placeholders.Set(state, "onStateClickEvent", new EventDelegate(stage, "OnClickEnter"));
		Placeholders.Set(state, "offStateClickEvent", new EventDelegate(stage, "OnClickOpenDungeon"));
		Placeholders.Fill(state);
		Placeholders.Set(stage, "_btnEnter", state);
		Placeholders.Set(stage, "_label_btnEnter", Placeholders.Label(enter, "Label"));
		Placeholders.Set(stage, "_sprite_btnEnter", Placeholders.Add<UISprite>(enter, "Sprite"));
		GameObject player = Placeholders.Child(stage.gameObject, "PlayerInfo");
		Placeholders.Set(stage, "_playerInfoGO", player);
		Placeholders.Set(stage, "_label_myRank", Placeholders.Label(player, "Label_MyRank"));
		Placeholders.Set(stage, "_label_myTryCnt", Placeholders.Label(player, "Label_MyTryCnt"));
		Placeholders.Fill(stage);
		Placeholders.Set(list, "_dungeonStage", stage);
		Placeholders.Fill(list);
	}

	// The info: the areas (dungeons) and the chosen area's stages in a table, the reward tab (clear rewards with the
	// member's share and the give-up buttons, rank rewards) and the ranking tab (in the guild, every player, guilds).
	static void BuildJourneyInfo(UI_Guild_JourneyDungeon dungeon)
	{
		UI_Guild_JourneyInfo info = Placeholders.Add<UI_Guild_JourneyInfo>(dungeon.gameObject, "Info");
		Placeholders.Set(dungeon, "_dungeonInfo", info);
		UIScrollView areas = Placeholders.Add<UIScrollView>(info.gameObject, "Areas");
		Placeholders.Set(info, "_scroll_AreaDungeon", areas);
		Placeholders.Set(info, "_table_AreaDungeon", Placeholders.Add<UITable>(areas.gameObject, "Table"));
		GameObject templates = Placeholders.Child(info.gameObject, "Templates");
		templates.SetActive(false);
		Placeholders.Set(info, "_trans_PrefabCaching", templates.transform);
		UI_Guild_JourneyInfo_Area area = Placeholders.Add<UI_Guild_JourneyInfo_Area>(templates, "Area");
		Placeholders.Set(area, "_infoUI", info);
		Placeholders.Fill(area);
		Placeholders.Button(area.gameObject, "", area, "OnClickArea");
		area.gameObject.SetActive(false);
		Placeholders.Set(info, "_areaPrefab", area);
		UI_Guild_JourneyInfo_Stage stage = Placeholders.Add<UI_Guild_JourneyInfo_Stage>(templates, "Stage");
		Placeholders.Set(stage, "_infoUI", info);
		Placeholders.Fill(stage);
		Placeholders.Button(stage.gameObject, "", stage, "OnClickStage");
		stage.gameObject.SetActive(false);
		Placeholders.Set(info, "_dungeonPrefab", stage);
		Placeholders.Set(info, "_toggle_Reward", JourneyTab(info.gameObject, "Tab_Reward", info, "OnClickRewardTab", "Rewards", 41));
		Placeholders.Set(info, "_toggle_Rank", JourneyTab(info.gameObject, "Tab_Rank", info, "OnClickRankTab", "Rankings", 41));

		UI_Guild_JourneyInfo_Reward reward = Placeholders.Add<UI_Guild_JourneyInfo_Reward>(info.gameObject, "Reward");
		Placeholders.Set(info, "_rewardInfoUI", reward);
		Placeholders.Set(reward, "_toggle_ClearReward", JourneyTab(reward.gameObject, "Tab_ClearReward", reward, "OnClickClearReward", "Clear", 42));
		Placeholders.Set(reward, "_toggle_RankReward", JourneyTab(reward.gameObject, "Tab_RankReward", reward, "OnClickRankReward", "By rank", 42));

		// Clear rewards: a row a time bracket (an item card each).
		UI_Guild_JourneyInfo_ClearReward clear = Placeholders.Add<UI_Guild_JourneyInfo_ClearReward>(reward.gameObject, "ClearReward");
		Placeholders.Set(reward, "_clearRewardUI", clear);
		List<UI_Guild_JourneyInfo_ClearReward.ClearRewardInfo> rows = new List<UI_Guild_JourneyInfo_ClearReward.ClearRewardInfo>();
		for (int i = 0; i < 3; i++)
			rows.Add(JourneyClearRow(clear.gameObject, "Reward_" + i));
		Placeholders.Set(clear, "lstClearReward", rows);
		// A member's share and the give-up buttons show for a member of the guild.
		GameObject members = Placeholders.Child(clear.gameObject, "Members");
		Placeholders.Set(clear, "guildMemberContentsGO", members);
		Placeholders.Set(clear, "_curMyReward", JourneyClearRow(members, "MyReward"));
		Placeholders.Set(clear, "_label_CurState", Placeholders.Label(members, "Label_CurState"));
		GameObject donate = ModeButton(members, "Button_Donation", clear, "OnClickDonation");
		Placeholders.Set(clear, "_label_DonationBtn", Placeholders.Label(donate, "Label"));
		Placeholders.Set(clear, "_sprite_DonationBtn", Placeholders.Add<UISprite>(donate, "Sprite"));
		ModeButton(members, "Button_DonationList", clear, "OnClickDonationList", "Who gave up");
		GameObject time = Placeholders.Child(clear.gameObject, "OpenTime");
		Placeholders.Set(clear, "_openTimeGO", time);
		Placeholders.Set(clear, "_label_time", Placeholders.Label(time, "Label_Time"));
		Placeholders.Fill(clear);

		// Rank rewards: the member's place and damage, and a row a rank tier (two item cards each).
		UI_Guild_JourneyInfo_RankReward byRank = Placeholders.Add<UI_Guild_JourneyInfo_RankReward>(reward.gameObject, "RankReward");
		Placeholders.Set(reward, "_rankRewardUI", byRank);
		JourneyScroll<UI_Guild_JourneyInfo_RankReward_Slot>(byRank.gameObject, "Scroll", new Vector2(600f, 90f), new Vector4(0f, 0f, 600f, 450f), slot =>
		{
			List<UI_Guild_JourneyInfo_RankReward_Slot.CRankRewardItem> items = new List<UI_Guild_JourneyInfo_RankReward_Slot.CRankRewardItem>();
			for (int i = 0; i < 2; i++)
			{
				GameObject root = Placeholders.Child(slot.gameObject, "Reward_" + i);
				UI_Guild_JourneyInfo_RankReward_Slot.CRankRewardItem item = new UI_Guild_JourneyInfo_RankReward_Slot.CRankRewardItem();
				Placeholders.Set(item, "gRoot", root);
				Placeholders.Set(item, "_itemUI", JourneyItemCreator(root));
				Placeholders.Set(item, "_label_Qty", Placeholders.Label(root, "Label_Qty"));
				items.Add(item);
			}
			Placeholders.Set(slot, "lstRewardItemUI", items);
		});
		Placeholders.Set(byRank, "_scroll_RankReward", byRank.transform.Find("Scroll").GetComponent<UIScrollPanel>());
		Placeholders.Fill(byRank);
		Placeholders.Fill(reward);

		// Rankings: the list (or the text of an empty one) and a tab a ranking.
		UI_Guild_JourneyInfo_Rank rank = Placeholders.Add<UI_Guild_JourneyInfo_Rank>(info.gameObject, "Rank");
		Placeholders.Set(info, "_rankInfoUI", rank);
		JourneyScroll<UI_Guild_JourneyInfo_RankUser>(rank.gameObject, "Scroll", new Vector2(600f, 90f), new Vector4(0f, 0f, 600f, 450f));
		Placeholders.Set(rank, "_scroll_Rank", rank.transform.Find("Scroll").GetComponent<UIScrollPanel>());
		GameObject empty = Placeholders.Child(rank.gameObject, "Empty");
		Placeholders.Set(rank, "_emptyRankGO", empty);
		Placeholders.Set(rank, "_label_Empty", Placeholders.Label(empty, "Label_Empty"));
		Placeholders.Set(rank, "_toggle_InGuildRank", JourneyTab(rank.gameObject, "Tab_InGuild", rank, "OnClickInGuildRank", "Guild members", 43));
		Placeholders.Set(rank, "_toggle_PersonalRank", JourneyTab(rank.gameObject, "Tab_Personal", rank, "OnClickPersonalRank", "All players", 43));
		Placeholders.Set(rank, "_toggle_GuildRank", JourneyTab(rank.gameObject, "Tab_Guild", rank, "OnClickGuildRank", "Guilds", 43));
		Placeholders.Fill(rank);

		ModeButton(info.gameObject, "Button_Close", info, "CloseInfo");
		Placeholders.Fill(info);
		info.gameObject.SetActive(false);
	}

	// A clear reward row: its text, amount and item card.
	static UI_Guild_JourneyInfo_ClearReward.ClearRewardInfo JourneyClearRow(GameObject go, string path)
	{
		GameObject row = Placeholders.Child(go, path);
		UI_Guild_JourneyInfo_ClearReward.ClearRewardInfo info = new UI_Guild_JourneyInfo_ClearReward.ClearRewardInfo();
		Placeholders.Set(info, "_label_RewardText", Placeholders.Label(row, "Label_RewardText"));
		Placeholders.Set(info, "_label_RewardValue", Placeholders.Label(row, "Label_RewardValue"));
		UI_ItemCard_Slot card = Placeholders.Add<UI_ItemCard_Slot>(row, "UIItemCard_Slot");
		Placeholders.Fill(card);
		Placeholders.Set(info, "_itemUI", card);
		return info;
	}

	// An item card creator (its item slot card made as the editor made it).
	static SRCardObjectCreator JourneyItemCreator(GameObject go)
	{
		SRCardObjectCreator creator = Placeholders.Add<SRCardObjectCreator>(go, "Item");
		creator.m_Type = SRCardObjectCreator.ECARDOBJECT_TYPE.EITEMSLOT_TYPE;
		Placeholders.Fill(creator);
		return creator;
	}

	// The members who gave up their share of the clear reward.
	static void BuildJourneyDonations(UI_Guild_JourneyDungeon dungeon)
	{
		UI_Guild_Journey_DonationList list = Placeholders.Add<UI_Guild_Journey_DonationList>(dungeon.gameObject, "DonationList");
		Placeholders.Set(dungeon, "_dungeonDonationList", list);
		JourneyScroll<UI_Guild_Journey_DonationUser>(list.gameObject, "Scroll", new Vector2(500f, 80f), new Vector4(0f, 0f, 500f, 400f));
		Placeholders.Set(list, "_scroll_DonationList", list.transform.Find("Scroll").GetComponent<UIScrollPanel>());
		ModeButton(list.gameObject, "Button_Close", list, "CloseUI");
		Placeholders.Fill(list);
		list.gameObject.SetActive(false);
	}
}
