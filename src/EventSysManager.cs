/*
 * Runs keyed event queues, pause state and navigation lookups for a singleton that survives scene
 * loads. In each EventManagement, events are registered under a byte key. A trigger for that key
 * moves the oldest registered event into an active first-in-first-out queue; a trigger for a key
 * that has never been registered is parked, so the next registration under that key fires at once.
 * PlayEvent runs one active event at a time, and only while no dialog is open. The outer class
 * holds separate queues for in-game and lobby, chooses the in-game or lobby navigator from the
 * target scene type, and after each scene change clears queues and navigation before checking
 * whether a scenario, tower event or lobby popup should start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 1. 이벤트 관리는 두가지로 나뉜다. 인게임 진행 시 일어나는 이벤트, 
/// 로비 진행 시 일어나는 이벤트
/// ※몬스터 스펙은 정보메니저의 캐릭터 관리에 들어간다.
/// 1-1. 네비 게이션 시스템을 통한 이벤트
/// 1-2. 이벤트 관리자를 통한 이벤트
/// </summary>
public class EventSysManager : MonoSingleton<EventSysManager>
{
	public delegate void delEvent(EventData eventData);

	/// <summary>
	/// 이벤트 관리자를 통해서 넘겨지는 이벤트 데이터
	/// </summary>
	public class EventData
	{
		/// <summary>
		/// Called by OnEvent with the EventData itself, so the handler can read objectTag.
		/// </summary>
		delEvent event_Method;

		public EventData(delEvent eventMethod, GameObject gObject)
		{
			objectTag = gObject;
			event_Method = eventMethod;
		}
		public EventData(delEvent eventMethod)
		{
			event_Method = eventMethod;
		}

		public GameObject objectTag { get; private set; }

		/// <summary>
		/// EventManagement.OnEvent overwrites this when the event is triggered, so a tag given to
		/// the constructor is replaced, even by null.
		/// </summary>
		public void SetTag(GameObject gObject)
		{
			objectTag = gObject;
		}
		public void OnEvent()
		{
			// A missing handler is logged and skipped, not thrown.
			if(event_Method == null)
			{
				Debug.LogError("EventSysManager Error : currupted EventData!!");
				return;
			}

			event_Method(this);
		}
	}

	/// <summary>
	/// 이벤트 관리자
	/// </summary>
	public class EventManagement
	{
		/// <summary>
		/// Registered events for each key, taken oldest first, one per trigger.
		/// </summary>
		Dictionary<byte, Queue<EventData>> dicEventData;
		Queue<EventData> activeEventQueue;
		/// <summary>
		/// Keys triggered before any event was registered under them, each with the tag to apply
		/// once an event arrives. It holds at most one tag per key.
		/// </summary>
		Dictionary<byte, GameObject> dicWaitEvent;

        public EventManagement() {
            dicEventData = new Dictionary<byte, Queue<EventData>> ();
            activeEventQueue = new Queue<EventData> ();
            dicWaitEvent = new Dictionary<byte, GameObject>();
        }

		/// <summary>
		/// 이벤트 데이터를 추가한다.
		/// </summary>
		/// <param name="byKey"></param>
		/// <param name="data"></param>
		public void AddEventData(byte byKey, EventData data)
		{
            if (!dicEventData.ContainsKey(byKey))
            {
                dicEventData.Add(byKey, new Queue<EventData>());
            }
            dicEventData[byKey].Enqueue(data);

            // Fires a parked trigger at once. For example, OnEvent(3, go) with nothing registered
            // parks go. A later AddEventData(3, e) enqueues e, OnEvent then moves e to the active
            // queue tagged go, and the parked entry is removed.
            if (dicWaitEvent.ContainsKey(byKey))
            {
                OnEvent(byKey, dicWaitEvent[byKey]);
                dicWaitEvent.Remove(byKey);
            }
        }

		/// <summary>
		/// 이벤트 키값과 태그오브젝트를 비교하여 
		/// </summary>
		/// <param name="byKey"></param>
		/// <param name="tag"></param>
		public void OnEvent(byte byKey, GameObject tag = null)
		{
			// Once a key exists, a trigger that finds its queue empty does nothing and is not
			// parked. Only keys that have never been registered are parked, and a second early
			// trigger for the same key is dropped, keeping the first tag.
			if (dicEventData.ContainsKey(byKey))
            {
                if (dicEventData[byKey].Count > 0)
                {
                    EventData eventData = dicEventData[byKey].Dequeue ();
                    eventData.SetTag (tag);
                    activeEventQueue.Enqueue (eventData);
                } 
			}
			else if (!dicWaitEvent.ContainsKey(byKey))
            {
                dicWaitEvent.Add(byKey, tag);
            }
		}

		/// <summary>
		/// 활성화 대기 중인 이벤트를 재생한다.
		/// </summary>
		public void PlayEvent()
		{
            // 어기서 선입 선출식으로 나감.
			if(!MonoSingleton<DialogManager>.instance.ActiveState() && activeEventQueue.Count > 0)
			{
				EventData data = activeEventQueue.Dequeue();
				data.OnEvent();

                //다음 큐 시퀀스가 발생할 수 있는지 판단한다.
				ActiveEvent();
			}
		}

		public void ClearQueue()
		{
            dicEventData.Clear ();
            activeEventQueue.Clear ();
            dicWaitEvent.Clear ();
		}

        public bool IsHaveActiveQueue()
        {
            return activeEventQueue != null ? activeEventQueue.Count > 0 : false;
        }

		/// <summary>
		/// 이벤트 종류에 따른 추가 함수 작성 가능
		/// </summary>
		public virtual void ActiveEvent()
        {
		}
	}

    /// <summary>
    /// Buff 메니저 같은 경우 제약이 간단하여 이곳에 정리하여 사용하기로 함
    /// </summary>
    public class InGameStateSystem
    {
        /// <summary>
        /// Only records the state. The pause itself is applied through CharManager and
        /// SkillManager.
        /// </summary>
        public bool bPause { get; private set; }

        /// <summary>
        /// Pauses characters only, while the timed overload also pauses skill effects. OffPause
        /// resumes both.
        /// </summary>
        public void OnPause()
        {
            bPause = true;
            MonoSingleton<CharManager>.instance.SetUserPause();
        }

        public void OnPause(float delayTime)
        {
            bPause = true;
            MonoSingleton<CharManager>.instance.SetUserPause(delayTime);
            MonoSingleton<SkillManager>.instance.PauseSkillEffect(delayTime);
        }

        public void OffPause()
        {
            bPause = false;
            MonoSingleton<CharManager>.instance.SetUserResume();
            MonoSingleton<SkillManager>.instance.ResumeSkillEffect();
        }
    }

    //이벤트 시스템이 세팅되면 UI하단에서 반응이 일어난다.
    InGameNaviSystem mInGameNavi;

    public void SetDealyPlayStep(InGameNaviSystem navigation, float time)
    {
        // Calls OnPlayStep after timeSec seconds of scaled time. The coroutine belongs to this
        // object, so the step does not happen if the object is disabled or destroyed first.
        StartCoroutine(CoPlayStep(navigation, time));
    }

    IEnumerator CoPlayStep(InGameNaviSystem navigation, float timeSec)
    {
        yield return new WaitForSeconds(timeSec);
        navigation.OnPlayStep();
    }

    public LobbyNaviSystem mLobbyNavi { get; private set; }
    public NavigationSystem mNavigation {
        // Returns the in-game navigator for SR_Game, the lobby navigator for SR_Lobby, and null
        // for any other scene type. The default branch tests the same two values again, so it also
        // ends in null.
        get {
            switch(MonoSingleton<SR_SceneManager>.instance.SceneTypeTo)
            {
                case SR_SceneManager.E_TYPE.SR_Game: return mInGameNavi;
                case SR_SceneManager.E_TYPE.SR_Lobby: return mLobbyNavi;

                default:
                    if (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby) return mLobbyNavi;
                    if (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game) return mInGameNavi;
                    break;
            }

            return null;
        }
    }
    /// <summary>
    /// False whenever no navigator matches the scene.
    /// </summary>
    public bool isHaveNaviData { get { var nav = mNavigation; if (nav == null) return false; return nav.haveNaviData; } }
    /// <summary>
    /// True only when navigation data exists and a dialog is active at the same time.
    /// </summary>
    public bool isActiveNavi { get { return isHaveNaviData && MonoSingleton<DialogManager>.instance.ActiveState(); } }
    public InGameStateSystem mInGameStateSystem { get; private set; }
    public EventManagement inGameEvent { get; private set; }
    public EventManagement LobbyEvent { get; private set; }


    public Info_Scenario.Scenario_Player inGameScenarioPlayer { get; private set; }

    protected override void Awake()
    {
        // Queues, pause state and scenario player are built here, before Init. Navigators are
        // created later in InitEventSysManager. DontDestroyOnLoad keeps cachingGO and all of these
        // across scene loads.
        base.Awake();

        inGameEvent = new EventManagement();
        LobbyEvent = new EventManagement();
        mInGameStateSystem = new InGameStateSystem();
        inGameScenarioPlayer = new Info_Scenario.Scenario_Player();

        DontDestroyOnLoad(cachingGO);
    }

    public override void Init()
    {
        base.Init();

        InitEventSysManager();
    }

    public void InitEventSysManager()
    {
        // The factory result is cast to the concrete type, and the cast throws if a different type
        // comes back.
        mInGameNavi = (InGameNaviSystem)NavigationSystem.CreateNaviystem(Info_NavigationData.ENAVIGATION_TYPE.INGAME);
        mLobbyNavi = (LobbyNaviSystem)NavigationSystem.CreateNaviystem(Info_NavigationData.ENAVIGATION_TYPE.LOBBY_NAVI);
    }

    protected override void OnDestroy()
    {
        if (mInGameNavi != null) mInGameNavi.Dispose();
        if (mLobbyNavi != null) mLobbyNavi.Dispose();
        
        base.OnDestroy();
    }

    //체인지씬이 될 때마다 호출해준다.
    public void PostChangeScene()
    {
        // Order matters. Queues and navigation data are cleared first, so the checks that follow
        // register fresh events and navigation for the new scene.
        ClearEventManagement();
        ClearNaviSystem();
        CheckChangeSecene_EventSystem();
    }

    //이벤트 큐 초기화
    public void ClearEventManagement()
    {
        inGameEvent.ClearQueue();
        LobbyEvent.ClearQueue();
    }

    //해당객체의 캐쉬 정보, 네비 데이터 정보를 초기화
    public void ClearNaviSystem()
    {
        if(mInGameNavi != null)
        {
            mInGameNavi.ClearNaviData();
        }
        // The lobby navigator also has its condition data cleared, while the in-game one clears
        // only its navigation data.
        if (mLobbyNavi != null)
        {
            mLobbyNavi.ClearNaviData();
            mLobbyNavi.ClearConditionData();
        }
    }

    //로비,인게임에 따른 이벤트 확인
    public void CheckChangeSecene_EventSystem()
    {
        //퀘이스트 팝업의 옵저버를 Quest 쪽에 넘겨준다
        MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.SetObserver(MonoSingleton<UI_PopupManager>.instance.QuestCheck_Popup.OpenQuestCheckPopup);
        // In game scenes CheckEventState is run for what it starts or queues. Lobby scenes
        // reinitialise PanelManager and open the lobby panel.
        switch (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo)
        {
            case SR_SceneManager.E_TYPE.SR_Game:
                {
                    bool result = !CheckEventState();
                }
                break;
            case SR_SceneManager.E_TYPE.SR_Lobby:
                {
                    //InGame에서 넘어갔을 때 히어로 로비 상태에 대해 변경이 없으므로 동일하게 씀.
                    MonoSingleton<PanelManager>.instance.InitPanelManager();
                    MonoSingleton<PanelManager>.instance.OnLobbyPanel();
                }
                break;
        }
    }

    /// <summary>
    /// 혹시 모르니 재세팅을 해주면 좋을 것 같다.
    /// </summary>
    public bool CheckEventState()
    {
        // Chooses by scene type in the same way as mNavigation. Returns true when something was
        // started or queued, and false otherwise or for other scene types.
        switch (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo)
        {
            case SR_SceneManager.E_TYPE.SR_Game: return InGameEventCheck();
            case SR_SceneManager.E_TYPE.SR_Lobby: return LobbyEventCheck();

            default:
                if (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby) return LobbyEventCheck();
                if (MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game) return InGameEventCheck();
                break;
        }

        return false;
    }

    public void InGameBattleStart()
    {
        //다이얼로그를 대기상태로 둔다.
        inGameEvent.OnEvent((byte)InGameNaviSystem.E_Navi.StartBattle, null);
        inGameEvent.PlayEvent();
    }

    #region 실행할 수 있는 이벤트가 존재하는지 확인
    bool InGameEventCheck()
    {
        // Scenario and tower checks run only when no in-game navigation is active; otherwise
        // navigation is started and the result is true. A scenario takes priority over the tower
        // event.
        if(!mInGameNavi.CheckActiveNavagation())
        {
            Info_Map.Master_Stage stageInfo = MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();

            //시나리오// 스테이지
            if (inGameScenarioPlayer.CheckScenario(stageInfo))
            {
                inGameScenarioPlayer.SetScenario(stageInfo.iScenario_PID);
                return true;
            }

            # region 카오스 타워
            //↓A+B+C 설명서 팝업(카오스 타워 전용(?))

            if (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() == Def.EGAME_MODE_TYPE.CHAOS_TOWER && MonoSingleton<Info_Manager>.instance.ChaosTower.IsEventFloor((byte)stageInfo.iPID))
            {
                    // The dialog does not run here. It is registered under StartBattle and fires
                    // when InGameBattleStart triggers that key.
                    inGameEvent.AddEventData((byte)InGameNaviSystem.E_Navi.StartBattle, new EventData((eventData) =>
                        {
                            //스펠북 대화 트리거
                            MonoSingleton<Info_Manager>.instance.ChaosTower.OnBattleBossDialog(stageInfo.iPID);
                    }));
                return true;
            }
            #endregion
            return false;
        }

        mInGameNavi.OnNavigation();
        return true;
    }

    bool LobbyEventCheck()
    {
        // On the HOME panel, the lobby state is refreshed first. Then the first match among cross
        // promotion, new-user attendance and attendance disables navigation and returns true
        // straight away.
        if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
        {
            //스펠북 활성 조건 확인
            MonoSingleton<Info_Manager>.instance.ChaosTower.CheckSpellBookCondition();

            //알림 조건 초기화
            LobbyNaviSystem.current.NavigationConditionRefresh();

            if (UI_Alarm.GetAlarm((byte)Def.EONOFF_TYPE.LOBBY_SUMMON))
            {
                Info_NavigationData.OnNavigationCondition_Lobby(Info_NavigationData.ECONDITION_LOBBY_TYPE.ON_SUMMON_CARD);
            }

            // 크로스 프로모션
            if (!MonoSingleton<CrossPromotion>.instance.isOnceStart)
            {
                mNavigation.SetEnable(false);
                MonoSingleton<CrossPromotion>.instance.CrossPromotionStart();
                return true;
            }
            //신규 출석
            else if (UI_Alarm.GetAlarm((byte)Def.EONOFF_TYPE.NEW_USER_ATTENDANCE))
            {
                mNavigation.SetEnable(false);

                // The server request is sent only when the seven-day attendance panel is not
                // already showing.
                if (MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.ATTENDANCE_7DAY)
                    SRNet.NetManager_GS.instance.Send_Req_NewUser_Attendance();

                return true;
            }
            //기존 출석
            else if (UI_Alarm.GetAlarm((byte)Def.EONOFF_TYPE.ATTENDANCE))
            {
                mNavigation.SetEnable(false);

                if (MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.ATTENDANCE)
                    MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ATTENDANCE);

                return true;
            }

            // After the three priority popups, the event panel opens without stopping navigation.
            // A due review popup disables navigation and returns true. The special package popup
            // disables navigation but still falls through to the location check.
            if (UI_Event_Panel.IsOnAutoOpen)
            {
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.EVENT);
            }
            else if (UI_ReviewPopup.CheckReviewFlag())
            {
                mNavigation.SetEnable(false);
                return true;
            }
            else if (UI_SpecialPackage_Popup.IsAutoOpen
                && IXROREL.InAppBilling.IABManager.isInitialized)
            {
                mNavigation.SetEnable(false);
                if (!MonoSingleton<Info_Manager>.instance.Market.GetALLBuySpecialPackageProduct())
                    MonoSingleton<UI_PopupManager>.instance.SpecialPackage_Popup.OpenSpecialPackage();
            }
        }

        // Reached from any other panel, or when no home popup returned early. The lobby navigator
        // decides the result.
        return mLobbyNavi.CheckLocation();
    }
    #endregion

    //PanelManager에서 호출
    public void CheckEventLobbyOnce()
    {
        MonoSingleton<IXROREL.InAppBilling.IABManager>.instance.Init();
		Debug.Log("[EventSysManager] ::CheckEventLobbyOnce");
    }
    public void ForcedOffNavi()
    {
        // Nothing happens outside game and lobby scenes or when the navigator has no data.
        var nav = mNavigation;
        if (nav != null && nav.haveNaviData) nav.ForcedOffNavi();
    }
}
