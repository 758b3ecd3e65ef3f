using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObvaTro;
using ObvaTro.EncryptType;
using SRNet;
using UnityEngine;
using Xunit;

// One new user in the lobby, shared by the facts of JobsSystemTests (each fact leaves the lobby as it found it).
public sealed class SystemLobby : IDisposable
{
	public const string Nick = "SysTester";
	readonly string m_Data = HostSession.NewDataFolder();
	HostProcess m_Host;

	public HostProcess Host
	{
		get
		{
			if (m_Host == null)
			{
				m_Host = HostSession.NewUserInLobby(m_Data, Nick);
				m_Host.Send("wait 60");
				m_Host.WaitFor("waited 60 frames");
			}
			return m_Host;
		}
	}

	public void Dispose()
	{
		if (m_Host != null)
			m_Host.Dispose();
		HostSession.Delete(m_Data);
	}
}

// Jobs 67, 74, 75, 77 and 79 as the running program shows them in the lobby: its music and button sounds and the
// settings' sound switch, a toast, the stamina refill in the top bar and the daily reset's countdown, and requests
// that a network fault loses (sent again after the reconnect, or after the retry of the network message box); and
// the DEBUG log panel.
[Collection("EngineHost")]
public class JobsSystemTests : IClassFixture<SystemLobby>
{
	const string Buttons = HostSession.Anchor + "Panels/Panel_HOME/Buttons/";
	const string Stamina = HostSession.Anchor + "Panels/Panel_MAIN_TOP/TopInfo/TopInfoRoot/Top_ESTAMINA";
	const string QuestInfo = "P_Req_Quest_Info";
	const string Login = "P_Req_Login";

	readonly StandInServers servers;
	readonly HostProcess host;

	public JobsSystemTests(ServersFixture fixture, SystemLobby lobby)
	{
		servers = fixture.Servers;
		host = lobby.Host;
	}

	// What dump shows under path (the lines before the wait that ends it).
	string Dump(string path)
	{
		host.Send("dump " + path);
		host.Send("wait 0");
		List<string> lines = host.WaitFor("waited 0 frames");
		lines.RemoveAt(lines.Count - 1);
		return string.Join("\n", lines);
	}

	void Frames(int frames)
	{
		host.Send("wait " + frames);
		host.WaitFor("waited " + frames + " frames");
	}

	// Runs frames (half a second at a time) until done holds or the time is up.
	bool FramesUntil(Func<bool> done, int seconds)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end)
				return false;
			Frames(15);
		}
		return true;
	}

	static int Seconds(string dump, string label)
	{
		Match m = Regex.Match(dump, label + "  \"[^\"]*?(\\d+):(\\d\\d):(\\d\\d)\"");
		Assert.True(m.Success, "no time in " + label + ":\n" + dump);
		return int.Parse(m.Groups[1].Value) * 3600 + int.Parse(m.Groups[2].Value) * 60 + int.Parse(m.Groups[3].Value);
	}

	StandInAccount Account()
	{
		return servers.Accounts.All().Find(a => a.NickName == SystemLobby.Nick);
	}

	// Jobs 77 and 67: the lobby's music and the buttons' click, silenced and brought back by the settings.
	[Fact]
	public void TheLobbyPlaysItsMusicAndAPressedButtonItsClick()
	{
		Assert.Contains("audio=bgm_lobby playing", Dump("__SoundPlayBGM(DontDestroyOnLoad)__"));

		// A home button that opens nothing: only its sound linker answers the press.
		host.Send("click " + Buttons + "Button_REMEMBER_PREV");
		host.WaitFor("clicked ");
		Assert.Contains("audio=ui_click playing", Dump("__SoundPlayEfx(DontDestroyOnLoad)__"));

		// The one-shot player is put away when its (one second) clip is over; the music goes on.
		Frames(60);
		Assert.DoesNotContain("audio=ui_click", Dump("__SoundPlayEfx(DontDestroyOnLoad)__"));
		Assert.Contains("audio=bgm_lobby playing", Dump("__SoundPlayBGM(DontDestroyOnLoad)__"));

		// Sound off in the settings: when they close, the muted players are let go; a press makes no sound.
		SwitchSound();
		Assert.Equal("no object __SoundPlayBGM(DontDestroyOnLoad)__", Dump("__SoundPlayBGM(DontDestroyOnLoad)__"));
		host.Send("click " + Buttons + "Button_REMEMBER_PREV");
		host.WaitFor("clicked ");
		Assert.Equal("no object __SoundPlayEfx(DontDestroyOnLoad)__", Dump("__SoundPlayEfx(DontDestroyOnLoad)__"));

		// Sound on again: the lobby's music starts over, and presses are heard.
		SwitchSound();
		Assert.Contains("audio=bgm_lobby playing", Dump("__SoundPlayBGM(DontDestroyOnLoad)__"));
		host.Send("click " + Buttons + "Button_REMEMBER_PREV");
		host.WaitFor("clicked ");
		Assert.Contains("audio=ui_click playing", Dump("__SoundPlayEfx(DontDestroyOnLoad)__"));
	}

	// The settings' sound switch flipped, and the settings closed.
	void SwitchSound()
	{
		const string setting = HostSession.Anchor + "Popup_List/UI_Option_Popup/";
		foreach (string path in new string[] { Buttons + "Button_OPTION", setting + "Tabs/Tab_Option/_uiSound/Main/uiToggle", setting + "Button_Close" })
		{
			host.Send("click " + path);
			host.WaitFor("clicked " + path);
			Frames(5);
		}
	}

	// The home's DEBUG button: the log panel shows the lines the chat connection logged so far (the notice of a card
	// from a free hero chest, which the chat server tells every player); its exit closes it and home is back.
	[Fact]
	public void TheDebugPanelShowsTheChatLogAndItsExitGoesHome()
	{
		const string shop = HostSession.Anchor + "Panels/Panel_BM_SHOP/";
		const string debug = HostSession.Anchor + "Panels/Panel_DEBUG/Debug/";
		Run.Click(host, Buttons + "Button_BM_SHOP", 20);
		Run.Click(host, shop + "productScroll/ScrollRoot/New Game Object[0]/Cell[1]/btnBuy");
		Run.Click(host, shop + "paymentPopup/Button_Buy", 60);
		Run.Click(host, shop + "resultPopup/_result_1/btnGroupTR/btnGroupTR/btnOkGO");
		Run.Back(host, 20);

		Run.Click(host, Buttons + "Button_DEBUG", 20);
		Assert.Contains("Label  \"[ffd700]" + SystemLobby.Nick + "[-], [ffa500]1★ Cleric[-] came out of a chest!\"", Dump(debug + "TextList"));
		Assert.DoesNotContain("Panel_HOME", Dump(HostSession.Anchor + "Panels"));
		Run.Click(host, debug + "Button_Exit", 20);
		string panels = Dump(HostSession.Anchor + "Panels");
		Assert.DoesNotContain("Panel_DEBUG", panels);
		Assert.Contains("Button_DEBUG", panels);
	}

	// Job 75: a toast message.
	[Fact]
	public void ALockedButtonShowsAToastThatGoesAwayByItself()
	{
		host.Send("click " + Buttons + "Button_GUILD");
		List<string> lines = host.WaitFor("[message] UI_PopupManager/UI_MsgBox_TOAST: ");
		Assert.Contains("25", lines[lines.Count - 1]);
		Assert.DoesNotContain("Panel_GUILD", Dump(HostSession.Anchor + "Panels"));

		// One second shown, then it fades out and closes without a button.
		Frames(75);
		Assert.Equal("UI_PopupManager/UI_MsgBox_TOAST is not active", Dump("UI_PopupManager/UI_MsgBox_TOAST"));
	}

	// Job 79: the stamina refill.
	[Fact]
	public void StaminaBelowItsCapCountsDownToTheNextPointInTheTopBar()
	{
		// Ten points short, the next one due in 15 seconds; the client learns it when it logs in again.
		StandInAccount account = Account();
		lock (servers.Accounts.SyncRoot)
		{
			account.Stamina = 50;
			account.StaminaNextTime = StandInServers.Now() + 15;
		}
		int logins = servers.GameRequestCount(Login);
		Assert.True(servers.DropGameClients() >= 1);
		Assert.True(FramesUntil(() => servers.GameRequestCount(Login) > logins, 30), host.Transcript);

		string top = null;
		Assert.True(FramesUntil(() => (top = Dump(Stamina)).Contains("Label_Value  \"50[BA8F5D]/60\"") && top.Contains("Label_RefillTime"), 10), top);
		int next = Seconds(top, "Label_RefillTime");
		Assert.InRange(next, 1, 15);
		// The time until full and the server's clock show only while the label is pressed: the next point's
		// countdown and four minutes for each of the nine points after it.
		Assert.DoesNotContain("Label_MaxStaminaTime", top);
		Run.Press(host, "press", Stamina + "/Label_Value");
		Assert.InRange(Seconds(Dump(Stamina), "Label_MaxStaminaTime") - 9 * 240, next - 3, next);
		Run.Press(host, "release", Stamina + "/Label_Value");
		Assert.DoesNotContain("Label_MaxStaminaTime", Dump(Stamina));

		// The point comes in and the countdown starts over at four minutes.
		Assert.True(FramesUntil(() => (top = Dump(Stamina)).Contains("Label_Value  \"51[BA8F5D]/60\""), 25), top);
		Assert.InRange(Seconds(top, "Label_RefillTime"), 230, 240);
	}

	// Job 79: the daily reset.
	[Fact]
	public void TheDailyMissionsCountDownToMidnightWhereTheServerIs()
	{
		const string label = HostSession.Anchor + "Panels/Panel_MISSION/Label_dailyInitTime";
		// The reset is at 0:00 in the server's time zone (UTC+8); a run that would meet it waits until it has passed.
		DateTime soon = DateTime.UtcNow.AddHours(8);
		double toReset = (soon.Date.AddDays(1) - soon).TotalSeconds;
		if (toReset < 30)
			System.Threading.Thread.Sleep(TimeSpan.FromSeconds(toReset + 2));
		host.Send("click " + Buttons + "Button_DAY_MISSION");
		host.WaitFor("clicked ");
		string shown = null;
		Assert.True(FramesUntil(() => (shown = Dump(label)).Contains(":"), 5), shown);
		Assert.StartsWith("Label_dailyInitTime  \"Reset in", shown);

		DateTime server = DateTime.UtcNow.AddHours(8);
		double due = (server.Date.AddDays(1) - server).TotalSeconds;
		int left = Seconds(shown, "Label_dailyInitTime");
		Assert.InRange(left, due - 5, due + 5);
		// And it counts down as the seconds go.
		Frames(90);
		Assert.InRange(left - Seconds(Dump(label), "Label_dailyInitTime"), 2, 6);

		host.Send("back");
		host.WaitFor("pressed back");
		Assert.DoesNotContain("Panel_MISSION", Dump(HostSession.Anchor + "Panels"));
	}

	// Job 74: the requests' queue, sent again after a reconnect.
	[Fact]
	public void ARequestLostWithTheLinkIsSentAgainAfterTheReconnectUntilItIsAnswered()
	{
		int quests = servers.GameRequestCount(QuestInfo);
		int logins = servers.GameRequestCount(Login);
		servers.LoseGameRequest(QuestInfo, true);
		host.Send("click " + Buttons + "Button_QUEST");
		host.WaitFor("clicked ");

		// The client reconnects by itself, logs in again and sends what is still unanswered: the quest request,
		// once; its answer ends the wait (the loading indicator goes).
		Assert.True(FramesUntil(() => servers.GameRequestCount(QuestInfo) == quests + 2, 40), host.Transcript);
		Assert.Equal(logins + 1, servers.GameRequestCount(Login));
		Assert.True(FramesUntil(() => !Dump("").Contains("Label_Loading"), 10));

		// Answered, it left the queue: the next reconnect sends it no more.
		logins = servers.GameRequestCount(Login);
		Assert.True(servers.DropGameClients() >= 1);
		Assert.True(FramesUntil(() => servers.GameRequestCount(Login) > logins, 30), host.Transcript);
		Frames(30);
		Assert.Equal(quests + 2, servers.GameRequestCount(QuestInfo));
	}

	// Jobs 74 and 75: the wait for a reply, the network message box and its retry.
	[Fact]
	public void AnUnansweredRequestBringsUpTheNetworkBoxWhoseRetryGetsItAnswered()
	{
		int quests = servers.GameRequestCount(QuestInfo);
		servers.LoseGameRequest(QuestInfo, false);
		host.Send("click " + Buttons + "Button_QUEST");
		host.WaitFor("clicked ");
		// Half a second on, the loading indicator shows while the answer is awaited.
		Assert.True(FramesUntil(() => Dump("").Contains("Label_Loading  \"Loading...\""), 5));

		// No answer for eight seconds: the program asks whether to retry or quit.
		host.WaitFor("[message] UI_PopupManager/UI_MsgBox_NETWORK: ");
		string box = Dump("UI_PopupManager/UI_MsgBox_NETWORK");
		Assert.Contains("Button_Yes", box);
		Assert.Contains("Button_No", box);

		// The box is the top of the popup stack, so back closes it with its default choice, the retry (and does not
		// open the quit popup): the client connects again, logs in and sends the request again.
		host.Send("back");
		host.WaitFor("pressed back");
		Assert.True(FramesUntil(() => servers.GameRequestCount(QuestInfo) == quests + 2, 40), host.Transcript);
		Assert.Equal("UI_PopupManager/UI_MsgBox_NETWORK is not active", Dump("UI_PopupManager/UI_MsgBox_NETWORK"));
		Assert.DoesNotContain("UI_GameQuit_Popup", Dump(HostSession.Anchor + "Popup_List"));
		Assert.True(FramesUntil(() => !Dump("").Contains("Label_Loading"), 10));
	}
}

// Jobs 74, 75 and 70 in a session of its own: the network message box's other choice ends the app, without the
// quit request that a quit from the game sends (the link is taken as lost).
[Collection("EngineHost")]
public class JobsSystemQuitTests
{
	readonly StandInServers servers;

	public JobsSystemQuitTests(ServersFixture fixture)
	{
		servers = fixture.Servers;
	}

	[Fact]
	public void TheNetworkBoxsQuitEndsTheAppWithoutAQuitRequest()
	{
		string data = HostSession.NewDataFolder();
		try
		{
			using (HostProcess host = HostSession.NewUserInLobby(data, "SysQuitter"))
			{
				host.Send("wait 60");
				host.WaitFor("waited 60 frames");
				int quits = servers.GameRequestCount("P_Req_App_Quit");
				servers.LoseGameRequest("P_Req_Quest_Info", false);
				host.Send("click " + HostSession.Anchor + "Panels/Panel_HOME/Buttons/Button_QUEST");
				host.WaitFor("[message] UI_PopupManager/UI_MsgBox_NETWORK: ");
				host.Send("dump UI_PopupManager/UI_MsgBox_NETWORK/Button_Yes");
				host.Send("wait 0");
				Assert.Contains("uiLabel  \"Quit\"", string.Join("\n", host.WaitFor("waited 0 frames")));

				host.Send("click UI_PopupManager/UI_MsgBox_NETWORK/Button_Yes");
				Assert.True(host.WaitForExit(20000), host.Transcript);
				Assert.Equal(quits, servers.GameRequestCount("P_Req_App_Quit"));
			}
		}
		finally
		{
			HostSession.Delete(data);
		}
	}
}

// Jobs 75, 76 and 78: the rules those services carry, called directly (on the engine stand-in in this process, so beside the host runs).
[Collection("EngineHost")]
public class SystemRulesTests
{
	class Popup : PopupBase
	{
	}

	static Popup MakePopup(string name)
	{
		return new GameObject(name).AddComponent<Popup>();
	}

	class Memory : MemObject
	{
		public int Released;
		public Memory(UnityEngine.Object o) { SetMemoryObject(o); }
		public UnityEngine.Object Read() { return memoryObject; }
		public override void Release() { Released++; }
	}

	[Fact]
	public void ChecksumsAddTheTableValuesAndGoOutAsAThirdRoundedTowardZero()
	{
		// The network manager's constructor needs the running game; the transform uses none of its state.
		NetManager_GS gs = (NetManager_GS)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(NetManager_GS));
		Assert.Equal(4, gs.Calc_CheckSum(9));
		Assert.Equal(4, gs.Calc_CheckSum(10));
		Assert.Equal(0, gs.Calc_CheckSum(-5));
		Assert.Equal(-1, gs.Calc_CheckSum(-7));

		// An added object: its numbers, floats cut toward zero, only x and y of each point of its path.
		Info_AddObject.cAddObject_Base a = new Info_AddObject.cAddObject_Base();
		a.iID = 1000;
		a.iChar_PID = 7;
		a.eActionPattern = Info_AddObject.eACTION_PATTERN.FOLLOW_CREATOR;
		a.iSkill_ID1 = 11;
		a.iSkill_ID3 = 13;
		a.fSkill_CoolTime = 2.9f;
		a.fObject_DeleteTime = -1.5f;
		a.iMovePatternLoop = 1;
		a.fMoveSpeed = 3.2f;
		a.fObjectAlphaValue = 0.5f;
		a.movePatternList.Add(new Vector3ex(1.7f, -2.2f, 99f));
		Assert.Equal(1000 + 7 + 2 + 11 + 13 + 2 - 1 + 1 + 3 + 1 - 2, a.GetCheckSum());

		Info_AddObject table = ScriptableObject.CreateInstance<Info_AddObject>();
		Info_AddObject.cAddObject_Base b = new Info_AddObject.cAddObject_Base();
		b.iID = 5;
		table.dicAddObject_Base.Add(1, a);
		table.dicAddObject_Base.Add(2, b);
		Assert.Equal(a.GetCheckSum() + 5, table.Get_CheckSum());

		// A summon deck: its index, spell level, and the slot type and PID of each slot.
		Info_Summon_Deck decks = ScriptableObject.CreateInstance<Info_Summon_Deck>();
		decks.dicDeckInfo.Add(1, Deck(3, 2, Slot(Def.EDECKSLOT_TYPE.CARD, 101), Slot(Def.EDECKSLOT_TYPE.SPELL, 7)));
		decks.dicDeckInfo.Add(2, Deck(4, 0));
		int card = (byte)Def.EDECKSLOT_TYPE.CARD, spell = (byte)Def.EDECKSLOT_TYPE.SPELL;
		Assert.Equal(3 + 2 + card + 101 + spell + 7 + 4, decks.Get_SummonDeck_CheckSum());
	}

	static Info_Summon_Deck.Master_SummonDeck.SummonDeck Slot(Def.EDECKSLOT_TYPE type, int pid)
	{
		object slot = new Info_Summon_Deck.Master_SummonDeck.SummonDeck();
		typeof(Info_Summon_Deck.Master_SummonDeck.SummonDeck).GetField("slotType").SetValue(slot, type);
		typeof(Info_Summon_Deck.Master_SummonDeck.SummonDeck).GetField("iPID").SetValue(slot, pid);
		return (Info_Summon_Deck.Master_SummonDeck.SummonDeck)slot;
	}

	static Info_Summon_Deck.Master_SummonDeck Deck(int index, byte spellEnhance, params Info_Summon_Deck.Master_SummonDeck.SummonDeck[] slots)
	{
		Info_Summon_Deck.Master_SummonDeck deck = new Info_Summon_Deck.Master_SummonDeck();
		typeof(Info_Summon_Deck.Master_SummonDeck).GetField("iDeck_Index").SetValue(deck, index);
		typeof(Info_Summon_Deck.Master_SummonDeck).GetField("bySpell_Enhance").SetValue(deck, spellEnhance);
		typeof(Info_Summon_Deck.Master_SummonDeck).GetField("lstSummonDeck").SetValue(deck, new List<Info_Summon_Deck.Master_SummonDeck.SummonDeck>(slots));
		return deck;
	}

	// The fields of an Enc value as they sit in memory.
	static List<ulong> Raw(object enc)
	{
		List<ulong> raw = new List<ulong>();
		foreach (System.Reflection.FieldInfo f in enc.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
			raw.Add((ulong)f.GetValue(enc));
		return raw;
	}

	[Fact]
	public void EncValuesReadBackWhatWasStoredWithoutHoldingItPlainly()
	{
		EncInt hp = 123456;
		Assert.Equal(123456, (int)hp);
		Assert.DoesNotContain(123456UL, Raw(hp));
		hp.SetValue(-42);
		Assert.Equal(-42, hp.ToSystemType());
		Assert.Equal("-42", hp.ToString());
		Assert.Equal(0, (int)default(EncInt));

		Assert.Equal(long.MinValue, (long)(EncLong)long.MinValue);
		Assert.Equal(ulong.MaxValue, (ulong)(EncULong)ulong.MaxValue);
		Assert.Equal(uint.MaxValue, (uint)(EncUInt)uint.MaxValue);
		Assert.Equal(short.MinValue, (short)(EncShort)short.MinValue);
		Assert.Equal(ushort.MaxValue, (ushort)(EncUShort)ushort.MaxValue);
		Assert.Equal((sbyte)-128, (sbyte)(EncSByte)(sbyte)-128);
		Assert.Equal((byte)255, (byte)(EncByte)(byte)255);
		Assert.Equal('한', (char)(EncChar)'한');
		Assert.True((bool)(EncBool)true);
		Assert.False((bool)(EncBool)false);
		Assert.Equal(-0.1f, (float)(EncFloat)(-0.1f));
		Assert.True(float.IsNaN((EncFloat)float.NaN));
		Assert.Equal(Math.PI, (double)(EncDouble)Math.PI);
		Assert.Equal(-79228162514264337593543950335m, (decimal)(EncDecimal)decimal.MinValue);
		Assert.Equal(1.0000000001m, (decimal)(EncDecimal)1.0000000001m);

		// The same value stored twice is masked differently.
		EncInt other = 123456;
		Assert.NotEqual(Raw(hp), Raw(other));
	}

	[Fact]
	public void AnEncValueEditedInMemoryIsReportedOnlyWhileDetecting()
	{
		int detected = 0;
		EncInt hp = 100;
		System.Reflection.FieldInfo masked = typeof(EncInt).GetField("_masked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		object boxed = hp;
		masked.SetValue(boxed, (ulong)masked.GetValue(boxed) ^ 0x20UL);
		EncInt edited = (EncInt)boxed;
		try
		{
			int read = edited;
			Assert.Equal(0, detected);

			EncryptManager.StartDetecting(() => detected++);
			Assert.Equal(100, (int)hp);
			Assert.Equal(0, detected);
			read = edited;
			Assert.NotEqual(100, read);
			Assert.Equal(1, detected);

			EncryptManager.StopDetecting();
			read = edited;
			Assert.Equal(1, detected);
		}
		finally
		{
			EncryptManager.StopDetecting();
		}
	}

	[Fact]
	public void BackClosesTheLastPushedPopupThatIsStillShown()
	{
		UI_PopupManager popups = MonoSingleton<UI_PopupManager>.instance;
		popups.ClearPopupStack();
		Popup a = MakePopup("A"), b = MakePopup("B"), c = MakePopup("C");
		popups.PushCallStack(a);
		popups.PushCallStack(b);
		popups.PushCallStack(c);
		// Pushed again, a popup moves to the top.
		popups.PushCallStack(a);

		popups.PopCallStack();
		Assert.False(a.gameObject.activeSelf);
		Assert.True(b.gameObject.activeSelf && c.gameObject.activeSelf);
		Assert.False(popups.ContainCallStack(a));

		// A popup hidden by other means is passed over (and dropped): the next shown one closes.
		c.gameObject.SetActive(false);
		popups.PopCallStack();
		Assert.False(b.gameObject.activeSelf);
		Assert.False(popups.CheckCallStack());

		foreach (Popup p in new Popup[] { a, b, c })
			UnityEngine.Object.DestroyImmediate(p.gameObject);
	}

	[Fact]
	public void AssetsOutsideTheBundlesComeFromResourcesByTheirBarePath()
	{
		Assert.False(AssetManager.isInitialized);
		TextAsset table = SR_Global.Resource_LoadText("Tables/Sound/Sound_Table");
		Assert.NotNull(table);
		Assert.NotEmpty(table.bytes);
		Assert.Null(SR_Global.Resource_LoadText("Tables/Sound/No_Such_Table"));

		// Asked for an instance, the manager keeps it, switched off, under itself until the caller takes it.
		ResourceManager resources = MonoSingleton<ResourceManager>.instance;
		GameObject first = (GameObject)SR_Global.Resource_Load_Prefab("Prefab/UI/Common/Loading_Indicator", true, true);
		GameObject second = (GameObject)SR_Global.Resource_Load_Prefab("Prefab/UI/Common/Loading_Indicator", true, true);
		Assert.NotSame(first, second);
		Assert.False(first.activeSelf);
		Assert.Same(resources.transform, first.transform.parent);
		Assert.Same(resources.transform, second.transform.parent);
		UnityEngine.Object.DestroyImmediate(first);
		UnityEngine.Object.DestroyImmediate(second);
	}

	[Fact]
	public void AMemoryScopeUnloadsWhatWasLoadedInItButKeepsWhatTheNextScopeUsed()
	{
		MemoryScope.BeginScope("Lobby");
		Memory kept = new Memory(new Texture2D(2, 2));
		Memory dropped = new Memory(new Texture2D(2, 2));
		Assert.Equal(1, kept.scopeIndex);

		// The next scene's scope: what it reads before the old one ends moves over.
		MemoryScope.BeginNextScope("Game");
		Assert.NotNull(kept.Read());
		MemoryScope.EndPrevScope();
		Assert.Equal(0, kept.Released);
		Assert.Equal(1, dropped.Released);
		Assert.Equal(0, dropped.objectInstanceID);

		// Ending the scope unloads the rest, once.
		MemoryScope.EndScope();
		Assert.Equal(1, kept.Released);
		Assert.Equal(0, kept.objectInstanceID);
		MemoryScope.EndScope();
		Assert.Equal(1, kept.Released);
	}

	[Fact]
	public void AnEndedScopeHandsLaterLoadsBackToTheScopeAroundIt()
	{
		MemoryScope.BeginScope("Lobby");
		MemoryScope.BeginScope("Game");
		MemoryScope.EndScope();
		Memory later = new Memory(new Texture2D(2, 2));
		Assert.Equal(1, later.scopeIndex);
		MemoryScope.EndScope();
		Assert.Equal(1, later.Released);
	}
}
