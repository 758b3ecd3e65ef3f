// The scenes, by the names and build indices SR_SceneManager and GameManager.eScene_Type use, each building the
// objects that scene held for the code: its scene script or UI, the objects found by name, and an NGUI root (UIRoot,
// a camera with UICamera on the MainUI layer, a UIAnchor) that its UI hangs under.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static readonly int MainUILayer = LayerMask.NameToLayer("MainUI");
	public static readonly int PickingUILayer = LayerMask.NameToLayer("PickingUI");

	public static void Register()
	{
		EngineHost.RegisterScene("SR_Init", 0, BuildInit);
		EngineHost.RegisterScene("SR_Start", 1, BuildStart);
		EngineHost.RegisterScene("SR_Title", 2, BuildTitle);
		EngineHost.RegisterScene("SR_Login", 3, BuildLogin);
		EngineHost.RegisterScene("SR_Prologue", 4, BuildPrologue);
		EngineHost.RegisterScene("SR_SummonerSelect", 5, BuildSummonerSelect);
		EngineHost.RegisterScene("SR_Lobby", 6, BuildLobby);
		EngineHost.RegisterScene("SR_Loading", 7, BuildLoading);
		EngineHost.RegisterScene("SR_Game", 8, BuildGame);
		EngineHost.RegisterScene("EmptyScene", -1, BuildEmpty);
	}

	// UIRoot / Camera (Camera, UICamera) / Anchor (UIAnchor): returns the anchor.
	public static GameObject UIRoot()
	{
		GameObject root = new GameObject("UIRoot");
		root.layer = MainUILayer;
		root.AddComponent<UIRoot>();
		GameObject cam = Placeholders.Child(root, "Camera");
		cam.tag = "UICamera";
		cam.AddComponent<Camera>();
		UICamera uiCamera = cam.AddComponent<UICamera>();
		uiCamera.eventReceiverMask = (1 << MainUILayer) | (1 << PickingUILayer);
		GameObject anchor = Placeholders.Child(cam, "Anchor");
		anchor.AddComponent<UIAnchor>();
		return anchor;
	}

	static void BuildEmpty()
	{
	}

	// The permission scene (the host starts after it, at SR_Start).
	static void BuildInit()
	{
		UIRoot();
	}

	// The entry scene: Scene_Start, and the managers the first scene held (GameManager with the InGameManager
	// object it keeps, the PanelManager with its panel list).
	static void BuildStart()
	{
		UIRoot();
		new GameObject("Scene_Start").AddComponent<Scene_Start>();
		// The battle managers sat on InGameManager, which GameManager keeps across scenes (inactive outside battle).
		GameObject inGame = new GameObject("InGameManager");
		foreach (Type t in new Type[] { typeof(StageManager), typeof(CharManager), typeof(SkillManager), typeof(SkillObjectPauseManager),
			typeof(SkillStaticManager), typeof(SummonStaticManager), typeof(TriggerManager), typeof(ObjectSkillManager), typeof(EffectManager),
			typeof(WeaponManager), typeof(RaidManager), typeof(GraveManager), typeof(AbilityEffectManager), typeof(AttributeManager) })
			inGame.AddComponent(t);
		RaidManager raid = inGame.GetComponent<RaidManager>();
		raid.RaidPatternPref = Resources.Load<GameObject>(Prefabs.RaidPatternPath);
		raid.bossWarningEffectPref = Resources.Load<GameObject>(Prefabs.BossWarningPath);
		GameObject gm = new GameObject("GameManager");
		// The sound manager sat under it, so it is kept across scenes with it (its effect players live as long).
		Placeholders.Child(gm, "SoundManager").AddComponent<SoundManager>();
		gm.AddComponent<GameManager>();
		// NetGS builds its connection in Start, so a quit before the game-server login finds it ready.
		new GameObject("NetGS").AddComponent<SRNet.NetGS>();
		PanelManager pm = new GameObject("PanelManager").AddComponent<PanelManager>();
		Placeholders.Set(pm, "lstPanelInfo", Panels.PanelInfos());
		BuildDialogManager();
	}

	// The dialog manager and the hidden templates it clones: the normal, bubble and explain boxes, their parent and
	// the tutorial effects.
	static void BuildDialogManager()
	{
		GameObject go = new GameObject("DialogManager");
		DialogManager dm = go.AddComponent<DialogManager>();

		GameObject normal = Placeholders.Child(go, "default_Dialog");
		Placeholders.Button(normal, "", dm, "OnClickDialog");
		DialogContents(normal);
		Placeholders.Button(normal, "Btn_Skip", dm, "OnClickSkip");

		GameObject bubble = Placeholders.Child(go, "bubble_Dialog");
		Placeholders.Button(bubble, "", dm, "OnClickDialog");
		DialogContents(Placeholders.Child(bubble, "Contents")).AddComponent<UIWidget>();

		GameObject explain = Placeholders.Child(go, "explain_Dialog");
		Placeholders.Button(explain, "", dm, "OnClickDialog");
		DialogContents(Placeholders.Child(explain, "Contents"));

		Placeholders.Child(go, "Dialog");
		GameObject effect = Placeholders.Child(go, "Effect");
		foreach (string name in new string[] { "efx_ui_touch_circle", "ui_aniFinger", "ui_drag_Finger", "efx_ui_turto_Costbar", "efx_Attribute" })
			Placeholders.Child(effect, name).SetActive(false);

		foreach (Transform t in go.transform)
			t.gameObject.SetActive(false);
	}

	static GameObject DialogContents(GameObject go)
	{
		Placeholders.Label(go, "Label_Text");
		Placeholders.Label(go, "Name_Box/Label_Name");
		Placeholders.Add<UITexture>(go, "Tex_Char");
		return go;
	}

	// Title: the splash panel, with one splash image.
	static void BuildTitle()
	{
		GameObject anchor = UIRoot();
		Scene_Title title = Placeholders.Child(anchor, "Scene_Title").AddComponent<Scene_Title>();
		UI_Panel_Splash splash = Placeholders.Add<UI_Panel_Splash>(title.gameObject, "Panel_Splash");
		GameObject logo = Placeholders.Child(splash.gameObject, "Splash_Logo");
		logo.SetActive(false);
		Placeholders.Set(splash, "_splashList", new List<GameObject> { logo });
		Placeholders.Set(title, "_panelSplash", splash);
	}

	// Login: Scene_Login, whose intro panel plays a 2-second animation; the panels come from prefabs.
	static void BuildLogin()
	{
		GameObject anchor = UIRoot();
		GameObject go = Placeholders.Child(anchor, "Scene_Login");
		Scene_Login login = go.AddComponent<Scene_Login>();
		GameObject intro = Placeholders.Child(go, "Panel_Intro");
		Placeholders.Label(intro, "Label_Intro", "Intro");
		Animated(intro, 2f);
		Placeholders.Set(login, "Panel_Intro", intro);
	}

	// Prologue: the scene script sits on the animated object; Skip jumps to summoner select.
	static void BuildPrologue()
	{
		GameObject anchor = UIRoot();
		GameObject go = Placeholders.Child(anchor, "Scene_Prologue");
		Placeholders.Label(go, "Label_Prologue", "Prologue");
		Animated(go, 5f);
		Scene_Prologue prologue = go.AddComponent<Scene_Prologue>();
		UIButton skip = Placeholders.Button(go, "Button_Skip", prologue, "OnPrologueSkip");
		Placeholders.Label(skip.gameObject, "Label", "Skip");
		Placeholders.Set(prologue, "_Skip_Button", skip);
	}

	// Summoner select: one icon a summoner of Char_Summoner_Table, the nickname input and the Create button.
	static void BuildSummonerSelect()
	{
		GameObject anchor = UIRoot();
		GameObject go = Placeholders.Child(anchor, "UI_SummonerSelect");
		UI_SummonerSelect select = go.AddComponent<UI_SummonerSelect>();

		UIInput input = Placeholders.Add<UIInput>(go, "Input_NickName");
		input.gameObject.AddComponent<BoxCollider>();
		UILabel label = Placeholders.Label(input.gameObject, "Label_NickName");
		input.label = label;
		input.characterLimit = 20;
		input.onChange.Add(new EventDelegate(select, "OnChangeEvent"));
		Placeholders.Set(select, "Input_NickName", input);
		Placeholders.Set(select, "Label_NickName", label);

		UIButton create = Placeholders.Button(go, "Button_Create", select, "OnClickCreate");
		Placeholders.Label(create.gameObject, "Label", "Create");
		Placeholders.Set(select, "Button_Create", create);

		int count = 1;
		try
		{
			count = Math.Max(1, MonoSingleton<Info_Manager>.instance.Char.GetSummonerPIDs().Count);
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
		Placeholders.SetListCount(typeof(UI_SummonerSelect), "_lstSummonerIcon", count);
		Placeholders.Fill(select);
	}

	// Loading: the picture, texts and bar of the loading screen.
	static void BuildLoading()
	{
		GameObject anchor = UIRoot();
		Scene_Loading loading = Placeholders.Child(anchor, "Scene_Loading").AddComponent<Scene_Loading>();
		Placeholders.Fill(loading);
	}

	// Lobby: only the anchor; the PanelManager puts the panels under it.
	static void BuildLobby()
	{
		UIRoot();
	}

	// Game: the in-game UI manager with the parents of its panels, and the battle's scene objects.
	static void BuildGame()
	{
		GameObject anchor = UIRoot();
		UI_InGameUI_Manager ui = Placeholders.Child(anchor, "UI_InGameUI_Manager").AddComponent<UI_InGameUI_Manager>();
		Placeholders.Fill(ui);
		Prefabs.BattleSceneObjects(anchor);
	}

	// An animation that plays once for the given seconds when the object is shown.
	public static Animation Animated(GameObject go, float seconds)
	{
		Animation anim = go.AddComponent<Animation>();
		AnimationClip clip = new AnimationClip();
		clip.name = go.name;
		clip.length = seconds;
		clip.wrapMode = WrapMode.Once;
		anim.clip = clip;
		anim.wrapMode = WrapMode.Once;
		anim.playAutomatically = true;
		return anim;
	}
}
