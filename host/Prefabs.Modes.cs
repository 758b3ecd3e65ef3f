// The prefabs of the game modes reached from the lobby: the stage info popup (campaign and daily dungeons) and the
// sweep result, the arena (rivals, records, rewards, promotion popups), the rival popup, rankings and seasons, daily
// dungeons, raid and summoner's training (board, player piece, clouds, reward chests), the chapter star reward boxes,
// the raid battle's pattern and boss bar, the arena's and raid's result panels and the battle points popup of a won
// friend match; each with the components and children the code takes from it, its lists' item prefabs and its
// buttons wired to the handlers the code names.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static bool s_ModesConfigured;
	public const string RaidPatternPath = "Prefab/InGame/RaidPattern", BossWarningPath = "Prefab/InGame/Efx_BossWarning";

	static partial void RegisterModes()
	{
		if (!s_ModesConfigured)
		{
			s_ModesConfigured = true;
			ConfigureModes();
		}
		ModePanelPrefab(PanelManager.EPANEL.ARENA, BuildArena);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIMatchUserInfo", BuildMatchUserInfo);
		ModePanelPrefab(PanelManager.EPANEL.RANK, BuildRank);
		ModePanelPrefab(PanelManager.EPANEL.SEASON, BuildSeason);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIStageInfo_Popup", BuildStageInfo);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIClearTicketPopup", BuildClearTicketResult);
		ModePanelPrefab(PanelManager.EPANEL.DAILY_DUNGEON, BuildDailyDungeon);
		ModePanelPrefab(PanelManager.EPANEL.RAID, BuildRaid);
		ModePanelPrefab(PanelManager.EPANEL.SUMMONTRAINING, BuildSummonTraining);
		for (int pid = 1; pid <= 3; pid++)
			EngineHost.RegisterPrefab("Prefab/UI/Lobby/SummonTraining/Char2D_" + pid, go => Placeholders.Fill(go.AddComponent<Char2DAnimation>()));
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/SummonTraining/Cloud", go => Placeholders.Fill(go.AddComponent<CloudAnimation>()));
		// The battle's raid pattern (RaidManager copies one a pattern) and the boss's skill warning (blank art).
		EngineHost.RegisterPrefab(RaidPatternPath, go => go.AddComponent<RaidPattern>());
		EngineHost.RegisterPrefab(BossWarningPath, go => { });
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Raid_Boss", BuildRaidBossHud);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_ArenaResult", BuildArenaResult);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_RaidResult", BuildRaidResult);
		EngineHost.RegisterPrefab("Prefab/UI/Common/ItemBox", go =>
		{
			ItemBox box = go.AddComponent<ItemBox>();
			Placeholders.Fill(box);
			Placeholders.Button(FieldObject(box, "_goOpenTrigger"), "", box, "OnClickToOpen");
		});
	}

	// Fill rules of the modes' components (once).
	static void ConfigureModes()
	{
		// Roman numerals up to III.
		Placeholders.SetListCount(typeof(UI_ArenaRank), "_Sprite_Rank_I", 3);
		// The reward slots of an arena tier's row.
		Placeholders.SetListCount(typeof(UI_Arena_RewardItem), "_RewardSlot", 3);
		Placeholders.SetListCount(typeof(UI_Raid_Reward), "lstItem", 2);
		// The arena result's reward slots.
		Placeholders.SetListCount(typeof(Panel_ArenaResult), "_RewardSlot", 3);
		// The cloud templates a training board picks from.
		Placeholders.SetListCount(typeof(CloudAnimation), "_goCloud", 3);
		// A chapter's star reward box opens by its trigger button.
		Placeholders.AfterFill(typeof(UI_ChapterReward_Item), c =>
			Placeholders.Button(FieldObject(c, "_goOpenTrigger"), "", (ItemBox)c, "OnClickToOpen"));
		// The battle points a won friend match gave: OK closes the popup; the roulette button (shown while the roulette
		// can be played) closes it and leaves the result for the roulette.
		Placeholders.AfterFill(typeof(UI_RecvBattleBonusPoint_Popup), c =>
		{
			Placeholders.Button(c.gameObject, "Button_OK", (MonoBehaviour)c, "OnClickOK");
			Placeholders.Button(c.gameObject, "Button_Roulette", (MonoBehaviour)c, "OnClickGoToRoullet");
		});
		// The numeral sprites come with their atlas (UI_ArenaRank measures them).
		Placeholders.AfterFill(typeof(UI_ArenaRank), c =>
		{
			List<string> names = new List<string>();
			foreach (string numeral in new[] { "i_", "v_", "x_" })
				foreach (string colour in new[] { "unrank", "bronze", "silver", "gold", "white" })
					names.Add("piece_arena_number_" + numeral + colour);
			UIAtlas atlas = Atlas(c.gameObject, 20, 28, names.ToArray());
			foreach (UISprite sprite in c.GetComponentsInChildren<UISprite>(true))
			{
				sprite.atlas = atlas;
				sprite.spriteName = "piece_arena_number_i_white";
			}
			// The medal the numerals lie on (Init takes its depth).
			Placeholders.Add<UISprite>(c.gameObject, "");
		});
	}

	// The raid boss's bar in battle (raid, heavenly island, guild dungeon): its name, the stage name, the clock, the
	// damage count over two gauges that take turns (one colour a full gauge of damage) and its buff icons.
	static void BuildRaidBossHud(GameObject go)
	{
		UI_InGameUI_Raid_Boss boss = go.AddComponent<UI_InGameUI_Raid_Boss>();
		Placeholders.Fill(boss);
		UI_InGameUI_Raid_Boss_Damage damage = Field<UI_InGameUI_Raid_Boss_Damage>(boss, "_uiDamage");
		foreach (string slider in new[] { "Slider_1", "Slider_2" })
			Field<UISlider>(damage, slider).foregroundWidget = Placeholders.Add<UISprite>(FieldObject(damage, slider), "Foreground");
		Placeholders.Set(damage, "_AkaColorList", new List<Color> { Color.red, new Color(1f, 0.5f, 0f), Color.yellow, Color.green, Color.blue });
	}

	// The arena's result: win, lose and time-over pictures (their names carry the language), the tier and rank,
	// the points before and after with the change and its arrow, the reward slots, and the way home.
	static void BuildArenaResult(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		Panel_ArenaResult p = go.AddComponent<Panel_ArenaResult>();
		Placeholders.Fill(p);
		Field<UISprite>(p, "_Sprite_Result_Win").spriteName = "image_ingame_win+eng";
		Field<UISprite>(p, "_Sprite_Result_Lose").spriteName = "image_ingame_lose+eng";
		Field<UISprite>(p, "_Sprite_Result_TimeOver").spriteName = "image_ingame_timeover+eng";
		ResultButtons(go, p);
	}

	// The raid's result: the boss's words, this run's damage against the best before, and the ranking before and
	// after.
	static void BuildRaidResult(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		Panel_RaidResult p = go.AddComponent<Panel_RaidResult>();
		Placeholders.Fill(p);
		ResultButtons(go, p);
	}

	static void ResultButtons(GameObject go, Panel_Result_WithTotalDamage p)
	{
		ModeButton(go, "_Button_Home", p, "OnClickHome", "Home");
		ModeButton(go, "Button_TotalDamage", p, "OnClickTotalDamage", "Damage");
	}

	// ---- helpers ----

	static void ModePanelPrefab(PanelManager.EPANEL panel, Action<GameObject> build)
	{
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Panel/" + Panels.PrefabName(panel), build);
	}

	// A lobby panel's own settings, as Panels gives every panel.
	static T ModePanel<T>(GameObject go, PanelManager.EPANEL panel) where T : PanelBase
	{
		go.layer = Scenes.MainUILayer;
		T p = go.AddComponent<T>();
		Placeholders.Set(p, "ePanel_Name", panel);
		Placeholders.Set(p, "ePanel_Type", PanelBase.EPANEL_TYPE.EPANEL_DEFAULT);
		Placeholders.Set(p, "eActiveTiming", PanelBase.EACTIVE_TIMING.IMMEDIATE);
		Placeholders.Set(p, "lstInnerPopup", new List<GameObject>());
		return p;
	}

	// The component at a serialized field (filled before).
	static T Field<T>(object owner, string field) where T : class
	{
		return Placeholders.Get(owner, field) as T;
	}

	static GameObject FieldObject(object owner, string field)
	{
		object v = Placeholders.Get(owner, field);
		return v is GameObject ? (GameObject)v : v is Component ? ((Component)v).gameObject : null;
	}

	// The item a FlexibleList clones: its template object (kept inactive) carries a filled component of type.
	static Component ListItem(FlexibleList list, Type type, int columns = 0, float strideX = 120f, float strideY = 120f)
	{
		GameObject item = (GameObject)Placeholders.Get(list, "_prefab");
		if (item == null)
		{
			item = Placeholders.Child(list.gameObject, "Item");
			Placeholders.Set(list, "_prefab", item);
		}
		item.name = "Slot";
		Component c = Placeholders.Add(item, "", type);
		Placeholders.Fill(c);
		item.SetActive(false);
		if (list is FlexibleList2D)
		{
			if (columns > 0)
				Placeholders.Set(list, "_cntColumn", columns);
			Placeholders.Set(list, "_strideSizeX", strideX);
			Placeholders.Set(list, "_strideSizeY", strideY);
		}
		return c;
	}

	// The cell a scroll panel clones: its template object carries a filled cell component of type.
	static Component ScrollCell(UIScrollPanel panel, Type type)
	{
		if (panel.cellPrefab == null)
			panel.cellPrefab = Placeholders.Child(panel.gameObject, "Cell");
		panel.cellPrefab.name = "Cell";
		Component c = Placeholders.Add(panel.cellPrefab, "", type);
		Placeholders.Fill(c);
		// A cell takes taps (its OnClick).
		Placeholders.Button(panel.cellPrefab, "", null, null);
		panel.cellPrefab.SetActive(false);
		return c;
	}

	// An atlas (on a child of go) holding sprites of the given names and size.
	static UIAtlas Atlas(GameObject go, int width, int height, params string[] names)
	{
		UIAtlas atlas = Placeholders.Add<UIAtlas>(go, "Atlas");
		foreach (string name in names)
			atlas.spriteList.Add(new UISpriteData { name = name, width = width, height = height });
		return atlas;
	}

	// A button under go running target.method.
	static GameObject ModeButton(GameObject go, string path, MonoBehaviour target, string method, string text = null)
	{
		GameObject b = Placeholders.Button(go, path, target, method).gameObject;
		if (text != null)
			Placeholders.Label(b, "Label", text);
		return b;
	}

	// ---- arena ----

	// The arena: the player's tier, points and record, four rival slots (portrait and fight buttons), the buttons of
	// the screen, and its inner popups (battle record, reward list, promotion and demotion), hidden until opened.
	static void BuildArena(GameObject go)
	{
		UI_ArenaManager p = ModePanel<UI_ArenaManager>(go, PanelManager.EPANEL.ARENA);
		Placeholders.Fill(p);

		FlexibleList2D rivals = Field<FlexibleList2D>(p, "_uiUserListMaker");
		UI_ArenaUser rival = (UI_ArenaUser)ListItem(rivals, typeof(UI_ArenaUser), 4, 250f, 0f);
		Placeholders.Button(FieldObject(rival, "Button_Char"), "", rival, "OnUserData");
		Placeholders.Button(FieldObject(rival, "Button_Fight"), "", rival, "OnFight");

		UI_Arena_BattleRecord record = p.script_BattleRecord;
		ScrollCell(Field<UIScrollPanel>(record, "scroll_Record"), typeof(UI_Arena_BattleRecordItem));
		ModeButton(record.gameObject, "Button_Close", record, "CloseThisPopup");
		record.gameObject.SetActive(false);

		UI_Arena_RewardList rewards = Field<UI_Arena_RewardList>(p, "RewardList");
		foreach (string list in new[] { "FirstReward", "RankRewardList", "WinRewardList", "SeasonRewardList" })
			ScrollCell(Field<UIScrollPanel>(rewards, list), typeof(UI_Arena_RewardItem));
		// Each tab shows its list (UI_Arena_RewardList.Set*Toggle with the list's object).
		string[,] tabs =
		{
			{ "Button_Tab_FirstReward", "SetFirstAchievementToggle", "FirstReward" },
			{ "Button_Tab_RewardList", "SetRewardListToggle", "RankRewardList" },
			{ "Button_Tab_WinReward", "SetWinRewardToggle", "WinRewardList" },
			{ "Button_Tab_SeasonReward", "SetSeasonRewardToggle", "SeasonRewardList" },
		};
		for (int i = 0; i < tabs.GetLength(0); i++)
		{
			GameObject tab = FieldObject(rewards, tabs[i, 0]);
			Placeholders.Add<UIToggle>(tab, "").group = 31;
			Placeholders.Button(tab, "", rewards, tabs[i, 1], FieldObject(rewards, tabs[i, 2]));
		}
		ModeButton(rewards.gameObject, "Button_Close", rewards, "OnClose");
		rewards.gameObject.SetActive(false);

		foreach (string popup in new[] { "_Popup_FirstPromotion", "_Popup_Promotion", "_Popup_Demotion" })
		{
			GameObject pop = FieldObject(p, popup);
			ModeButton(pop, "Button_OK", (MonoBehaviour)Placeholders.Get(p, popup), "Close");
			pop.SetActive(false);
		}

		GameObject menu = Placeholders.Child(go, "Menu");
		ModeButton(menu, "Button_Deck", p, "OnUnitManage", "Defence deck");
		ModeButton(menu, "Button_Market", p, "OnMarket", "Arena shop");
		ModeButton(menu, "Button_Match", p, "OnUserMatch", "New rivals");
		ModeButton(menu, "Button_TimeClear", p, "OnArenaTimeClear", "Skip wait");
		ModeButton(menu, "Button_Recharge", p, "OnMatchRecharge", "Recharge tries");
		ModeButton(menu, "Button_Rank", p, "OnClickRankButton", "Ranking");
		ModeButton(menu, "Button_Season", p, "OnClickSeasonButton", "Seasons");
		ModeButton(menu, "Button_Record", p, "OnClickBattleRecord", "Battle record");
		ModeButton(menu, "Button_Reward", p, "OnRewardList", "Rewards");
	}

	// The rival popup: portrait, level, name, points, battle power, the rival's cards (summoner and five), start.
	static void BuildMatchUserInfo(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_MatchUserInfo p = go.AddComponent<UI_MatchUserInfo>();
		Placeholders.Fill(p);
		ListItem(Field<FlexibleList2D>(p, "UnitList"), typeof(UI_MatchUserDeckSlot), 6, 120f, 0f);
		Placeholders.Button(FieldObject(p, "Button_Start"), "", p, "OnGameStart");
		ModeButton(go, "Button_Close", p, "ClosePopup");
	}

	// ---- rankings and seasons ----

	// The rankings: a tab a ranking (arena, best card, guild, raid, raid guilds) with its mark, and the list.
	static void BuildRank(GameObject go)
	{
		UI_RankManager p = ModePanel<UI_RankManager>(go, PanelManager.EPANEL.RANK);
		Placeholders.Fill(p);
		ScrollCell(Field<UIScrollPanel>(p, "scrollRank"), typeof(UI_Rank));
		GameObject tabs = Placeholders.Child(go, "Tabs");
		ModeButton(tabs, "Button_Arena", p, "OnArenaRank", "Arena");
		ModeButton(tabs, "Button_Evolution", p, "OnEvolutionRank", "Cards");
		ModeButton(tabs, "Button_Guild", p, "OnGuildRank", "Guilds");
		ModeButton(tabs, "Button_RaidPerson", p, "OnRaidPersonRank", "Raid");
		ModeButton(tabs, "Button_RaidGuild", p, "OnRaidGuildRank", "Raid guilds");
	}

	// The arena seasons: the menu of seasons (a cell a season) and the chosen season's final ranking.
	static void BuildSeason(GameObject go)
	{
		UI_SeasonManager p = ModePanel<UI_SeasonManager>(go, PanelManager.EPANEL.SEASON);
		Placeholders.Fill(p);
		ScrollCell(Field<UIScrollPanel>(p, "scrollRank"), typeof(UI_Rank));
		ScrollCell(Field<UIScrollPanel>(Field<UI_SeasonMenu>(p, "MenuPanel"), "scrollMenu"), typeof(UI_Season));
		Placeholders.Label(FieldObject(p, "goLabel_Empty"), "", "No season yet");
	}

	// ---- stage info and clear tickets ----

	// The stage info popup: name, stamina, tries, rewards (gold, exp, the reward items), description, stars, the
	// stage's monsters, the attribute graph, the clear tickets, the start and recharge buttons and the arrows to
	// the stage before and after.
	static void BuildStageInfo(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_StageInfoPopup p = go.AddComponent<UI_StageInfoPopup>();
		// The arrows to the stage before and after sit in their group (hidden for the daily dungeons).
		GameObject move = Placeholders.Child(go, "MoveButton");
		Placeholders.Set(p, "MoveButton", move);
		Placeholders.Set(p, "LeftButton", Placeholders.Button(move, "LeftButton", p, "MovePrevStage").gameObject);
		Placeholders.Set(p, "RightButton", Placeholders.Button(move, "RightButton", p, "MoveNextStage").gameObject);
		Placeholders.Fill(p);
		UIScrollPanel monsters = Field<UIScrollPanel>(p, "scroll_AppearMonster");
		ScrollCell(monsters, typeof(UI_StageChar)).gameObject.name = "Cell_StageChar";
		monsters.cellSize = new Vector2(120f, 160f);
		FlexibleList2D rewards = Field<FlexibleList2D>(p, "AppearItem");
		ListItem(rewards, typeof(UI_StageInfoRewardItemSlot), 4, 110f, 0f).gameObject.name = "RewardItemSlot";
		GameObject stars = FieldObject(p, "StageClearLevel");
		for (int i = 0; i < 3; i++)
			Placeholders.Add<UISprite>(stars, "Clear" + i + "/Sprite");
		// The attribute graph: a spoke an attribute (DARK..FIRE) on a circle, each at least a fifth long.
		UIRadarGraph graph = Field<UIRadarGraph>(p, "rgAttribute");
		List<Vector3> spokes = new List<Vector3>();
		for (int i = 0; i < 5; i++)
			spokes.Add(new Vector3(60f * Mathf.Sin(i * 2f * Mathf.PI / 5f), 60f * Mathf.Cos(i * 2f * Mathf.PI / 5f), 0f));
		Placeholders.Set(graph, "lstVerices", spokes);
		Placeholders.Set(graph, "fDefault_per", 0.2f);

		UI_StageInfoClearTicket ticket = Field<UI_StageInfoClearTicket>(p, "_clearTicket");
		ModeButton(ticket.gameObject, "Button_ClearTicket", ticket, "OnClickClearTicket", "Sweep");
		ModeButton(ticket.gameObject, "Button_ClearTicket10", ticket, "OnClickClearTicket10");
		ModeButton(ticket.gameObject, "Button_BuyClearTicket", ticket, "OnClickBuyClearTicket", "Buy tickets");

		Placeholders.Button(FieldObject(p, "Button_ReCharge"), "", p, "OnIsBuyRecharge");
		ModeButton(FieldObject(p, "goAttributePopup"), "Button_Close", p, "CloseAttribute");
		ModeButton(go, "Button_Attribute", p, "OpenAttribute", "Attributes");
		ModeButton(go, "Button_Start", p, "OnStartGame", "Start");
		ModeButton(go, "Button_Close", p, "ClosePopup");
	}

	// The sweep result: a row a run (its gold, exp and items), in a clipped list.
	static void BuildClearTicketResult(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_ClearTicketResultPopup p = go.AddComponent<UI_ClearTicketResultPopup>();
		Placeholders.Fill(p);
		UI_ClearTicketList list = Field<UI_ClearTicketList>(p, "_uiClearTicketList");
		Field<UIPanel>(list, "ClearTicketList").baseClipRegion = new Vector4(0f, 0f, 800f, 500f);
		GameObject row = FieldObject(list, "_prefabClearTicket");
		row.name = "Run";
		UI_ClearTicket run = row.AddComponent<UI_ClearTicket>();
		Placeholders.Fill(run);
		ListItem(Field<FlexibleList2D>(run, "_uiRewardList"), typeof(UI_ClearTicketItemIcon), 5, 110f, 120f);
		ModeButton(go, "Button_Close", p, "OnButtonClickClose", "OK");
	}

	// ---- daily dungeons ----

	static readonly Def.EGAME_MODE_TYPE[] s_DailyDungeons =
	{
		Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1, Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2,
		Def.EGAME_MODE_TYPE.HERO_TEST1, Def.EGAME_MODE_TYPE.HERO_TEST2, Def.EGAME_MODE_TYPE.HERO_TEST3,
	};

	// The daily dungeons: a button a dungeon (its mode, name, lock and level), and the level popup (entries left,
	// eight level buttons of which five are open, each with its required level).
	static void BuildDailyDungeon(GameObject go)
	{
		UI_DailyDungeon p = ModePanel<UI_DailyDungeon>(go, PanelManager.EPANEL.DAILY_DUNGEON);
		List<UI_DailyDungeon_Button> buttons = new List<UI_DailyDungeon_Button>();
		GameObject list = Placeholders.Child(go, "Dungeons");
		string[] names = { "Rift1", "Rift2", "HeroTest1", "HeroTest2", "HeroTest3" };
		for (int i = 0; i < s_DailyDungeons.Length; i++)
		{
			Def.EGAME_MODE_TYPE mode = s_DailyDungeons[i];
			GameObject b = Placeholders.Child(list, "Dungeon_" + names[i]);
			UI_DailyDungeon_Button button = b.AddComponent<UI_DailyDungeon_Button>();
			Placeholders.Set(button, "_Mode", mode);
			Placeholders.Set(button, "_disableColor", new Color32(128, 128, 128, 255));
			Placeholders.Set(button, "_fEnableMovePosY", 20f);
			Placeholders.Fill(button);
			Placeholders.Button(b, "", button, "OnClickBtn");
			buttons.Add(button);
		}
		Placeholders.Set(p, "lstDungeonBtn", buttons);

		GameObject levels = Placeholders.Child(go, "LevelPopup");
		UI_DungeonLevel level = levels.AddComponent<UI_DungeonLevel>();
		Placeholders.Label(levels, "Label_RemainEnter");
		for (int i = 1; i <= 8; i++)
		{
			GameObject b = Placeholders.Child(levels, "Level/Level" + i);
			Placeholders.Label(b, "Label_Require");
			Placeholders.Add<UISprite>(b, "Sprite_Require");
			Placeholders.Button(b, "", level, "OnClickLevelButton", b);
		}
		ModeButton(levels, "Button_Close", level, "OnCloseLevelPopup");
		levels.SetActive(false);
		Placeholders.Set(p, "levelPopup", level);
		Placeholders.Fill(p);
	}

	// ---- raid ----

	// The raid: the boss (name, description, backdrop, portrait, its skills), the player's best damage, place and
	// tries, the reset countdown, and the reward popup (by place and for guilds), hidden until opened.
	static void BuildRaid(GameObject go)
	{
		UI_Raid_Panel p = ModePanel<UI_Raid_Panel>(go, PanelManager.EPANEL.RAID);
		// Shown once the raid info comes (Info_Raid.Recv_Rpy_Raid_MyInfo shows it).
		Placeholders.Set(p, "eActiveTiming", PanelBase.EACTIVE_TIMING.AFTER_RECVDATA);
		Placeholders.Fill(p);
		ScrollCell(Field<UIScrollPanel>(p, "SkillList"), typeof(UI_Raid_SkillIcon));
		UI_Raid_RewardPopup rewards = Field<UI_Raid_RewardPopup>(p, "rewardPopup");
		ScrollCell(Field<UIScrollPanel>(rewards, "rankRewardScroll"), typeof(UI_Raid_Reward));
		ScrollCell(Field<UIScrollPanel>(rewards, "guildRewardScroll"), typeof(UI_Raid_Reward));
		Placeholders.Button(FieldObject(rewards, "defaultToggle"), "", rewards, "OnToggleReward");
		ModeButton(rewards.gameObject, "Button_GuildReward", rewards, "OnToggleGuildReward", "Guild rewards");
		ModeButton(rewards.gameObject, "Button_Close", rewards, "CloseRewardPopup");
		rewards.gameObject.SetActive(false);
		Placeholders.Button(FieldObject(p, "buyTryGO"), "", p, "OnClickBuyResetCount");
		GameObject menu = Placeholders.Child(go, "Menu");
		ModeButton(menu, "Button_Deck", p, "OnClickDeck", "Challenge");
		ModeButton(menu, "Button_Reward", p, "OnClickRewardPopup", "Rewards");
		ModeButton(menu, "Button_Market", p, "OnClickMarket", "Raid shop");
	}

	// ---- summoner's training ----

	// The training board: 31 boards in a row (named by their step; a board takes taps), the scroll view they lie
	// in, the backdrop, the used-cost box (its list of cost steps), the rival popup (battle and close buttons),
	// and the buttons of the screen; the guild buff's button shows its tooltip while held.
	static void BuildSummonTraining(GameObject go)
	{
		UI_SummonTraining p = ModePanel<UI_SummonTraining>(go, PanelManager.EPANEL.SUMMONTRAINING);
		UIScrollView scroll = Placeholders.Add<UIScrollView>(go, "boardScroll");
		Placeholders.Add<UIPanel>(scroll.gameObject, "");
		Placeholders.Set(p, "boardScroll", scroll);
		BoardMap map = Placeholders.Add<BoardMap>(scroll.gameObject, "_boardMap");
		GameObject boards = Placeholders.Child(map.gameObject, "Boards");
		for (int i = 0; i <= Info_SummonTraining.MAX_SUMMONTRAINING_STEP; i++)
		{
			GameObject board = Placeholders.Child(boards, i.ToString());
			board.transform.localPosition = new Vector3(150f * i, (i & 1) == 1 ? 40f : 0f, 0f);
			board.AddComponent<BoxCollider>();
		}
		Placeholders.Set(map, "_BoardRoot", boards.transform);
		Placeholders.Set(p, "_boardMap", map);
		// The backdrop's sprite sets of day, sunset and night.
		SummonTrainingBG bg = Placeholders.Add<SummonTrainingBG>(go, "_Background");
		SummonTrainingBG.StageDataSet[] sets = new SummonTrainingBG.StageDataSet[(int)SummonTrainingBG.ESTAGE_TYPE.MAX];
		for (int i = 0; i < sets.Length; i++)
			sets[i] = new SummonTrainingBG.StageDataSet();
		Placeholders.Set(bg, "_stageDataSet", sets);
		Placeholders.Set(p, "_Background", bg);
		Placeholders.Fill(p);

		UI_UsedCost cost = Field<UI_UsedCost>(p, "_uiUsedCost");
		ListItem(Field<FlexibleList2D>(cost, "uiExpandedList"), typeof(UI_UsedCostDescLine), 1, 0f, 40f);
		Placeholders.Button(cost.gameObject, "", p, "OnClickUsedCost");

		UI_SummonTrainMatchCharPopup rival = Field<UI_SummonTrainMatchCharPopup>(p, "_popupMatchChar");
		ModeButton(rival.gameObject, "Button_Battle", rival, "OnClickBattle", "Battle");
		ModeButton(rival.gameObject, "Button_Close", rival, "OnClickClose");

		GameObject menu = Placeholders.Child(go, "Menu");
		ModeButton(menu, "Button_Reset", p, "OnReset", "Reset");
		ModeButton(menu, "Button_Market", p, "OnOpenMarket", "Training shop");
		Placeholders.Hold(go, "Button_GuildBuff", p, "OnGuildBuffButtonPressed", "OnGuildBuffButtonReleased");
	}
}
