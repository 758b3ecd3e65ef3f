/*
 * Creates and owns a persistent singleton set of Info_* data objects, runs their preload, staged
 * loading and release, and applies server replies to them. Init builds each object through
 * CreateInfoInstance, which also records it in _InfoList; that list order is the order DataInit
 * and Data_Release visit them. InitMgr must run Init before Preload_Init, because the preload step
 * dereferences the Test, DefVal, Option, String and Sound properties. The Recv_Rpy_* handlers
 * write reply data into the matching Info objects and then refresh panels or popups. Game-start
 * handlers switch to the in-game scene only after the deck, guild buff and in-game state are set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Unity_SR;

using SRNet;

using static Def;
using ForDev;
using LitJson;

using System;


// 프로젝트의 최상위 구조물로 데이터 초기화, 생성 등의 역할을 수행한다.
public class Info_Manager : MonoSingleton<Info_Manager>
{
	/// <summary>
	/// Every object made by CreateInfoInstance, in creation order. DataInit walks it by index to
	/// load data, and Data_Release iterates it to release data. It is cleared and set to null in
	/// OnDestroy.
	/// </summary>
	private List<InfoType> _InfoList = new List<InfoType>();

	////////////////////////////////////////////////////////////////////////////////
	#region 유저의 정보들

	public Info_Test Test { get; private set; }	// 개발 테스트용 정보.
	public Info_Def DefVal { get; private set; }	// 정의 값 정보.
	public Info_Option Option { get; private set; }		// 옵션 정보.
	public Info_Network Network { get; private set; }	// 네트워크 정보.
	public Info_Channel Channel { get; private set; }	// 채널 정보.
	public Info_Friend Friend { get; private set; }		// 친구 정보.
	public Info_Mail Mail { get; private set; }			// 우편 정보.
	public Info_InGame InGame { get; private set; }		// 인 게임 정보.
	public Info_Deck Deck { get; private set; }			// 덱 정보.
	public Info_Explore Explore { get; private set; }		// 원정 정보.
	public Info_Arena Arena { get; private set; }		// 비룡비무 정보.
	public Info_SummonTraining SummonTraining { get; private set; }		// 소환사의 훈련 정보.
	public Info_Attendance Attendance { get; private set; }	// 출석 정보.
	public Info_Rank Rank { get; private set; }			// 랭크 정보.
	public Info_Statistics Statistics { get; private set; } // 통계 정보.
	public Info_Chat Chatting { get; private set; }		// 채팅 정보.
	
	#endregion
	
	////////////////////////////////////////////////////////////////////////////////
	#region 게임의 정보들
	
	public Info_Card Card { get; private set; }		// 카드 정보.
	public Info_Item Item { get; private set; }		// 카드 아이템.
	public Info_Card_Reference Card_Reference { get; private set; }		// 카드 레퍼런스 변경.
	public Info_Item_Reference Item_Reference { get; private set; }		// 카드 아이템 레퍼런스.
	public Info_Char Char { get; private set; }		// 캐릭터 정보.
	public Info_Skill Skill { get; private set; }		// 스킬 정보.
	public Info_Reward Reward { get; private set; }		// 보상 정보.
	public Info_Map Map { get; private set; }		// 맵 정보.
	public Info_String String { get; private set; }		// 스트링 정보.
	public Info_User User { get; private set; }		// 유저 정보.	
	public Info_AddObject AddObject { get; private set; }		// 추가 오브젝트 정보.
	public Info_NonTargetSkill NonTargetSkill { get; private set; }	    // 논타겟 스킬 정보.
	public Info_SkillLevel SkillLevel { get; private set; }	// 스킬의 레벨별 정의
	public Info_Market Market { get; private set; }	// 마켓 정보.
	public Info_Trigger Trigger { get; private set; }	// 카드 트리거 정보.
	public Info_Mission Mission { get; private set; }	// 미션 정보(업적).
	public Info_Spell Spell { get; private set; }	// 주문 정보
	public Info_Guild Guild { get; private set; }	// 길드 정보
	public Info_Summon_Deck SummonDeck { get; private set; }	// 소환 덱 정보
	public Info_Sound Sound { get; private set; }	// 사운드 정보
	public Info_VIP VIP { get; private set; }	// VIP 정보
	public Info_LoadingText LoadingText { get; private set; }	// 로딩 문구 정보
	public Info_Quest Quest { get; private set; }	// 퀘스트 정보
	public Info_NavigationData Navigation { get; private set; }	// 네비게이션 정보.
	public Info_Dialog Dialog { get; private set; }	// 다이얼로그 정보
	public Info_Scenario Scenario { get; private set; }	// 시나리오 정보
	public Info_Raid Raid { get; private set; }	// 레이드 정보
	public Info_Help Help { get; private set; }	// 도움말 정보
	public Info_Event Event { get; private set; }	// 이벤트 정보
	/// <summary>
	/// These four properties have no comment, but they follow the same pattern: each is created in
	/// Init, registered in _InfoList and cleared in OnDestroy.
	/// </summary>
	public Info_ChaosTower ChaosTower { get; private set; }
    public Info_HeavenlyIsland HeavenlyIsland { get; private set; }
    public Info_Roulette Roulette { get; private set; }
    public Info_GuildJourney GuildJourney { get; private set; }
	
	#endregion

	////////////////////////////////////////////////////////////////////////////////
	
	protected override void Awake()
	{
		// DontDestroyOnLoad keeps this manager and all the Info objects it owns alive across scene
		// loads, so the data loaded at login stays available in the lobby and in game.
		base.Awake();
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Teardown order matters here. Data_Release iterates _InfoList, so it has to run before the
	/// list is cleared and nulled. Only after that are the properties dropped.
	/// </summary>
	protected override void OnDestroy()
	{
		Data_Release();
		_InfoList.Clear();
		_InfoList = null;

		// Nulls every property so that later null checks, such as the one on Quest in
		// NotifyQuestCheckPopupDestory, see the objects as gone.
		Test = null; DefVal = null;	Option = null; Network = null; Channel = null; Friend = null; Mail = null;
		InGame = null; Deck = null; Explore = null; Arena = null; SummonTraining = null; Attendance = null; Rank = null;
		Statistics = null; Chatting = null;
		Card = null; Item = null; Card_Reference = null; Item_Reference = null; Char = null; Skill = null; Reward = null; Map = null; String = null;
		User = null; AddObject = null; NonTargetSkill = null; SkillLevel = null; Market = null; Trigger = null; Mission = null;
		Spell = null; Guild = null; SummonDeck = null; Sound = null; VIP = null; LoadingText = null; Quest = null;
		Navigation = null; Dialog = null; Scenario = null; Raid = null; Help = null; Event = null; ChaosTower = null;
        HeavenlyIsland = null; Roulette = null; GuildJourney = null;
		
		base.OnDestroy();
	}
	
	/// <summary>
	/// The entry point for setting up the manager. It creates all Info objects, then runs the light
	/// preload on a few of them. The heavy per-object Data_Init happens later through
	/// DataInfo_Init.
	/// </summary>
	public void InitMgr()
	{
		Init();
		Preload_Init();
	}
	
	/// <summary>
	/// Wraps ScriptableObject.CreateInstance and adds the new object to _InfoList. Because of that
	/// registration, every Info object built here is included in the coroutine loading and in
	/// Data_Release.
	/// </summary>
	private T CreateInfoInstance<T>() where T : InfoType
	{
		T temp = ScriptableObject.CreateInstance<T>();

		_InfoList.Add(temp);

		return temp;
	}
	
	/// <summary>
	/// Creation order defines _InfoList order, and therefore the order in which DataInit calls
	/// Data_Init. DefVal and String come first, then the game data objects, then the user data
	/// objects. Reordering these lines changes the load order. Each call adds an entry, so calling
	/// Init again would append a second set.
	/// </summary>
	public override void Init()
	{
		DefVal = CreateInfoInstance<Info_Def>();
		String = CreateInfoInstance<Info_String>();
		Card = CreateInfoInstance<Info_Card>();
		Item = CreateInfoInstance<Info_Item>();
		Card_Reference = CreateInfoInstance<Info_Card_Reference>();
		Item_Reference = CreateInfoInstance<Info_Item_Reference>();
		Char = CreateInfoInstance<Info_Char>();
		Skill = CreateInfoInstance<Info_Skill>();
		Reward = CreateInfoInstance<Info_Reward>();
		Map = CreateInfoInstance<Info_Map>();
		User = CreateInfoInstance<Info_User>();
		AddObject = CreateInfoInstance<Info_AddObject>();
		NonTargetSkill = CreateInfoInstance<Info_NonTargetSkill>();
		SkillLevel = CreateInfoInstance<Info_SkillLevel>();
		Market = CreateInfoInstance<Info_Market>();
		Trigger = CreateInfoInstance<Info_Trigger>();
		Mission = CreateInfoInstance<Info_Mission>();
		Spell = CreateInfoInstance<Info_Spell>();
		Guild = CreateInfoInstance<Info_Guild>();
		SummonDeck = CreateInfoInstance<Info_Summon_Deck>();
		Sound = CreateInfoInstance<Info_Sound>();
		VIP = CreateInfoInstance<Info_VIP>();
		LoadingText = CreateInfoInstance<Info_LoadingText>();
		Quest = CreateInfoInstance<Info_Quest>();
		Navigation = CreateInfoInstance<Info_NavigationData>();
		Scenario = CreateInfoInstance<Info_Scenario>();
		Dialog = CreateInfoInstance<Info_Dialog>();
		Raid = CreateInfoInstance<Info_Raid>();
		Help = CreateInfoInstance<Info_Help>();
		Event = CreateInfoInstance<Info_Event>();
		ChaosTower = CreateInfoInstance<Info_ChaosTower>();
        HeavenlyIsland = CreateInfoInstance<Info_HeavenlyIsland>();
        Roulette = CreateInfoInstance<Info_Roulette>();
        GuildJourney = CreateInfoInstance<Info_GuildJourney>();


		// These objects are created after all the game-data objects, so they are initialized last
		// during DataInit. This block registers 15 objects; together with the 34 above, DataInit
		// processes 49 objects.
		Test = CreateInfoInstance<Info_Test>();
		Option = CreateInfoInstance<Info_Option>();
		Network = CreateInfoInstance<Info_Network>();
		Channel = CreateInfoInstance<Info_Channel>();
		Friend = CreateInfoInstance<Info_Friend>();
		Mail = CreateInfoInstance<Info_Mail>();
		InGame = CreateInfoInstance<Info_InGame>();
		Deck = CreateInfoInstance<Info_Deck>();
		Explore = CreateInfoInstance<Info_Explore>();
		Arena = CreateInfoInstance<Info_Arena>();
		SummonTraining = CreateInfoInstance<Info_SummonTraining>();
		Attendance = CreateInfoInstance<Info_Attendance>();
		Rank = CreateInfoInstance<Info_Rank>();
		Statistics = CreateInfoInstance<Info_Statistics>();
		Chatting = CreateInfoInstance<Info_Chat>();
	}
	
	/// <summary>
	/// Only five objects are preloaded here, not the full set. It relies on Init having assigned
	/// these properties. It is also called again by LogOutAndRestart.
	/// </summary>
	private void Preload_Init()
	{
		Test.Preload_Init();
		DefVal.Preload_Init();
		Option.Preload_Init();
		String.Preload_Init();
		Sound.Preload_Init();
	}

	/// <summary>
	/// Starts the staged loader on this MonoBehaviour. The caller can yield on the returned
	/// Coroutine to wait until every Info object has run Data_Init.
	/// </summary>
	public Coroutine DataInfo_Init(Scene_Login sceneLogIn)
	{
		return StartCoroutine(DataInit(sceneLogIn));
	}

	/// <summary>
	/// The count is read once before the loop. With 49 registered objects, progress is reported as
	/// (0, 49) through (48, 49). Each report is followed by a one-frame yield and then that
	/// object's Data_Init, so the login scene can redraw between loads.
	/// </summary>
	private IEnumerator DataInit(Scene_Login sceneLogIn)
	{
		int cntList = _InfoList.Count;

		for (int i = 0;  i < cntList;  ++i)
		{
            // Progress is reported before the object at index i is initialized. The final report
            // is therefore (count-1, count), not (count, count).
            sceneLogIn.SetDataInitProgressValue(i, cntList);

			// Yielding one frame per object spreads the loading across frames instead of blocking
			// a single frame for all of it.
			yield return null;
			_InfoList[i].Data_Init();
		}
	}
		
	/// <summary>
	/// Calls Data_Release on every registered object in creation order. The objects themselves stay
	/// alive and registered.
	/// </summary>
	private void Data_Release()
	{
		foreach (InfoType info in _InfoList)
			info.Data_Release();
	}
		
	/// <summary>
	/// Releases loaded data and re-runs the light preload without recreating any objects. The same
	/// instances are then reused when data is loaded again.
	/// </summary>
	public void LogOutAndRestart()
	{
		Data_Release();
		Preload_Init();
	}

	/// <summary>
	/// The null check covers calls made before Init, or after OnDestroy has cleared Quest.
	/// </summary>
	public void NotifyQuestCheckPopupDestory()
	{
		if (Quest != null)
			Quest.NotifyQuestCheckPopupDestory();
	}

	/// <summary>
	/// Builds checksum entries for master types 0 to 59. Each index becomes byMasterType, and the
	/// switch picks which Info object supplies the raw value for Calc_CheckSum. Only the 17
	/// explicitly listed indices are added to the returned list. For example, i = 3 passes
	/// Char.Get_CheckSum() and adds an entry with byMasterType 3.
	/// </summary>
	public List<SCheckSum> Get_CheckSum_List()
	{
		List<SCheckSum> sumList = new List<SCheckSum>();
		// Fixes the range of master type indices scanned at 60, so byMasterType runs from 0 to 59.
		int cntMaster = 60;

		for (int i = 0;  i < cntMaster;  ++i)
		{
			SCheckSum tempSum = new SCheckSum();
			tempSum.byMasterType = (byte) i;

			switch (i)
			{
			// For this group, a checksum of 0 is computed into tempSum, but no Add call follows,
			// so these indices do not appear in the result.
			case 0: case 2: case 4: case 5:
			case 11: case 13: case 14: case 15:
			case 16: case 17: case 18:
			case 19: case 20: case 21: case 22: case 23: case 24: case 25: case 26: case 27: case 28: case 29:
			case 30: case 32: case 33:
			case 35: case 36: case 37: case 38:
			case 42: case 43: case 44: case 45: case 46:
			case 50:
				// Note that this break is the only exit for the group above. Unlike the cases
				// below it, there is no sumList.Add before it.
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(0);
					break;

			// Each case from here on computes the checksum from one Info object's data and appends
			// the entry. Reordering cases does not change the list order, because that order comes
			// from the loop index.
			case 3:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Char.Get_CheckSum());
				sumList.Add(tempSum);
				break;
			case 47:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Skill.Get_Skill_CheckSum());
				sumList.Add(tempSum);
				break;
			case 48:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Skill.Get_Heal_CheckSum());
				sumList.Add(tempSum);
				break;
			case 49:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Skill.Get_Buff_CheckSum());
				sumList.Add(tempSum);
				break;
			case 58:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Skill.Get_Area_CheckSum());
				sumList.Add(tempSum);
				break;
			case 59:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(AddObject.Get_CheckSum());
				sumList.Add(tempSum);
				break;

			case 31:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Item.Get_CheckSum());
				sumList.Add(tempSum);
				break;
			case 1:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Item.Get_Artiface_Enhance_Stat_CheckSum());
				sumList.Add(tempSum);
				break;

			// The map-related indices each ask Map for the checksum of one game mode, so every
			// listed mode contributes a separate entry.
			case 7:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.DIMENSIONAL_RIFT1));
				sumList.Add(tempSum);
				break;
			case 8:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.HERO_TEST1));
				sumList.Add(tempSum);
				break;
			case 9:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.CAMPAIGN_HEROIC));
				sumList.Add(tempSum);
				break;
			case 10:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.CAMPAIGN_NORMAL));
				sumList.Add(tempSum);
				break;
			case 12:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.SUMMON_TRAINING));
				sumList.Add(tempSum);
				break;
			case 34:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.CHAOS_TOWER));
				sumList.Add(tempSum);
				break;
			case 52:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Map.Get_Map_CheckSum(EGAME_MODE_TYPE.RAID));
				sumList.Add(tempSum);
				break;

			case 54:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(Raid.Get_Raid_CheckSum());
				sumList.Add(tempSum);
				break;
			case 57:
				tempSum.iCheckSum = Singleton<NetManager_GS>.instance.Calc_CheckSum(SummonDeck.Get_SummonDeck_CheckSum());
				sumList.Add(tempSum);
				break;

			// Indices 6, 39 to 41, 51, 53, 55 and 56 fall through to here and produce no entry.
			default:
				break;
			}
		}

		return sumList;
	}

	// 카드 교육 Spell Skill
	public void OnInGameTutorialFinished()
	{
		NotifyInGameFinished();
		Spell.OnInGameTutorialFinished();
		InGame.OnInGameTutorialFinished();
	}

	// 게임 종료 시 효과 상태를 원래대로 돌립니다.
	public void NotifyInGameFinished()
	{ 
		// InGame is reset before Map. A caller that adds more resets should keep them inside this
		// method, because OnInGameTutorialFinished depends on it.
		InGame.NotifyInGameFinished();
		Map.NotifyInGameFinished();
	}

	////////////////////////////////////////////////////////////////////////////////
	#region 서버 응답 처리

	public void Recv_Rpy_AS_Login(Rpy_AS_Login Msg)
	{
		// Stores the account ID and member type from the reply. The member type byte is cast
		// straight into DEF_USER_TYPE.
		User.sUser.strUserID = Msg.strUserID;
		User.sUser.eUserType = (Def.DEF_USER_TYPE) Msg.byMemberType;

		// Clears any pending account-change data once a login reply arrives.
		if (User._ChangeAuthInfo != null)
			User._ChangeAuthInfo = null;

		// After the user identity is set, Option and String get their own login hooks.
		Option.Recv_Rpy_Login();
		String.Recv_Rpy_Login();
	}

	/// <summary>
	/// Only a byRet of 1 applies the new account. A byRet of 12 opens the change-account message
	/// box through GameManager, and any other value is ignored.
	/// </summary>
	public void Recv_Rpy_AS_Change_Account(Rpy_AS_Change_Account Msg)
	{
		if (Msg.byRet == 1)
		{
			User.sUser.strUserID = Msg.strUserID;
			User.sUser.eUserType = (Def.DEF_USER_TYPE) Msg.byMemberType;

			if (User._ChangeAuthInfo != null)
				User._ChangeAuthInfo = null;

			// The callback runs when the OK button is pressed. At that point it reads the user
			// type that was just stored, saves it as the last login account, and refreshes the
			// account settings tab if one exists in the scene.
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, UI_MsgBoxManager.EBUTTON_TYPE.OK, "Popup93", () =>
			{
				Def.DEF_USER_TYPE userType = User.sUser.eUserType;
				MonoSingleton<AccountManager>.instance.SaveLastLoginAccount(userType);

				UI_SettingTab_Account accountTab = UnityEngine.Object.FindObjectOfType<UI_SettingTab_Account>();
				if (accountTab != null)
					accountTab.SetButtonState();
			});
		}
		else if (Msg.byRet == 12)
		{
			MonoSingleton<GameManager>.instance.OpenMsgBoxChangeAccount();
		}
	}

	/// <summary>
	/// The order here matters. The account server address and the CDN path must be set from the
	/// reply before StartPatch runs, because patching follows. The log line prints the values as
	/// stored.
	/// </summary>
	public void Recv_Rpy_AS_Version_Check_Succ(Rpy_AS_Version_Check Msg)
	{
		User.Recv_Rpy_AS_Version_Check_Succ(Msg);
		Singleton<DefAddr>.instance.SetAddr(Msg.strIPAdress, Msg.wTcpPort);
		ObvaTro.BundleManager.customDownloadURL = Msg.strCdnPath;

		Debug.LogFormat("[Server Version Check] IP:'{0}', Port:'{1}', CDN:'{2}'",
			Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_ADDR,
			Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT,
			ObvaTro.BundleManager.customDownloadURL);

		// Records a new-user session event for the version check before the patch step starts.
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.VersionCheck);
		MonoSingleton<Scene_Login>.instance.StartPatch();
	}

	/// <summary>
	/// The result byte from User's receipt handling is passed to Market, so User must process the
	/// receipt first. The top bar is refreshed last.
	/// </summary>
	public void Recv_Rpy_Verify_Receipt(Rpy_Verify_Receipt rpy)
	{
		byte verifyResult = User.Recv_Rpy_Verify_Receipt(rpy);
		Market.Recv_Rpy_Verify_Receipt(rpy, verifyResult);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	public void Recv_Rpy_Member_CheckSucc(Rpy_Member_Check rpy)
	{
		User.Recv_Rpy_Member_CheckSucc(rpy);
	}

	public void Recv_Rpy_FirstMember_CheckSucc(Rpy_Member_Check rpy)
	{
		User.Recv_Rpy_FirstMember_CheckSucc(rpy);
	}

	/// <summary>
	/// After creating the user, a tutorial-skip flag sends the login request immediately. Otherwise
	/// the tutorial game mode is set up instead.
	/// </summary>
	public void Recv_Rpy_User_Create(Rpy_User_Create rpy)
	{
		User.Recv_Rpy_User_Create(rpy);

		if (User.bTutoSkip)
			Singleton<NetManager_GS>.instance.Send_Req_Login();
		else
			ChangeSceneToTutorial();
	}

	/// <summary>
	/// The map's tutorial game mode is set before InGame starts the tutorial, so the in-game side
	/// sees the tutorial mode.
	/// </summary>
	private void ChangeSceneToTutorial()
	{
		Map.SetTutorialGameMode();
		InGame.Recv_Rpy_Tutorial_Start();
	}

	/// <summary>
	/// The server time initializes the TimeManager timer first, then the login flag is set. After
	/// that, User, Guild, Market package info, cleared navigation data, chaos tower progress and
	/// heavenly island state are filled from the same reply.
	/// </summary>
	public void Recv_Rpy_Login(Rpy_Login rpy)
	{
		Debug.Log("Recv_Rpy_Login : TimeManager");
		MonoSingleton<TimeManager>.instance.InitTimer(rpy.lServerTime);

		Debug.Log("Recv_Rpy_Login : Network.bLoginOk = true");
		Network.bLoginOk = true;

		Debug.Log("Recv_Rpy_Login : User.Recv_Rpy_Login");
		User.Recv_Rpy_Login(rpy);

		Debug.Log("Recv_Rpy_Login : Guild.Recv_Rpy_Login");
		Guild.Recv_Rpy_Login(rpy);

		// Passes true along with the package list taken from the login reply.
		Market.Recv_Rpy_UserCash_Package_Info(true, rpy.lst_PackageProduct);

		Debug.Log("Recv_Rpy_Login : Navigation.Recv_Rpy_Login_ClearNaviData");
		Navigation.Recv_Rpy_Login_ClearNaviData(rpy.lst_NavigationComp);

		ChaosTower.Recv_ChaosTower_ClearPID(rpy.iChaosTower_ClearPID);
		HeavenlyIsland.Recv_Rpy_Login(rpy);

		MonoSingleton<TaiwanSDKManager>.instance.TeldeTraLoginServerLogging();
	}

	/// <summary>
	/// Updates the stored icon, then refreshes only the UI pieces that are currently active: the
	/// summoner info popup and the main top bar.
	/// </summary>
	public void Recv_Rpy_Icon_Change(Rpy_Icon_Change rpy)
	{
		User.Recv_Rpy_Icon_Change(rpy);

		if (MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.SUMMONER))
		{
			UI_UserInfoPopup userInfo = MonoSingleton<PanelManager>.instance.UserInfo;
			userInfo.Recv_Rpy_Icon_Change(rpy.byIconType);
		}

		if (MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.MAIN_TOP))
			MonoSingleton<PanelManager>.instance.Top.script_TopInfo.SetUserInfo();
	}

	/// <summary>
	/// Stores the mission list. The mission panel is opened only when NetManager_GS is not in the
	/// middle of a scene change.
	/// </summary>
	public void Recv_Rpy_MissionList(Rpy_MissionList rpy)
	{
		Mission.Recv_Rpy_MissionList(rpy);

		if (!Singleton<NetManager_GS>.instance.m_bSceneChange)
			MonoSingleton<PanelManager>.instance.SetPanelActive(PanelManager.EPANEL.MISSION, true);
	}

	/// <summary>
	/// Everything below depends on CompleteMissionDeleteFromPID succeeding. If the mission cannot
	/// be removed from the local list, only an error is logged and no reward or state change is
	/// applied.
	/// </summary>
	public void Recv_Rpy_MissionComplete(Rpy_MissionComplete rpy)
	{
		if (Mission.CompleteMissionDeleteFromPID(rpy.iPid))
		{
			// Chapter missions and regular missions use different completion handlers, chosen by
			// the mission PID.
			if (Mission.IsChapterMission(rpy.iPid))
				Mission.Recv_Rpy_Mission_Complete_Chapter(rpy);
			else
				Mission.Recv_Rpy_Mission_Complete(rpy);

			User.SetUserExpStaminaAndCheckLevelUp(rpy.iUserExp, rpy.iUserStamina);

			// Reads the VIP grade before and after SetVIPPoint. If the grade changes, a level-up
			// popup shows the old and new grades, and the attendance reward list is cleared.
			byte prevVIPGrade = User.sUser.byVIPGrade;
			User.SetVIPPoint(rpy.iOverlapped_Dia);
			byte curVIPGrade = User.sUser.byVIPGrade;

			if (curVIPGrade != prevVIPGrade)
			{
				MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.Recv_VIP_Changed(prevVIPGrade, curVIPGrade);
				MonoSingleton<Info_Manager>.instance.Attendance.ClearRewardList();
			}

			MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();

			// Builds the analytics key from the mission PID. For example, PID 1203 becomes
			// "Achievement_1203". The same PID is also reported as a platform achievement.
			string activityKey = "Achievement_" + rpy.iPid;
			MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(activityKey);
			MonoSingleton<GPGAndGameCenterManager>.instance.AchievementComplete(rpy.iPid);

			UI_Alarm.CheckLobbyButtonAlarm();
			UI_Alarm.RefreshAllAlarm();
		}
		else
		{
			Debug.LogError("Recv_Rpy_MissionComplete: 완료 미션 삭제 실패");
		}
	}

	/// <summary>
	/// Forwards the shop list only when a BM shop panel object exists; otherwise the reply is
	/// dropped.
	/// </summary>
	public void Recv_Rpy_MainShop_List_Info(Rpy_MainShop_List rpy)
	{
		UI_BMShop bmShop = MonoSingleton<PanelManager>.instance.BMShop;
		if (bmShop != null)
			bmShop.Recv_Rpy_MainShop_List_Info(rpy);
	}

	/// <summary>
	/// The user is updated first, and then the items and cards are added through
	/// Recv_Rpy_Items_Take, which returns a reward pack. The pack goes to the shop only when the BM
	/// shop is the current panel. Otherwise it is released here so it is not left unreleased.
	/// </summary>
	public void Recv_Rpy_MainShop_Buy(Rpy_MainShop_Buy rpy)
	{
		User.Recv_Rpy_MainShop_Buy(rpy);
		RewardItemDataPack rewardPack = Recv_Rpy_Items_Take(rpy.lstItem, rpy.lstCard);

		UI_BMShop bmShop = null;
		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.BM_SHOP)
			bmShop = MonoSingleton<PanelManager>.instance.BMShop;

		if (bmShop != null)
			bmShop.Recv_Rpy_MainShop_Buy(rpy, rewardPack);
		else
			rewardPack.Release();
	}

	public void Recv_Rpy_Inventory(Rpy_Inventory rpy)
	{
		Item.Recv_Rpy_Inventory(rpy);
	}

	/// <summary>
	/// Item is updated before Card. The NetManager_GS reference is passed only to Card.
	/// </summary>
	public void Recv_Rpy_Item_PutOn(Rpy_Item_PutOn rpy, NetManager_GS netMgrForSendLog)
	{
		Item.Recv_Rpy_Item_PutOn(rpy);
		Card.Recv_Rpy_Item_PutOn(rpy, netMgrForSendLog);
	}

	/// <summary>
	/// Besides moving the equipment, the reply carries the new gold total, which is applied before
	/// the top bar is refreshed.
	/// </summary>
	public void Recv_Rpy_Item_PutOn_Auto(Rpy_Item_PutOn_Auto rpy)
	{
		Item.Recv_Rpy_Item_PutOn_Auto(rpy);
		Card.Recv_Rpy_Item_PutOn_Auto(rpy);
		User.SetGold(rpy.iGold);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// Updates the used item and adds any reward items to the inventory. The item's consumable
	/// subtype then decides any extra processing. bNewItem records whether SetHaveItems filled
	/// newItemQueue with new items.
	/// </summary>
	public void Recv_Rpy_Item_Use(Rpy_Item_Use rpy)
	{
		Info_Item.HaveItemInfo haveItem;
		PanelManager panelMgr = MonoSingleton<PanelManager>.instance;

		Item.SetHaveItem(rpy.sItem, out haveItem);

		Queue<int> newItemQueue = new Queue<int>();
		bool bNewItem = Item.SetHaveItems(rpy.lst_RewardItem, newItemQueue);
		bool bOpenedPopup = false;

		// Subtypes not listed below get only the common inventory and top-bar refresh at the end.
		switch ((Info_Item.EITEMSUB_CONSUMABLE_TYPE) haveItem.ItemSubType)
		{
		case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHEST_BOX:
		case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_SELECTION:
			{
				// For chests and card selections, a popup shows the reward. The inventory refresh
				// is deferred to the popup's close callback, and this flag stops the refresh at
				// the end of the method from running a second time.
				bOpenedPopup = true;

				if (rpy.lst_RewardCard.Count > 0)
				{
					foreach (SCard card in rpy.lst_RewardCard)
						Card.AddCard(card.lCard_UID, card.iChar_PID, card.byEvolution);
				}

				RewardItemDataPack rewardPack = RewardItemDataPack.Create(rpy.lst_RewardItem, newItemQueue, rpy.lst_RewardCard);
				MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.OpenGetCardPopup(rewardPack, () =>
				{
					if (panelMgr.CheckPanelActive(PanelManager.EPANEL.INVENTORY))
						panelMgr.Inventory.Recv_Rpy_Item_Use(rpy, haveItem, bNewItem);
				});
			}
			break;

		case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CARD_EVOLUTION:
			{
				// Uses the first target whose UID is positive, and applies the evolution value
				// from that entry to the matching owned card, if the card is found.
				SValue_UID target = rpy.lstTarget_Card.Find(item => item.lTarget_UID > 0L);

				PlayerMyCharInfo myCard = Card.GetMyCardByUID(target.lTarget_UID, true);
				if (myCard != null)
					myCard.Recv_Rpy_Card_Evolution((byte) target.iValue, true);
			}
			break;

		case Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:
		case Info_Item.EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:
			{
				int cntTarget = rpy.lstTarget_Card.Count;

				// A target with a UID of 0 or less carries the stamina value instead of a card. It
				// sets stamina and ends the loop, so any entries after it are not processed.
				// Entries with a positive UID set that card's experience.
				for (int i = 0;  i < cntTarget;  ++i)
				{
					if (rpy.lstTarget_Card[i].lTarget_UID <= 0L)
					{
						User.sUser.Stamina = rpy.lstTarget_Card[i].iValue;
						break;
					}

					PlayerMyCharInfo myCard = Card.GetMyCardByUID(rpy.lstTarget_Card[i].lTarget_UID, true);
					if (myCard != null)
						myCard.SetExp(rpy.lstTarget_Card[i].iValue);
				}

				// When the item has run out, a toast built from the item name and the "Toast67"
				// string key is shown.
				if (haveItem.Qty <= 0)
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(string.Format("{0}+{1}", haveItem.Name, "Toast67"), 0.5f, null);
			}
			break;
		}

		// The inventory is refreshed here only if it is open and the chest/card-selection popup
		// did not take over that refresh.
		if (panelMgr.CheckPanelActive(PanelManager.EPANEL.INVENTORY) && !bOpenedPopup)
			panelMgr.Inventory.Recv_Rpy_Item_Use(rpy, haveItem, bNewItem);

		panelMgr.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// Sets the target card's experience directly, applies each consumed item, then refreshes the
	/// unit card info and the top bar.
	/// </summary>
	public void Recv_Rpy_Item_Use_Only_Exp(Rpy_Item_Use_Only_Exp rpy)
	{
		Card.SetCardExp(rpy.tCardInfo.lTarget_UID, rpy.tCardInfo.iValue);

		foreach (SItem useItem in rpy.lst_UseItem)
			Item.SetHaveItem(useItem);

		PanelManager panelMgr = MonoSingleton<PanelManager>.instance;
		panelMgr.Unit.CardInfo.Recv_Rpy_Item_Use_Only_Exp();
		panelMgr.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// The reply is passed by ref through User, Item and then the panel manager, in that order. Any
	/// change an earlier handler makes to it is seen by the later ones.
	/// </summary>
	public void Recv_Rpy_Item_Combine(ref Rpy_Item_Combine rpy)
	{
		User.Recv_Rpy_Item_Combine(ref rpy);
		Item.Recv_Rpy_Item_Combine(ref rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Item_Combine(ref rpy);
	}

	/// <summary>
	/// Gold is set once. Then, for each sold entry, the inventory change is applied and either the
	/// open inventory panel or the market panel is refreshed. With three sold items, the chosen
	/// panel refresh runs three times.
	/// </summary>
	public void Recv_Rpy_Item_Sell(Rpy_Item_Sell rpy)
	{
		PanelManager panelMgr = MonoSingleton<PanelManager>.instance;
		User.SetGold(rpy.iGold);

		foreach (SValue_UID sellItem in rpy.lst_SellItem)
		{
			long itemUID = sellItem.lTarget_UID;
			int itemQty = sellItem.iValue;

			Item.Recv_Rpy_Item_Sell(itemUID, itemQty);

			if (panelMgr.CheckPanelActive(PanelManager.EPANEL.INVENTORY))
			{
				// The held item is looked up after the sale has been applied, so the panel gets
				// the remaining stack, or whatever TryGetHaveItem_UID returns once the stack is
				// gone.
				Info_Item.HaveItemInfo haveItem = Item.TryGetHaveItem_UID(itemUID);
				panelMgr.Inventory.Recv_Rpy_Item_Sell(itemUID, haveItem);
			}
			else
			{
				panelMgr.Market.Recv_Rpy_Item_Sell();
			}
		}

		panelMgr.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// User, Item and Card each apply their part of the enhance reply, and the panel refresh comes
	/// last.
	/// </summary>
	public void Recv_Rpy_Artifact_Enhance(Rpy_Artifact_Enhance rpy)
	{
		User.Recv_Rpy_Artifact_Enhance(rpy);
		Item.Recv_Rpy_Artifact_Enhance(rpy);
		Card.Recv_Rpy_Artifact_Enhance(rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Artifact_Enhance();
	}

	/// <summary>
	/// Adds received items and cards to local state and collects them into a pack for display.
	/// Items the util classes as "none items" are added to User and counted as gold in the pack.
	/// Other items with PID 250 or higher go to the inventory using the quantity SetHaveItem
	/// reports. Items below 250 that are not none items are skipped. Callers must release the
	/// returned pack or hand it on.
	/// </summary>
	private RewardItemDataPack Recv_Rpy_Items_Take(List<SItem> lstItem, List<SCard> lstCard)
	{
		RewardItemDataPack rewardPack = new RewardItemDataPack();

		foreach (SItem item in lstItem)
		{
			if (Def.Util.IsSortOfNoneItemPID(item.iPID))
			{
				User.AddNoneItemData((Def.ENONE_ITEM_PID) item.iPID, item.iQty);
				rewardPack.AddGold(item.iQty);
			}
			else if (item.iPID >= 250)
			{
				int addQty = Item.SetHaveItem(item.lUID, item.iPID, item.iQty);
				rewardPack.AddData(new RewardItemData(item, addQty));
			}
		}

		// Each card is added to the pack before it is added to the card collection.
		foreach (SCard card in lstCard)
		{
			rewardPack.AddData(new RewardItemData(card));
			Card.AddCard(card.lCard_UID, card.iChar_PID, card.byEvolution);
		}

		return rewardPack;
	}

	public void Recv_Rpy_Card_List(Rpy_Card_List rpy)
	{
		Card.Recv_Rpy_Card_List(rpy);
	}

	public void Recv_Rpy_Card_Enhance(Rpy_Card_Enhance rpy)
	{
		Card.Recv_Rpy_Card_Enhance(rpy);
	}

	/// <summary>
	/// User, Item and then Card each apply their share of the evolution reply.
	/// </summary>
	public void Recv_Rpy_Card_Evolution(Rpy_Card_Evolution rpy)
	{
		User.Recv_Rpy_Card_Evolution(rpy);
		Item.Recv_Rpy_Card_Evolution(rpy);
		Card.Recv_Rpy_Card_Evolution(rpy);
	}

	/// <summary>
	/// Card is updated before User, and the panel refresh comes last.
	/// </summary>
	public void Recv_Rpy_Char_SkillUp(Rpy_Char_SkillUp rpy)
	{
		Card.Recv_Rpy_Char_SkillUp(rpy);
		User.Recv_Rpy_Char_SkillUp(rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Char_SkillUp();
	}

	public void Recv_Rpy_MarketList(Rpy_MarketList rpy)
	{
		Market.Recv_Rpy_MarketList(rpy);
	}

	/// <summary>
	/// A byRet of 1 is the only value that applies the purchase. A byRet of 67 goes to the market
	/// failure handler, and any other value does nothing.
	/// </summary>
	public void Recv_Rpy_Market_Buy(Rpy_Market_Buy rpy)
	{
		if (rpy.byRet == 1)
		{
			User.Recv_Rpy_Market_Buy(rpy);
			SummonTraining.Recv_Rpy_Market_Buy(rpy);

			// Cash purchases update the user's cash data. Gamble purchases get no extra handling
			// here. Every other market type adds items through Item. All types except gamble pass
			// the current VIP grade to Market.
			switch ((SRNet.EMARKET_TYPE) rpy.byMarketType)
			{
			case SRNet.EMARKET_TYPE.CASH:
				User.Recv_Rpy_Market_Buy_ByCash(rpy);
				Market.Recv_Rpy_Market_Buy(rpy, User.sUser.byVIPGrade);
				break;
			case SRNet.EMARKET_TYPE.GAMBLE:
				break;
			default:
				Item.Recv_Rpy_Market_Buy(rpy);
				Market.Recv_Rpy_Market_Buy(rpy, User.sUser.byVIPGrade);
				break;
			}

			MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
		}
		else if (rpy.byRet == 67)
		{
			Market.Recv_Rpy_Market_Buy_Failed(rpy);
		}
	}

	/// <summary>
	/// The market type decides which currency field takes iValue: types 3, 4 and 5 set Dia, 7 sets
	/// Arena_Coin, 8 sets SummonTrainingCoin, 6 sets the guild coin and 9 sets Raid_Coin. For other
	/// types no currency changes, but the market data and market UI are still refreshed.
	/// </summary>
	public void Recv_Rpy_Market_Refresh(Rpy_Market_Refresh rpy)
	{
		switch (rpy.byMarketType)
		{
		case 3:
		case 4:
		case 5:
			User.sUser.Dia = rpy.iValue;
			break;
		case 7:
			User.sUser.Arena_Coin = rpy.iValue;
			break;
		case 8:
			User.sUser.SummonTrainingCoin = rpy.iValue;
			break;
		case 6:
			Guild.SetMyGuildCoin(rpy.iValue);
			break;
		case 9:
			User.sUser.Raid_Coin = rpy.iValue;
			break;
		}

		// Passed by ref, so Market's handling sees the same reply instance as the code before and
		// after it.
		Market.Recv_Rpy_Market_Refresh(ref rpy);

		UI_Market_Manager marketUI = MonoSingleton<PanelManager>.instance.Market;
		marketUI.Recv_Rpy_Market_Refresh();
	}

	/// <summary>
	/// Sets diamonds, records the package state, refreshes the package popup and its alarms, and
	/// then shows one reward entry built from the item PID and quantity of the product Market
	/// returned.
	/// </summary>
	public void Recv_Rpy_UserCash_LevelUp_Package_Recv(Rpy_UserCash_LevelUp_Package_Recv rpy)
	{
		User.SetDia(rpy.iDia);
		Info_Market.Cash_ProductItem product = Market.Recv_Rpy_UserCash_Package_Info(true, rpy.lst_UserCash_Package);

		UI_BMLvPackage_Popup.Recv_Rpy_UserCash_LevelUp_Package_Recv();
		UI_Alarm.CheckBMLvPackageAlarm();
		// Refreshes the alarm registered under id 26 in addition to the BM level package alarm
		// checked above.
		UI_Alarm.RefreshAlarm(26);

		List<UI_RewardInfo_Popup.SRewardInfo> rewardList = new List<UI_RewardInfo_Popup.SRewardInfo>();
		UI_RewardInfo_Popup.SRewardInfo reward = new UI_RewardInfo_Popup.SRewardInfo();
		reward.bIsCard = false;
		reward.iPID = product.iItemPID;
		reward.iQty = product.iQty;
		rewardList.Add(reward);

		MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(rewardList, null);
	}

	public void Recv_Rpy_Taiwan_Billing_Finish(Rpy_Taiwan_Billing_Finish rpy)
	{
		User.Recv_Rpy_Taiwan_Billing_Finish(rpy);
		SummonTraining.Recv_Rpy_Taiwan_Billing_Finish(rpy);
		Market.Recv_Rpy_Taiwan_Billing_Finish();
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// After User applies the stamina purchase, the diamond popup refreshes its other data and then
	/// closes.
	/// </summary>
	public void Recv_Rpy_VIP_BuyStamina(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_BuyStamina(rpy);
		MonoSingleton<UI_PopupManager>.instance.PopupUseDia.Refresh_OtherData();
		MonoSingleton<UI_PopupManager>.instance.PopupUseDia.ClosePopup();
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// Replaces the stored heroic stage state for the stage keyed by rpy.iValue2. The PID and star
	/// count are kept and the clear count is set to 3. The updated state is then shown in the stage
	/// info popup.
	/// </summary>
	public void Recv_Rpy_VIP_ResetHeroTry(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_ResetHeroTry(rpy);

		// The previous state is read before it is replaced, so its PID and stars can be copied
		// into the new entry.
		SStageState prevState = Map.dicStageHeroClear[rpy.iValue2];
		SStageState newState = new SStageState();
		newState.iStage_PID = prevState.iStage_PID;
		newState.byStar_Count = prevState.byStar_Count;
		newState.byClear_Count = 3;

		Map.SetHeroChargeCount(rpy.iValue2, rpy.iUse_Count);
		Map.dicStageHeroClear[rpy.iValue2] = newState;

		Def.EGAME_MODE_TYPE gameMode = Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
		UI_Adventure_Manager.Recv_Rpy_VIP_ResetHeroTry(gameMode, prevState.iStage_PID);
		MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup(newState.iStage_PID, gameMode);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	public void Recv_Rpy_VIP_BuySkillPoint(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_BuySkillPoint(rpy);
		UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_VIP_BuySkillPoint();
	}

	/// <summary>
	/// Info_Arena is updated before the arena panel redraws. Only the arena try counter and diamond
	/// slots of the top bar are refreshed, not the whole bar.
	/// </summary>
	public void Recv_Rpy_VIP_ResetArenaTry(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_ResetArenaTry(rpy);

		UI_ArenaManager arenaUI = MonoSingleton<PanelManager>.instance.Arena;
		Arena.Recv_Rpy_VIP_ResetArenaTry(rpy);
		arenaUI.UpdateInfo();

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EDIA);
	}

	public void Recv_Rpy_VIP_ResetArenaWait(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_ResetArenaWait(rpy);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EDIA);
	}

	/// <summary>
	/// The hidden market panel is switched to only if the market is the current panel. The top bar
	/// is refreshed either way.
	/// </summary>
	public void Recv_Rpy_VIP_OpenMarketHidden(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_OpenMarketHidden(rpy);

		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.MARKET)
		{
			UI_Market_Manager marketUI = MonoSingleton<PanelManager>.instance.Market;
			marketUI.SetMarketPanel(Info_Market.EMARKET_TYPE.HIDDEN, true);
		}

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// Same flow as the hidden market handler, but selects the black market panel.
	/// </summary>
	public void Recv_Rpy_VIP_OpenMarketBlack(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_OpenMarketBlack(rpy);

		if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.MARKET)
		{
			UI_Market_Manager marketUI = MonoSingleton<PanelManager>.instance.Market;
			marketUI.SetMarketPanel(Info_Market.EMARKET_TYPE.BLACK, true);
		}

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// rpy.iValue2 is used here as the diamond total, and iUse_Count as the VIP use count for raid
	/// try resets.
	/// </summary>
	public void Recv_Rpy_VIP_ResetRaidTry(Rpy_VIP rpy)
	{
		User.SetDia(rpy.iValue2);
		VIP.SetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_RAID_TRY, rpy.iUse_Count);
		Raid.Recv_Rpy_VIP_ResetRaidTry(rpy);
		MonoSingleton<PanelManager>.instance.Raid.SetUserData();
	}

	public void Recv_Rpy_VIP_BuyClearTicket(Rpy_VIP rpy)
	{
		User.Recv_Rpy_VIP_BuyClearTicket(rpy);
	}

	public void Recv_Rpy_MailList(Rpy_MailList rpy)
	{
		Mail.Recv_Rpy_MailList(rpy);
	}

	/// <summary>
	/// The mail is removed from local data and from the mail panel. Its items and cards are applied
	/// through Recv_Rpy_Items_Take, shown, and then the pack is released immediately after the
	/// popup call.
	/// </summary>
	public void Recv_Rpy_Mail_Take(Rpy_Mail_Take rpy)
	{
		User.Recv_Rpy_Mail_Take(rpy);
		Mail.RemoveMail(rpy.lMail_UID);
		MonoSingleton<PanelManager>.instance.Mail.Recv_Rpy_Mail_Take(rpy.lMail_UID);

		RewardItemDataPack rewardPack = Recv_Rpy_Items_Take(rpy.lstItem, rpy.lstCard);
		MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.Recv_Rpy_Items_Take(rewardPack);
		rewardPack.Release();
	}

	/// <summary>
	/// The friend panel is refreshed only when byRefreshUI is 1. Any other value just stores the
	/// list.
	/// </summary>
	public void Recv_Rpy_Friend_My_List(Rpy_Friend_My_List rpy, byte byRefreshUI)
	{
		Friend.Recv_Rpy_Friend_My_List(rpy);

		if (byRefreshUI == 1)
		{
			UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
			friendUI.Refresh();
		}
	}

	public void Recv_Rpy_Friend_Popup_List(Rpy_Friend_Popup_List rpy)
	{
		Friend.Recv_Rpy_Friend_Popup_List(rpy);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Find(Rpy_Friend_Find rpy)
	{
		Friend.Recv_Rpy_Friend_Find(rpy);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Soldier_Reg(Rpy_Friend_Soldier_Reg rpy)
	{
	}

	public void Recv_Rpy_Friend_Management_Propose(Rpy_Friend_Management rpy)
	{
		Friend.Recv_Rpy_Friend_Management_Propose(rpy);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Management_ProposeCancel(Rpy_Friend_Management rpy)
	{
		Friend.DeleteSendFriendData(rpy.strUserName);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Management_Accept(Rpy_Friend_Management rpy)
	{
		Friend.Recv_Rpy_Friend_Management_Accept(rpy);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Management_Refuse(Rpy_Friend_Management rpy)
	{
		Friend.DeleteRecvFriendData(rpy.strUserName);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Management_Remove(Rpy_Friend_Management rpy)
	{
		Friend.DeleteMyFriendData(rpy.strUserName);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	public void Recv_Rpy_Friend_Stamina_Send(Rpy_Friend_Stamina_Send rpy)
	{
		Friend.Recv_Rpy_Friend_Stamina_Send(rpy);
		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();
	}

	/// <summary>
	/// The gained stamina is computed before User applies the new total. For example, holding 30
	/// and receiving a total of 40 shows 10 in the toast.
	/// </summary>
	public void Recv_Rpy_Friend_Stamina_Recv(Rpy_Friend_Stamina_Recv rpy)
	{
		int addStamina = rpy.iStamina - User.sUser.Stamina;

		User.Recv_Rpy_Friend_Stamina_Recv(rpy);
		Friend.Recv_Rpy_Friend_Stamina_Recv(rpy);

		UI_Friend_Panel friendUI = MonoSingleton<PanelManager>.instance.Friend;
		friendUI.Refresh();

		// The toast text joins the "Popup94" key and the amount with '&'. For example, 10 gives
		// "Popup94&10".
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(string.Format("Popup94&{0}", addStamina), 0.5f, null);
	}

	/// <summary>
	/// Guild buffs and in-game state are set before the scene changes to the game.
	/// </summary>
	public void Recv_Rpy_Friend_Arena_Start(Rpy_Friend_Arena_Start rpy)
	{
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_Friend_Arena_Start(rpy);
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// The battle bonus is computed from the reply's battle points, together with whether the
	/// result is a success. The in-game result receives that value. The bonus popup is scheduled
	/// for when the result screen opens, and only if the value is 0 or more and the game scene is
	/// active.
	/// </summary>
	public void Recv_Rpy_Friend_Arena_Finish(Rpy_Friend_Arena_Finish rpy)
	{
		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byGamemodeResult;
		int iRecvBattleBonusPoint = User.Recv_RouletteBattleBonusPoint(rpy.iBattlePoint, result == Def.EGAME_MODE_RESULT.SUCCESS);

		InGame.Recv_InGameResult(result, iRecvBattleBonusPoint);

		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
		{
			MonoSingleton<ResultManager>.instance.Recv_Rpy_Friend_Arena_Finish(result);

			if (iRecvBattleBonusPoint >= 0)
			{
				MonoSingleton<ResultManager>.instance.CurResult.SetOpenEvent(() =>
				{
					MonoSingleton<UI_PopupManager>.instance.RecvBattleBonusPoint_Popup.Open(iRecvBattleBonusPoint);
				});
			}
		}
	}

	public void Recv_Rpy_Roulette_Gift_Info(Rpy_Roulette_Gift_Info rpy)
	{
		User.Recv_Rpy_Roulette_Gift_Info(rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Roulette_Gift_Info();
	}

	public void Recv_Rpy_Roulette_Gift_Play(Rpy_Roulette_Gift_Play rpy)
	{
		User.Recv_Rpy_Roulette_Gift_Play(rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Roulette_Gift_Play(rpy.iGiftPID);
	}

	/// <summary>
	/// A failed roulette play is reported to the panel as gift PID 0.
	/// </summary>
	public void Recv_Rpy_Roulette_Gift_PlayFail()
	{
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Roulette_Gift_Play(0);
	}

	public void Recv_Rpy_Guild_Create(Rpy_Guild_Create rpy)
	{
		User.Recv_Rpy_Guild_Create(rpy);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	public void Recv_Rpy_Guild_List(Rpy_Guild_List rpy)
	{
		Guild.Recv_Rpy_Guild_List(rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_List(rpy);
	}

	public void Recv_Rpy_Guild_My_Guild_Info(Rpy_Guild_My_Guild_Info rpy)
	{
		Guild.Recv_Rpy_Guild_My_Guild_Info(rpy);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_My_Guild_Info();
	}

	public void Recv_Rpy_Guild_Search(Rpy_Guild_Search rpy)
	{
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_Search(rpy);
	}

	/// <summary>
	/// The join type in the reply decides what follows. Type 0 requests the full guild info, types
	/// 1 and 2 show different message boxes, and any other value does nothing.
	/// </summary>
	public void Recv_Rpy_Guild_Join(Rpy_Guild_Join rpy, NetManager_GS netMgr)
	{
		switch (rpy.sMyGuild.sGuild.byJoinType)
		{
		case 0:
			netMgr.Send_Req_Guild_My_Guild_Info();
			break;
		case 1:
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild8", null);
			break;
		case 2:
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild14", null);
			break;
		}
	}

	public void Recv_Rpy_Guild_Quit(Rpy_Guild_Quit rpy)
	{
		Guild.Recv_Rpy_Guild_Quit();
	}

	public void Recv_Rpy_Guild_Manage(Rpy_Guild_Manage rpy, NetManager_GS netMgr)
	{
		Guild.Recv_Rpy_Guild_Manage(rpy, netMgr);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_Manage(rpy);
	}

	/// <summary>
	/// The gold total is applied before Guild handles the donation, because Guild receives the User
	/// object.
	/// </summary>
	public void Recv_Rpy_Guild_Donate(Rpy_Guild_Donate rpy)
	{
		User.SetGold(rpy.iGold);
		Guild.Recv_Rpy_Guild_Donate(rpy, User);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_Donate();
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// bMaxLevel is true only when the guild's new lobby level equals the maximum level reported by
	/// Guild.
	/// </summary>
	public void Recv_Rpy_Guild_Levelup(Rpy_Guild_Levelup rpy)
	{
		Guild.Recv_Rpy_Guild_Levelup(rpy);

		int maxLevel = Guild.GetGuildMaxLevel();
		bool bMaxLevel = maxLevel == rpy.sMyGuild.sGuild.byLobby_Level;

		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_Levelup(bMaxLevel);
	}

	public void Recv_Rpy_Guild_Activity_List(Rpy_Guild_Activity_List rpy)
	{
		Guild.SetGuildActivityList(rpy.lstGuildLog);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_Activity_List();
	}

	/// <summary>
	/// Stores the guild log list, refreshes the panel, then formats each entry with ParseGuildLog
	/// and sends it to LogWrite, one call per entry.
	/// </summary>
	public void Recv_Rpy_Guild_Log(Rpy_Guild_Log rpy, NetManager_GS netMgr)
	{
		Guild.SetGuildLogList(rpy.lstGuildLog);
		MonoSingleton<PanelManager>.instance.Recv_Rpy_Guild_Log();

		for (int i = 0;  i < rpy.lstGuildLog.Count;  ++i)
		{
			string logMessage = ParseGuildLog(rpy.lstGuildLog[i]);
			MonoSingleton<LogWrite>.instance.SendLogMessage(logMessage);
		}
	}

	/// <summary>
	/// Turns one guild log entry into a localized line. byMemberType 1 picks the "Guild56" grade
	/// text and any other value picks "Guild99". byManageType then chooses the format key and its
	/// arguments. A manage type with no matching case leaves the text empty, and the result is just
	/// a newline.
	/// </summary>
	public string ParseGuildLog(SGuildLog tGuildLog)
	{
		string logText = string.Empty;
		string memberGrade = string.Empty;

		if (tGuildLog.byMemberType == 1)
			memberGrade = String.GetString("Guild56");
		else
			memberGrade = String.GetString("Guild99");

		switch (tGuildLog.byManageType)
		{
		case 0:
			logText = string.Format(String.GetString("NetworkMsg250"), tGuildLog.strUserName, tGuildLog.strReserve);
			break;
		case 1:
			logText = string.Format(String.GetString("NetworkMsg251"), memberGrade, tGuildLog.strUserName, tGuildLog.strReserve);
			break;
		case 3:
			logText = string.Format(String.GetString("NetworkMsg252"), memberGrade, tGuildLog.strUserName);
			break;
		// iReserve 0, 1 or 2 picks the new grade's text. Any other value leaves changedGrade empty
		// in the formatted line.
		case 4:
			{
				string changedGrade = string.Empty;

				if (tGuildLog.iReserve == 0)
					changedGrade = String.GetString("NetworkMsg253");
				else if (tGuildLog.iReserve == 1)
					changedGrade = String.GetString("Guild5");
				else if (tGuildLog.iReserve == 2)
					changedGrade = String.GetString("Guild55");

				logText = string.Format(String.GetString("NetworkMsg256"), memberGrade, tGuildLog.strUserName, changedGrade);
			}
			break;
		case 5:
			logText = string.Format(String.GetString("NetworkMsg257"), memberGrade, tGuildLog.strUserName, tGuildLog.iReserve);
			break;
		case 100:
			logText = string.Format(String.GetString("NetworkMsg258"), tGuildLog.strUserName);
			break;
		case 101:
			logText = string.Format(String.GetString("NetworkMsg259"), tGuildLog.strUserName);
			break;
		case 105:
			logText = string.Format(String.GetString("NetworkMsg260"), memberGrade, tGuildLog.strUserName, tGuildLog.iReserve);
			break;
		case 7:
			logText = string.Format(String.GetString("NetworkMsg402"), memberGrade, tGuildLog.strUserName, tGuildLog.strReserve);
			break;
		// For buff entries, iReserve is resolved through Guild into the buff's name before
		// formatting.
		case 8:
			{
				string buffName = Guild.GetGuildBuffName(tGuildLog.iReserve);
				logText = string.Format(String.GetString("NetworkMsg403"), memberGrade, tGuildLog.strUserName, buffName);
			}
			break;
		case 9:
			{
				string buffName = Guild.GetGuildBuffName(tGuildLog.iReserve);
				logText = string.Format(String.GetString("NetworkMsg404"), memberGrade, tGuildLog.strUserName, buffName);
			}
			break;
		case 10:
			logText = string.Format(String.GetString("NetworkMsg426"), tGuildLog.strUserName, tGuildLog.strReserve);
			break;
		case 11:
			logText = string.Format(String.GetString("NetworkMsg425"), tGuildLog.strUserName, tGuildLog.strReserve);
			break;
		case 12:
			logText = string.Format(String.GetString("NetworkMsg424"), tGuildLog.strUserName, tGuildLog.strReserve);
			break;
		}

		// A newline is appended to every result, so entries sent one after another each end on
		// their own line.
		return string.Format("{0}\n", logText);
	}

	public void Recv_Rpy_Spell_List(Rpy_Spell_List rpy)
	{
		Spell.Recv_Rpy_Spell_List(rpy);
	}

	/// <summary>
	/// Gold and diamonds are set from the reply before Spell applies the imprint. The spell book
	/// panel is then told which spell PID changed.
	/// </summary>
	public void Recv_Rpy_Spell_Inprint(Rpy_Spell_Inprint rpy)
	{
		User.SetGold(rpy.iGold);
		User.SetDia(rpy.iDia);
		Spell.Recv_Rpy_Spell_Inprint(rpy);

		UI_SpellBook_Manager spellBookUI = MonoSingleton<PanelManager>.instance.SpellBook;
		spellBookUI.Recv_Rpy_Spell_Inprint(rpy.iSpell_PID);

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// Training updates the card's spell only when the card UID resolves to an owned card. Gold,
	/// the crystal item, the panel and the top bar are updated regardless.
	/// </summary>
	public void Recv_Rpy_Spell_Train(Rpy_Spell_Train rpy)
	{
		User.SetGold(rpy.iGold);

		PlayerMyCharInfo myCard = Card.GetMyCardByUID(rpy.lCard_UID, true);
		if (myCard != null)
			myCard.Recv_Rpy_Spell_Train(rpy);

		Item.SetHaveItem(rpy.sItem_Crystal);

		UI_SpellBook_Manager spellBookUI = MonoSingleton<PanelManager>.instance.SpellBook;
		spellBookUI.Recv_Rpy_Spell_Train(rpy.iTrain_Exp);

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// The result Spell returns for the evolution is handed to the spell book panel.
	/// </summary>
	public void Recv_Rpy_Spell_Evolution(Rpy_Spell_Evolution rpy)
	{
		User.SetGold(rpy.iGold);
		Item.SetHaveItem(rpy.tSpritStoneInfo.lUID, rpy.tSpritStoneInfo.iPID, rpy.tSpritStoneInfo.iQty);

		int evolutionResult = Spell.Recv_Rpy_Spell_Evolution(rpy);

		UI_SpellBook_Manager spellBookUI = MonoSingleton<PanelManager>.instance.SpellBook;
		spellBookUI.Recv_Rpy_Spell_Evolution(evolutionResult);

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// The diamond comparison runs before SetDia. The analytics event is sent only when the reply's
	/// diamond total differs from the one held, meaning diamonds were spent on this enhance.
	/// </summary>
	public void Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy)
	{
		if (User.sUser.Dia != rpy.iMyDia)
			MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.DiaSpellSkill);

		User.SetGold(rpy.iMyGold);
		User.SetDia(rpy.iMyDia);

		for (int i = 0;  i < rpy.lstSrcItem.Count;  ++i)
			Item.SetHaveItem(rpy.lstSrcItem[i].lUID, rpy.lstSrcItem[i].iPID, rpy.lstSrcItem[i].iQty);

		PlayerSpellInfo spellInfo = Spell.Recv_Rpy_Spell_Enhance(rpy);

		UI_SpellBook_Manager spellBookUI = MonoSingleton<PanelManager>.instance.SpellBook;
		spellBookUI.Recv_Rpy_Spell_Enhance(rpy, spellInfo);
	}

	/// <summary>
	/// The list is stored for every rank type. Types 0 to 4 refresh the rank UI, type 8 refreshes
	/// the season UI, and any other type only stores the list.
	/// </summary>
	public void Recv_Rpy_Rank_List(Rpy_Rank_List rpy)
	{
		Rank.SetRankList((SRNet.ERANK_TYPE) rpy.byRankType, rpy.RankList);

		if (rpy.byRankType >= 0 && rpy.byRankType <= 4)
			UI_RankManager.Recv_Rpy_Rank_List();
		else if (rpy.byRankType == 8)
			UI_SeasonManager.Recv_Rpy_Rank_List();
	}

	public void Recv_Rpy_Attendance_RewardList(Rpy_Attendance_RewardList rpy)
	{
		Attendance.Recv_Rpy_Attendance_RewardList(rpy);
	}

	/// <summary>
	/// A byRet of 0 or 2 shows the "NetworkMsg336" message box and applies nothing. Any other value
	/// applies the reward and moves attendance to the YET_NOT_THE_TIME state.
	/// </summary>
	public void Recv_Rpy_Attendance_Reward_Item(Rpy_Attendance_Reward_Item rpy)
	{
		if (rpy.byRet != 2 && rpy.byRet != 0)
		{
			SItem rewardItem = rpy.sItem;
			// The shown quantity is the reply total minus the quantity held now. It is computed
			// before the inventory is updated, so it reflects the gain. For example, holding 5
			// with a reply total of 8 shows 3.
			rewardItem.iQty = rpy.sItem.iQty - Item.GetHaveItemQty(rewardItem.iPID);

			// Object type 0 with an item PID of 0 means the reward is a card. The card is added at
			// evolution 1, and its PID replaces the shown reward PID.
			if (rpy.byObjectType == 0)
			{
				if (rpy.sItem.iPID != 0)
				{
					Item.SetHaveItem(rpy.sItem.lUID, rpy.sItem.iPID, rpy.sItem.iQty);
				}
				else
				{
					Card.AddCard(rpy.sCard.lCard_UID, rpy.sCard.iChar_PID, 1);
					rewardItem.iPID = rpy.sCard.iChar_PID;
				}
			}
			else if (rpy.sItem.iPID == 1)
			{
				User.AddDia(rpy.sItem.iQty);
			}
			else
			{
				Item.SetHaveItem(rpy.sItem.lUID, rpy.sItem.iPID, rpy.sItem.iQty);
			}

			MonoSingleton<Info_Manager>.instance.Attendance.SetAttendState(SRNet.EATTENDANCE_REWARD.YET_NOT_THE_TIME);
			MonoSingleton<Info_Manager>.instance.Attendance.Recv_Rpy_Attendance_Reward_Item(rpy);
			MonoSingleton<PanelManager>.instance.Attendance.Recv_Rpy_Attendance_Reward_Item(rewardItem, rpy.byObjectType);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg336", null);
		}
	}

	public void Recv_Rpy_Deck_Set(Rpy_Deck_Set rpy)
	{
		Deck.Recv_Rpy_Deck_Set(rpy.byDeckType, rpy.lstDeckSlot, MonoSingleton<PanelManager>.instance.Arena);
	}

	public void Recv_Rpy_Tutorial_Comp(Rpy_Navigation_Comp rpy)
	{
		Navigation.AddClearedNavi(rpy.iNevi_PID);
	}

	/// <summary>
	/// Deck, user experience, map, guild buffs and in-game state are all set from the reply before
	/// the scene switches to the game.
	/// </summary>
	public void Recv_Rpy_Game_Start(Rpy_Game_Start rpy)
	{
		Deck.Recv_Rpy_Game_Start(rpy.byDeckType, rpy.lstDeckSlot);
		User.Recv_Rpy_Game_Start(rpy.iUser_Exp);
		Map.Recv_Rpy_Game_Start(rpy);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_Game_Start();
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// The gains are computed before any state is updated. For example, holding 1000 gold with a
	/// reply of 1300 gives addGold 300.
	/// </summary>
	public void Recv_Rpy_Game_Success(Rpy_Game_Success rpy)
	{
		int addCardExp = rpy.iAddCardExp;
		int addUserExp = rpy.iUserExp - User.sUser.Exp;
		int addGold = rpy.iGold - User.sUser.Gold;

		Item.Recv_Rpy_Game_Success(rpy.listItem);
		Guild.SetMyGuildCoin(rpy.lMyGuildDonate);

		bool bFirstClearIfGameModeIsCampainNormal = false;
		// Map reports whether this was a first clear of normal campaign, and the flag is then
		// passed on to User.
		Map.Recv_Rpy_Game_Success(rpy, out bFirstClearIfGameModeIsCampainNormal);

		// A value of -1 leaves the market timer untouched. Any larger value opens that market and
		// sets its end time.
		if (rpy.lHiddenEndTime > -1L)
		{
			Market.IsOnHiddenMarket = true;
			Market.SetHiddenMarketEndTime(rpy.lHiddenEndTime);
		}

		if (rpy.lBlackEndTime > -1L)
		{
			Market.IsOnBlackMarket = true;
			Market.SetBlackMarketEndTime(rpy.lBlackEndTime);
		}

		InGame.Recv_InGameResult(Def.EGAME_MODE_RESULT.SUCCESS, -1);

		// In the game scene, the user update is deferred until the result screen opens. Outside
		// it, the update is applied at once.
		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
		{
			MonoSingleton<ResultManager>.instance.Recv_Rpy_Game_Success(addCardExp, addUserExp, addGold);
			MonoSingleton<ResultManager>.instance.CurResult.SetOpenEvent(() =>
			{
				User.Recv_Rpy_Game_Success(rpy, bFirstClearIfGameModeIsCampainNormal);
			});
		}
		else
		{
			User.Recv_Rpy_Game_Success(rpy, bFirstClearIfGameModeIsCampainNormal);
		}
	}

	public void Recv_Rpy_Game_Failure(Rpy_Game_Failure rpy)
	{
		User.Recv_Rpy_Game_Failure(rpy);
		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byRet;
		InGame.Recv_InGameResult(result, -1);
	}

	/// <summary>
	/// Gains are computed against the held gold and experience before User.Recv_Rpy_ClearTicket
	/// applies the new totals.
	/// </summary>
	public void Recv_Rpy_ClearTicket(Rpy_ClearTicket rpy)
	{
		Map.Recv_Rpy_ClearCount(rpy.byGameMode, rpy.iStage_PID, rpy.byRemain_ClearCnt);

		int addGold = rpy.iGold - User.sUser.Gold;
		int addUserExp = rpy.iUserExp - User.sUser.Exp;

		List<Info_Item.Item_ClearTicketResult> itemResults = Item.Recv_Rpy_ClearTicket(ref rpy);
		MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.Recv_Rpy_ClearTicket(rpy.byClearTicketCnt, addGold, addUserExp, itemResults);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();

		User.Recv_Rpy_ClearTicket(ref rpy);
		Guild.SetMyGuildCoin(rpy.lMyGuildCoin);

		// The open state is taken before the new end times are applied. A market popup appears
		// only when a market goes from closed to open, as judged by TimeManager after the update.
		bool bWasHiddenOpen = Market.IsOpenHiddenMarket();
		bool bWasBlackOpen = Market.IsOpenBlackMarket();

		Market.SetHiddenMarketEndTime(rpy.lHiddenEndTime);
		Market.SetBlackMarketEndTime(rpy.lBlackEndTime);

		bool bHiddenOpen = !MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN);
		bool bBlackOpen = !MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK);

		if (bHiddenOpen && !bWasHiddenOpen)
			MonoSingleton<UI_PopupManager>.instance.Popup_HiddenMarket.OpenPopup(UI_HiddenMarket_Popup.EMESSAGE_TYPE.HIDDEN_MARKET, false);

		if (bBlackOpen && !bWasBlackOpen)
			MonoSingleton<UI_PopupManager>.instance.Popup_HiddenMarket.OpenPopup(UI_HiddenMarket_Popup.EMESSAGE_TYPE.BLACK_MARKET, false);

		// The home panel's market buttons are refreshed only when a home panel object exists.
		if (MonoSingleton<PanelManager>.instance.Home != null)
		{
			MonoSingleton<PanelManager>.instance.Home.SetHiddenMarketButton();
			MonoSingleton<PanelManager>.instance.Home.SetBlackMarketButton();
		}

		MonoSingleton<PanelManager>.instance.Recv_Rpy_ClearTicket(ref rpy, addUserExp, addGold);
	}

	public void Recv_Rpy_WeekDay_Dungeon_Info(Rpy_WeekDay_Dungeon_Info rpy)
	{
		Map.Recv_Rpy_WeekDay_Dungeon_Info(rpy);

		if (MonoSingleton<PanelManager>.instance.DailyDungeon != null)
			MonoSingleton<PanelManager>.instance.DailyDungeon.Refresh();
	}

	public void Recv_Rpy_Stage(Rpy_Stage rpy)
	{
		Map.Recv_Rpy_Stage(rpy);
	}

	public void Recv_Rpy_Arena_MatchUserList(Rpy_Arena_MatchUserList rpy)
	{
		Arena.Recv_Rpy_Arena_MatchUserList(rpy);
		UI_ArenaManager arenaUI = MonoSingleton<PanelManager>.instance.Arena;
		arenaUI.SetMatchUserData();
	}

	/// <summary>
	/// The arena tier is kept before the match starts. The opponent list comes from Arena's match
	/// data.
	/// </summary>
	public void Recv_Rpy_Arena_Start(Rpy_Arena_Start rpy)
	{
		Deck.Recv_Rpy_Game_Start(rpy.byDeckType, rpy.lstDeckSlot);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		Arena.SetKeepArenaTear();
		InGame.Recv_Rpy_Arena_Start(rpy, Arena.GetMatchCharList());
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	public void Recv_Rpy_Arena_Record(Rpy_Arena_Record rpy)
	{
		UI_ArenaManager arenaUI = MonoSingleton<PanelManager>.instance.Arena;
		arenaUI.script_BattleRecord.SetRecordList(rpy.lst_ArenaRecord);
	}

	/// <summary>
	/// The leaderboard is updated only when the reply's arena point is higher than the best point
	/// stored in Arena.
	/// </summary>
	public void Recv_Rpy_Arena_Finish(Rpy_Arena_Finish rpy)
	{
		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byGamemodeResult;
		InGame.Recv_InGameResult(result, -1);

		if (MonoSingleton<Info_Manager>.instance.Arena.BestPoint < rpy.lArenaPoint)
			MonoSingleton<GPGAndGameCenterManager>.instance.LeaderBoardPVPArenaBestPointUpdate(rpy.lArenaPoint);

		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
			MonoSingleton<ResultManager>.instance.Recv_Rpy_Arena_Finish(result, rpy);
	}

	/// <summary>
	/// Shows the arena panel if it exists and is hidden. It then applies the coin total, the arena
	/// info and the defence deck from the reply, and refreshes the panel and the arena try counter.
	/// </summary>
	public void Recv_Rpy_Arena_My_Info(Rpy_Arena_My_Info rpy, NetManager_GS netMgr)
	{
		UI_ArenaManager arenaUI = MonoSingleton<PanelManager>.instance.Arena;
		if (arenaUI != null && !arenaUI.IsActive())
			arenaUI.SetActive(true);

		User.sUser.Arena_Coin = rpy.iArenaCoin;

		Info_Arena arenaInfo = Arena;
		arenaInfo.Recv_Rpy_Arena_My_Info_Succ(rpy);

		Deck.Recv_Rpy_Deck_Set(Def.EDECK_TYPE.ARENA_DEFENCE, rpy.lstArenaDefenceDeck, arenaUI);

		arenaUI.UpdateInfo();
		arenaUI.CheckTearChange();

		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EARENA_TRY);
	}

	public void Recv_Rpy_Arena_My_Info_Redis(Rpy_Arena_My_Info_Redis rpy)
	{
		User.sUser.lArenaRank = rpy.tArena_Redis_Rank.lRank;

		UI_ArenaManager arenaUI = MonoSingleton<PanelManager>.instance.Arena;
		Info_Arena arenaInfo = Arena;
		arenaInfo.Recv_Rpy_Arena_My_Info_Succ_Redis(rpy);
		arenaUI.UpdateInfo();
	}

	/// <summary>
	/// Opens the summon training panel when it is inactive. If it is already active, the panel is
	/// refreshed in place instead.
	/// </summary>
	public void Recv_Rpy_SummonTraining_Info(Rpy_SummonTraining_Info rpy)
	{
		User.sUser.SummonTrainingCoin = rpy.iSummonTrainingCoin;
		Guild.Recv_Rpy_SummonTraining_Info(rpy);
		SummonTraining.Recv_Rpy_SummonTraining_Info(rpy);

		PanelManager panelMgr = MonoSingleton<PanelManager>.instance;
		if (!panelMgr.CheckPanelActive(PanelManager.EPANEL.SUMMONTRAINING))
			panelMgr.SetPanelActive(PanelManager.EPANEL.SUMMONTRAINING, true);
		else
			panelMgr.SummonTraining.Recv_Rpy_SummonTraining_Info();
	}

	/// <summary>
	/// The match reply is applied only while the summon training panel is active; otherwise it is
	/// ignored.
	/// </summary>
	public void Recv_Rpy_SummonTraining_MatchUser(Rpy_SummonTraining_MatchUser rpy)
	{
		PanelManager panelMgr = MonoSingleton<PanelManager>.instance;
		if (panelMgr.CheckPanelActive(PanelManager.EPANEL.SUMMONTRAINING))
		{
			SummonTraining.Recv_Rpy_SummonTraining_MatchUser(rpy);
			panelMgr.SummonTraining.Recv_Rpy_SummonTraining_MatchUser();
		}
	}

	public void Recv_Rpy_SummonTraining_Start(Rpy_SummonTraining_Start rpy)
	{
		Deck.Recv_Rpy_Game_Start(rpy.byDeckType, rpy.lstDeckSlot);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_SummonTraining_Start(SummonTraining.GetMatchChar());
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	public void Recv_Rpy_SummonTraining_Finish(Rpy_SummonTraining_Finish rpy)
	{
		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byGamemodeResult;
		InGame.Recv_InGameResult(result, -1);
		SummonTraining.Recv_Rpy_SummonTraining_Finish(rpy);

		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
			MonoSingleton<ResultManager>.instance.Recv_Rpy_Game_Default(result);
	}

	public void Recv_Rpy_SummonTraining_Card_Summon(Rpy_SummonTraining_Card_Summon rpy)
	{
		SummonTraining.Recv_Rpy_SummonTraining_Card_Summon(rpy);
	}

	/// <summary>
	/// Gains are computed before the totals are set. The gold entry is always listed, even when the
	/// gain is 0. The coin entry is listed only for a positive gain. Cards and items are listed
	/// only when their UID is positive.
	/// </summary>
	public void Recv_Rpy_SummonTraining_Reward(Rpy_SummonTraining_Reward rpy)
	{
		int addGold = rpy.iGold - User.sUser.Gold;
		int addCoin = rpy.iSummonTrainingCoin - User.sUser.SummonTrainingCoin;

		User.SetGold(rpy.iGold);
		User.sUser.SummonTrainingCoin = rpy.iSummonTrainingCoin;

		List<UI_RewardInfo_Popup.SRewardInfo> rewardList = new List<UI_RewardInfo_Popup.SRewardInfo>();
		UI_RewardInfo_Popup.SRewardInfo reward = new UI_RewardInfo_Popup.SRewardInfo();

		reward.iPID = 2;
		reward.iQty = addGold;
		reward.bIsCard = false;
		rewardList.Add(reward);

		if (addCoin > 0)
		{
			reward.iPID = 4;
			reward.iQty = addCoin;
			reward.bIsCard = false;
			rewardList.Add(reward);
		}

		foreach (SCard card in rpy.lst_RewardCard)
		{
			if (card.lCard_UID > 0L)
			{
				Card.AddCard(card.lCard_UID, card.iChar_PID, 1);
				reward.iPID = card.iChar_PID;
				reward.iQty = 0;
				reward.bIsCard = true;
				rewardList.Add(reward);
			}
		}

		foreach (SItem item in rpy.lst_RewardItem)
		{
			if (item.lUID > 0L)
			{
				reward.iPID = item.iPID;
				// The item's gain is computed before SetHaveItem updates the held quantity. For
				// example, holding 2 with a reply total of 7 lists 5.
				reward.iQty = item.iQty - Item.GetHaveItemQty(item.iPID);
				reward.bIsCard = false;
				rewardList.Add(reward);
				Item.SetHaveItem(item.lUID, item.iPID, item.iQty);
			}
		}

		SummonTraining.Recv_Rpy_SummonTraining_Reward(rpy);

		PanelManager panelMgr = MonoSingleton<PanelManager>.instance;
		panelMgr.SummonTraining.Recv_Rpy_SummonTraining_Reward(rewardList);
		panelMgr.Top.script_TopInfo.UpdateAllTop();
	}

	/// <summary>
	/// Resets the deck state for the summon training mode before the training data and panel reset.
	/// </summary>
	public void Recv_Rpy_SummonTraining_Reset(Rpy_SummonTraining_Reset rpy)
	{
		Deck.InitDeckStateInfo(Def.EGAME_MODE_TYPE.SUMMON_TRAINING);
		SummonTraining.Recv_Rpy_SummonTraining_Reset(rpy);
		MonoSingleton<PanelManager>.instance.SummonTraining.Recv_Rpy_SummonTraining_Reset();
	}

	public void Recv_Rpy_GuildDungeon_Start(Rpy_GuildDungeon_Start rpy)
	{
		GuildJourney.Recv_Rpy_GuildDungeon_Start(rpy);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_GuildDungeon_Start();
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// A successful run sends a guild notice for the current dungeon stage. Rush rewards go into
	/// the inventory right away, while the popup listing them waits until the result screen opens
	/// in the game scene.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Finish(Rpy_GuildDungeon_Finish rpy)
	{
		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byGamemodeResult;
		InGame.Recv_InGameResult(result, -1);

		if (result == Def.EGAME_MODE_RESULT.SUCCESS)
			Chatting.Send_Ntf_CS_GuildNotice_DungeonStageClear(GuildJourney.GetCurrDungeonStagePID());

		if (rpy.lst_InRush_Reward.Count > 0)
		{
			for (int i = 0;  i < rpy.lst_InRush_Reward.Count;  ++i)
				Item.SetHaveItem(rpy.lst_InRush_Reward[i]);
		}

		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
		{
			MonoSingleton<ResultManager>.instance.Recv_Rpy_GuildDungeon_Finish(rpy);

			if (rpy.lst_InRush_Reward.Count > 0)
			{
				MonoSingleton<ResultManager>.instance.CurResult.SetOpenEvent(() =>
				{
					List<UI_RewardInfo_Popup.SRewardInfo> rewardList = new List<UI_RewardInfo_Popup.SRewardInfo>();
					UI_RewardInfo_Popup.SRewardInfo reward = new UI_RewardInfo_Popup.SRewardInfo();

					for (int i = 0;  i < rpy.lst_InRush_Reward.Count;  ++i)
					{
						reward.iPID = rpy.lst_InRush_Reward[i].iPID;
						reward.iQty = rpy.lst_InRush_Reward[i].iDeltaQty;
						reward.bIsCard = rpy.lst_InRush_Reward[i].byGetCard > 0;
						rewardList.Add(reward);
					}

					MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup("Guild_Dungeon40", rewardList, null);
				});
			}
		}
	}

	public void Recv_Rpy_GuildDungeon_Info(Rpy_GuildDungeon_Info rpy)
	{
		GuildJourney.Recv_Rpy_GuildDungeon_Info(rpy);
		MonoSingleton<PanelManager>.instance.Guild_Journey.Recv_Rpy_GuildDungeon_Info(rpy);
	}

	public void Recv_Rpy_GuildDungeon_Detail_Info(Rpy_GuildDungeon_Detail_Info rpy)
	{
		GuildJourney.Recv_Rpy_GuildDungeon_Detail_Info(rpy);
		MonoSingleton<PanelManager>.instance.Guild_Journey.Recv_Rpy_GuildDungeon_Detail_Info(rpy);
	}

	public void Recv_Rpy_GuildDungeon_Open(Rpy_GuildDungeon_Open rpy)
	{
		Guild.Recv_Rpy_GuildDungeon_Open(rpy);
		GuildJourney.Recv_Rpy_GuildDungeon_Open(rpy);
		MonoSingleton<PanelManager>.instance.Guild_Journey.Recv_Rpy_GuildDungeon_Open();
	}

	/// <summary>
	/// Guild journey state is updated for any result. Success opens deck setup for the reply's
	/// stage, already-playing refreshes the journey panel, and other results change nothing on
	/// screen.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_DeckSet(SRNet.EGUILD_RESULT result, Rpy_GuildDungeon_DeckSet rpy)
	{
		GuildJourney.Recv_Rpy_GuildDungeon_DeckSet(rpy);

		if (result == SRNet.EGUILD_RESULT.EGUILD_SUCCESS)
			MonoSingleton<PanelManager>.instance.OpenDeckSetting(Def.EGAME_MODE_TYPE.GUILD_DUNGEON, rpy.iStagePID, false);
		else if (result == SRNet.EGUILD_RESULT.EGUILD_ALEADY_PLAYING)
			MonoSingleton<PanelManager>.instance.Guild_Journey.Refresh();
	}

	public void Recv_Rpy_GuildDungeon_DeckSet_Back(Rpy_GuildDungeon_DeckSet_Back rpy)
	{
	}

	public void Recv_Rpy_GuildDungeon_Giveup(Rpy_GuildDungeon_Giveup rpy)
	{
		GuildJourney.Recv_Rpy_GuildDungeon_Giveup(rpy);
		MonoSingleton<PanelManager>.instance.Guild_Journey.Recv_Rpy_GuildDungeon_Giveup();
	}

	public void Recv_Rpy_GuildDungeon_GiveupList(Rpy_GuildDungeon_GiveupList rpy)
	{
		GuildJourney.Recv_Rpy_GuildDungeon_GiveupList(rpy);
		MonoSingleton<PanelManager>.instance.Guild_Journey.Recv_Rpy_GuildDungeon_GiveupList(rpy);
	}

	public void Recv_Rpy_GuildDungeon_Rank_List(Rpy_GuildDungeon_Rank_List rpy)
	{
		Rank.SetRankList((SRNet.ERANK_TYPE) rpy.byRankType, rpy.lst_Rank);
		MonoSingleton<PanelManager>.instance.Guild_Journey.Recv_Rpy_GuildDungeon_Rank_List();
	}

	public void Recv_Rpy_Raid_Start(Rpy_Raid_Start rpy)
	{
		Raid.Recv_Rpy_Raid_Start(rpy);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_Raid_Start();
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// The result is fixed to SUCCESS here rather than read from the reply.
	/// </summary>
	public void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy)
	{
		Def.EGAME_MODE_RESULT result = Def.EGAME_MODE_RESULT.SUCCESS;
		InGame.Recv_InGameResult(result, -1);

		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
			MonoSingleton<ResultManager>.instance.Recv_Rpy_Raid_Finish(rpy);
	}

	public void Recv_Rpy_HeavenlyIsland_Start(Rpy_Heavenly_Island_Start rpy)
	{
		User.Recv_Rpy_Game_Start(rpy.iUser_Exp);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_HeavenlyIsland_Start();
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// Follows the same pattern as Recv_Rpy_Game_Success. The experience gain is computed first,
	/// items are applied, and the user update is deferred to the result screen when in the game
	/// scene.
	/// </summary>
	public void Recv_Rpy_HeavenlyIsland_Finish(Rpy_Heavenly_Island_Finish rpy)
	{
		int addCardExp = rpy.iAddCardExp;
		int addUserExp = rpy.iUserExp - User.sUser.Exp;

		Item.Recv_Rpy_Game_Success(rpy.listItem);

		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byGamemodeResult;
		InGame.Recv_InGameResult(result, -1);

		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
		{
			MonoSingleton<ResultManager>.instance.Recv_Rpy_HeavenlyIsland_Finish(addCardExp, addUserExp, rpy.iFirstRewardDia, rpy.listItem);
			MonoSingleton<ResultManager>.instance.CurResult.SetOpenEvent(() =>
			{
				User.Recv_Rpy_HeavenlyIsland_Finish(rpy);
			});
		}
		else
		{
			User.Recv_Rpy_HeavenlyIsland_Finish(rpy);
		}
	}

	public void Recv_Rpy_Explore_Farm_Reward(Rpy_Explore_Farm_Reward rpy)
	{
		Explore.Recv_Rpy_Explore_Farm_Reward(rpy);
	}

	/// <summary>
	/// After sending the analytics event and applying the deck, a request for the farm state is
	/// sent with the DISCOVER type.
	/// </summary>
	public void Recv_Rpy_Explore_Farm_Start(Rpy_Explore_Farm_Start rpy)
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.Exploration);
		Deck.Recv_Rpy_Game_Start(rpy.byDeckType, rpy.lstDeckSlot);
		Explore.Send_Req_Explore_My_Farm_State(UI_Explore_Manager.EEXPLORE_TYPE.DISCOVER);
	}

	public void Recv_Rpy_Explore_My_Farm_State(Rpy_Explore_My_Farm_State rpy)
	{
		Guild.Recv_Rpy_Explore_My_Farm_State(rpy);
		Explore.Recv_Rpy_Explore_My_Farm_State(rpy);
	}

	public void Recv_ChaosTower_Info(Rpy_ChaosTower_Info rpy)
	{
		ChaosTower.Recv_ChaosTower_Info(rpy);
		MonoSingleton<PanelManager>.instance.ChaosTower.Recv_ChaosTower_Info(rpy);
	}

	public void Recv_Rpy_ChaosTower_Start(Rpy_ChaosTower_Start rpy)
	{
		Map.Recv_Rpy_ChaosTower_Start(rpy);
		Guild.Recv_Rpy_Game_Start(rpy.lst_MyGuildBattleBuff);
		InGame.Recv_Rpy_ChaosTower_Start(rpy);
		MonoSingleton<SR_SceneManager>.instance.ChangeSceneToInGame();
	}

	/// <summary>
	/// bOnEvent is read before ChaosTower applies this reply, so it compares the event floor held
	/// beforehand (0) with the reply's non-zero floor. The result decides what onClickDialog does.
	/// If an event appears, the boss dialog runs it when clicked; otherwise it runs at once.
	/// </summary>
	public void Recv_Rpy_ChaosTower_Finish(Rpy_ChaosTower_Finish rpy)
	{
		Def.EGAME_MODE_RESULT result = (Def.EGAME_MODE_RESULT) rpy.byGamemodeResult;
		InGame.Recv_InGameResult(result, -1);

		bool bOnEvent = ChaosTower.byEventAppearFloor == 0 && rpy.byEventAppearFloor != 0;
		List<UI_RewardInfo_Popup.SRewardInfo> lstInfo = Item.Recv_Rpy_ChaosTower_Finish(rpy);
		ChaosTower.Recv_Rpy_ChaosTower_Finish(rpy, result == Def.EGAME_MODE_RESULT.SUCCESS);

		// Starts as a no-op, so results other than success, failure and timeover do nothing when
		// invoked.
		DialogManager.onClickDialog onClickDialog = () => { };

		switch (result)
		{
		case Def.EGAME_MODE_RESULT.SUCCESS:
			onClickDialog = () =>
			{
				if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
				{
					if (bOnEvent)
						MonoSingleton<DialogManager>.instance.CloseDialog();

					MonoSingleton<ResultManager>.instance.Recv_Rpy_ChaosTower_Success();

					// The reward box opens with the result screen only if Item returned at least
					// one reward entry.
					if (lstInfo.Count > 0)
					{
						MonoSingleton<ResultManager>.instance.CurResult.SetOpenEvent(() =>
						{
							ChaosTower.OpenTowerRewardBox(lstInfo);
						});
					}
				}
			};
			break;

		case Def.EGAME_MODE_RESULT.FAILURE:
		case Def.EGAME_MODE_RESULT.TIMEOVER:
			onClickDialog = () =>
			{
				if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
					MonoSingleton<DialogManager>.instance.CloseDialog();
			};
			break;

		default:
			break;
		}

		if (bOnEvent)
			ChaosTower.OnAppearBossDialog(onClickDialog);
		else
			onClickDialog();
	}

	/// <summary>
	/// Cards are added with their evolution. Items with a PID below 22 are added to User as
	/// none-item data using their delta quantity; others go into the inventory.
	/// </summary>
	public void Recv_Rpy_NewUser_Attendance_Reward(Rpy_New_User_Attendance rpy)
	{
		Info_Item itemInfo = MonoSingleton<Info_Manager>.instance.Item;

		foreach (SCard card in rpy.sListReward.lstCardList)
			MonoSingleton<Info_Manager>.instance.Card.AddCard(card.lCard_UID, card.iChar_PID, card.byEvolution);

		foreach (SItem item in rpy.sListReward.lstItemList)
		{
			if (item.iPID < 22)
				MonoSingleton<Info_Manager>.instance.User.AddNoneItemData((Def.ENONE_ITEM_PID) item.iPID, item.iDeltaQty);
			else
				itemInfo.SetHaveItem(item);
		}

		MonoSingleton<Info_Manager>.instance.Attendance.Recv_Rpy_NewUser_Attendance_Reward(rpy);
	}

	/// <summary>
	/// The event list is passed to the event panel only in the lobby scene. The receive time is
	/// logged either way.
	/// </summary>
	public void Recv_Rpy_Event_List(Rpy_Event_List rpy)
	{
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY))
			MonoSingleton<PanelManager>.instance.Event.Recv_Event_List(rpy);

		Debug.Log(string.Format("Recv Event Packet : {0}", MonoSingleton<TimeManager>.instance.dtServerTime.ToLongTimeString()));
	}

	/// <summary>
	/// Items classed as none items are added to User with their reply quantity. Others go into the
	/// inventory, and the quantity shown is the one SetHaveItem returns. Entries with PID 0 are
	/// left out of the popup list.
	/// </summary>
	public void Recv_Rpy_Event_Reward(Rpy_Event_Reward rpy)
	{
		List<UI_RewardInfo_Popup.SRewardInfo> rewardList = new List<UI_RewardInfo_Popup.SRewardInfo>();

		for (int i = 0;  i < rpy.lstItem.Count;  ++i)
		{
			int rewardPID = 0;
			int rewardQty = 0;

			Info_Item.Master_Item masterItem = Item.FindItem(rpy.lstItem[i].iPID);
			if (masterItem.CheckItemTypeSortOfNoneItem())
			{
				User.AddNoneItemData(rpy.lstItem[i].iPID, rpy.lstItem[i].iQty);
				rewardQty = rpy.lstItem[i].iQty;
				rewardPID = rpy.lstItem[i].iPID;
			}
			else
			{
				rewardQty = Item.SetHaveItem(rpy.lstItem[i]);
				rewardPID = rpy.lstItem[i].iPID;
			}

			if (rewardPID != 0)
			{
				UI_RewardInfo_Popup.SRewardInfo reward = new UI_RewardInfo_Popup.SRewardInfo();
				reward.bIsCard = false;
				reward.iQty = rewardQty;
				reward.iPID = rpy.lstItem[i].iPID;
				rewardList.Add(reward);
			}
		}

		MonoSingleton<PanelManager>.instance.Event.Recv_Event_Reward(rpy);
		MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
		MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(rewardList, null);
	}

	/// <summary>
	/// The top bar is refreshed only in the lobby, and only when its script exists.
	/// </summary>
	public void Recv_Rpy_ResetEvent(Rpy_ResetEvent rpy)
	{
		User.Recv_Rpy_ResetEvent(rpy);
		Market.Recv_Rpy_ResetEvent();

		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY) && MonoSingleton<PanelManager>.instance.Top.script_TopInfo != null)
			MonoSingleton<PanelManager>.instance.Top.script_TopInfo.UpdateAllTop();
	}

	#endregion
}
