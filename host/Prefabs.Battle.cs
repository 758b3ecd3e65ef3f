// The prefabs of the battle group: the campaign screen (adventure panel, chapter and stage icon prefabs), the deck
// screen, the loading screen's battle parts, the battle scene's map, UI panel, HUDs, character and effect objects,
// and the result panels; each with the components and children the code takes from it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static bool s_BattleConfigured;

	static partial void RegisterBattle()
	{
		if (!s_BattleConfigured)
		{
			s_BattleConfigured = true;
			ConfigureBattle();
		}
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Panel/" + Panels.PrefabName(PanelManager.EPANEL.ADVENTURE_ENTER), BuildAdventure);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Chapter/Stage_Icon", BuildStageIcon);
		for (int i = 1; i <= 12; i++)
			EngineHost.RegisterPrefab("Prefab/UI/Lobby/Chapter/Chapter" + i, BuildChapter);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIStageInfo_Popup", BuildStageInfoPopup);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Panel/" + Panels.PrefabName(PanelManager.EPANEL.DECKSETTING), BuildDeckSetting);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_InGameData", BuildInGameData);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/HUDs", BuildHuds);
		EngineHost.RegisterPrefab("Prefab/Map/Stage/Stage_Forest", BuildStageMap);
		EngineHost.RegisterPrefab("Prefab/Char_3D/*", go =>
		{
			if (go.name == "CineBattleCry")
				BuildCineBattleCry(go);
			else
				BuildCharSprite(go);
		});
		EngineHost.RegisterPrefab("Prefab/UI/InGame/CineBattleCryCard", BuildCineBattleCryCard);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_CineBattleCry", BuildCineBattleCryPanel);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_Pause", BuildPause);
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Popup_ResultTotalDamage", BuildTotalDamage);
		foreach (string result in new string[] { "Panel_DefaultResult", "Panel_TutorialResult", "Panel_ArenaResult", "Panel_RaidResult", "Panel_DungeonResult" })
		{
			Type type = typeof(CachingMonoBehaviour).Assembly.GetType(result);
			EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/" + result, go => BuildResult(go, type));
		}
	}

	// Fill rules of the battle group's components (once).
	static void ConfigureBattle()
	{
		// One box a reward step (10, 20, 30 stars).
		Placeholders.SetListCount(typeof(UI_ChapterReward), "itemBox", 3);
		// The card list's filter toggles: a toggle a target (SRCardList_Order.EORDER_TARGET), an element (NONE..FIRE)
		// and a sort (EORDER_SORT).
		Placeholders.SetListCount(typeof(UI_DeckSetting_CardList), "lstTargetToggle", Enum.GetValues(typeof(SRCardList_Order.EORDER_TARGET)).Length);
		Placeholders.SetListCount(typeof(UI_DeckSetting_CardList), "lstAttToggle", (int)Def.E_ATTRIBUTE.MAX);
		Placeholders.SetListCount(typeof(UI_DeckSetting_CardList), "lstSortToggle", Enum.GetValues(typeof(SRCardList_Order.EORDER_SORT)).Length);
		// The gold label of the battle's drop counter pulses when gold comes in.
		Placeholders.Extra(typeof(UI_InGameUI_DropItemManager), "Label_Gold", typeof(TweenScale));
		// The guild buff tooltip's rows.
		Placeholders.AfterFill(typeof(UI_InGameUI_GuildBuffTip), c => ListTemplate<UI_InGameUI_GuildBuffDesc>((FlexibleList)Placeholders.Get(c, "_uiBuffList"), "BuffDesc"));
	}

	// A lobby panel's own settings, as Panels gives every panel.
	static T Panel<T>(GameObject go, PanelManager.EPANEL panel) where T : PanelBase
	{
		go.layer = Scenes.MainUILayer;
		T p = go.AddComponent<T>();
		Placeholders.Set(p, "ePanel_Name", panel);
		Placeholders.Set(p, "ePanel_Type", PanelBase.EPANEL_TYPE.EPANEL_DEFAULT);
		Placeholders.Set(p, "eActiveTiming", PanelBase.EACTIVE_TIMING.IMMEDIATE);
		Placeholders.Set(p, "lstInnerPopup", new List<GameObject>());
		return p;
	}

	// The campaign screen: the scrolling map the chapters hang under (with the arrow of the next stage), and the
	// stage info bar: chapter name, mode frames and buttons, page arrows and the page dots.
	static void BuildAdventure(GameObject go)
	{
		UI_Adventure_Manager p = Panel<UI_Adventure_Manager>(go, PanelManager.EPANEL.ADVENTURE_ENTER);
		GameObject map = Placeholders.Child(go, "Map");
		map.AddComponent<UIPanel>();
		map.AddComponent<SpringPanel>();
		Placeholders.Child(map, "Arrow");

		GameObject info = Placeholders.Child(go, "Stage_Info");
		Placeholders.Label(info, "Label_Chapter");
		Placeholders.Child(info, "NormalFrame");
		Placeholders.Child(info, "HeroFrame");
		Placeholders.Add<UISprite>(info, "Button_Normal/CheckMark");
		Placeholders.Button(info, "Button_Normal", p, "OnClickModeNormal");
		Placeholders.Add<UISprite>(info, "Button_Hero/CheckMark");
		Placeholders.Button(info, "Button_Hero", p, "OnClickModeHeroic");
		Placeholders.Button(info, "Button_Left", p, "OnClickMoveLeft");
		Placeholders.Button(info, "Button_Right", p, "OnClickMoveRight");
		GameObject dot = Placeholders.Child(info, "CurrentPosition/Dot_");
		Placeholders.Add<UISprite>(dot, "").width = 20;
		Placeholders.Add<UISprite>(dot, "Back").width = 20;
		Placeholders.Fill(p);
	}

	// A chapter: five stage tiles in a row; each tile takes a stage icon (Stage_Icon) as its child.
	static void BuildChapter(GameObject go)
	{
		UI_ChapterObject chapter = go.AddComponent<UI_ChapterObject>();
		List<UI_StageObject> stages = new List<UI_StageObject>();
		for (int i = 0; i < 5; i++)
		{
			GameObject tile = Placeholders.Child(go, "Stage_" + (i + 1));
			tile.transform.localPosition = new Vector3(-400f + 200f * i, 0f, 0f);
			stages.Add(tile.AddComponent<UI_StageObject>());
		}
		Placeholders.Set(chapter, "_lstStage", stages);
	}

	// A stage icon: its flag, number, stars, hero count, the summon-stone part and its collider (the click runs
	// UI_StageIcon.OnClick).
	static void BuildStageIcon(GameObject go)
	{
		UI_StageIcon icon = go.AddComponent<UI_StageIcon>();
		BoxCollider col = go.AddComponent<BoxCollider>();
		Placeholders.Set(icon, "_collider", col);
		Placeholders.Set(icon, "Label_StageNum", Placeholders.Label(go, "Label_StageNum"));
		Placeholders.Set(icon, "Label_HeroCount", Placeholders.Label(go, "Label_HeroCount"));
		GameObject clear = Placeholders.Child(go, "ClearLevel");
		Placeholders.Set(icon, "ClearLevel", clear);
		Placeholders.Set(icon, "ClearLevelStars", new GameObject[] { Placeholders.Child(clear, "Star_1"), Placeholders.Child(clear, "Star_2"), Placeholders.Child(clear, "Star_3") });
		GameObject stone = Placeholders.Child(go, "Stone");
		Placeholders.Set(icon, "stoneStageGO", stone);
		UIProgressBar bar = Placeholders.Add<UIProgressBar>(stone, "Bar_Stone");
		bar.foregroundWidget = Placeholders.Add<UISprite>(bar.gameObject, "Foreground");
		Placeholders.Set(icon, "Bar_Stone", bar);
		Placeholders.Fill(icon);
	}

	// The stage info popup: name, stamina, rewards, stars (Clear0..2/Sprite), the monsters' scroll (cells of
	// UI_StageChar) and attribute graph (a spoke an element, DARK..FIRE), four reward slots, the clear tickets,
	// the previous/next stage arrows, Close and Start (OnStartGame opens the deck screen).
	static void BuildStageInfoPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_StageInfoPopup p = go.AddComponent<UI_StageInfoPopup>();
		GameObject stars = Placeholders.Child(go, "StageClearLevel");
		for (int i = 0; i < 3; i++)
			Placeholders.Child(stars, "Clear" + i + "/Sprite");
		Placeholders.Set(p, "StageClearLevel", stars);

		UIScrollPanel scroll = Placeholders.Add<UIScrollPanel>(go, "scroll_AppearMonster");
		GameObject cell = Placeholders.Child(scroll.gameObject, "Cell_StageChar");
		UI_StageChar stageChar = cell.AddComponent<UI_StageChar>();
		SRCardObjectCreator creator = Placeholders.Add<SRCardObjectCreator>(cell, "cardObject");
		Placeholders.Fill(stageChar);
		scroll.cellPrefab = cell;
		scroll.cellSize = new Vector2(120f, 160f);
		Placeholders.Set(p, "scroll_AppearMonster", scroll);

		FlexibleList2D rewards = Placeholders.Add<FlexibleList2D>(go, "AppearItem");
		Placeholders.Set(rewards, "_cntColumn", 4);
		Placeholders.Set(rewards, "_strideSizeX", 110f);
		GameObject slot = Placeholders.Child(rewards.gameObject, "RewardItemSlot");
		Placeholders.Fill(slot.AddComponent<UI_StageInfoRewardItemSlot>());
		slot.SetActive(false);
		Placeholders.Set(rewards, "_prefab", slot);
		Placeholders.Set(p, "AppearItem", rewards);

		UIRadarGraph graph = Placeholders.Add<UIRadarGraph>(go, "rgAttribute");
		List<Vector3> spokes = new List<Vector3>();
		for (int i = 0; i < 5; i++)
		{
			float a = Mathf.PI / 2f - i * 2f * Mathf.PI / 5f;
			spokes.Add(new Vector3(Mathf.Cos(a) * 60f, Mathf.Sin(a) * 60f, 0f));
		}
		Placeholders.Set(graph, "lstVerices", spokes);
		Placeholders.Set(graph, "fDefault_per", 0.2f);
		Placeholders.Set(p, "rgAttribute", graph);

		GameObject move = Placeholders.Child(go, "MoveButton");
		Placeholders.Set(p, "MoveButton", move);
		Placeholders.Set(p, "LeftButton", Placeholders.Button(move, "LeftButton", p, "MovePrevStage").gameObject);
		Placeholders.Set(p, "RightButton", Placeholders.Button(move, "RightButton", p, "MoveNextStage").gameObject);
		Placeholders.Button(go, "Button_Attribute", p, "OpenAttribute");
		Placeholders.Button(go, "Button_Close", p, "ClosePopup");
		Placeholders.Label(Placeholders.Button(go, "Button_Start", p, "OnStartGame").gameObject, "Label", "Start");
		Placeholders.Fill(p);
		UI_StageInfoClearTicket ticket = (UI_StageInfoClearTicket)Placeholders.Get(p, "_clearTicket");
		Placeholders.Button(ticket.gameObject, "Button_ClearTicket", ticket, "OnClickClearTicket");
		Placeholders.Button(ticket.gameObject, "Button_ClearTicket10", ticket, "OnClickClearTicket10");
	}

	// A scroll list whose cells are copies of a hidden cell template of type T, cellsPerLine a line.
	static UIScrollPanel Scroll<T>(GameObject go, string path, string cellName, int cellsPerLine, Vector2 cellSize, Vector4 clip, out T cell) where T : UIScrollCell
	{
		UIScrollPanel scroll = Placeholders.Add<UIScrollPanel>(go, path);
		GameObject template = Placeholders.Child(scroll.gameObject, cellName);
		template.AddComponent<BoxCollider>();
		cell = template.AddComponent<T>();
		scroll.cellPrefab = template;
		scroll.cellCountPerLine = cellsPerLine;
		scroll.cellSize = cellSize;
		scroll.baseClipRegion = clip;
		Placeholders.Fill(scroll);
		return scroll;
	}

	// The deck screen: the summoner (two cards that swap on a click), the deck (two lines of seven slots, a click
	// takes a card out), the owned cards and spells (a click puts one in), the filter, the card and spell details,
	// and the Start, auto-repeat, auto-setting and clear buttons.
	static void BuildDeckSetting(GameObject go)
	{
		UI_DeckSetting p = Panel<UI_DeckSetting>(go, PanelManager.EPANEL.DECKSETTING);
		GameObject summoner = Placeholders.Child(go, "Contents/Summoner");
		GameObject cards = Placeholders.Child(summoner, "Contents");
		int[] depths = { (int)UI_DeckSetting.SummonerCard.EPOSITION_RENDERQ.BACK, (int)UI_DeckSetting.SummonerCard.EPOSITION_RENDERQ.FRONT };
		string[] names = { "Card_Back", "Card_Front" };
		for (int i = 0; i < 2; i++)
		{
			SRCardObjectCreator card = Placeholders.Add<SRCardObjectCreator>(cards, names[i]);
			Placeholders.Set(card, "m_depth", depths[i]);
			Placeholders.Fill(card);
		}
		Placeholders.Add<BoxCollider>(summoner, "");
		Placeholders.Set(p, "eventSummoner", Placeholders.Add<UIEventListener>(summoner, ""));

		UIButton start = Placeholders.Button(go, "Button_Start", p, "OnClickStart");
		Placeholders.Set(p, "Label_Start", Placeholders.Label(start.gameObject, "Label_Start"));
		Placeholders.Set(p, "Button_AutoRepeat", Placeholders.Button(go, "Button_AutoRepeat", p, "OnClickAutoRepeat"));
		Placeholders.Set(p, "Button_recommentDeck", Placeholders.Button(go, "Button_recommentDeck", p, "OpenRecommendDeck").gameObject);
		Placeholders.Label(Placeholders.Button(go, "Button_AutoSetting", p, "OnAutoSetting").gameObject, "Label", "Auto");
		Placeholders.Label(Placeholders.Button(go, "Button_Clear", p, "OnClearDeckSetting").gameObject, "Label", "Clear");

		UI_DeckList deckList = Placeholders.Add<UI_DeckList>(go, "_deckList");
		UI_Setting_Deck deckCell;
		UIScrollPanel deckScroll = Scroll(deckList.gameObject, "scroll_Deck", "Cell_Deck", 7, new Vector2(120f, 160f), new Vector4(0f, 0f, 840f, 320f), out deckCell);
		Placeholders.Fill(deckCell);
		UIDragDropItem deckDrag = deckCell.gameObject.AddComponent<UI_Setting_DeckDragDrop>();
		Placeholders.Set(deckDrag, "_deckCompnent", deckCell);
		Placeholders.Set(deckCell, "_dragDropItem", deckDrag);
		Placeholders.Set(deckList, "scroll_Deck", deckScroll);
		Placeholders.Fill(deckList);

		UI_DeckSetting_CardList cardList = Placeholders.Add<UI_DeckSetting_CardList>(go, "cardList");
		UI_Setting_Card cardCell;
		UIScrollPanel cardScroll = Scroll(cardList.gameObject, "scroll_CardList", "Cell_Card", 5, new Vector2(120f, 160f), new Vector4(0f, 0f, 600f, 640f), out cardCell);
		UI_Setting_CardDragDrop cardDrag = cardCell.gameObject.AddComponent<UI_Setting_CardDragDrop>();
		Placeholders.Set(cardDrag, "_cardCompnent", cardCell);
		Placeholders.Set(cardCell, "_cardDragDrop", cardDrag);
		Placeholders.Fill(cardCell);
		Placeholders.Set(cardList, "scroll_CardList", cardScroll);
		Placeholders.Button(cardList.gameObject, "Button_Filter", cardList, "OpenFilter");
		Placeholders.Fill(cardList);
		GameObject filter = (GameObject)Placeholders.Get(cardList, "goFilterPopup");
		Placeholders.Button(filter, "Button_OK", cardList, "OnCompleteFilter");
		Placeholders.Button(filter, "Button_Close", cardList, "CloseFilterPopup");
		// The filter's toggles (radio groups, each running its handler) sit in the filter popup.
		FilterToggles(cardList, filter, "lstTargetToggle", 1, "OnClickTarget_Char", "OnClickTarget_Spell", "OnClickTarget_All");
		FilterToggles(cardList, filter, "lstAttToggle", 2, "OnClickColor_All", "OnClickColor_Dark", "OnClickColor_Light", "OnClickColor_Water", "OnClickColor_Tree", "OnClickColor_Fire");
		FilterToggles(cardList, filter, "lstSortToggle", 3, "OnClickSort_Level", "OnClickSort_Enhance", "OnClickSort_Evolution", "OnClickSort_Cost", "OnClickSort_BattleValue");
		FilterToggles(cardList, filter, "ascendingOnToggle", 4, "OnClick_AscendingOn");
		FilterToggles(cardList, filter, "ascendingOffToggle", 4, "OnClick_AscendingOff");
		((BoxCollider)Placeholders.Get(cardList, "bc_TargetToggle")).transform.SetParent(filter.transform, false);
		filter.SetActive(false);

		Placeholders.Fill(p);
	}

	// The toggles of one filter row (a list field of ToggleObject, or a single one): moved into the filter popup,
	// one radio group, the i-th toggle running handlers[i].
	static void FilterToggles(UI_DeckSetting_CardList list, GameObject filter, string field, int group, params string[] handlers)
	{
		object value = Placeholders.Get(list, field);
		System.Collections.IList items = value as System.Collections.IList ?? new object[] { value };
		for (int i = 0; i < items.Count; i++)
		{
			UIToggle toggle = (UIToggle)Placeholders.Get(items[i], "toggle");
			toggle.group = group;
			toggle.gameObject.AddComponent<BoxCollider>();
			if (i < handlers.Length)
				toggle.onChange.Add(new EventDelegate(list, handlers[i]));
			toggle.transform.parent.SetParent(filter.transform, false);
		}
	}

	// The battle's UI (UI_InGameUI_Manager finds its parts by path): AlphaPanel with the top bar (system menu,
	// stage name, time limit, enemy buffs, drops) and the bottom bar (the summoner's slot and the hand of cards
	// with the mana bar); the start and Zeus effects, the skill tooltips, the notice and the used-spell card.
	static void BuildInGameData(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		GameObject alpha = Placeholders.Child(go, "AlphaPanel");
		alpha.AddComponent<UIPanel>();
		GameObject top = Placeholders.Child(alpha, "Top");
		UI_InGameUI_SysMenu sysMenu = Placeholders.Add<UI_InGameUI_SysMenu>(top, "System_Menu");
		Placeholders.Fill(sysMenu);
		// The toggles' effect and lock marks are their own children (the filler would make the first one the
		// button itself, which the toggle then hides).
		foreach (string toggle in new string[] { "Button_x2", "Button_AutoSkill", "Button_AutoRepeat" })
			OwnChildren(sysMenu, toggle, "efxOn", "rootLock");
		// Speed (x1, x2, x3 in turn), auto skill, auto repeat and pause.
		Placeholders.Button(sysMenu.gameObject, "Button_x2", sysMenu, "OnClickPlayFast");
		Placeholders.Button(sysMenu.gameObject, "Button_AutoSkill", sysMenu, "OnClickAutoSkill");
		Placeholders.Button(sysMenu.gameObject, "Button_AutoRepeat", sysMenu, "OnClickAutoRepeat");
		Placeholders.Button(sysMenu.gameObject, "Button_Pause", sysMenu, "OnClickPause");
		// The guild buffs' tooltip, shown while its button is held.
		Placeholders.Hold(sysMenu.gameObject, "Button_GuildBuff", sysMenu, "OnPushGuildBuff", "OnReleaseGuildBuff");
		Placeholders.Label(top, "StageInfo/Label_StageName");
		Placeholders.Fill(Placeholders.Add<UI_InGameUI_LimitTime>(top, "LimitTime"));
		Placeholders.Fill(Placeholders.Add<UI_InGameUI_BuffList>(top, "EnemyBuffList"));
		Placeholders.Fill(Placeholders.Add<UI_InGameUI_DropItemManager>(top, "DropItem"));

		GameObject bottom = Placeholders.Child(alpha, "Bottom");
		UI_InGameUI_CardList cardList = Placeholders.Add<UI_InGameUI_CardList>(bottom, "CardList");
		Placeholders.Set(cardList, "prefabUnitCard", HandCard<UI_InGameUI_Card>(cardList, "Card_Unit"));
		Placeholders.Set(cardList, "prefabSpellCard", HandCard<UI_InGameUI_SpellCard>(cardList, "Card_Spell"));
		Placeholders.Fill(cardList);
		UI_InGameUI_Summoner summoner = Placeholders.Add<UI_InGameUI_Summoner>(bottom, "Summoner");
		Placeholders.Set(summoner, "Box_Col", summoner.gameObject.AddComponent<BoxCollider>());
		Placeholders.Set(summoner, "_uiCardList", cardList);
		Placeholders.Fill(summoner);
		// The summoner's slot is no hand card.
		UI_InGameUI_Card own = (UI_InGameUI_Card)Placeholders.Get(summoner, "_uiCard");
		Placeholders.Set(summoner, "_uiCard", null);
		if (own != null)
			UnityEngine.Object.DestroyImmediate(own.gameObject);

		GameObject efx = Placeholders.Child(go, "Efx");
		Placeholders.Child(efx, "efxUI_gamestart_rush");
		Scenes.Animated(Placeholders.Child(efx, "ZeusEfx/efx_ui_comb_123Zeus"), 1f);
		Placeholders.Fill(Placeholders.Add<UI_InGameUI_SkillTooltipMgr>(go, "Tips/SkillToolTips"));
		Placeholders.Child(go, "Notice_CS");
		Placeholders.Fill(Placeholders.Add<UI_InGameUI_UseSpellCard>(go, "UseSpellCard"));
	}

	// The battle's HUD templates that HudMgr takes from HudPrefab, each a hidden child: a unit's HP bar (attribute
	// icon, HP gauge with the bar that trails its drops, shield gauge, debug label), the damage texts (one HUDText a
	// DamageText.EANIMATION, coloured by side), the gold drop, the skill tooltip, the battle cry mark and the boss mark.
	static void BuildHuds(GameObject go)
	{
		HudPrefab p = go.AddComponent<HudPrefab>();
		GameObject hp = Placeholders.Child(go, "HpBar");
		Hud_HpBar bar = hp.AddComponent<Hud_HpBar>();
		Placeholders.Fill(bar);
		((UILabel)Placeholders.Get(bar, "debugLabel")).gameObject.SetActive(false);
		// Each gauge's slider hands its changes to the gauge (and so to its trailing bar).
		foreach (string field in new string[] { "_hpCtrlGauge", "_sheildCtrlGauge" })
		{
			UIGaugeDecEfxLinker gauge = (UIGaugeDecEfxLinker)Placeholders.Get(bar, field);
			GaugeSlider(gauge);
			GaugeSlider((UIGaugeCtrl)Placeholders.Get(gauge, "_hpBarDecEfx"));
			((UISlider)Placeholders.Get(gauge, "_uiSlider")).onChange.Add(new EventDelegate(gauge, "OnChangeValue"));
		}
		p.hpBar = Hidden(hp);

		Hud_DamageTextLinker linker = Placeholders.Add<Hud_DamageTextLinker>(go, "DamageText");
		for (int i = 0; i < (int)DamageText.EANIMATION.END; i++)
		{
			DamageText.EANIMATION ani = (DamageText.EANIMATION)i;
			GameObject text = Placeholders.Child(linker.gameObject, ani.ToString());
			text.AddComponent<Hud_DamageText>();
			HUDText hud = text.AddComponent<HUDText>();
			hud.fontSize = ani == DamageText.EANIMATION.CRITICAL ? 28 : 20;
			HUDTextColorSet colors = text.AddComponent<HUDTextColorSet>();
			bool damage = ani == DamageText.EANIMATION.DAMAGE || ani == DamageText.EANIMATION.CRITICAL || ani == DamageText.EANIMATION.ADD_DAMAGE;
			colors.player = damage ? new Color(1f, 0.3f, 0.3f) : new Color(0.4f, 1f, 0.4f);
			colors.enemy = damage ? Color.white : new Color(1f, 0.6f, 0.2f);
			linker.prefabs[i] = Hidden(text);
		}
		p.damageText = linker;

		GameObject gold = Placeholders.Child(go, "GoldDrop");
		Placeholders.Add<UISprite>(gold, "Sprite_Gold").spriteName = "icon_gold";
		Scenes.Animated(gold, 1f);
		p.goldDrop = Hidden(gold);

		GameObject tip = Placeholders.Child(go, "SkillTooltip");
		Placeholders.Fill(tip.AddComponent<Hud_SkillTooltip>());
		p.skillTooltip = Hidden(tip);

		GameObject cry = Placeholders.Child(go, "BattleCry");
		Placeholders.Fill(cry.AddComponent<Hud_BattleCryTargetState>());
		p.battleCry = Hidden(cry);

		GameObject boss = Placeholders.Child(go, "BossMark");
		boss.AddComponent<Hud_BossMark>();
		Placeholders.Add<UISprite>(boss, "Sprite_BossMark").spriteName = "icon_boss";
		p.bossMark = Hidden(boss);
	}

	// A gauge's slider draws its value with a foreground sprite.
	static void GaugeSlider(UIGaugeCtrl gauge)
	{
		UISlider slider = (UISlider)Placeholders.Get(gauge, "_uiSlider");
		slider.foregroundWidget = Placeholders.Add<UISprite>(slider.gameObject, "Foreground");
	}

	static GameObject Hidden(GameObject template)
	{
		template.SetActive(false);
		return template;
	}

	// A hand card template under the card list (the list shows it as the first card and copies it): its collider
	// and slide tween on itself, its card face and the skill slot of the unit it summons.
	static GameObject HandCard<T>(UI_InGameUI_CardList list, string name) where T : UI_InGameUI_CardBase
	{
		GameObject card = Placeholders.Child(list.gameObject, name);
		T c = card.AddComponent<T>();
		Placeholders.Set(c, "Box_Col", card.AddComponent<BoxCollider>());
		Placeholders.Set(c, "tweenMove", card.AddComponent<TweenPosition>());
		Placeholders.Set(c, "_uiCardList", list);
		Placeholders.Fill(c);
		return card;
	}

	// A stage map: the area the units move in (x from the map start to the enemy's start, y from -120 to 140), no
	// camera zoom on entry.
	static void BuildStageMap(GameObject go)
	{
		MapStageInfo map = go.AddComponent<MapStageInfo>();
		Placeholders.Set(map, "_min", new Vector2(0f, -120f));
		Placeholders.Set(map, "_max", new Vector2(1280f, 140f));
		Placeholders.Fill(map);
	}

	// The hidden row template a FlexibleList copies: an object with the row's component T, filled.
	static void ListTemplate<T>(FlexibleList list, string name) where T : Component
	{
		GameObject row = Placeholders.Child(list.gameObject, name);
		Placeholders.Fill(row.AddComponent<T>());
		row.SetActive(false);
		Placeholders.Set(list, "_prefab", row);
	}

	// The objects the battle scene held besides its UI: the game camera over the stage (the HUDs follow the units
	// through it), the result manager (the result panel of the mode goes under it when it wakes) and the battle cry
	// effects (the caster's, and the magic squares of each buff type: aiming and done, in Buffs.BuffType order).
	public static void BattleSceneObjects(GameObject anchor)
	{
		GameObject cam = new GameObject("GameCamera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 360f;
		cam.transform.position = new Vector3(640f, 200f, -1000f);
		Placeholders.Child(anchor, "ResultManager").AddComponent<ResultManager>();
		GameObject cry = new GameObject("BattleCryEfxMgr");
		Placeholders.Child(cry, "Efx_Caster");
		GameObject squares = Placeholders.Child(cry, "Efx_MagicSquare");
		for (int i = 0; i < 2 * Enum.GetValues(typeof(Buffs.BuffType)).Length; i++)
			Placeholders.Child(squares, "MagicSquare_" + i);
		cry.AddComponent<BattleCryEfxMgr>();
	}

	// A result panel of a mode; the default one (campaign and the like) with its win part (stars, play time, exp,
	// gold, the cards and the rewards), its lose part and its buttons.
	static void BuildResult(GameObject go, Type type)
	{
		go.layer = Scenes.MainUILayer;
		Component panel = go.AddComponent(type);
		if (type == typeof(Panel_DefaultResult))
			BuildDefaultResult(go, (Panel_DefaultResult)panel);
		Placeholders.Fill(panel);
	}

	static void BuildDefaultResult(GameObject go, Panel_DefaultResult p)
	{
		Panel_DefaultResult_Win win = Placeholders.Add<Panel_DefaultResult_Win>(go, "_Object_Win");
		// Three rank stars, each shown with its animation.
		Type starType = typeof(Panel_DefaultResult_Win).GetNestedType("UIRankStar", System.Reflection.BindingFlags.NonPublic);
		Array stars = Array.CreateInstance(starType, 3);
		for (int i = 0; i < 3; i++)
		{
			object star = Activator.CreateInstance(starType);
			GameObject starGo = Placeholders.Child(win.gameObject, "Rank_Star_" + (i + 1));
			Animator anim = starGo.AddComponent<Animator>();
			RuntimeAnimatorController controller = new RuntimeAnimatorController();
			AnimationClip clip = new AnimationClip();
			clip.name = "star";
			clip.length = 0.5f;
			controller.animationClips = new AnimationClip[] { clip };
			anim.runtimeAnimatorController = controller;
			Placeholders.Set(star, "go", starGo);
			Placeholders.Set(star, "anim", anim);
			stars.SetValue(star, i);
		}
		Placeholders.Set(win, "Rank_LevelStars", stars);
		UI_InGameUI_ResultChar charCell;
		Placeholders.Set(win, "Result_Char", Scroll(win.gameObject, "Result_Char", "Cell_ResultChar", 6, new Vector2(120f, 180f), new Vector4(0f, 0f, 720f, 180f), out charCell));
		Placeholders.Fill(charCell);
		UI_InGameUI_ResultItemList items = Placeholders.Add<UI_InGameUI_ResultItemList>(win.gameObject, "Result_Item");
		UI_InGameUI_ResultItem itemCell;
		Placeholders.Set(items, "_uiScrollPanel", Scroll(items.gameObject, "ScrollPanel", "Cell_ResultItem", 6, new Vector2(100f, 100f), new Vector4(0f, 0f, 600f, 100f), out itemCell));
		Placeholders.Fill(itemCell);
		Placeholders.Fill(items);
		Placeholders.Fill(win);
		((UISprite)Placeholders.Get(win, "_Sprite_Win")).spriteName = "image_ingame_win";

		Placeholders.Set(p, "_Button_Home", Placeholders.Button(go, "_Button_Home", p, "OnClickHome"));
		Placeholders.Set(p, "_Button_Next", Placeholders.Button(go, "_Button_Next", p, "OnClickNext"));
		Placeholders.Set(p, "_Button_Again", Placeholders.Button(go, "_Button_Again", p, "OnClickAgain"));
		Placeholders.Set(p, "_Button_Adventure", Placeholders.Button(go, "_Button_Adventure", p, "OnClickAdventure"));
		Placeholders.Set(p, "_Button_Roulette", Placeholders.Button(go, "_Button_Roulette", p, "OnClickRoulette"));
		Placeholders.Set(p, "_Button_AutoRepeat", Placeholders.Button(go, "_Button_AutoRepeat", p, "OnClickAutoRepeat"));
		Placeholders.Set(p, "Button_ChapterReward", Placeholders.Button(go, "Button_ChapterReward", p, "OnClickChapterReward").gameObject);
		Placeholders.Set(p, "Label_Button_Home", Placeholders.Label(go, "_Button_Home/Label_Button_Home"));
		Placeholders.Button(go, "Button_TotalDamage", p, "OnClickTotalDamage");
	}

	// The result's total damage popup (Panel_Result_WithTotalDamage): a list of each side's units with the damage
	// they dealt, made from a hidden row (the unit's icon, the damage and its bar), and the close button.
	static void BuildTotalDamage(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_InGameUI_TotalDamage p = go.AddComponent<UI_InGameUI_TotalDamage>();
		GameObject row = Placeholders.Child(go, "TotalDamageItem");
		Placeholders.Fill(row.AddComponent<UI_InGameUI_TotalDamage_Item>());
		Placeholders.Set(p, "gTotalDamageItem", Hidden(row));
		Placeholders.Fill(p);
		Placeholders.Button(go, "Button_Close", p, "OnCloseThisPopup");
	}

	// The battle cry's cinematic: its effect's animation lasts this long, and its end closes the cinematic.
	const float kCineBattleCrySeconds = 2f;

	// The motions of a character sprite: clip name, motion, seconds, looping, and the attack event a clip fires
	// half-way (SpriteAniEventData.E_TYPE_ATTACK, -1 for none). The summoner's summon cast (Cast_Once) has none: its
	// cards come at the clip's end (Char.OnAnimationComplete), when Char.Check_CardSpawnMotion no longer holds back
	// the arena's auto summon of the player's cards. The battle cry's cinematic motion (BattleCryCine) is only on the
	// sprite of a card with a battle-cry skill in the tables (SpriteDataPackMgr loads the card's CineBattleCry effect
	// only for a sprite that has it); its battle cry event is held back while the cinematic plays (the battle cry is
	// cast at the cinematic's end), and it outlasts the effect's animation, whose end is what closes the cinematic.
	static readonly object[,] s_Motions =
	{
		{ "idle", SpriteAniName.E_TYPE.Idle, 1f, true, -1 },
		{ "social_idle", SpriteAniName.E_TYPE.Social_Idle, 1f, true, -1 },
		{ "social", SpriteAniName.E_TYPE.Social, 1f, false, -1 },
		{ "walk", SpriteAniName.E_TYPE.Walk, 1f, true, -1 },
		{ "dash", SpriteAniName.E_TYPE.Dash, 0.5f, true, -1 },
		{ "attack", SpriteAniName.E_TYPE.Attack, 0.6f, false, (int)SpriteAniEventData.E_TYPE_ATTACK.Normal },
		{ "skill_01", SpriteAniName.E_TYPE.Skill1, 0.8f, false, (int)SpriteAniEventData.E_TYPE_ATTACK.Normal },
		{ "battlecry", SpriteAniName.E_TYPE.BattleCry, 0.8f, false, (int)SpriteAniEventData.E_TYPE_ATTACK.BattleCry },
		{ "battlecry_cine", SpriteAniName.E_TYPE.BattleCryCine, kCineBattleCrySeconds + 0.5f, false, (int)SpriteAniEventData.E_TYPE_ATTACK.BattleCry },
		{ "cast_start", SpriteAniName.E_TYPE.Cast_Start, 0.3f, false, -1 },
		{ "cast_loop", SpriteAniName.E_TYPE.Cast_Loop, 0.6f, true, -1 },
		{ "cast_once", SpriteAniName.E_TYPE.Cast_Once, 0.6f, false, -1 },
		{ "card_spawn", SpriteAniName.E_TYPE.CardSpawn, 0.6f, false, (int)SpriteAniEventData.E_TYPE_ATTACK.SummonCast },
		{ "summon_cast", SpriteAniName.E_TYPE.SummonCast, 0.6f, false, (int)SpriteAniEventData.E_TYPE_ATTACK.SummonCast },
		{ "hit", SpriteAniName.E_TYPE.Hit, 0.3f, false, -1 },
		{ "damage_attack", SpriteAniName.E_TYPE.DamageByAttack, 0.3f, false, -1 },
		{ "damage_skill", SpriteAniName.E_TYPE.DamageBySkill, 0.3f, false, -1 },
		{ "groggy", SpriteAniName.E_TYPE.Groggy, 1f, false, -1 },
		{ "dead", SpriteAniName.E_TYPE.Dead, 1f, false, -1 },
		{ "dead_liedown", SpriteAniName.E_TYPE.Dead_LieDown, 1f, false, -1 },
	};

	// A character's sprite (Prefab/Char_3D/<name>/<name>): SpriteInfo with the motion table, the attack events of
	// the clips, the bones HUDs and hits measure from (head, centre, feet) and a damage and picking circle; the
	// Animation that holds the clips.
	static void BuildCharSprite(GameObject go)
	{
		SpriteInfo info = go.AddComponent<SpriteInfo>();
		GameObject animGo = Placeholders.Child(go, "Anim");
		Animation anim = animGo.AddComponent<Animation>();
		anim.playAutomatically = false;
		List<AnimationClip> clips = new List<AnimationClip>();
		List<SpriteInfo.MOTION_DATA> motions = new List<SpriteInfo.MOTION_DATA>();
		List<SpriteAniEventClip> events = new List<SpriteAniEventClip>();
		bool battleCry = HasBattleCry(go.name);
		for (int i = 0; i < s_Motions.GetLength(0); i++)
		{
			if ((SpriteAniName.E_TYPE)s_Motions[i, 1] == SpriteAniName.E_TYPE.BattleCryCine && !battleCry)
				continue;
			AnimationClip clip = new AnimationClip();
			clip.name = (string)s_Motions[i, 0];
			clip.length = (float)s_Motions[i, 2];
			clip.wrapMode = (bool)s_Motions[i, 3] ? WrapMode.Loop : WrapMode.Once;
			clips.Add(clip);
			motions.Add(new SpriteInfo.MOTION_DATA((SpriteAniName.E_TYPE)s_Motions[i, 1], clip));
			int attack = (int)s_Motions[i, 4];
			if (attack < 0)
				continue;
			SpriteAniEventData data = new SpriteAniEventData();
			data.codeCmd = (int)SpriteAniEventData.E_COMMAND.Attack;
			data.codeType = attack;
			SpriteAniEventFrame frame = new SpriteAniEventFrame();
			frame.timeSec = clip.length * 0.5f;
			frame.eventData = new SpriteAniEventData[] { data };
			SpriteAniEventClip eventClip = new SpriteAniEventClip();
			eventClip.clipName = clip.name;
			eventClip.eventFrames = new SpriteAniEventFrame[] { frame };
			events.Add(eventClip);
		}
		Placeholders.Set(anim, "m_Clips", clips);
		info.motionTable = motions;
		info.aniEventClips = events.ToArray();

		SpriteInfo.CALC_LOCAL_BOUNDARY_INFO bounds = new SpriteInfo.CALC_LOCAL_BOUNDARY_INFO();
		bounds.head = Bone(animGo, "Bone_Head", 0f, 100f);
		bounds.center = Bone(animGo, "Bone_Center", 0f, 50f);
		bounds.footL = Bone(animGo, "Bone_FootL", -10f, 0f);
		bounds.footR = Bone(animGo, "Bone_FootR", 10f, 0f);
		info.localBoundaryInfo = bounds;
		SpriteInfo.CIRCLE_INFO body = new SpriteInfo.CIRCLE_INFO();
		body.center = bounds.center;
		body.radius = 40f;
		info.damageCircles = new List<SpriteInfo.CIRCLE_INFO> { body };
		info.pickingCircles = new List<SpriteInfo.CIRCLE_INFO> { body };
		Placeholders.Set(info, "bottomDamageCircleRadius", 30f);
		Placeholders.Set(info, "bottomPickingCircleRadius", 30f);
	}

	// True for the sprite (by prefab name) of a card whose battle-cry skill is in the tables.
	static bool HasBattleCry(string prefabName)
	{
		foreach (Info_Char.Master_Char c in MonoSingleton<Info_Manager>.instance.Char.GetUserCardPIDs())
			if (c.PrefabName == prefabName && c.masterBattleCrySkill != null)
				return true;
		return false;
	}

	// A card's battle cry cinematic (Prefab/Char_3D/<name>/CineBattleCry): the card (Card_obj, whose material takes
	// the rendered card) and the animation that plays once as the effect shows; EffectAnimWatcher sees its end.
	static void BuildCineBattleCry(GameObject go)
	{
		Placeholders.Add<MeshRenderer>(go, "Card_obj");
		Animation anim = go.AddComponent<Animation>();
		AnimationClip clip = new AnimationClip();
		clip.name = "cine_battlecry";
		clip.length = kCineBattleCrySeconds;
		clip.wrapMode = WrapMode.Once;
		anim.clip = clip;
		anim.wrapMode = WrapMode.Once;
		anim.playAutomatically = true;
	}

	// The card the cinematic shows (CineBattleCryCard): a UI root, its camera drawing into the render texture, and the
	// card under it.
	static void BuildCineBattleCryCard(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		CineBattleCryCard card = go.AddComponent<CineBattleCryCard>();
		Placeholders.Set(card, "_uiRoot", go.AddComponent<UIRoot>());
		GameObject cam = Placeholders.Child(go, "Camera");
		Placeholders.Set(card, "_camera", cam.AddComponent<Camera>());
		SRCardObjectCreator creator = Placeholders.Add<SRCardObjectCreator>(cam, "Card");
		Placeholders.Fill(creator);
		Placeholders.Set(card, "_uiCard", creator);
	}

	// The cinematic's panel: the battle cry's description, the "don't show again" toggle (in its option part, hidden
	// in the tutorial) and the skip button.
	static void BuildCineBattleCryPanel(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_InGameUI_CineBattleCry p = go.AddComponent<UI_InGameUI_CineBattleCry>();
		Placeholders.Set(p, "_descBattleCry", Placeholders.Label(go, "Label_Desc"));
		GameObject option = Placeholders.Child(go, "Option");
		Placeholders.Set(p, "_option", option);
		UIToggle toggle = Placeholders.Add<UIToggle>(option, "Toggle_DontShow");
		toggle.gameObject.AddComponent<BoxCollider>();
		Placeholders.Label(toggle.gameObject, "Label", "Don't show again");
		Placeholders.Set(p, "_btnOption", toggle);
		Placeholders.Label(Placeholders.Button(go, "Button_Skip", p, "OnCineBattleCryEfxSkip").gameObject, "Label", "Skip");
	}

	static SpriteInfo.BONE_AND_NAME_PAIR Bone(GameObject parent, string name, float x, float y)
	{
		SpriteInfo.BONE_AND_NAME_PAIR pair = new SpriteInfo.BONE_AND_NAME_PAIR();
		pair.name = name;
		pair.node = Placeholders.Child(parent, name).transform;
		pair.node.localPosition = new Vector3(x, y, 0f);
		return pair;
	}

	// The pause menu: continue, options, give up to the lobby, give up to the stage map.
	static void BuildPause(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		Panel_Pause p = go.AddComponent<Panel_Pause>();
		Placeholders.Set(p, "_Continue", Placeholders.Button(go, "_Continue", p, "OnClickContinue").transform);
		Placeholders.Set(p, "_Option", Placeholders.Button(go, "_Option", p, "OnClickOption").transform);
		Placeholders.Set(p, "_ToTown", Placeholders.Button(go, "_ToTown", p, "OnClickToTown").transform);
		Placeholders.Set(p, "_ToMapSelect", Placeholders.Button(go, "_ToMapSelect", p, "OnClickToMapSelect").gameObject);
		Placeholders.Fill(p);
	}

	// Points the GameObject fields of a [Serializable] group field at children of the group's object, named after
	// the fields (those the group has).
	static void OwnChildren(Component c, string groupField, params string[] fields)
	{
		object group = Placeholders.Get(c, groupField);
		GameObject node = Placeholders.Child(c.gameObject, groupField);
		foreach (string f in fields)
		{
			if (group.GetType().GetField(f, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public) != null)
				Placeholders.Set(group, f, Placeholders.Child(node, f));
		}
		Placeholders.Set(c, groupField, group);
	}
}
