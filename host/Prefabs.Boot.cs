// The boot group's prefabs: a row of the server list, the settings popup (its option, account, language and
// game-info tabs, the push and coupon sub-popups), the quit popup, the review popup, and the platform's
// achievement and leaderboard icons on the home screen. Buttons and toggles are wired to the handlers the code names
// for them; labels a prefab kept fixed carry their String_Table key in a UILocalization.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static partial class Prefabs
{
	// The settings tabs in the order the prefab listed them (UI_SettingTabButtonList drops the 2nd and 3rd), with
	// their String_Table names.
	static readonly string[] s_SettingTabs = { "Tab_Option", "Tab_Account", "Tab_Language", "Tab_GameInfo" };
	/// <summary>
	/// String_Table keys for the tab buttons, matched by index to s_SettingTabs and to the contents
	/// array in BuildSettingPopup. Both arrays must keep the same length and order, or a tab gets
	/// another tab's name.
	/// </summary>
	static readonly string[] s_SettingTabNames = { "Setting1", "Setting2", "Setting3", "Setting4" };
	/// <summary>
	/// NGUI toggle group shared by every tab button, so turning one on turns the others off. It
	/// differs from kFrameRateGroup, so choosing a tab never unselects a frame rate.
	/// </summary>
	const int kSettingTabGroup = 31;
	/// <summary>
	/// Radio group of the three frame rate toggles. The other option toggles stay in group 0 and
	/// switch on their own.
	/// </summary>
	const int kFrameRateGroup = 32;

	/// <summary>
	/// Set on the first RegisterBoot so the home-screen hook is added only once. The prefab
	/// registrations above it run on every call.
	/// </summary>
	static bool s_BootConfigured;

	static partial void RegisterBoot()
	{
		EngineHost.RegisterPrefab("Prefab/UI/Login/UIServer_ServerList_Item", BuildServerListItem);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/UI_Option_Popup", BuildSettingPopup);
		EngineHost.RegisterPrefab("Prefab/UI/Popup/UI_GameQuit_Popup", BuildGameQuitPopup);
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/Popup/Popup_Review", BuildReviewPopup);
		if (!s_BootConfigured)
		{
			s_BootConfigured = true;
			// Runs after Placeholders fills a UI_Home_Manager and builds the icons on that
			// manager's GameObject.
			Placeholders.AfterFill(typeof(UI_Home_Manager), c => BuildPlatformIcons(c.gameObject));
		}
	}

	// A row of the server list: the name and state labels UI_Server_ServerList_Item finds, and the row's button.
	static void BuildServerListItem(GameObject go)
	{
		// The component is added first because it is the click target of the row's button.
		UI_Server_ServerList_Item item = go.AddComponent<UI_Server_ServerList_Item>();
		Placeholders.Label(go, "Label_ServerName");
		Placeholders.Label(go, "Label_ServerState");
		// The empty path puts the button on the row object itself, as the other empty paths in
		// this file use the given object.
		Placeholders.Button(go, "", item, "OnClickServer");
	}

	// A label whose text is the String_Table entry of key (UILocalization fills it when shown).
	static UILabel LocalizedLabel(GameObject go, string path, string key)
	{
		UILabel label = Placeholders.Label(go, path);
		// Only the key is stored here; UILocalization sets the label's text later, when it is
		// shown.
		Placeholders.Add<UILocalization>(label.gameObject, "").keyvalue = key;
		return label;
	}

	// A toggle at path whose change runs UI_Option_Delegates.method (the delegates read the toggle on their object).
	static UIToggle OptionToggle(GameObject go, string path, string method, int group = 0)
	{
		UIToggle toggle = Placeholders.Add<UIToggle>(go, path);
		toggle.group = group;
		// NGUI toggles get clicks only through a collider. One is added only when none is there,
		// so a filled collider is not doubled.
		if (toggle.GetComponent<Collider>() == null)
			toggle.gameObject.AddComponent<BoxCollider>();
		// With a null method the toggle only joins its group and gets a collider.
		if (method != null)
			toggle.onChange.Add(new EventDelegate(Placeholders.Add<UI_Option_Delegates>(toggle.gameObject, ""), method));
		return toggle;
	}

	/// <summary>
	/// Wires a toggle that an earlier Fill already stored in owner's field. The owner may be a
	/// component or a sound entry, as in WireSoundChannel.
	/// </summary>
	static UIToggle WireOptionToggle(object owner, string field, string method, int group = 0)
	{
		// If the field is still null, the next line throws, so Fill must run on owner before this.
		// Every caller here does that.
		UIToggle toggle = (UIToggle)Placeholders.Get(owner, field);
		return OptionToggle(toggle.gameObject, "", method, group);
	}

	// ---- settings popup ----

	static void BuildSettingPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_SettingPopup popup = go.AddComponent<UI_SettingPopup>();
		Placeholders.Button(go, "Button_Close", popup, "OnClickClose");

		GameObject tabs = Placeholders.Child(go, "Tabs");
		// Index order follows s_SettingTabs: option 0, account 1, language 2, game info 3.
		UI_TabContent[] contents = new UI_TabContent[s_SettingTabs.Length];
		contents[0] = BuildOptionTab(Placeholders.Child(tabs, s_SettingTabs[0]));
		contents[1] = BuildAccountTab(Placeholders.Child(tabs, s_SettingTabs[1]));
		contents[2] = BuildLanguageTab(Placeholders.Child(tabs, s_SettingTabs[2]));
		contents[3] = BuildGameInfoTab(Placeholders.Child(tabs, s_SettingTabs[3]));
		// The dropped tabs are never linked to a button, so nothing ever shows them.
		contents[1].gameObject.SetActive(false);
		contents[2].gameObject.SetActive(false);

		UI_SettingTabButtonList list = Placeholders.Add<UI_SettingTabButtonList>(go, "TabButtons");
		// Tab buttons are laid out 90 units apart, each a copy of the BuildTabButton template.
		Placeholders.Set(list, "_stride", 90f);
		Placeholders.Set(list, "_prefab", BuildTabButton());
		// MakeTabButtonInfo is looked up by name in the game assembly. Activator's true argument
		// allows a non-public constructor.
		Type infoType = typeof(UI_TabButton).Assembly.GetType("MakeTabButtonInfo");
		// Entries are appended to the list's own _makeInfoList, so any entries it already holds
		// stay ahead of these four.
		IList infos = (IList)Placeholders.Get(list, "_makeInfoList");
		// All four tabs get an entry in contents order, the hidden ones too. Which entries get a
		// button is left to the list.
		for (int i = 0; i < contents.Length; i++)
		{
			object info = Activator.CreateInstance(infoType, true);
			Placeholders.Set(info, "nameKeyLocalized", s_SettingTabNames[i]);
			Placeholders.Set(info, "tabContents", contents[i]);
			infos.Add(info);
		}
		// The popup is handed the button list only after its template and all entries are set.
		Placeholders.Set(popup, "_uiTabButtonList", list);

		UI_Setting_SubPopupMgr sub = BuildSettingSubPopups(Placeholders.Child(go, "SubPopups"));
		Placeholders.Set(popup, "_uiSubPopupMgr", sub);
	}

	// The tab button template the list copies: a radio toggle whose change tells the button, its collider and label.
	static GameObject BuildTabButton()
	{
		// The template is a new loose GameObject, not a child of the popup.
		GameObject go = new GameObject("TabButton");
		go.layer = Scenes.MainUILayer;
		UI_TabButton button = go.AddComponent<UI_TabButton>();
		UIToggle toggle = go.AddComponent<UIToggle>();
		toggle.group = kSettingTabGroup;
		BoxCollider collider = go.AddComponent<BoxCollider>();
		// onChange fires on every state flip, so OnSelectionToggle runs when the tab turns on and
		// when it turns off.
		toggle.onChange.Add(new EventDelegate(button, "OnSelectionToggle"));
		Placeholders.Set(button, "_uiToggle", toggle);
		Placeholders.Set(button, "_collider", collider);
		Placeholders.Set(button, "_uiLabel", Placeholders.Label(go, "Label"));
		// The label gets a UILocalization with no key here; no key is set for it in this builder.
		Placeholders.Add<UILocalization>(go, "Label");
		Placeholders.Set(button, "_disableCover", Placeholders.Child(go, "DisableCover"));
		return go;
	}

	static UI_SettingTab_Option BuildOptionTab(GameObject go)
	{
		UI_SettingTab_Option tab = go.AddComponent<UI_SettingTab_Option>();
		// The Korea-only rows: their toggles sit under the roots the tab hides.
		GameObject naverCafe = Placeholders.Child(go, "_uiNaverCafe");
		Placeholders.Set(tab, "_uiNaverCafe", naverCafe);
		Placeholders.Set(tab, "_uiNaverCafeToggle", Placeholders.Add<UIToggle>(naverCafe, "Toggle"));
		GameObject nightPush = Placeholders.Child(go, "_rootEnableNightPush_KoreaOnly");
		Placeholders.Set(tab, "_rootEnableNightPush_KoreaOnly", nightPush);
		Placeholders.Set(tab, "_uiEnableNightPush_KoreaOnly", Placeholders.Add<UIToggle>(nightPush, "Toggle"));
		Placeholders.Set(tab, "_disableEnableNightPush_KoreaOnly", Placeholders.Child(nightPush, "Disable"));
		// SOUND_OPTION is a non-public nested type, hence BindingFlags.NonPublic. Setting the
		// Details count to 3 before Fill lets the filler make one entry each for BGM, FX and UI.
		Type soundType = typeof(UI_SettingTab_Option).GetNestedType("SOUND_OPTION", BindingFlags.NonPublic);
		Placeholders.SetListCount(soundType, "Details", 3);
		Placeholders.Fill(tab);
		// Must run after Fill, because it replaces the overlay references Fill put in the sound
		// entries.
		FixSoundOverlays(tab);

		WireOptionToggle(tab, "_uiFrameRate_HIGH", "SetGraphicFrameRate_High", kFrameRateGroup);
		WireOptionToggle(tab, "_uiFrameRate_MIDDLE", "SetGraphicFrameRate_Middle", kFrameRateGroup);
		WireOptionToggle(tab, "_uiFrameRate_LOW", "SetGraphicFrameRate_Low", kFrameRateGroup);
		WireOptionToggle(tab, "_uiSleepMode", "SetSleepMode");
		WireOptionToggle(tab, "_uiStageEffect", "SetStageEffect");
		WireOptionToggle(tab, "_uiBattleCryCine", "SetCineBattleCry");
		WireOptionToggle(tab, "_uiCamera_SkillShake", "SetCameraShake");
		WireOptionToggle(tab, "_uiNaverCafeToggle", "SetNaverCafe");
		WireOptionToggle(tab, "_uiEnablePush", "SetEnablePush");
		WireOptionToggle(tab, "_uiEnableNightPush_KoreaOnly", "SetEnableNightPush");
		UIButton push = (UIButton)Placeholders.Get(tab, "_btnPushSetting");
		// The push settings button is wired on the object stored in _btnPushSetting, with the tab
		// as target.
		Placeholders.Button(push.gameObject, "", tab, "OnButtonClick_Push");

		// Sound: the master channel, then BGM, FX and UI, each a toggle with volume down/up buttons.
		object sound = Placeholders.Get(tab, "_uiSound");
		// The master channel takes an empty suffix, so its handlers are SetSoundToggle,
		// SetVolumeDec and SetVolumeInc. Detail 1 instead gets SetSoundToggleFX and the matching
		// volume calls.
		WireSoundChannel(Placeholders.Get(sound, "Main"), "");
		Array details = (Array)Placeholders.Get(sound, "Details");
		string[] channels = { "BGM", "FX", "UI" };
		// The loop stops at the shorter of Details and the three names. Extra details stay
		// unwired, and with fewer details the later names go unused.
		for (int i = 0; i < details.Length && i < channels.Length; i++)
			WireSoundChannel(details.GetValue(i), channels[i]);
		return tab;
	}

	// The grey overlays of the sound rows are their own objects over the row (the filler would take the row itself).
	static void FixSoundOverlays(UI_SettingTab_Option tab)
	{
		GameObject root = Placeholders.Child(tab.gameObject, "_uiSound");
		object sound = Placeholders.Get(tab, "_uiSound");
		Placeholders.Set(sound, "uiDisableDetail", Placeholders.Child(root, "DisableDetail"));
		object main = Placeholders.Get(sound, "Main");
		Placeholders.Set(main, "uiDisable", Placeholders.Child(root, "Main/Disable"));
		// Each changed entry is stored back into its holder: Main into sound here, each detail
		// into the array, and sound into the tab. The new overlays then reach the tab whether Get
		// returns the stored value or a copy.
		Placeholders.Set(sound, "Main", main);
		Array details = (Array)Placeholders.Get(sound, "Details");
		for (int i = 0; i < details.Length; i++)
		{
			object detail = details.GetValue(i);
			// Paths use the array index, so detail 0 takes Details_0/Disable under the _uiSound
			// object.
			Placeholders.Set(detail, "uiDisable", Placeholders.Child(root, "Details_" + i + "/Disable"));
			details.SetValue(detail, i);
		}
		Placeholders.Set(tab, "_uiSound", sound);
	}

	static void WireSoundChannel(object detail, string channel)
	{
		// The toggle handler name is SetSoundToggle plus the channel suffix, resolved on the
		// toggle's own UI_Option_Delegates.
		UIToggle toggle = WireOptionToggle(detail, "uiToggle", "SetSoundToggle" + channel);
		UISlider slider = (UISlider)Placeholders.Get(detail, "uiSlider");
		// The volume buttons target a separate UI_Option_Delegates on the slider object, not the
		// toggle's one.
		UI_Option_Delegates delegates = Placeholders.Add<UI_Option_Delegates>(slider.gameObject, "");
		Placeholders.Button(slider.gameObject, "Button_Down", delegates, "SetVolumeDec" + channel);
		Placeholders.Button(slider.gameObject, "Button_Up", delegates, "SetVolumeInc" + channel);
	}

	static UI_SettingTab_Account BuildAccountTab(GameObject go)
	{
		UI_SettingTab_Account tab = go.AddComponent<UI_SettingTab_Account>();
		Placeholders.Fill(tab);
		// Buttons and handlers pair by index, so the two arrays must stay the same length.
		string[] buttons = { "Button_Facebook", "Button_Google", "Button_GameCenter" };
		string[] handlers = { "OnButtonClickFacebook", "OnButtonClickGoogle", "OnButtonClickGameCenter" };
		for (int i = 0; i < buttons.Length; i++)
		{
			UI_AccountButton account = (UI_AccountButton)Placeholders.Get(tab, buttons[i]);
			// The click sits on the inner _uiButton object but calls the handler on the
			// UI_AccountButton that holds it.
			UIButton b = (UIButton)Placeholders.Get(account, "_uiButton");
			Placeholders.Button(b.gameObject, "", account, handlers[i]);
		}
		UIButton logout = (UIButton)Placeholders.Get(tab, "Button_Logout");
		Placeholders.Button(logout.gameObject, "", tab, "OnButtonClickLogOut");
		return tab;
	}

	static UI_SettingTab_Language BuildLanguageTab(GameObject go)
	{
		UI_SettingTab_Language tab = go.AddComponent<UI_SettingTab_Language>();
		Placeholders.Fill(tab);
		return tab;
	}

	static UI_SettingTab_GameInfo BuildGameInfoTab(GameObject go)
	{
		UI_SettingTab_GameInfo tab = go.AddComponent<UI_SettingTab_GameInfo>();
		Placeholders.Fill(tab);
		// Paired by index with handlers; for example, Button_Coupon at index 2 runs
		// OnButtonClick_Coupon.
		string[] buttons = { "Button_CustomerSupport", "Button_FanPage", "Button_Coupon", "Button_PrivacyAgreement", "Button_Terms" };
		string[] handlers = { "OnButtonClick_CustomerSupport", "OnButtonClick_FanPage", "OnButtonClick_Coupon", "OnButtonClick_PrivacyAgreement", "OnButtonClick_Terms" };
		for (int i = 0; i < buttons.Length; i++)
		{
			UIButton b = (UIButton)Placeholders.Get(tab, buttons[i]);
			Placeholders.Button(b.gameObject, "", tab, handlers[i]);
		}
		// This log-out button is made at Button_LogOut under the tab and labelled with the key
		// Setting5. It is not a filled field.
		LocalizedLabel(Placeholders.Button(go, "Button_LogOut", tab, "OnButtonClickLogOut").gameObject, "Label", "Setting5");
		return tab;
	}

	// The sub-popup holder: its backdrop, the coupon input and the push toggles.
	static UI_Setting_SubPopupMgr BuildSettingSubPopups(GameObject go)
	{
		UI_Setting_SubPopupMgr mgr = go.AddComponent<UI_Setting_SubPopupMgr>();
		// A tap on the Button_Alpha backdrop goes to the sub-popup manager.
		Placeholders.Button(go, "Button_Alpha", mgr, "OnClickButton_Alpha");

		UI_CouponInputPopup coupon = Placeholders.Add<UI_CouponInputPopup>(go, "CouponInput");
		Placeholders.Fill(coupon);
		UIInput input = (UIInput)Placeholders.Get(coupon, "Input_CouponNumber");
		// The input's label child is made and assigned before the change handler is hooked, so the
		// input has a label to show its text.
		input.label = Placeholders.Label(input.gameObject, "Label");
		if (input.GetComponent<Collider>() == null)
			input.gameObject.AddComponent<BoxCollider>();
		// OnChangeInputCouponNumber runs each time the coupon text changes.
		input.onChange.Add(new EventDelegate(coupon, "OnChangeInputCouponNumber"));
		Placeholders.Button(coupon.gameObject, "Button_OK", coupon, "OnButtonClick_OK");
		Placeholders.Button(coupon.gameObject, "Button_Cancel", coupon, "OnButtonClick_Cancel");
		Placeholders.Set(mgr, "_uiCouponInput", coupon);

		UI_SettingPushPopup push = Placeholders.Add<UI_SettingPushPopup>(go, "SettingPush");
		Placeholders.Fill(push);
		// Each push toggle is taken from a field Fill set on the push popup and wired to its
		// handler on UI_Option_Delegates, outside any radio group.
		WireOptionToggle(push, "_uiEnableStaminaMaxPush", "SetEnableStaminaMaxPush");
		WireOptionToggle(push, "_uiEnableClearTicketPush", "SetEnableClearTicketPush");
		WireOptionToggle(push, "_uiEnableSkillPointPush", "SetEnableSkillPointMaxPush");
		WireOptionToggle(push, "_uiEnableDailyStaminaPush", "SetEnableDailyStaminaPush");
		WireOptionToggle(push, "_uiEnableArenaCountPush", "SetEnableArenaCountPush");
		WireOptionToggle(push, "_uiEnableFreeSummonCreaturePush", "SetEnableFreeSummonCreaturePush");
		WireOptionToggle(push, "_uiEnableRouletteTimeBonusMaxPush", "SetEnableRouletteTimeBounsFullPush");
		Placeholders.Button(push.gameObject, "Button_OK", push, "OnButtonClick_OK");
		Placeholders.Set(mgr, "_uiSettingPush", push);
		return mgr;
	}

	// ---- quit and review popups ----

	static void BuildGameQuitPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_GameQuit_Popup popup = go.AddComponent<UI_GameQuit_Popup>();
		LocalizedLabel(go, "Label_Desc", "Popup51");
		// Each button's caption is a Label child of the button, keyed in String_Table, and the
		// button's click goes to the popup.
		LocalizedLabel(Placeholders.Button(go, "Button_OK", popup, "OnClickOK").gameObject, "Label", "Popup8");
		LocalizedLabel(Placeholders.Button(go, "Button_Cancel", popup, "OnClickCancel").gameObject, "Label", "Popup4");
		LocalizedLabel(Placeholders.Button(go, "Button_MoreGame", popup, "OnClickMoreGame").gameObject, "Label", "Popup52");
	}

	static void BuildReviewPopup(GameObject go)
	{
		go.layer = Scenes.MainUILayer;
		UI_ReviewPopup popup = go.AddComponent<UI_ReviewPopup>();
		LocalizedLabel(go, "Label_Desc", "Popup53");
		// The review button runs OnClickReview and is captioned from the key Popup54.
		LocalizedLabel(Placeholders.Button(go, "Button_Review", popup, "OnClickReview").gameObject, "Label", "Popup54");
		LocalizedLabel(Placeholders.Button(go, "Button_Cancel", popup, "OnClickCancel").gameObject, "Label", "Popup4");
	}

	// ---- platform icons on the home screen ----

	// The Google Play Games button, which opens the list of the achievement and leaderboard icons.
	static void BuildPlatformIcons(GameObject home)
	{
		GameObject go = Placeholders.Child(home, "GPGAndGameCenterInfo");
		// The early return keeps a repeated fill of the same home screen from adding the component
		// and buttons again.
		if (go.GetComponent<UI_GPGAndGameCenterInfo>() != null)
			return;
		UI_GPGAndGameCenterInfo info = go.AddComponent<UI_GPGAndGameCenterInfo>();
		// The list fades in and out with its own alpha tween.
		GameObject list = Placeholders.Child(go, "IconListGO");
		// The list gets a UIWidget so the TweenAlpha on the same object has a widget whose alpha
		// it can fade.
		Placeholders.Add<UIWidget>(list, "");
		Placeholders.Set(info, "IconListGO", list);
		Placeholders.Set(info, "twIconList", Placeholders.Add<TweenAlpha>(list, ""));
		// Fill runs after IconListGO and twIconList are assigned by hand.
		Placeholders.Fill(info);
		// The casts to GameObject expect Fill to have set googlePlayGameIcon and backgroundGO; a
		// null field makes the Button calls fail.
		GameObject icon = (GameObject)Placeholders.Get(info, "googlePlayGameIcon");
		Placeholders.Button(icon, "", info, "OnOpenClose");
		LocalizedLabel(Placeholders.Button(list, "Button_Achievement", info, "OnAchievement").gameObject, "Label", "Setting6");
		LocalizedLabel(Placeholders.Button(list, "Button_LeaderBoard", info, "OnLeaderBoard").gameObject, "Label", "Setting7");
		GameObject background = (GameObject)Placeholders.Get(info, "backgroundGO");
		// A tap on the background runs OnClose, apart from the icon's OnOpenClose.
		Placeholders.Button(background, "", info, "OnClose");
	}
}
