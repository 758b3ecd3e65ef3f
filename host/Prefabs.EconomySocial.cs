// The prefabs of the economy and social jobs: the market (tabs, offers, the offer popup, quick-sell), the cash shop
// (tabs, products, payment, chest results, VIP benefits), the level-package, special-package, diamond-use and hidden
// market popups, the coupon popup of the settings, friends, the guild screens and the chat; each
// with the components and children the code takes from it, its lists' item prefabs and its buttons wired to the
// handlers the code names.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Prefabs
{
	static bool s_EconomySocialConfigured;

	static partial void RegisterEconomySocial()
	{
		if (!s_EconomySocialConfigured)
		{
			s_EconomySocialConfigured = true;
			ConfigureMarket();
			ConfigureShop();
			ConfigureFriends();
			ConfigureGuild();
			ConfigureChat();
			ConfigurePackages();
		}
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIHiddenMarket_Popup", BuildHiddenMarketPopup);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UIPopup_UseDia", BuildUseDiaPopup);
	}

	// ---- helpers ----

	// The object a serialized field of owner holds (a GameObject, or a component's object).
	static GameObject EsObject(object owner, string field)
	{
		object v = Placeholders.Get(owner, field);
		return v is GameObject ? (GameObject)v : v is Component ? ((Component)v).gameObject : null;
	}

	// Wires the object at a field of owner (or the child at path below owner's object) as a button running
	// target.method.
	static UIButton EsWire(Component owner, string field, MonoBehaviour target, string method)
	{
		return Placeholders.Button(EsObject(owner, field), "", target, method);
	}

	static UIButton EsButton(Component owner, string path, string method, string text = null)
	{
		UIButton b = Placeholders.Button(owner.gameObject, path, (MonoBehaviour)owner, method);
		if (text != null)
			Placeholders.Label(b.gameObject, "Label", text);
		return b;
	}

	// The cell a scroll panel clones: its template object carries a filled cell component of type; a cell takes
	// taps when method is given (target: the cell itself).
	static Component EsScrollCell(UIScrollPanel panel, Type type, string method = null)
	{
		if (panel.cellPrefab == null)
			panel.cellPrefab = Placeholders.Child(panel.gameObject, "Cell");
		panel.cellPrefab.name = "Cell";
		Component c = Placeholders.Add(panel.cellPrefab, "", type);
		Placeholders.Fill(c);
		Placeholders.Button(panel.cellPrefab, "", method != null ? (MonoBehaviour)c : null, method);
		panel.cellPrefab.SetActive(false);
		return c;
	}

	// A text input whose label shows its text; submitting (and changing, when given) runs the handlers.
	static UIInput EsInput(Component owner, string field, string labelField, string submit, string change = null)
	{
		UIInput input = (UIInput)Placeholders.Get(owner, field);
		input.label = labelField != null ? (UILabel)Placeholders.Get(owner, labelField) : Placeholders.Label(input.gameObject, "Label");
		if (input.GetComponent<Collider>() == null)
			input.gameObject.AddComponent<BoxCollider>();
		if (submit != null)
			input.onSubmit.Add(new EventDelegate((MonoBehaviour)owner, submit));
		if (change != null)
			input.onChange.Add(new EventDelegate((MonoBehaviour)owner, change));
		return input;
	}

	// A toggle at a field of owner that runs owner.method when its value changes, one of a radio group.
	static UIToggle EsToggle(Component owner, string field, MonoBehaviour target, string method, int group, string text = null)
	{
		UIToggle toggle = (UIToggle)Placeholders.Get(owner, field);
		EsToggleWire(toggle, target, method, group, text);
		return toggle;
	}

	static void EsToggleWire(UIToggle toggle, MonoBehaviour target, string method, int group, string text)
	{
		toggle.group = group;
		if (toggle.GetComponent<Collider>() == null)
			toggle.gameObject.AddComponent<BoxCollider>();
		if (method != null)
			toggle.onChange.Add(new EventDelegate(target, method));
		if (text != null)
			Placeholders.Label(toggle.gameObject, "Label", text);
	}

	// The template a list clones: the object at a field of owner carries a filled component of type, kept inactive.
	static Component EsTemplate(Component owner, string field, Type type)
	{
		GameObject go = EsObject(owner, field);
		Component c = Placeholders.Add(go, "", type);
		Placeholders.Fill(c);
		go.SetActive(false);
		return c;
	}

	// The item a FlexibleList clones: its template object carries a filled component of type.
	static void EsListItem(FlexibleList list, Type type)
	{
		GameObject item = (GameObject)Placeholders.Get(list, "_prefab");
		if (item == null)
		{
			item = Placeholders.Child(list.gameObject, "Item");
			Placeholders.Set(list, "_prefab", item);
		}
		item.name = "Slot";
		Placeholders.Fill(Placeholders.Add(item, "", type));
		item.SetActive(false);
	}

	// ---- market ----

	// Market tabs: (mode, type, name); mode 0 the markets of the home screen, 1 the coin markets of the modes.
	static readonly object[,] s_MarketTabs =
	{
		{ 0, Info_Market.EMARKET_TYPE.NORMAL, "Market" },
		{ 0, Info_Market.EMARKET_TYPE.HIDDEN, "Hidden Market" },
		{ 0, Info_Market.EMARKET_TYPE.BLACK, "Black Market" },
		{ 1, Info_Market.EMARKET_TYPE.ARENA, "Arena Market" },
		{ 1, Info_Market.EMARKET_TYPE.SUMMON_TRAINING, "Training Market" },
		{ 1, Info_Market.EMARKET_TYPE.GUILD, "Guild Market" },
		{ 1, Info_Market.EMARKET_TYPE.RAID, "Raid Market" },
	};

	static void ConfigureMarket()
	{
		Placeholders.AfterFill(typeof(UI_Market_Manager), c =>
		{
			UI_Market_Manager p = (UI_Market_Manager)c;
			GameObject go = p.gameObject;
			EsButton(p, "Button_Refresh", "OnRefreshMarket", "Refresh");
			GameObject tabs = Placeholders.Child(go, "Tabs");
			Type modeType = typeof(UI_Market_Tab).GetNestedType("EMARKET_MODE", System.Reflection.BindingFlags.NonPublic);
			for (int i = 0; i < s_MarketTabs.GetLength(0); i++)
			{
				Info_Market.EMARKET_TYPE type = (Info_Market.EMARKET_TYPE)s_MarketTabs[i, 1];
				UI_Market_Tab tab = Placeholders.Add<UI_Market_Tab>(tabs, "Tab_" + type);
				Placeholders.Set(tab, "_mode", Enum.ToObject(modeType, (int)s_MarketTabs[i, 0]));
				Placeholders.Set(tab, "_type", type);
				Placeholders.Fill(tab);
				Placeholders.Label(EsObject(tab, "Label_Name"), "", (string)s_MarketTabs[i, 2]);
				Placeholders.Button(tab.gameObject, "", tab, "OnClickMarketTab");
			}
			// Two offers a line: the six of a market in view.
			UIScrollPanel scroll = (UIScrollPanel)Placeholders.Get(p, "_product_Scroll");
			scroll.cellCountPerLine = 2;
			EsScrollCell(scroll, typeof(UI_Market), "OnClick_Buy");
		});
		// The sold-out mark is a picture with the language in its name.
		Placeholders.AfterFill(typeof(UI_Market), c => ((UISprite)Placeholders.Get(c, "Sprite_SoldOut")).spriteName = "market_soldout+kor");
		Placeholders.AfterFill(typeof(UI_MarketItemInfo), c =>
		{
			EsButton(c, "Button_Buy", "OnClickBuy", "Buy");
			EsWire(c, "CloseButton_trans", (MonoBehaviour)c, "OnClickClose");
			EsScrollCell((UIScrollPanel)Placeholders.Get(c, "UnitList"), typeof(UI_MarketUnitIcon));
		});
		Placeholders.AfterFill(typeof(UI_Market_QuickSell), c =>
		{
			EsWire(c, "Button_Sell", (MonoBehaviour)c, "OnClickSell");
			EsWire(c, "Button_Close", (MonoBehaviour)c, "OnCloseThisPopup");
			GameObject item = EsObject(c, "gSellItemPrefab");
			Placeholders.Fill(Placeholders.Add<UI_QuickSell_Item>(item, ""));
			item.SetActive(false);
			EsObject(c, "Sprite_ItemBack").SetActive(false);
		});
	}

	// ---- cash shop ----

	// The shop's tabs in the order of its lstToggle, with the handlers that pick them.
	static readonly SRNet.ESHOP_TYPE[] s_ShopTabs = { SRNet.ESHOP_TYPE.DIA, SRNet.ESHOP_TYPE.PACKAGE, SRNet.ESHOP_TYPE.TREASURE_BOX,
		SRNet.ESHOP_TYPE.GOLD, SRNet.ESHOP_TYPE.VIP, SRNet.ESHOP_TYPE.MILEAGE };
	static readonly string[] s_ShopTabHandlers = { "OnDiaShop", "OnPackageShop", "OnSummonShop", "OnGoldShop", "OnVIPShop", "OnMileageShop" };
	static readonly string[] s_ShopTabNames = { "Diamonds", "Packages", "Chests", "Gold", "VIP", "Mileage" };

	static void ConfigureShop()
	{
		Placeholders.SetListCount(typeof(UI_BMShop), "lstToggle", s_ShopTabs.Length);
		// Ten places a ten-chest result lays its cards on.
		Placeholders.SetListCount(typeof(UI_ChestResultPop_Chest10), "lstEffect", 10);
		// The VIP benefits show a grade's four daily rewards (UI_BMShop_Benefit.SetlstReward).
		Placeholders.SetListCount(typeof(UI_BMShop_Benefit), "lstItemCard_Slot", 4);
		Placeholders.AfterFill(typeof(UI_BMShop), c =>
		{
			UI_BMShop p = (UI_BMShop)c;
			System.Collections.IList tabs = (System.Collections.IList)Placeholders.Get(p, "lstToggle");
			GameObject live = EsObject(p, "liveTabGO");
			for (int i = 0; i < tabs.Count; i++)
			{
				object tab = tabs[i];
				Placeholders.Set(tab, "shopType", s_ShopTabs[i]);
				// The tab's group object is its parent GO (selectable while active), under the live tabs.
				GameObject group = EsObject(tab, "parentGO");
				group.name = "Tab_" + s_ShopTabs[i];
				group.transform.SetParent(live.transform, false);
				UIToggle toggle = (UIToggle)Placeholders.Get(tab, "toggle");
				toggle.group = 7;
				Placeholders.Label(toggle.gameObject, "Label", s_ShopTabNames[i]);
				Placeholders.Button(toggle.gameObject, "", p, s_ShopTabHandlers[i]);
				EsObject(tab, "eventGO").SetActive(false);
			}
			UIScrollPanel scroll = (UIScrollPanel)Placeholders.Get(p, "productScroll");
			scroll.cellCountPerLine = 2;
			EsScrollCell(scroll, typeof(UI_BMShop_Product));
			Placeholders.Button(EsObject(p, "vipInfoGO"), "Button_Benefit", p, "OpenBeneftPopup");
		});
		Placeholders.AfterFill(typeof(UI_BMShop_Product), c =>
		{
			((UISprite)Placeholders.Get(c, "Sprite_SoldOut")).spriteName = "shop_soldout+kor";
			EsWire(c, "btnBuy", (MonoBehaviour)c, "OnButtonClickBuy");
		});
		Placeholders.AfterFill(typeof(UI_BMShop_PaymentPopup), c =>
		{
			EsButton(c, "Button_Buy", "OnButtonClickBuy", "Buy");
			EsButton(c, "Button_Close", "ClosePaymentPopup");
			GameObject item = EsObject(c, "orderItem");
			item.SetActive(false);
			c.gameObject.SetActive(false);
		});
		// The result's buttons (OK, buy again and its price) lie in the group the shown result takes.
		Placeholders.AfterFill(typeof(UI_ChestResultPopMain), c =>
		{
			Transform group = (Transform)Placeholders.Get(c, "btnGroupTR");
			foreach (string field in new[] { "btnOkGO", "btnMoreBuyGO", "Button_MoreBuy", "Label_MoreCost", "Sprite_MoreCost" })
				EsObject(c, field).transform.SetParent(group, false);
			Placeholders.Label(EsWire(c, "btnOkGO", (MonoBehaviour)c, "OnButtonClickOK").gameObject, "Label", "OK");
			Placeholders.Label(EsWire(c, "Button_MoreBuy", (MonoBehaviour)c, "OnButtonClickMoreBuy").gameObject, "Label", "Again");
		});
		// The chests' opening animations.
		Placeholders.AfterFill(typeof(UI_ChestResultPop_ChestBase), c => Scenes.Animated(EsObject(c, "aniGO"), 0.5f));
		// A chest reward shows its card or item on a card object: an item card for items, a unit card for cards.
		Placeholders.AfterFill(typeof(UI_ChestResult_Item), c => Placeholders.Set(c, "_type", SRCardObject.ECARD_TYPE.ITEM));
		Placeholders.AfterFill(typeof(UI_ChestResult_RewardBase), c =>
		{
			if (Placeholders.Get(c, "_cardObject") != null)
				return;
			bool item = (SRCardObject.ECARD_TYPE)Placeholders.Get(c, "_type") == SRCardObject.ECARD_TYPE.ITEM;
			Component card = Placeholders.Add(c.gameObject, item ? "UIItemCard_Slot" : "UICard", item ? typeof(UI_ItemCard_Slot) : typeof(UI_Card));
			Placeholders.Fill(card);
			Placeholders.Set(c, "_cardObject", card);
		});
		Placeholders.AfterFill(typeof(UI_ChestResultPop_Chest10), c =>
		{
			EsWire(c, "btnAllGO", (MonoBehaviour)c, "FlipAllCard");
			GameObject slot = EsObject(c, "_prefab");
			Placeholders.Button(slot, "", slot.GetComponent<UI_ChestResult_RewardSlot>(), "OnClickCard");
		});
		Placeholders.AfterFill(typeof(UI_BMShop_Benefit), c =>
		{
			// The arrows lie in the objects that CheckMoveBtn shows and hides.
			Placeholders.Button(EsObject(c, "rightBtn"), "Button_Next", (MonoBehaviour)c, "OnClickNext");
			Placeholders.Button(EsObject(c, "leftBtn"), "Button_Prev", (MonoBehaviour)c, "OnClickPrev");
			EsButton(c, "Button_Close", "ClosePopup");
			// Reward slots Slot1..Slot4 (OnItemSlotPress reads the number) with their quantity labels; held, a slot
			// shows its item.
			System.Collections.IList slots = (System.Collections.IList)Placeholders.Get(c, "lstItemCard_Slot");
			for (int i = 0; i < slots.Count; i++)
			{
				GameObject slot = ((Component)slots[i]).gameObject;
				slot.name = "Slot" + (i + 1);
				Placeholders.Label(slot, "Label_Qty");
				Placeholders.Hold(slot, "", (MonoBehaviour)c, "OnItemSlotPress", "OnItemSlotRelease", slot);
			}
			c.gameObject.SetActive(false);
		});
	}

	// ---- friends ----

	static readonly string[] s_FriendTabs = { "OnMyFriendTab", "OnRecieveRequestTab", "OnSendRequestTab", "OnSearchFriendTab" };
	static readonly string[] s_FriendTabNames = { "Friends", "Received", "Sent", "Find" };

	static void ConfigureFriends()
	{
		Placeholders.AfterFill(typeof(UI_Friend_Panel), c =>
		{
			UI_Friend_Panel p = (UI_Friend_Panel)c;
			GameObject tabs = Placeholders.Child(p.gameObject, "Tabs");
			UIToggle first = (UIToggle)Placeholders.Get(p, "defaultToggle");
			for (int i = 0; i < s_FriendTabs.Length; i++)
			{
				UIToggle toggle = i == 0 ? first : Placeholders.Add<UIToggle>(tabs, "Tab_" + i);
				toggle.name = "Tab_" + i;
				toggle.transform.SetParent(tabs.transform, false);
				EsToggleWire(toggle, null, null, 31, s_FriendTabNames[i]);
				Placeholders.Button(toggle.gameObject, "", p, s_FriendTabs[i]);
			}
			Placeholders.Label(EsWire(p, "_btnRefreshGO", p, "OnRefreshBtn").gameObject, "Label", "Refresh");
			Placeholders.Label(EsWire(p, "_btnAllRecieveGO", p, "OnAllRecieveBtn").gameObject, "Label", "Take all");
			Placeholders.Label(EsWire(p, "_btnAllSendGO", p, "OnAllSendBtn").gameObject, "Label", "Send all");
			GameObject search = EsObject(p, "_searchGO");
			UIInput input = EsInput(p, "_nameInput", "_searchNameLabel", null);
			input.transform.SetParent(search.transform, false);
			Placeholders.Label(Placeholders.Button(search, "Button_Search", p, "OnSearch").gameObject, "Label", "Find");
			EsScrollCell((UIScrollPanel)Placeholders.Get(p, "_friendScroll"), typeof(UI_Friend_Cell));
			EsObject(p, "_friendCellPrefab").SetActive(false);
		});
		Placeholders.AfterFill(typeof(UI_Friend_Cell), c =>
		{
			UI_Friend_Cell cell = (UI_Friend_Cell)c;
			GameObject mine = EsObject(cell, "_myFriendBtnGroup");
			foreach (string field in new[] { "_recvStaminaBtn", "_sendStaminaBtn" })
				EsObject(cell, field).transform.SetParent(mine.transform, false);
			EsWire(cell, "_recvStaminaBtn", cell, "OnRecieveStamina");
			EsWire(cell, "_sendStaminaBtn", cell, "OnSendStamina");
			Placeholders.Button(mine, "Button_Fight", cell, "OnFight");
			Placeholders.Button(mine, "Button_Remove", cell, "OnRemoveFriend");
			Placeholders.Button(EsObject(cell, "_sendReqBtnGroup"), "Button_Cancel", cell, "OnRemoveRequestFriend");
			Placeholders.Button(EsObject(cell, "_recvReqBtnGroup"), "Button_Accept", cell, "OnAcceptFriend");
			Placeholders.Button(EsObject(cell, "_recvReqBtnGroup"), "Button_Refuse", cell, "OnRefuseFriend");
			Placeholders.Button(EsObject(cell, "_searchBtnGroup"), "Button_Request", cell, "OnSendRequestFriend");
		});
	}

	// ---- guild ----

	static void ConfigureGuild()
	{
		Placeholders.SetListCount(typeof(UI_Guild_Main_Contents), "_uiTabButtons", 2);
		Placeholders.SetListCount(typeof(UI_Guild_Activity), "lstTab", 4);

		// Not in a guild: the list, create and search tabs.
		Placeholders.AfterFill(typeof(UI_Guild_Joinable), c =>
		{
			// The tab array comes sized (three blank entries): each gets its object, sprites and name.
			Array tabs = (Array)Placeholders.Get(c, "sTabObjectList");
			string[] names = { "Guilds", "Create", "Search" };
			for (int i = 0; i < tabs.Length; i++)
			{
				GameObject tab = Placeholders.Child(c.gameObject, "Tab_" + i);
				object info = tabs.GetValue(i);
				Placeholders.Set(info, "Sprite_On", Placeholders.Add<UISprite>(tab, "Sprite_On"));
				Placeholders.Set(info, "Sprite_Off", Placeholders.Add<UISprite>(tab, "Sprite_Off"));
				Placeholders.Set(info, "Label_Text", Placeholders.Label(tab, "Label_Text", names[i]));
				tabs.SetValue(info, i);
				Placeholders.Button(tab, "", (MonoBehaviour)c, "OnClickTab", tab);
			}
		});
		Placeholders.AfterFill(typeof(UI_Guild_List), c =>
		{
			EsButton(c, "Button_Prev", "OnClickPagePrev", "<");
			EsButton(c, "Button_Next", "OnClickPageNext", ">");
			EsScrollCell((UIScrollPanel)Placeholders.Get(c, "Scroll_GuildList"), typeof(UI_Guild_ListItem));
			EsObject(c, "Guild_ListItem_Prefab").SetActive(false);
		});
		Placeholders.AfterFill(typeof(UI_Guild_Search), c =>
		{
			EsInput(c, "Input_GuildName", "Label_GuildName", null);
			EsButton(c, "Button_Search", "OnSearch", "Search");
			EsScrollCell((UIScrollPanel)Placeholders.Get(c, "Scroll_SearchResult"), typeof(UI_Guild_ListItem));
			EsObject(c, "Result_Prefab").SetActive(false);
		});
		Placeholders.AfterFill(typeof(UI_Guild_Create), c =>
		{
			EsInput(c, "Input_GuildName", "Label_GuildName", null, "OnChange");
			EsButton(c, "Button_Create", "OnCreate", "Create");
		});
		Placeholders.AfterFill(typeof(UI_Guild_ListItem), c =>
		{
			EsButton(c, "Button_Request", "OnClickRequest", "Join");
			EsListItem((FlexibleList)Placeholders.Get(c, "_uiGuildBuffList"), typeof(UI_Guild_ListItem_BuffIcon));
		});

		// In a guild: the main screen, its member and buff tabs, and the popups.
		Placeholders.AfterFill(typeof(UI_Guild_Main), c =>
		{
			EsButton(c, "Button_Donation", "OnClickDonation", "Donate");
			EsButton(c, "Button_GuildMarket", "OnClickGuildMarket", "Guild market");
			Placeholders.Label(EsWire(c, "Button_GuildLevelUp", (MonoBehaviour)c, "OnClickGuildLevelUp").gameObject, "Label", "Level up");
			EsButton(c, "Button_Setting", "OnClickGuildSetting", "Settings");
			EsButton(c, "Button_Out", "OnClickGuildOut", "Leave");
		});
		Placeholders.AfterFill(typeof(UI_Guild_Main_Contents), c =>
		{
			System.Collections.IList buttons = (System.Collections.IList)Placeholders.Get(c, "_uiTabButtons");
			Type[] tabs = { typeof(UI_Guild_Main_Tab_Members), typeof(UI_Guild_Main_Tab_Buffs) };
			string[] names = { "Members", "Buffs" };
			for (int i = 0; i < buttons.Count; i++)
			{
				Component button = (Component)buttons[i];
				button.name = "Tab_" + names[i];
				Component content = Placeholders.Add(c.gameObject, "Content_" + names[i], tabs[i]);
				Placeholders.Fill(content);
				Placeholders.Set(button, "_uiLinkedTab", content);
				((UIToggle)Placeholders.Get(button, "_uiToggle")).group = 41;
				((UILabel)Placeholders.Get(button, "_uiLabel")).text = names[i];
			}
		});
		Placeholders.AfterFill(typeof(UI_Guild_Main_Tab_Members), c =>
			EsScrollCell((UIScrollPanel)Placeholders.Get(c, "_uiScrollPanel"), typeof(UI_Guild_Main_Slot_Member)));
		Placeholders.AfterFill(typeof(UI_Guild_Main_Tab_Buffs), c =>
		{
			EsScrollCell((UIScrollPanel)Placeholders.Get(c, "_uiScrollPanel"), typeof(UI_Guild_Main_Slot_Buff));
			Placeholders.Label(EsWire(c, "Button_BuyBuffPoint", (MonoBehaviour)c, "OnClickBuyBuffPoint").gameObject, "Label", "Buy points");
		});
		Placeholders.AfterFill(typeof(UI_Guild_Main_Slot_Member), c =>
		{
			EsToggle(c, "_uiToggle", (MonoBehaviour)c, "OnSelectionToggle", 0);
			GameObject menu = EsObject(c, "_rootSelectedMenu");
			string[,] buttons = { { "Button_AppointSub", "OnClickAppointSubMaster" }, { "Button_SubEntrust", "OnClickEntrustSubMaster" },
				{ "Button_DisSubMaster", "OnClickDismissSubMaster" }, { "Button_Entrust", "OnClickEntrust" }, { "Button_KickOut", "OnClickKickOut" } };
			for (int i = 0; i < buttons.GetLength(0); i++)
			{
				EsObject(c, buttons[i, 0]).transform.SetParent(menu.transform, false);
				EsWire(c, buttons[i, 0], (MonoBehaviour)c, buttons[i, 1]);
			}
			Placeholders.Button(menu, "Button_Close", (MonoBehaviour)c, "OnClickClose");
			menu.SetActive(false);
		});
		Placeholders.AfterFill(typeof(UI_Guild_Main_Slot_Buff), c =>
		{
			Placeholders.Label(EsWire(c, "Button_LevelUp", (MonoBehaviour)c, "OnClickLevelUp").gameObject, "Label", "+");
			Placeholders.Label(EsWire(c, "Button_LevelReset", (MonoBehaviour)c, "OnClickLevelReset").gameObject, "Label", "Reset");
		});
		Placeholders.AfterFill(typeof(UI_Guild_BuyPointPopup), c =>
		{
			EsWire(c, "MaxPointWG", (MonoBehaviour)c, "OnClickMaxPoint");
			EsWire(c, "MinPointWG", (MonoBehaviour)c, "OnClickMinPoint");
			EsWire(c, "AddPointWG", (MonoBehaviour)c, "OnClickAddPoint");
			EsWire(c, "SubPointWG", (MonoBehaviour)c, "OnClickSubPoint");
			EsButton(c, "Button_Buy", "OnClickBuy", "Buy");
			EsButton(c, "Button_Close", "OnClose");
			c.gameObject.SetActive(false);
		});
		Placeholders.AfterFill(typeof(UI_Guild_Setting), c =>
		{
			EsInput(c, "Input_Notice", "Label_Notice", "OnSummitNoticeText", "OnChangeNoticeText");
			// The arrow buttons come as sized arrays (guild type, then level): each arrow in its row.
			string[] groups = { "JoinType", "JoinLevel" };
			string[] handlers = { "SetGuildType", "SetRequireLevel" };
			for (int i = 0; i < 2; i++)
			{
				GameObject group = Placeholders.Child(c.gameObject, groups[i]);
				foreach (string side in new[] { "Left", "Right" })
				{
					GameObject b = Placeholders.Child(group, "Button_" + side);
					((GameObject[])Placeholders.Get(c, "gButton_" + side))[i] = b;
					Placeholders.Button(b, "", (MonoBehaviour)c, handlers[i], b);
				}
			}
			EsButton(c, "Button_Save", "OnClickSaveAndReturnToGuildMain", "Save");
			EsButton(c, "Button_JoinRequest", "OpenJoinRequest", "Requests");
			EsButton(c, "Button_Log", "OpenGuildLog", "Log");
			EsButton(c, "Button_Activity", "OpenActivity", "Activity");
			EsWire(c, "gButton_Disperse", (MonoBehaviour)c, "OnDisperse");
			Placeholders.Button(EsObject(c, "gPopup_Disperse"), "Button_OK", (MonoBehaviour)c, "OnClickDisperse");
			// A sub-master leaves from the settings as a member does from the main screen.
			UI_Guild_Joined joined = (UI_Guild_Joined)Placeholders.Get(c, "script_Joined");
			EsWire(c, "gButton_GuildOut", joined.m_Main, "OnClickGuildOut");
		});
		Placeholders.AfterFill(typeof(UI_Guild_Joinrequest), c => EsTemplate(c, "gGuild_Request_Prefab", typeof(UI_Guild_MemberInfo)));
		Placeholders.AfterFill(typeof(UI_Guild_MemberInfo), c =>
		{
			EsButton(c, "gRequest/Button_Accept", "OnClickAccept", "Accept");
			EsButton(c, "gRequest/Button_Refuse", "OnClickRefuse", "Refuse");
		});
		Placeholders.AfterFill(typeof(UI_Guild_Activity), c =>
		{
			EsObject(c, "Guild_MemeberInfo_Prefab").SetActive(false);
			// The tabs in the order of its EGUILD_ACTIVITY_TAB: each tap sorts the list by its tab.
			List<UIToggle> tabs = (List<UIToggle>)Placeholders.Get(c, "lstTab");
			string[] names = { "LastLogin", "WeeklyPoints", "TotalPoints", "Donations" };
			string[] texts = { "Last login", "Weekly points", "Total points", "Donations" };
			for (int i = 0; i < tabs.Count; i++)
			{
				tabs[i].name = "Tab_" + names[i];
				EsToggleWire(tabs[i], null, null, 42, texts[i]);
				Placeholders.Button(tabs[i].gameObject, "", (MonoBehaviour)c, "SetTabButton", tabs[i]);
			}
		});
		Placeholders.AfterFill(typeof(UI_Guild_LogInfo), c => EsObject(c, "GuildLog_Prefab").SetActive(false));
		Placeholders.AfterFill(typeof(UI_Guild_LevelUp), c =>
		{
			EsButton(c, "Button_LevelUp", "OnClickLevelUp", "Level up");
			EsButton(c, "Button_Close", "CloseGuildLevelUp");
			c.gameObject.SetActive(false);
		});
		Placeholders.AfterFill(typeof(UI_Guild_Donation), c =>
		{
			// The four donations (sized label arrays): a button each with its cost and points.
			for (int i = 0; i < 4; i++)
			{
				GameObject b = Placeholders.Child(c.gameObject, "Button_Donation_" + i);
				Placeholders.Button(b, "", (MonoBehaviour)c, "OnClickDonation", b);
				((UILabel[])Placeholders.Get(c, "Label_Donation_Cost"))[i] = Placeholders.Label(b, "Label_Cost");
				((UILabel[])Placeholders.Get(c, "Label_Donation_Point"))[i] = Placeholders.Label(b, "Label_Point");
			}
			EsButton(c, "Button_Close", "CloseDonation");
			c.gameObject.SetActive(false);
		});
	}

	// ---- chat ----

	static void ConfigureChat()
	{
		// A tab button (chat tabs, the guild main tabs) is its toggle: a click on it selects it and tells the button.
		Placeholders.AfterFill(typeof(UI_TabButtonBase), c =>
		{
			UIToggle toggle = (UIToggle)Placeholders.Get(c, "_uiToggle");
			EsToggleWire(toggle, (MonoBehaviour)c, "OnSelectionToggle", toggle.group, null);
			Placeholders.Set(c, "_collider", toggle.GetComponent<BoxCollider>());
		});
		Placeholders.AfterFill(typeof(UI_ChatManager), c =>
		{
			string[] tabs = { "_tabNormalChat", "_tabGuildChat" };
			string[] names = { "World", "Guild" };
			for (int i = 0; i < tabs.Length; i++)
			{
				UIToggle toggle = (UIToggle)Placeholders.Get(Placeholders.Get(c, tabs[i]), "_uiToggle");
				toggle.group = 51;
				Placeholders.Label(toggle.gameObject, "Label", names[i]);
			}
			EsInput(c, "InputChatText", null, "OnSubmitInputChat");
			// The chat log shows its lines on a label.
			UITextList log = (UITextList)Placeholders.Get(c, "_uiChatTextList");
			log.textLabel = Placeholders.Label(log.gameObject, "Label_Text");
		});
		Placeholders.AfterFill(typeof(UI_NormalChat), c => EsInput(c, "Input_ChannelNo", null, "OnSubmitInputChannelNo", "OnChangeInputChannelNo"));
	}

	// ---- level packages and the special package ----

	static void ConfigurePackages()
	{
		// The level-package button of the top bar stands beside the newbie button (which moves aside while it shows).
		Placeholders.AfterFill(typeof(UI_TopInfo), c =>
		{
			Component lvPack = (Component)Placeholders.Get(Placeholders.Get(c, "newbieBtn"), "lvPackBtn");
			lvPack.transform.SetParent(c.transform, false);
			Placeholders.Button(lvPack.gameObject, "", null, null);
		});
		// The two level packages (Info_Market.LVPackProductPID, LVPack2ProductPID), one tab each.
		Placeholders.SetListCount(typeof(UI_BMLvPackage_Popup), "lstToggle", 2);
		Placeholders.AfterFill(typeof(UI_BMLvPackage_Popup), c =>
		{
			System.Collections.IList tabs = (System.Collections.IList)Placeholders.Get(c, "lstToggle");
			int[] packages = { Info_Market.LVPackProductPID, Info_Market.LVPack2ProductPID };
			GameObject tabRoot = EsObject(c, "goTab");
			for (int i = 0; i < tabs.Count; i++)
			{
				Placeholders.Set(tabs[i], "PackagePID", packages[i]);
				GameObject group = EsObject(tabs[i], "parentGO");
				group.name = "Tab" + i;
				group.transform.SetParent(tabRoot.transform, false);
				UIToggle toggle = (UIToggle)Placeholders.Get(tabs[i], "toggle");
				toggle.group = 61;
				Placeholders.Button(group, "", (MonoBehaviour)c, "OnClickTab", group);
			}
			Placeholders.Label(Placeholders.Button(EsObject(c, "confirmGO"), "Button_Buy", (MonoBehaviour)c, "OnClickBuy").gameObject, "Label", "Buy");
			EsButton(c, "Button_Close", "ClosePopup");
			EsTemplate(c, "stepPrefab", typeof(UI_BMLvPakage_Slot));
		});
		// The receive button with its sprite and label lies in the object hidden for a package not bought.
		Placeholders.AfterFill(typeof(UI_BMLvPakage_Slot), c =>
		{
			foreach (string field in new[] { "recieveBtn", "recieveBtnSprite", "Label_Btn" })
				EsObject(c, field).transform.SetParent(EsObject(c, "btnGO").transform, false);
			EsWire(c, "recieveBtn", (MonoBehaviour)c, "OnClickRecieve");
		});

		// Six reward places a special package shows, Slot1..Slot6 (OnItemSlotPress reads the number), each with its
		// quantity; held, a place shows its item.
		Placeholders.SetListCount(typeof(UI_SpecialPakage_ProductSlot), "lstItemCard_Slot", 6);
		Placeholders.AfterFill(typeof(UI_SpecialPakage_ProductSlot), c =>
		{
			List<SRCardObjectCreator> slots = (List<SRCardObjectCreator>)Placeholders.Get(c, "lstItemCard_Slot");
			for (int i = 0; i < slots.Count; i++)
			{
				GameObject slot = slots[i].gameObject;
				slot.name = "Slot" + (i + 1);
				Placeholders.Label(slot, "Label_Qty");
				Placeholders.Hold(slot, "", (MonoBehaviour)c, "OnItemSlotPress", "OnItemSlotRelease", slot);
			}
			Placeholders.Label(Placeholders.Button(EsObject(c, "btnConfirmGO"), "", (MonoBehaviour)c, "OnClickBuy").gameObject, "Label", "Buy");
		});
		Placeholders.AfterFill(typeof(UI_SpecialPackage_Popup), c =>
		{
			EsTemplate(c, "productPrefab", typeof(UI_SpecialPakage_ProductSlot));
			EsButton(c, "Button_Close", "ClosePopup");
		});
	}

	// Spending diamonds on a refill: the price, what it gives, and exchange and close buttons.
	static void BuildUseDiaPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_UseDiaPopup p = go.AddComponent<UI_UseDiaPopup>();
		Placeholders.Fill(p);
		Placeholders.Label(Placeholders.Button(go, "Button_Exchange", p, "OnExchange").gameObject, "Label", "Exchange");
		Placeholders.Button(go, "Button_Close", p, "ClosePopup");
	}

	// The notice that a hidden or black market opened: its picture, text and a close button.
	static void BuildHiddenMarketPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_HiddenMarket_Popup p = go.AddComponent<UI_HiddenMarket_Popup>();
		Placeholders.Add<UISprite>(go, "Sprite_Market");
		Placeholders.Label(go, "Label_Text");
		Placeholders.Button(go, "Button_Close", p, "ClosePopup");
		Placeholders.Fill(p);
	}
}
