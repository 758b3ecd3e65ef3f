// The prefabs the start path loads through Resources: each carries the component its loader takes from it, the
// serialized references that component reads (blank objects), the children the code finds by path, and its buttons
// wired to the handlers the code names for them.
using System;
using UnityEngine;

public static partial class Prefabs
{
	static bool s_Configured;

	// The prefabs (again after each EngineHost.Reset); the fill rules once.
	public static void Register()
	{
		Panels.Register();
		Popups.Register();
		RegisterCards();
		if (!s_Configured)
		{
			s_Configured = true;
			ConfigureCards();
			ConfigureHeldItems();
			Extras.Register();
		}

		EngineHost.RegisterPrefab("Prefab/UI/Common/Loading_Indicator", go =>
		{
			Placeholders.Label(go, "Label_Loading", "Loading...");
		});
		EngineHost.RegisterPrefab("Prefab/UI/Lobby/UIAlarm", go => Placeholders.Add<UISprite>(go, "Sprite_Alram"));
		EngineHost.RegisterPrefab("Prefab/UI/Common/DevModeDisplay", go => Placeholders.Fill(go.AddComponent<DevModeDisplay>()));

		EngineHost.RegisterPrefab("Prefab/UI/Login/Panel/Panel_Update", go =>
		{
			UI_Panel_Update p = go.AddComponent<UI_Panel_Update>();
			Placeholders.Set(p, "UpdateLabel", Placeholders.Label(go, "UpdateLabel"));
			Placeholders.Set(p, "UpdateProgress", Placeholders.Add<UISlider>(go, "UpdateProgress"));
		});
		EngineHost.RegisterPrefab("Prefab/UI/Login/Panel/Panel_LoginSetting", BuildLoginSetting);
		EngineHost.RegisterPrefab("Prefab/UI/Login/Panel/Panel_Login", BuildLogin);
		EngineHost.RegisterPrefab("Prefab/UI/Login/UIServer_ServerList_Item", go =>
		{
			UI_Server_ServerList_Item item = go.AddComponent<UI_Server_ServerList_Item>();
			Placeholders.Button(go, "", item, "OnClickServer");
			Placeholders.Fill(item);
		});

		RegisterBoot();
		RegisterLobbyShell();
		RegisterCollection();
		RegisterBattle();
		RegisterModes();
		RegisterEconomySocial();
		RegisterSystem();
		RegisterExplore();
		RegisterTutorial();
		RegisterGuildJourney();
		RegisterHeavenlyIsland();
		RegisterChaosTower();
	}

	// The prefabs of each group of the game's jobs, each in its own Prefabs.<Group>.cs (registered last, so a
	// group's builder replaces a plain one registered above).
	static partial void RegisterBoot();
	static partial void RegisterLobbyShell();
	static partial void RegisterCollection();
	static partial void RegisterBattle();
	static partial void RegisterModes();
	static partial void RegisterEconomySocial();
	static partial void RegisterSystem();
	static partial void RegisterExplore();
	static partial void RegisterTutorial();
	static partial void RegisterGuildJourney();
	static partial void RegisterHeavenlyIsland();
	static partial void RegisterChaosTower();

	// The card objects SRCardObjectCreator builds by type (Prefab/UI/Common/SRCardObject/<name>); a creator placed in
	// the editor already holds its card object as a child.
	static readonly string[] s_CardNames = { "UICard", "UICard_Slot", "UICard_Simple", "UICard_SimpleSlot", "UIItemCard_Slot", "UICard_InGame" };
	static readonly Type[] s_CardTypes = { typeof(UI_Card), typeof(UI_Card_Slot), typeof(UI_Card_Simple), typeof(UI_Card_SimpleSlot), typeof(UI_ItemCard_Slot), typeof(UI_Card_InGame) };

	static void RegisterCards()
	{
		for (int i = 0; i < s_CardNames.Length; i++)
		{
			Type type = s_CardTypes[i];
			EngineHost.RegisterPrefab("Prefab/UI/Common/SRCardObject/" + s_CardNames[i], go => Placeholders.Fill(go.AddComponent(type)));
		}
	}

	static void ConfigureCards()
	{
		Placeholders.Skip(typeof(SRCardObjectCreator), "m_TransCard");
		Placeholders.AfterFill(typeof(SRCardObjectCreator), c =>
		{
			SRCardObjectCreator creator = (SRCardObjectCreator)c;
			if (creator.GetComponentInChildren<SRCardObject>(true) != null)
				return;
			int kind = (int)creator.m_Type;
			GameObject card = Placeholders.Child(creator.gameObject, s_CardNames[kind]);
			Placeholders.Fill(card.AddComponent(s_CardTypes[kind]));
			Placeholders.Set(creator, "m_TransCard", card.transform);
		});
		// A full card's name and cost labels sit under Name and _rootCost, and its frame sprites under Frame, which the card shows and hides by its type.
		Placeholders.AfterFill(typeof(UI_Card), c =>
		{
			((Component)Placeholders.Get(c, "Label_Name")).transform.SetParent(((GameObject)Placeholders.Get(c, "Name")).transform, false);
			((Component)Placeholders.Get(c, "Label_Cost")).transform.SetParent(((GameObject)Placeholders.Get(c, "_rootCost")).transform, false);
			Transform frame = ((GameObject)Placeholders.Get(c, "Frame")).transform;
			foreach (string field in new[] { "Sprite_Frame", "Sprite_Top" })
				((Component)Placeholders.Get(c, field)).transform.SetParent(frame, false);
		});
	}

	// The item objects whose code shows the item info popup while they are held: an event trigger on each runs its
	// press handler (the popup opens with its item) and its release handler (the popup closes). (The clear ticket
	// icon's OnClickItemInfo opens it as it is pressed, as its release handler's comment tells.)
	static readonly object[,] s_HeldItems =
	{
		{ typeof(UI_BMShop_Item), "OnPressItem", "OnReleaseItem" },
		{ typeof(UI_Event_Reward), "OnPressItem", "OnReleaseItem" },
		{ typeof(UI_Mail_RewardItem), "OnPressItem", "OnReleaseItem" },
		{ typeof(UI_RewardInfo_RewardSlot), "OnPressItem", "OnReleaseItem" },
		{ typeof(UI_Arena_RewardItemSlot), "OnPressItem", "OnReleaseItem" },
		{ typeof(UI_ItemCard_Slot), "OnPressItemSlot", "OnReleaseItemSlot" },
		{ typeof(UI_StageInfoRewardItemSlot), "OnItemSlotPress", "OnItemSlotRelease" },
		{ typeof(UI_ClearTicketItemIcon), "OnClickItemInfo", "OnReleaseInfoPopup" },
	};

	static void ConfigureHeldItems()
	{
		for (int i = 0; i < s_HeldItems.GetLength(0); i++)
		{
			string press = (string)s_HeldItems[i, 1], release = (string)s_HeldItems[i, 2];
			Placeholders.AfterFill((Type)s_HeldItems[i, 0], c =>
			{
				if (c.GetComponent<UIEventTrigger>() == null)
					Placeholders.Hold(c.gameObject, "", (MonoBehaviour)c, press, release);
			});
		}
	}

	// The sign-in buttons: the platform ones are hidden by the code; TeldeTra and guest sign-in stay.
	static void BuildLoginSetting(GameObject go)
	{
		UI_Panel_LogInSetting p = go.AddComponent<UI_Panel_LogInSetting>();
		Placeholders.Set(p, "Button_FaceBookLogin", Placeholders.Button(go, "Button_FaceBookLogin", p, "OnClickLogin_Member_Facebook").gameObject);
		Placeholders.Set(p, "Button_GoogleLogin", Placeholders.Button(go, "Button_GoogleLogin", p, "OnClickLogin_Member_Google").gameObject);
		Placeholders.Set(p, "Button_GameCenter", Placeholders.Button(go, "Button_GameCenter", p, "OnClickLogin_Member_GameCenter").gameObject);
		Placeholders.Set(p, "Button_DevLogin", Placeholders.Button(go, "Button_DevLogin", p, "OnClickLogin_Develop").gameObject);
		Placeholders.Label(Placeholders.Button(go, "Button_TeldeTraLogin", p, "OnClickLogin_TeldeTra").gameObject, "Label", "Login");
		Placeholders.Label(Placeholders.Button(go, "Button_GuestLogin", p, "OnClickLogin_Guest").gameObject, "Label", "Guest");
		UI_ServerListOpenTrigger trigger = Placeholders.Add<UI_ServerListOpenTrigger>(go, "ServerListOpenTrigger");
		Placeholders.Fill(trigger);
		Placeholders.Set(p, "_uiServerListOpenTrigger", trigger);
	}

	// The login panel: the result label, the developer login (hidden by the code) and the server picker, whose
	// parts UI_Server finds by path.
	static void BuildLogin(GameObject go)
	{
		UI_Panel_LogIn p = go.AddComponent<UI_Panel_LogIn>();
		UI_Server server = Placeholders.Add<UI_Server>(go, "Server");
		UILabel nowName = Placeholders.Label(server.gameObject, "Button_ServerSelect/Label_ServerName");
		Placeholders.Button(nowName.transform.parent.gameObject, "", server, "OpenServerSelectPanel");
		Placeholders.Button(server.gameObject, "Button_GameStart", server, "GameStart");
		GameObject select = Placeholders.Child(server.gameObject, "ServerSelect");
		Placeholders.Label(select, "PrevServer/Label_ServerName");
		Placeholders.Label(select, "PrevServer/Label_ServerState");
		Placeholders.Label(select, "ServerListPanel/Label_GroupName");
		Placeholders.Add<UIDraggablePanel2>(select, "ServerListPanel/ServerList");
		for (int i = 1; i <= 6; i++)
		{
			GameObject group = Placeholders.Child(select, "ServerGroupList/GroupList/Group_" + i);
			Placeholders.Button(group, "", server, "OnClickGroup", group);
			Placeholders.Add<UISprite>(group, "Sprite_Select");
			Placeholders.Label(group, "Label_Name", "Group " + i);
		}
		Placeholders.Button(select, "Button_Close", server, "CloseServerSelectPanel");
		select.SetActive(false);
		Placeholders.Set(p, "script_Server", server);

		GameObject dev = Placeholders.Child(go, "Develop_Login");
		Placeholders.Add<UIInput>(dev, "Input_ID").label = Placeholders.Label(dev, "Input_ID/Label");
		Placeholders.Add<UIInput>(dev, "Input_PW").label = Placeholders.Label(dev, "Input_PW/Label");
		Placeholders.Button(dev, "Button_Login", p, "OnDevLogIn");
		GameObject skip = Placeholders.Child(go, "DevSkipButtonRoot");
		object devUi = Placeholders.Get(p, "_uiDev");
		Placeholders.Set(devUi, "Develop_Login", dev);
		Placeholders.Set(devUi, "DevSkipButtonRoot", skip);
		Placeholders.Set(devUi, "_InputID", dev.transform.Find("Input_ID").GetComponent<UIInput>());
		Placeholders.Set(devUi, "_InputPW", dev.transform.Find("Input_PW").GetComponent<UIInput>());
		Placeholders.Set(p, "_uiDev", devUi);
		Placeholders.Set(p, "Label_LoginResult", Placeholders.Label(go, "Label_LoginResult"));
	}
}
