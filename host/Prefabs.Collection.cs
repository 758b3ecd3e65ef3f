// The prefabs of the collection jobs (units, equipment, inventory, spell book): the unit list's card cell and
// filters, the unit card info with its tabs and popups, and the lobby popups these jobs open, each with the
// children its code finds by path, its buttons wired to the handlers the code names, and the effect ends the
// animation clips reported.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static bool s_CollectionConfigured;

	static partial void RegisterCollection()
	{
		if (!s_CollectionConfigured)
		{
			s_CollectionConfigured = true;
			ConfigureUnitList();
			ConfigureUnitCardInfo();
			Placeholders.AfterFill(typeof(UI_Inventory), c => BuildInventory((UI_Inventory)c));
		}
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Lobby_Unit/Unit_CardInfo", BuildUnitCardInfo);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UILevelUp_Popup", BuildLevelUpPopup);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIGetCard_Popup", BuildGetCardPopup);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIItemEnhance_Popup", BuildItemEnhancePopup);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIUnit_Enhance_Refund_Popup", go =>
		{
			go.layer = Scenes.MainUILayer;
			UI_Unit_Enhance_Refund_Popup popup = go.AddComponent<UI_Unit_Enhance_Refund_Popup>();
			Placeholders.Fill(popup);
			LabelButton(FieldOf<Transform>(popup, "trans_OkButton").gameObject, "", popup, "ClosePopup", "OK");
		});
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIItemInfo", go =>
		{
			go.layer = Scenes.MainUILayer;
			UI_ItemInfoPopup popup = go.AddComponent<UI_ItemInfoPopup>();
			Placeholders.Fill(popup);
			ScrollCell(FieldOf<UIScrollPanel>(popup, "Panel_UnitList"), 5, t => Filled<UI_MarketUnitIcon>(t));
		});
	}

	static T FieldOf<T>(object target, string field) where T : class
	{
		return Placeholders.Get(target, field) as T;
	}

	// ---- unit list ----

	static void ConfigureUnitList()
	{
		Placeholders.AfterFill(typeof(UI_Unit_CardList), c =>
		{
			UI_Unit_CardList list = (UI_Unit_CardList)c;
			UIScrollPanel scroll = FieldOf<UIScrollPanel>(list, "_unitScrollPanel");
			scroll.cellCountPerLine = 5;
			scroll.cellSize = new Vector2(200f, 300f);
			scroll.baseClipRegion = new Vector4(0f, 0f, 1000f, 600f);
			BuildUnitCardCell(scroll.cellPrefab);

			// The filters: which cards (all, owned, not owned) and the sort key; the others keep their first key.
			List<UIFilter> filters = new List<UIFilter>();
			GameObject root = Placeholders.Child(list.gameObject, "Filters");
			filters.Add(Filter(root, "Filter_Card", list, new[] { "All", "Have", "NotHave" }));
			filters.Add(Filter(root, "Filter_Sort", list, new[] { "Level", "Grade", "Evolution", "Cost", "Battle", "Atk", "MagAtk", "Def", "MagDef" }));
			filters.Add(Filter(root, "Filter_Order", list, new[] { "Ascending", "Descending" }));
			foreach (UIFilter f in FieldOf<List<UIFilter>>(list, "lstFilter"))
				UnityEngine.Object.DestroyImmediate(f.gameObject);
			Placeholders.Set(list, "lstFilter", filters);
		});
	}

	// A drop-down filter named Filter_<kind>: keys 0.. with the given names; picking one runs the list's OnClickFilter.
	static UIFilter Filter(GameObject root, string name, UI_Unit_CardList list, string[] names)
	{
		GameObject go = Placeholders.Child(root, name);
		go.AddComponent<BoxCollider>();
		UIFilter f = go.AddComponent<UIFilter>();
		f.Label_FilterName = Placeholders.Label(go, "Label_FilterName");
		f.Sprite_Background = Placeholders.Add<UISprite>(go, "Sprite_Background");
		f.box_Filter = go.GetComponent<BoxCollider>();
		for (int i = 0; i < names.Length; i++)
		{
			UIFilter.FilterData d = new UIFilter.FilterData();
			d.iKey = i;
			d.strName = names[i];
			d.strStringData = names[i];
			f.items.Add(d);
		}
		EventDelegate e = new EventDelegate(list, "OnClickFilter");
		e.parameters[0].obj = f;
		f.onChange.Add(e);
		return f;
	}

	// The unit list's cell (UI_Unit_Card): the card picture, the six equip slots of an owned card, the stone bar of
	// an unowned one, and an alarm badge.
	static void BuildUnitCardCell(GameObject cell)
	{
		cell.AddComponent<BoxCollider>();
		SRCardObjectCreator creator = cell.AddComponent<SRCardObjectCreator>();
		creator.m_Type = SRCardObjectCreator.ECARDOBJECT_TYPE.EDEFAULT_TYPE;
		Placeholders.Fill(creator);
		UI_Alarm alarm = cell.AddComponent<UI_Alarm>();
		alarm.eAlarmCheck = UI_Alarm.EALARM_TPYE.EALARM_ETC;
		Placeholders.Label(cell, "Label_PID");
		for (int i = 0; i < 6; i++)
		{
			GameObject slot = Placeholders.Child(cell, "HaveInfo/Item_List/Item_Slot_" + i);
			Placeholders.Add<UITexture>(slot, "Tex_Item");
			Placeholders.Add<UISprite>(slot, "Sprite_Cross");
			Placeholders.Add<UISprite>(slot, "Sprite_Empty");
		}
		GameObject bar = Placeholders.Child(cell, "NotHaveInfo/Bar_NeedStone");
		bar.AddComponent<UIProgressBar>();
		Placeholders.Label(bar, "Label_Count");
		Placeholders.Child(cell, "NotHaveInfo/Sumable_Edge");
		cell.AddComponent<UI_Unit_Card>();
	}

	// ---- helpers ----

	// A button on go at path whose click runs target.method, with a label.
	static UIButton LabelButton(GameObject go, string path, MonoBehaviour target, string method, string text, params UnityEngine.Object[] args)
	{
		UIButton b = Placeholders.Button(go, path, target, method, args);
		Placeholders.Label(b.gameObject, "Label", text);
		return b;
	}

	// The copy template of a FlexibleList2D (its _prefab), built by build, laid out columns wide and kept inactive.
	static GameObject ListTemplate(FlexibleList2D list, int columns, int lines, Action<GameObject> build)
	{
		GameObject t = Placeholders.Get(list, "_prefab") as GameObject;
		if (t == null)
		{
			t = Placeholders.Child(list.gameObject, "_prefab");
			Placeholders.Set(list, "_prefab", t);
		}
		Placeholders.Set(list, "_cntColumn", columns);
		Placeholders.Set(list, "_cntLine", lines);
		Placeholders.Set(list, "_strideSizeX", 100f);
		Placeholders.Set(list, "_strideSizeY", 100f);
		build(t);
		t.SetActive(false);
		return t;
	}

	// The cell of a scroll panel (its cellPrefab), cells cellsPerLine a line.
	static GameObject ScrollCell(UIScrollPanel scroll, int cellsPerLine, Action<GameObject> build)
	{
		GameObject t = scroll.cellPrefab;
		if (t == null)
		{
			t = Placeholders.Child(scroll.gameObject, "cellPrefab");
			scroll.cellPrefab = t;
		}
		scroll.cellCountPerLine = cellsPerLine;
		if (t.GetComponent<Collider>() == null)
			t.AddComponent<BoxCollider>();
		build(t);
		t.SetActive(false);
		return t;
	}

	// A game component added to go and filled.
	static T Filled<T>(GameObject go, string path = "") where T : Component
	{
		T c = Placeholders.Add<T>(go, path);
		Placeholders.Fill(c);
		return c;
	}

	// ---- inventory ----

	// The inventory: its four tabs (all, consumables, equipment, summon stones), the item grid with its selection
	// mark, and the item's description with Sell and the item's action (use, or where it comes from), whose
	// popups lie under one root.
	static void BuildInventory(UI_Inventory inv)
	{
		GameObject go = inv.gameObject;
		Type dataType = typeof(UI_Inventory).GetNestedType("BUTTON_DATA", System.Reflection.BindingFlags.NonPublic);
		Array tabs = Array.CreateInstance(dataType, 4);
		string[] names = { "All", "Consume", "Equip", "Stone" };
		for (int i = 0; i < 4; i++)
		{
			GameObject tab = Placeholders.Child(go, "Tabs/Button_Tab_" + i);
			Placeholders.Button(tab, "", inv, "OnClickTab", tab);
			object data = Activator.CreateInstance(dataType);
			Placeholders.Set(data, "btnType", Enum.ToObject(dataType.GetField("btnType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FieldType, i));
			Placeholders.Set(data, "goButton", tab);
			Placeholders.Set(data, "goSelect", Placeholders.Child(tab, "Select"));
			Placeholders.Set(data, "sprBackground", Placeholders.Add<UISprite>(tab, "Background"));
			Placeholders.Set(data, "lblName", Placeholders.Label(tab, "Label", names[i]));
			tabs.SetValue(data, i);
		}
		Placeholders.Set(inv, "_btnData", tabs);
		UnityEngine.Object.DestroyImmediate(FieldOf<GameObject>(inv, "_goItemSelected"));
		Placeholders.Set(inv, "_goItemSelected", FieldOf<Transform>(inv, "_trItemSelected").gameObject);
		ScrollCell(FieldOf<UIScrollPanel>(inv, "_itemScrollPanel"), 5, t => Filled<UI_Inventory_Item>(t));

		UI_Inventory_ItemDesc desc = FieldOf<UI_Inventory_ItemDesc>(inv, "_itemDesc");
		UIButton sell = FieldOf<UIButton>(desc, "Button_Sell");
		Placeholders.Button(sell.gameObject, "", desc, "OnClickSellButton");
		FieldOf<UILabel>(desc, "Button_SellLabel").transform.SetParent(sell.transform, false);
		FieldOf<UILabel>(desc, "Button_SellLabel").text = "Sell";
		UIButton action = FieldOf<UIButton>(desc, "Button_Info");
		Placeholders.Button(action.gameObject, "", desc, "OnClickItemButton");
		FieldOf<UILabel>(desc, "Button_InfoLabel").transform.SetParent(action.transform, false);
		GameObject popups = FieldOf<GameObject>(desc, "_rootPopups");

		UI_Inventory_Sell sellPopup = FieldOf<UI_Inventory_Sell>(desc, "_popupItemSell");
		LabelButton(sellPopup.gameObject, "Button_Max", sellPopup, "OnClickMaxButton", "Max");
		LabelButton(sellPopup.gameObject, "Button_Sell", sellPopup, "OnClickSell", "Sell");
		LabelButton(sellPopup.gameObject, "Button_Close", sellPopup, "OnCloseSellPopup", "Close");
		FieldOf<UIEventListener>(sellPopup, "Button_Plus").gameObject.AddComponent<BoxCollider>();
		FieldOf<UIEventListener>(sellPopup, "Button_Minus").gameObject.AddComponent<BoxCollider>();

		UI_Inventory_StaminaItemUse stamina = FieldOf<UI_Inventory_StaminaItemUse>(desc, "_popupStaminaItemUse");
		LabelButton(stamina.gameObject, "Button_Max", stamina, "OnClickMaxButton", "Max");
		LabelButton(stamina.gameObject, "Button_Use", stamina, "OnClickUseButton", "Use");
		LabelButton(stamina.gameObject, "Button_Close", stamina, "OnClosePopup", "Close");
		FieldOf<UIEventListener>(stamina, "Button_Plus").gameObject.AddComponent<BoxCollider>();
		FieldOf<UIEventListener>(stamina, "Button_Minus").gameObject.AddComponent<BoxCollider>();

		UI_Inventory_ItemUse potion = FieldOf<UI_Inventory_ItemUse>(desc, "_popupPotionUse");
		Placeholders.Button(FieldOf<UIButton>(potion, "Button_Use").gameObject, "", potion, "OnButtonUse");
		LabelButton(potion.gameObject, "Button_Cancel", potion, "OnButtonCancel", "Cancel");
		ScrollCell(FieldOf<UIScrollPanel>(potion, "_cardScrollPanel"), 3, t =>
		{
			UI_Inventory_UseToChar cell = Filled<UI_Inventory_UseToChar>(t);
			FieldOf<GameObject>(cell, "Button_Unuse").AddComponent<BoxCollider>();
		});

		foreach (string field in new[] { "_popupSelection", "_popupEvolution" })
		{
			UI_Inventory_PopBase pick = FieldOf<UI_Inventory_PopBase>(desc, field);
			UnityEngine.Object.DestroyImmediate(FieldOf<GameObject>(pick, "_goCardSelected"));
			Placeholders.Set(pick, "_goCardSelected", FieldOf<Transform>(pick, "_trCardSelected").gameObject);
			UIButton ok = FieldOf<UIButton>(pick, "mButton_OK");
			Placeholders.Button(ok.gameObject, "", pick, "OnClickUse");
			Placeholders.Label(ok.gameObject, "Label", "Use");
			ok.gameObject.AddComponent<UIButtonScale>();
			LabelButton(pick.gameObject, "Button_Close", pick, "ClosePopup", "Close");
			ScrollCell(FieldOf<UIScrollPanel>(pick, "mScroll_Card"), 5, t => Filled<UI_Inventory_CharCard>(t));
			// Nothing initialises these two hidden: they start so, and open themselves.
			pick.SetActive(false);
		}

		UI_Inventory_DetailInfo detail = FieldOf<UI_Inventory_DetailInfo>(desc, "_popupDetailInfo");
		LabelButton(detail.gameObject, "Button_Close", detail, "CloseThisPopup", "Close");
		GameObject row = FieldOf<GameObject>(detail, "_prefabDetailInfo");
		UI_Inventory_DetailInfo_Item info = row.AddComponent<UI_Inventory_DetailInfo_Item>();
		FlexibleList2D icons = Placeholders.Add<FlexibleList2D>(row, "itemList");
		Placeholders.Set(info, "itemList", icons);
		Placeholders.Fill(info);
		ListTemplate(icons, 5, 1, t =>
		{
			t.AddComponent<BoxCollider>();
			Filled<UI_Inventory_DetailInfo_Icon>(t);
		});

		UI_Inventory_PieceFuse piece = FieldOf<UI_Inventory_PieceFuse>(desc, "_popupPieceFuse");
		LabelButton(piece.gameObject, "Button_Fuse", piece, "OnClickFuse", "Fuse");
		LabelButton(piece.gameObject, "Button_Close", piece, "OnCloseThisPopup", "Close");

		foreach (UI_Inventory_PopBase p in new UI_Inventory_PopBase[] { sellPopup, stamina, potion, detail, piece,
			FieldOf<UI_Inventory_PopBase>(desc, "_popupSelection"), FieldOf<UI_Inventory_PopBase>(desc, "_popupEvolution") })
			p.transform.SetParent(popups.transform, false);
	}

	// ---- unit card info ----

	static void ConfigureUnitCardInfo()
	{
		Placeholders.SetListCount(typeof(UI_Unit_PropertyTab), "lstStatLabel", 6);
		Placeholders.SetListCount(typeof(UI_LevelUp_CharStat), "_lstStatSlot", 4);
		Placeholders.SetListCount(typeof(UI_Equip_Fuse), "lstMaterial", 4);
		Placeholders.SetListCount(typeof(UI_Unit_Enhance_Refund_Popup), "lstRefundItem", 3);
	}

	// The result popup of enhancing and evolving cards and spells (and of user, rank and VIP level-ups): a
	// content part a kind, the title its effect shows at its end, and OK.
	static void BuildLevelUpPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_LevelUp_Popup popup = go.AddComponent<UI_LevelUp_Popup>();
		Placeholders.Fill(popup);
		FieldOf<NcEffectEventCatcher>(popup, "_efxTitle").EndEvent.Add(new EventDelegate(popup, "EndEffect"));
		LabelButton(go, "Button_OK", popup, "ClosePopup", "OK");
	}

	static void BuildUnitCardInfo(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_Unit_CardInfo info = go.AddComponent<UI_Unit_CardInfo>();
		string[] tabs = { "Property", "Skill", "Stone" };
		for (int i = 0; i < tabs.Length; i++)
		{
			GameObject tab = Placeholders.Child(go, "TabInfo/TabButton_List/Button_Tab_" + i);
			Placeholders.Button(tab, "", info, "OnClickTabButton", tab);
			Placeholders.Add<UISprite>(tab, "Sprite_On");
			Placeholders.Add<UISprite>(tab, "Sprite_Off");
			Placeholders.Label(tab, "Label_Text", tabs[i]);
		}
		Placeholders.Button(go, "Button_Left", info, "MoveToLeftCard");
		Placeholders.Button(go, "Button_Right", info, "MoveToRightCard");
		Placeholders.Button(go, "Button_Stat", info, "OpenCardStat");
		Placeholders.Fill(info);

		// The popups live under the popup root; the background behind the top one closes it.
		GameObject popupRoot = FieldOf<GameObject>(info, "_gPopupRoot");
		UI_Unit_PopupBackground bg = FieldOf<UI_Unit_PopupBackground>(info, "_uiPopupBG");
		bg.transform.SetParent(popupRoot.transform, false);
		Placeholders.Button(bg.gameObject, "", info, "OnClickBackground");
		// The two places the background moves to: under the popups, or over the first one (for popups over it).
		FieldOf<Transform>(bg, "_rootUnderPopup").SetParent(popupRoot.transform, false);
		FieldOf<Transform>(bg, "_rootOverPopup").SetParent(popupRoot.transform, false);
		foreach (string field in new[] { "_ItemUsePopup", "_equipPopup", "_cardState", "_EquipPreview", "_AutoEquip" })
		{
			UnitPopupBase popup = FieldOf<UnitPopupBase>(info, field);
			popup.transform.SetParent(popupRoot.transform, false);
			Placeholders.Button(popup.gameObject, "Button_Close", popup, "ClosePopup");
		}

		BuildBaseInfo(info, FieldOf<UI_Unit_BaseInfo>(info, "script_BaseInfo"));
		BuildPropertyTab(info, FieldOf<UI_Unit_PropertyTab>(info, "script_PropertyTab"));
		BuildSkillTab(FieldOf<UI_Unit_SkillTab>(info, "script_SkillTab"));
		BuildStoneTab(FieldOf<UI_Unit_StoneTab>(info, "script_StoneTab"));
		BuildItemUsePopup(FieldOf<UI_Unit_ItemUse>(info, "_ItemUsePopup"));
		BuildStatPopup(FieldOf<UI_Unit_Stat>(info, "_cardState"));
		BuildEquipPreview(info, FieldOf<UI_Unit_EquipPreview>(info, "_EquipPreview"));
		BuildAutoEquip(FieldOf<UI_Unit_AutoEquip>(info, "_AutoEquip"));
		BuildEquipPopup(FieldOf<UI_Equip_Popup>(info, "_equipPopup"));
	}

	// The card's picture, name, stones and buttons, its six equip slots, and the effects whose clips ended in
	// the calls EndEnhanceEffect and EndPutOnEffect.
	static void BuildBaseInfo(UI_Unit_CardInfo info, UI_Unit_BaseInfo b)
	{
		GameObject go = b.gameObject;
		Transform charPos = FieldOf<Transform>(b, "trans_CharPos");
		GameObject efx = Placeholders.Child(charPos.gameObject, "efx");
		GameObject evolution = Placeholders.Child(efx, "efx_hero_evolution_");
		EffectEnd.Add(evolution, b, "EndEnhanceEffect", 2f, false);
		evolution.SetActive(false);
		GameObject absorb = Placeholders.Child(efx, "efx_Absorb_List");
		FlexibleList3D absorbList = absorb.AddComponent<FlexibleList3D>();
		GameObject absorbEfx = Placeholders.Child(absorb, "_prefab");
		absorbEfx.SetActive(false);
		Placeholders.Set(absorbList, "_prefab", absorbEfx);

		GameObject enhance = FieldOf<GameObject>(b, "gButton_Enhance");
		Placeholders.Button(enhance, "", b, "OnClickCardEnhance");
		Placeholders.Label(enhance, "Label", "Enhance");
		Placeholders.Child(enhance, "btn/efx_enhance_on/advancement/GameObject").SetActive(false);
		Placeholders.Child(FieldOf<Transform>(b, "bottomTR").gameObject, "efx_advancement_magic_lighting/magic_lighting/GameObject").SetActive(false);
		GameObject evolve = FieldOf<GameObject>(b, "gButton_Evolution");
		UIButton evolveButton = Placeholders.Button(evolve, "", null, null);
		evolveButton.onClick.Add(new EventDelegate(b, "OnClickCardEvolution"));
		evolveButton.onClick[0].parameters[0].obj = evolveButton;
		Placeholders.Label(evolve, "Label", "Evolve");
		Placeholders.Child(evolve, "btn/efx_evolution_on/evolution/GameObject").SetActive(false);
		Placeholders.Child(evolve, "efx_move_bar/move_bar/GameObject").SetActive(false);
		LabelButton(FieldOf<GameObject>(b, "gButton_EquipPreview"), "", info, "OpenPreviewPopup", "Preview");
		LabelButton(FieldOf<GameObject>(b, "gButton_AutoEquip"), "", info, "OnClick_AutoEquipPreview", "Auto");

		// The equip slots: six in a row.
		UI_Unit_BaseInfo_EquipSlotList slots = FieldOf<UI_Unit_BaseInfo_EquipSlotList>(b, "_uiEquipSlotList");
		ListTemplate(slots, 6, 1, t =>
		{
			UI_Unit_BaseInfo_EquipSlot slot = t.AddComponent<UI_Unit_BaseInfo_EquipSlot>();
			Placeholders.Button(t, "", slot, "OnClickEquipSlot");
			Placeholders.Fill(slot);
			// The state overlay is a child of its own (not the slot group, which holds the icon too).
			object itemSlot = Placeholders.Get(slot, "_itemSlot");
			GameObject group = ((UITexture)Placeholders.Get(itemSlot, "Tex_Item")).transform.parent.gameObject;
			GameObject state = Placeholders.Child(group, "goState");
			foreach (string part in new[] { "Sprite_State", "Sprite_StateImage", "Label_State" })
				((Component)Placeholders.Get(itemSlot, part)).transform.SetParent(state.transform, false);
			Placeholders.Set(itemSlot, "goState", state);
			Placeholders.Set(slot, "_itemSlot", itemSlot);
			GameObject putOn = (GameObject)Placeholders.Get(itemSlot, "efxPutOn");
			EffectEnd.Add(putOn, b, "EndPutOnEffect", 0.5f, true);
			putOn.SetActive(false);
			object absorbData = Placeholders.Get(slot, "_efxAbsorb");
			TweenPosition tw = (TweenPosition)Placeholders.Get(absorbData, "tw_Position");
			tw.duration = 0.3f;
			((TweenScale)Placeholders.Get(absorbData, "tw_Scale")).duration = 0.3f;
			tw.onFinished.Add(new EventDelegate(slot, "OnAbsorbEfxPlayDone"));
		});
	}

	// A new card, shown after its intro animation (whose clip ended in CardAnimationEnd): its name, skills (a tap on
	// an icon shows its tooltip until the next lift) and character; the close button shows the next card or closes.
	static void BuildGetCardPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_GetCard_Popup popup = go.AddComponent<UI_GetCard_Popup>();
		// The battle cry and ability icons stand beside the card: they are set up (their icon found among the active
		// objects) while the card itself is hidden for its intro animation.
		object icons = Placeholders.Get(popup, "_card");
		Placeholders.Set(icons, "BattleCryIcon", Placeholders.Child(go, "BattleCryIcon"));
		Placeholders.Set(icons, "AbilityIcon", Placeholders.Child(go, "AbilityIcon"));
		Placeholders.Set(popup, "_card", icons);
		Placeholders.Fill(popup);
		EffectEnd.Add(FieldOf<GameObject>(popup, "gCardAnimation"), popup, "CardAnimationEnd", 0.5f, false);
		LabelButton(FieldOf<GameObject>(popup, "Button_EventClose"), "", popup, "ClosePopup", "OK");
		object card = Placeholders.Get(popup, "_card");
		ListTemplate((FlexibleList2D)Placeholders.Get(card, "uiSkillList"), 4, 1, t =>
		{
			Filled<UI_Unit_SkillIcon>(t);
			Placeholders.Button(t, "", popup, "OnClickSkillIcon", t);
			Placeholders.Hold(t, "", popup, null, "OnReleaseSkillIcon");
		});
		Placeholders.Button((GameObject)Placeholders.Get(card, "BattleCryIcon"), "", popup, "OnClickBattleCryIcon");
		Placeholders.Hold((GameObject)Placeholders.Get(card, "BattleCryIcon"), "", popup, null, "OnReleaseSkillIcon");
		Placeholders.Add<UITexture>((GameObject)Placeholders.Get(card, "BattleCryIcon"), "Tex_Icon");
		Placeholders.Button((GameObject)Placeholders.Get(card, "AbilityIcon"), "", popup, "OnClickAbilityIcon");
		Placeholders.Hold((GameObject)Placeholders.Get(card, "AbilityIcon"), "", popup, null, "OnReleaseSkillIcon");
		Placeholders.Add<UITexture>((GameObject)Placeholders.Get(card, "AbilityIcon"), "Tex_Icon");
	}

	// Enhancing an equipped artifact: the enhance materials held (a tap puts one in, the minus takes one out), the
	// points bar, gold and diamond costs, Enhance, Enhance with diamonds, and Close.
	static void BuildItemEnhancePopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_ItemEnhance_Popup popup = go.AddComponent<UI_ItemEnhance_Popup>();
		Placeholders.Fill(popup);
		LabelButton(go, "Button_Enhance", popup, "OnClickEnhance", "Enhance");
		LabelButton(go, "Button_VIPEnhance", popup, "OnClickVIPEnhance", "Enhance (Dia)");
		LabelButton(go, "Button_Close", popup, "ClosePopup", "Close");
		ScrollCell(FieldOf<UIScrollPanel>(popup, "Material_Scroll"), 5, t =>
		{
			UI_ItemEnhance_Material cell = Filled<UI_ItemEnhance_Material>(t);
			FieldOf<GameObject>(cell, "Button_Unuse").AddComponent<BoxCollider>();
		});
	}

	// The card, level and stats, the skill icons (a tap shows the skill until the next lift) and the button that
	// opens the exp items.
	static void BuildPropertyTab(UI_Unit_CardInfo info, UI_Unit_PropertyTab tab)
	{
		Transform use = FieldOf<Transform>(tab, "_trButtonItemUse");
		LabelButton(use.gameObject, "", info, "OpenItemUsePopup", "Use Items");
		Placeholders.Add<UISprite>(use.gameObject, "Sprite_Off");
		ListTemplate(FieldOf<FlexibleList2D>(tab, "_uiSkillList"), 4, 1, t =>
		{
			UI_Unit_SkillIcon icon = t.AddComponent<UI_Unit_SkillIcon>();
			Placeholders.Fill(icon);
			Placeholders.Button(t, "", tab, "OnClickSkillIcon", t);
			Placeholders.Hold(t, "", tab, null, "OnReleaseSkillIcon");
		});
	}

	// The skill point counter, its buy button, and a row a skill with its level-up button.
	static void BuildSkillTab(UI_Unit_SkillTab tab)
	{
		LabelButton(FieldOf<GameObject>(tab, "Button_BuySkillPoint"), "", tab, "OnRechargeSkillPoint", "Buy");
		ScrollCell(FieldOf<UIScrollPanel>(tab, "_uiSkillList"), 1, t =>
		{
			UI_Unit_SkillCard card = t.AddComponent<UI_Unit_SkillCard>();
			Placeholders.Fill(card);
			LabelButton(FieldOf<GameObject>(card, "_rootUnLockedObj"), "Button_SkillUp", card, "OnClickSkillUp", "Up");
			Placeholders.Button(t, "Button_SkillBar", card, "OnClickSkillBar");
			Placeholders.Button(t, "Button_Type", card, "OnClickSkillFrameTypeIcon");
		});
	}

	// A row a stage or content where the summon stone drops.
	static void BuildStoneTab(UI_Unit_StoneTab tab)
	{
		ScrollCell(FieldOf<UIScrollPanel>(tab, "_uiAppearList"), 1, t =>
		{
			UI_Unit_StoneAppear row = t.AddComponent<UI_Unit_StoneAppear>();
			Placeholders.Fill(row);
			Placeholders.Button(t, "Button_Go", row, "OnClickAppear");
		});
	}

	// The exp items of the card: a cell an item (tap: use one; the minus: take one back; the toggle: all), the
	// card's level bar, and OK, which sends what was picked.
	static void BuildItemUsePopup(UI_Unit_ItemUse popup)
	{
		LabelButton(popup.gameObject, "Button_OK", popup, "SendUseOk", "OK");
		ScrollCell(FieldOf<UIScrollPanel>(popup, "Scroll_Item"), 4, t =>
		{
			UI_Unit_ItemUse_ItemInfo cell = t.AddComponent<UI_Unit_ItemUse_ItemInfo>();
			Placeholders.Fill(cell);
			GameObject unuse = FieldOf<GameObject>(cell, "Button_Unuse");
			unuse.AddComponent<BoxCollider>();
			UIToggle toggle = FieldOf<UIToggle>(cell, "_uiToggleQuickUse");
			toggle.gameObject.AddComponent<BoxCollider>();
			toggle.onChange.Add(new EventDelegate(cell, "OnToggleQuickUse"));
		});
	}

	static void BuildStatPopup(UI_Unit_Stat popup)
	{
		ListTemplate(FieldOf<FlexibleList2D>(popup, "_uiStatList"), 1, 1, t => Filled<UI_Unit_StatInfo>(t));
	}

	// A row an enhance step, a slot an artifact of its recipe.
	static void BuildEquipPreview(UI_Unit_CardInfo info, UI_Unit_EquipPreview popup)
	{
		ListTemplate(FieldOf<FlexibleList2D>(popup, "_uiList"), 1, 3, row =>
		{
			// The row's own slot list (the filler would take the list the row is in).
			UI_Unit_EquipPreviewList list = row.AddComponent<UI_Unit_EquipPreviewList>();
			FlexibleList2D items = Placeholders.Add<FlexibleList2D>(row, "_uiItemList");
			Placeholders.Set(list, "_uiItemList", items);
			Placeholders.Fill(list);
			ListTemplate(items, 6, 1, t =>
			{
				t.AddComponent<BoxCollider>();
				UI_Unit_EquipPreviewItem item = Filled<UI_Unit_EquipPreviewItem>(t);
				Placeholders.Set(item, "_boxCol", t.GetComponent<BoxCollider>());
				Placeholders.Button(t, "", item, "OnClickItemSlot");
			});
		});
	}

	// The items auto equip would use, its gold cost, and OK.
	static void BuildAutoEquip(UI_Unit_AutoEquip popup)
	{
		LabelButton(popup.gameObject, "Button_OK", popup, "OnClick_AutoEquip", "OK");
		ScrollCell(FieldOf<UIScrollPanel>(popup, "_itemScrollPanel"), 6, t => Filled<UI_Unit_AutoEquip_Item>(t));
	}

	// The item, its stats and the one action button (equip, enhance, craft, where to find) whose label names it.
	static void BuildEquipPopup(UI_Equip_Popup popup)
	{
		UILabel label = FieldOf<UILabel>(popup, "Label_Button");
		UIButton action = Placeholders.Button(popup.gameObject, "Button_Action", popup, "OnClickItemInfoButton");
		label.transform.SetParent(action.transform, false);
		UnityEngine.Object.DestroyImmediate(popup.transform.Find("Button_Close").gameObject);
		Placeholders.Button(FieldOf<Transform>(popup, "trButton_Close").gameObject, "", popup, "ClosePopup");
		BuildFuse(FieldOf<UI_Equip_Fuse>(popup, "script_Fuse"));
	}

	// The craft view beside the item: the trail of items opened (a tap goes back to one), the item to craft, its
	// materials (a tap opens a material's own recipe), the gold, Craft and Back; or, for an item without a
	// recipe, the places it drops (a tap goes there).
	static void BuildFuse(UI_Equip_Fuse fuse)
	{
		LabelButton(FieldOf<GameObject>(fuse, "gFuseInfo"), "Button_Fuse", fuse, "OnFuse", "Craft");
		LabelButton(fuse.gameObject, "Button_Prev", fuse, "OnPrevMaterial", "Back");
		GameObject depth = FieldOf<GameObject>(fuse, "gFuseDepth");
		UI_Equip_Fuse_ItemSlot_Depth slot = Filled<UI_Equip_Fuse_ItemSlot_Depth>(depth);
		Placeholders.Button(depth, "", fuse, "OnClickDepth", depth);
		depth.SetActive(false);
		foreach (UI_Equip_Fuse_ItemSlot_Material m in FieldOf<List<UI_Equip_Fuse_ItemSlot_Material>>(fuse, "lstMaterial"))
			Placeholders.Button(m.gameObject, "", fuse, "OnClickMaterial", m.gameObject);
		ScrollCell(FieldOf<UIScrollPanel>(fuse, "AppearList_Scroll"), 1, t => Filled<UI_Equip_AppearPlace>(t));
	}
}

// What an effect's animation clip reported at its end: after the clip's length the object's owner is called
// (the object itself given when the handler takes it). Stands in for the clip's animation event.
public class EffectEnd : MonoBehaviour
{
	public MonoBehaviour target;
	public string method;
	public float seconds = 1f;
	public bool passObject;
	float m_Left = -1f;

	public static EffectEnd Add(GameObject go, MonoBehaviour target, string method, float seconds, bool passObject)
	{
		EffectEnd e = go.AddComponent<EffectEnd>();
		e.target = target;
		e.method = method;
		e.seconds = seconds;
		e.passObject = passObject;
		return e;
	}

	void OnEnable()
	{
		m_Left = seconds;
	}

	void Update()
	{
		if (m_Left < 0f)
			return;
		m_Left -= Time.deltaTime;
		if (m_Left >= 0f)
			return;
		if (target != null)
			target.GetType().GetMethod(method).Invoke(target, passObject ? new object[] { gameObject } : null);
	}
}
