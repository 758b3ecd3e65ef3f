/*
 * Loads three navigation tables from files and tracks which PIDs the user has finished. The tables
 * are master entries keyed by PID, plus per-PID step lists for in-game and lobby. A master entry
 * can run when its condition passes and its type matches the scene. The condition is checked
 * against the stage, the user's level, other finished PIDs or the lobby navi system. Steps are
 * looked up by step number, and the last-step helpers report when a sequence ends. Finishing a PID
 * moves it from the master dictionary to the completed one, so master lookups and iteration see
 * only unfinished entries.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using SRNet;

public class Info_NavigationData : InfoType
{
    /// <summary>
    /// Tells CheckNaviCondition how to read _condition_Value: as a stage ID, a prerequisite PID, a
    /// level, or, for lobby entries, an ECONDITION_LOBBY_TYPE number.
    /// </summary>
    public enum ENAVIGATION_CONDITION : byte
    {
        NONE = 0,
        AT_STAGE,       //  스테이지에 도달했을 경우
        PRECEDE_NAVI,   //  다른 PID의 네비게이션을 이미 수행했어야만 실행할 수 있는 네비게이션
        AT_LEVEL,       //  특정 레벨에서 발동하는 네비게이션
        MORE_LEVEL,     //  특정 레벨보다 높을 때 발동하는 네비게이션
        STEP_CONDITION,     // 특정 상황에서 발동하는 네비게이션
    }

    /// <summary>
    /// CheckNavigationScene matches this against the scene manager. STEP_CONDITION and
    /// ExistActiveAbleNavigation use it to pick out lobby entries.
    /// </summary>
    public enum ENAVIGATION_TYPE : byte
    {
        INGAME = 0,
        LOBBY_NAVI,
        END,
    }

    /// <summary>
    /// END_TIME is an alias of LAST_NAVI, so both hold 0 and cannot be told apart once stored.
    /// </summary>
    public enum ENAVIGATION_END_TIMING : byte
    {
        LAST_NAVI = 0,
        FIRST_NAVI,
        END_TIME = LAST_NAVI,
    }

    [System.Serializable]
    public class NavigationMasterData
    {
        /// <summary>
        /// Private fields behind read-only properties; within this class only SetData writes them.
        /// </summary>
        int             iPID;
        int             iCondition_Value;
        ENAVIGATION_CONDITION condition_Type;
        ENAVIGATION_TYPE NaviType;
        ENAVIGATION_END_TIMING EndTiming;

        public int              _pid { get { return iPID; } }
        public int              _condition_Value { get { return iCondition_Value; } }
        public ENAVIGATION_END_TIMING  _EndTiming { get { return EndTiming; } }
        public ENAVIGATION_CONDITION   _condition_Type { get { return condition_Type; } }
        public ENAVIGATION_TYPE        _type { get { return NaviType; } }

        /// <summary>
        /// Assigns every field; endTiming comes before condition and type in the argument order.
        /// </summary>
        public void SetData(int pid,int Condition_Value, ENAVIGATION_END_TIMING endTiming, ENAVIGATION_CONDITION condition, ENAVIGATION_TYPE type)
        {
            iPID = pid;
            iCondition_Value = Condition_Value;
            condition_Type = condition;
            NaviType = type;
            EndTiming = endTiming;
        }
    }
    
    /// <summary>
    /// Step triggers for in-game steps; ON_USE_CARD is an alias of ON_SPELL_CARD and shares its
    /// value.
    /// </summary>
    public enum ECONDITION_INGAME_TYPE : byte
    {
        NONE = 0,
        ON_CHAR_SKILL,      // 캐릭터 스킬 사용시 넘어가는 스텝
        ON_SUMMONER_SKILL,  // 소환사 스킬 사용시 넘어가는 스텝
        ON_SUMMON_CARD,     // 카드 소환시 넘어가는 스텝
        ON_SPELL_CARD,      // 주문 카드 사용시 넘어가는 스텝
        AT_RESULT,          // 결과 팝업이 뜨는 순간 넘어감
        START_GAME,         // 게임이 시작되는 순간 넘어감
        END_GAME,           // 게임이 끝나고 결과팝업 직전에 넘어감
        ALL_SUMMON_CARD,
        ON_USE_CARD = ON_SPELL_CARD,
    }

    // In-game step conditions under their older name.
    public static class EINGAME_CONDITION_TYPE
    {
        public const ECONDITION_INGAME_TYPE DEFAULT = ECONDITION_INGAME_TYPE.NONE;
    }

    public enum EINGAME_DIRECT_TYPE : byte
    {
        NONE = 0,     
        ADD_COST_5,        //  마나 +5
        END,
    }

    /// <summary>
    /// Shared step fields for the in-game and lobby step records. The base has no setter, so each
    /// subclass's SetData fills them.
    /// </summary>
    [System.Serializable]
    public abstract class NaviData
    {
        protected int           iPID;
        protected int           iStep;
        protected int           iPickingObjectPID;
        protected int           iDialogTemplatePID;

        public int _pid { get { return iPID; } }
        public int _step { get { return iStep; } }
        public int _pickingObjectPID { get { return iPickingObjectPID; } }
        public int _dialogTemplatePID { get { return iDialogTemplatePID; } }
    }

    [System.Serializable]
    public class InGameNaviData : NaviData
    {
        ECONDITION_INGAME_TYPE Condition_Type;
        EINGAME_DIRECT_TYPE Direction_Type;

        /// <summary>
        /// Public field, unlike the other step values, so it can also be written directly after
        /// SetData.
        /// </summary>
        public float delayTime;

        public ECONDITION_INGAME_TYPE   _condition_Type { get { return Condition_Type; } }
        public EINGAME_DIRECT_TYPE _direction_Type { get { return Direction_Type; } }

        /// <summary>
        /// Fills base and in-game fields in one call; no step or PID value is checked.
        /// </summary>
        public void SetData(int pid, int step, int pickingObjectPID, int dialogTemplatePID, ECONDITION_INGAME_TYPE condition_Type,EINGAME_DIRECT_TYPE direction_type, float delayTime)
        {
            iPID = pid;
            iStep = step;
            iPickingObjectPID = pickingObjectPID;
            iDialogTemplatePID = dialogTemplatePID;
            Condition_Type = condition_Type;
            Direction_Type = direction_type;
            this.delayTime = delayTime;
        }

    }

    /// <summary>
    /// Lobby step conditions; DEFAULT equals NONE (0). STEP_CONDITION master entries store one of
    /// these as an int in _condition_Value.
    /// </summary>
    public enum ECONDITION_LOBBY_TYPE : byte
    {
        NONE = 0,
        DEFAULT = NONE,
        ITEM_EQUIP_ABLE,    // 장착하기 버튼을 누를 수 있을때
        ITEM_ENHANCE_ABLE,  // 강화하기 버튼을 누를 수 있을때
        CHAR_ENHANCE_ABLE,  // 카드 강화하기 버튼을 누를 수 있을 때
        CHAR_EVOLUTION_ABLE,    // 진화하기 버튼을 누를 수 있을때
        SPELL_TRAIN_ABLE,       // 훈련해둔 주문카드가 존재할 때
        SPELL_ENGRAVE_ABLE,       // 각인해둔 주문카드가 존재할 때
        ITEM_EQUIP_ABLE_CARDLIST,    // 장착하기 버튼을 누를 수 있으며, 카드리스트에만 스포트라이트가 안비춰지면 된다.
        ITEM_EQUIP_ABLE_CARDINFO,    // 장착하기 버튼을 누를 수 있는 상황이라면, 스포트라이트가 비춰지지 않음.
        CHAR_SKILL_UP,    // 캐릭터 + 버튼을 누를 수 있을 때
        CLEAR_CHAOSTOWER_ONSPELLBOOK,   // 보유중인 무문 중 9레벨인 무문이 존재
        ON_SUMMON_CARD,
        FREE_SUMMON_ABLE, //무료 소환이 가능할 때, 가이드 핸드 비춤.
        MAIL_NAVI_ABLE, //우편이 있을 때, 가이드 핸드 비춤.
        MAIL_RECV_ABLE, //우편이 있을 때, 가이드 핸드 비춤.
        EXP_POTION_USE_ABLE , //경험의 물약 사용가능할 때, 가이드 핸드 비춤.
        EXP_POTION_USE_ABLE_CARDLIST, //경험의 물약 사용가능 + 카드한장 이상 소지 가능 top 핸드비춤
        CHATER_REWARD_RECV_ABLE, 
        ADVENTURE_CLEAR_2_7,
        CHATER_REWARD_POPUP,
        USER_LEVEL_1,
        DECK_SLOT_5,            //덱슬롯 이 5이상일 때
        FREE_GOLD_SUMMON_ABLE,
        FREE_SUMMON_COMPLETE, // 무료뽑기
    }

    public enum ELOBBY_DIRECT_TYPE : byte
    {
        NONE = 0,     
        FIRST_LOGIN, //최초로그인 시 카드3장 지급
        DECKSETTING_EXPLAIN, // 덱세팅 전체해제 알려주기
        SPELL_ENGRAVE, // 주문각인 알려주기
        ON_CHAPTER_1,     // 1챕터 켜줌
        QUEST_AT,
        CLOSE_QUICK_BUTTON,
        OPEN_HELP,
        MOVE_HOMEPANEL,
        ON_CHAPTER_2,
    }

    [System.Serializable]
    public class LobbyNaviData : NaviData
    {
        int iPickingObjectIndex;
        ELOBBY_DIRECT_TYPE Direct_Type;
        PanelManager.EPANEL Location_Type;
        ECONDITION_LOBBY_TYPE Condition_Type;
        

        public ELOBBY_DIRECT_TYPE   _Direct { get { return Direct_Type; } }
        public PanelManager.EPANEL      _Location { get { return Location_Type; } }
        public ECONDITION_LOBBY_TYPE    _Condition { get { return Condition_Type; } }
        public int _PickingObjectIndex { get { return iPickingObjectIndex; } }

        /// <summary>
        /// objectIndex comes fourth, between pickingObjectPID and dialogTemplatePID, unlike
        /// InGameNaviData.SetData.
        /// </summary>
        public void SetData(int pid, int step, int pickingObjectPID,int objectIndex, int dialogTemplatePID,  ELOBBY_DIRECT_TYPE directType, PanelManager.EPANEL location_Type, ECONDITION_LOBBY_TYPE condition_Type)
        {
            iPID = pid;
            iStep = step;
            iPickingObjectPID = pickingObjectPID;
            iPickingObjectIndex = objectIndex;
            iDialogTemplatePID = dialogTemplatePID;
            Direct_Type = directType;
            Location_Type = location_Type;
            Condition_Type = condition_Type;
        }
    }

    /// <summary>
    /// Per-slot setup record read by LoadTutorialChar_Table; nothing else in this class uses it.
    /// </summary>
    [System.Serializable]
    public class TutorialDeckData
    {
        Def.EDECKSLOT_TYPE _type;
        int _iPID;
        int _iLevel;
        byte _byEvolution;
        byte _byEnhance;
        int _BeginningMana;
        int _iSkillLevel;

        public Def.EDECKSLOT_TYPE mType { get { return _type; } }
        public int mPID { get { return _iPID; } }
        public int mLevel { get { return _iLevel; } }
        public byte mEvolution { get { return _byEvolution; } }
        public byte mEnhance { get { return _byEnhance; } }
        public int mBeginningMana { get { return _BeginningMana; } }
        public int mSkillLevel { get { return _iSkillLevel; } }

        public void SetData(Def.EDECKSLOT_TYPE type, int iPID, int iLevel, byte byEvolution, byte byEnhance, int BeginningMana, int iSkillLevel)
        {
            _type = type;
            _iPID = iPID;
            _iLevel = iLevel;
            _byEvolution = byEvolution;
            _byEnhance = byEnhance;
            _BeginningMana = BeginningMana;
            _iSkillLevel = iSkillLevel;
        }
    }

    /// <summary>
    /// Stage ID that IsTutorialStage compares against.
    /// </summary>
    public const int TUTORIAL_STAGE_PID = 1000;
    /// <summary>
    /// PID that Recv_Rpy_Login_ClearNaviData always marks cleared and that Send_Req_Navigation_Comp
    /// handles without a server request.
    /// </summary>
    public const int TUTORIAL_NAVI_PID = 1;
    /// <summary>
    /// CheckLimitLevel returns true only below this level.
    /// </summary>
    public const int MAX_LEVEL = 35;

    /// <summary>
    /// Not loaded from a file; entries arrive only through AddClearedNavi.
    /// </summary>
    Dictionary<int, NavigationMasterData> dicCompleteNavi = new Dictionary<int, NavigationMasterData>();     //  현재 유저가 완료한 네비게이션 테이블
    /// <summary>
    /// Pending master entries, loaded from Navigation_Master_Table. AddClearedNavi removes each
    /// finished PID, so lookups here fail for cleared PIDs.
    /// </summary>
    Dictionary<int, NavigationMasterData> dicNavigationData = new Dictionary<int, NavigationMasterData>();

    /// <summary>
    /// Step lists keyed by master PID; each list is searched by _step value, not by position.
    /// </summary>
    Dictionary<int, List<InGameNaviData>> dicInGameNaviData = new Dictionary<int, List<InGameNaviData>>();
    Dictionary<int, List<LobbyNaviData>> dicLobbyNaviData = new Dictionary<int, List<LobbyNaviData>>();


    /// <summary>
    /// True only when the current stage ID is 1000 and the scene manager's SceneType is not the
    /// lobby.
    /// </summary>
    public static bool IsTutorialStage
    {
        get {
            return MonoSingleton<StageManager>.instance.GetCurrentStageID() == TUTORIAL_STAGE_PID
                && MonoSingleton<SR_SceneManager>.instance.SceneType != SR_SceneManager.E_TYPE.SR_Lobby;
        }
    }

    /// <summary>
    /// Passes each of the four dictionaries, including the completed set, to Util.DicDeleteAll.
    /// </summary>
    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicCompleteNavi);
        Util.DicDeleteAll(ref dicNavigationData);
        Util.DicDeleteAll(ref dicInGameNaviData);
        Util.DicDeleteAll(ref dicLobbyNaviData);
    }

    /// <summary>
    /// Loads the master, in-game and lobby tables in that order. Each load replaces the dictionary
    /// instance instead of merging, and the completed set is left untouched.
    /// </summary>
    public override void Data_Init()
    {
        Load_Navi_Table();
        Load_InGameNavi_Table();
        Load_LobbyNavi_Table();
    }

    //=================
    // Load & Table 
    void Load_Navi_Table()
    {
        string fileName = "Navigation_Master_Table";
        dicNavigationData = LoadFile<Dictionary<int, NavigationMasterData>>(fileName);
    }

    void Load_InGameNavi_Table()
    {
        string fileName = "Navigation_InGame_Table";
        dicInGameNaviData = LoadFile<Dictionary<int, List<InGameNaviData>>>(fileName);
    }

    void Load_LobbyNavi_Table()
    {
        string fileName = "Navigation_Lobby_Table";
        dicLobbyNaviData = LoadFile<Dictionary<int, List<LobbyNaviData>>>(fileName);
    }

    /// <summary>
    /// Loads a fresh list into the caller's out parameter; the class keeps no reference to it.
    /// </summary>
    public void LoadTutorialChar_Table(out List<TutorialDeckData> lst)
    {
        string fileName = "Tutorial_Char_Info";
        lst = LoadFile<List<TutorialDeckData>>(fileName);
    }

    //=================
    // 네비게이션
    public Dictionary<int, NavigationMasterData>.Enumerator GetNavigationData_Itr() { return dicNavigationData.GetEnumerator(); }
    /// <summary>
    /// Looks up an unfinished master entry; returns false for unknown PIDs and for PIDs already
    /// moved to the completed set.
    /// </summary>
    public bool GetNavigationData(int iPID, out NavigationMasterData data)
    {
        return dicNavigationData.TryGetValue(iPID, out data);
    }

    /// <summary>
    /// Tests only the completed set; a null set counts as nothing cleared.
    /// </summary>
    public bool IsClearedNavi(int iPID)
    {
        if (dicCompleteNavi == null)
            return false;

        return dicCompleteNavi.ContainsKey(iPID);
    }

    /// <summary>
    /// Compares the user's NowLevel with MAX_LEVEL: level 34 gives true, and 35 or more gives
    /// false.
    /// </summary>
    public bool CheckLimitLevel()
    {
        return MAX_LEVEL > MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel;
    }

    /// <summary>
    /// Moves a PID from the master dictionary to the completed set. A PID missing from the master
    /// dictionary only logs a warning and returns. This includes a second call for the same PID, so
    /// repeat calls never reach the Add below.
    /// </summary>
    public void AddClearedNavi(int iPID)
    {
        NavigationMasterData data = null;

        if ( GetNavigationData(iPID, out data) == false)
        {
            Debug.LogWarning(string.Format("Info_NavigationData Warning :  iPID {0} has already been cleared.", iPID));
            return;
        }

        // Recreated here because IsClearedNavi allows the set to be null.
        if( dicCompleteNavi == null )
            dicCompleteNavi = new Dictionary<int, NavigationMasterData>();

        // Add runs before Remove, so the completed set keeps the same entry object the master
        // table held.
        dicCompleteNavi.Add(iPID, data);
        dicNavigationData.Remove(iPID);
        Debug.Log(string.Format("Navigation : Complete Navi({0})", iPID));
    }

    /// <summary>
    /// Evaluates an entry's start condition from _condition_Type. PRECEDE_NAVI with
    /// _condition_Value 5 on PID 7 is true only when PID 5 is cleared and PID 7 is not. MORE_LEVEL
    /// with value 10 is true from level 10 up, while AT_LEVEL needs exactly 10.
    /// </summary>
    public bool CheckNaviCondition(NavigationMasterData navidata)
    {
        switch (navidata._condition_Type)
        {
            case ENAVIGATION_CONDITION.NONE:
                return true;
            case ENAVIGATION_CONDITION.AT_STAGE:
                return MonoSingleton<StageManager>.instance.GetCurrentStageID() == navidata._condition_Value;
            case ENAVIGATION_CONDITION.PRECEDE_NAVI:
                return IsClearedNavi(navidata._condition_Value) && !IsClearedNavi(navidata._pid);
            case ENAVIGATION_CONDITION.AT_LEVEL:
                return (MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel) == navidata._condition_Value;
            case ENAVIGATION_CONDITION.MORE_LEVEL:
                    return (MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel) >= navidata._condition_Value;
            case ENAVIGATION_CONDITION.STEP_CONDITION:
                    // For lobby entries the lobby navi system decides, with the value cast to
                    // ECONDITION_LOBBY_TYPE; in-game entries always pass.
                    if(navidata._type == ENAVIGATION_TYPE.LOBBY_NAVI)
                        return MonoSingleton<EventSysManager>.instance.mLobbyNavi.CheckCondition((ECONDITION_LOBBY_TYPE)navidata._condition_Value);
                    else
                        return true;
        };
        // Reached only for a condition type outside the cases above.
        return false;
    }

    /// <summary>
    /// Cleared PIDs have left the master dictionary, so this returns false for them before any
    /// condition is checked; the out call replaces the new instance.
    /// </summary>
    public bool CheckNaviCondition(int iPID)
    {
        NavigationMasterData tmpNaviData = new NavigationMasterData();
        if (GetNavigationData(iPID, out tmpNaviData) == false)
            return false;

        return CheckNaviCondition(tmpNaviData);
    }

    // 해당 씬에서 사용 가능한지
    public bool CheckNavigationScene(NavigationMasterData navidata)
    {
        switch (navidata._type)
        {
            case ENAVIGATION_TYPE.INGAME:
                return MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game;
            case ENAVIGATION_TYPE.LOBBY_NAVI:
                return MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby;
                        
        };
        return false;
    }

    /// <summary>
    /// Refreshes lobby conditions first so STEP_CONDITION checks read current state. It returns
    /// true at the first uncleared entry whose condition passes, is a lobby entry, and has its step
    /// 0 on the HOME panel. In-game entries never make it true.
    /// </summary>
    public bool ExistActiveAbleNavigation()
    {
        MonoSingleton<EventSysManager>.instance.mLobbyNavi.NavigationConditionRefresh();
        var itr = dicNavigationData.GetEnumerator();
        while (itr.MoveNext())
        {
            if (IsClearedNavi(itr.Current.Key) == true)
                continue;
            
            if (CheckNaviCondition(itr.Current.Value) == false)
                continue;

            if (itr.Current.Value._type == ENAVIGATION_TYPE.LOBBY_NAVI)
            {
                Info_NavigationData.LobbyNaviData step;
                            // The return value is ignored; on a miss, step is a fresh
                            // LobbyNaviData with default fields.
                            GetLobbyNaviData_At(itr.Current.Key, 0, out step);
                if (step._Location == PanelManager.EPANEL.HOME)
                    return true;
            }
        }
        return false;
    }
    //--------------

    public bool CheckNavigationScene_FromPID(int iPID)
    {
        NavigationMasterData tmpNaviData = new NavigationMasterData();
        if (GetNavigationData(iPID, out tmpNaviData) == false)
            return false;

        return CheckNavigationScene(tmpNaviData);
    }

    /// <summary>
    /// True only when a lobby step with this step number exists and its _Location equals the panel
    /// now shown.
    /// </summary>
    public bool CheckNavigationLobbyLocation(NavigationMasterData navidata, int iStep)
    {
        LobbyNaviData tmpNaviData = null;
        if (GetLobbyNaviData_At(navidata._pid, iStep, out tmpNaviData))
        {
            if(tmpNaviData._Location == MonoSingleton<PanelManager>.instance.GetNowPanel())
                return true;
            else
                return false;
        }
        return false;
    }

    /// <summary>
    /// Only ON_SUMMON_CARD is forwarded, and only while the user's level is 20 or lower: level 20
    /// forwards, 21 does not.
    /// </summary>
    public static void OnNavigationCondition_Lobby(ECONDITION_LOBBY_TYPE type)
    {
        switch (type)
        {
            case ECONDITION_LOBBY_TYPE.ON_SUMMON_CARD:
                if (MonoSingleton<Info_Manager>.instance.User.GetLevel() <= 20)
                    LobbyNaviSystem.current.OnCondition(type, 0);
                break;
        }
    }
    //----인게임 네비게이션

    public bool GetInGameNaviData_At(int iPID, int iStep, out InGameNaviData data)
    {
        data = new InGameNaviData();
        if (dicInGameNaviData.ContainsKey(iPID))
        {
            int index = dicInGameNaviData[iPID].FindIndex( item => { return item._step == iStep; });
            if(index == -1)
                return false;
            
            List<InGameNaviData> data_list = new List<InGameNaviData>();
            GetInGameNaviData(iPID, out data_list);
            data = data_list[index];
            return true;
        }
        return false;
    }

    public bool GetInGameNaviData(int iPID, out List<InGameNaviData> data)
    {
        data = new List<InGameNaviData>();
        // TryGetValue overwrites the new list, so on a miss data ends as null, not the empty list.
        return dicInGameNaviData.TryGetValue(iPID, out data);
        
    }

    /// <summary>
    /// True when no stored step has a larger _step than iStep. With steps 0, 1, 2 it gives true for
    /// 2 and false for 1, and gaps in numbering do not matter. An unknown PID logs an error and
    /// also returns true.
    /// </summary>
    public bool IsLastStep_InGameNavi(int iPID, int iStep)
    {
        // 단계가 높은게 남아있는지 확인
        if (dicInGameNaviData.ContainsKey(iPID))
        {
            int index = dicInGameNaviData[iPID].FindIndex(item => { return item._step > iStep; });
            // 높은게 댔음
            return index == -1;
        }
        Debug.LogError("Info_Navigation Error : do not have this PID InGame Navigation");
        return true;
    }    //----인게임 네비게이션

    // 로비
    public bool GetLobbyNaviData_At(int iPID, int iStep, out LobbyNaviData data)
    {
        data = new LobbyNaviData();
        if (dicLobbyNaviData.ContainsKey(iPID))
        {
            int index = dicLobbyNaviData[iPID].FindIndex(item => { return item._step == iStep; });
            if (index == -1)
                return false;

            List<LobbyNaviData> data_list = new List<LobbyNaviData>();
            GetLobbyNaviData(iPID, out data_list);
            data = data_list[index];
            return true;
        }
        return false;
    }

    public bool GetLobbyNaviData(int iPID, out List<LobbyNaviData> data)
    {
        data = new List<LobbyNaviData>();
        // As with the in-game list, a miss leaves data null.
        return dicLobbyNaviData.TryGetValue(iPID, out data);
    }

    /// <summary>
    /// Lobby counterpart of IsLastStep_InGameNavi; an unknown PID likewise logs an error and
    /// returns true.
    /// </summary>
    public bool IsLastStep_Lobby(int iPID, int iStep)
    {
        // 단계가 높은게 남아있는지 확인
        if (dicLobbyNaviData.ContainsKey(iPID))
        {
            int index = dicLobbyNaviData[iPID].FindIndex(item => { return item._step > iStep; });
            // 높은게 댔음
            return index == -1;
        }
        Debug.LogError("Info_Navigation Error : do not have this PID InGame Navigation");
        return true;
    }        //  ~로비


    /// <summary>
    /// Written only by the QUEST_AT direction, through an out argument, and read by
    /// TryGetDirectObject.
    /// </summary>
    GameObject goNaviDirectObject;
    /// <summary>
    /// Runs the side effect chosen by the step's _Direct; NONE and unlisted values do nothing. Only
    /// MOVE_HOMEPANEL uses dataValue.
    /// </summary>
    public void OnLobbyNaviDirect(ref LobbyNaviData data, object dataValue = null)
    {
        switch (data._Direct)
        {
            case ELOBBY_DIRECT_TYPE.FIRST_LOGIN:
                // Gathers every owned card that is not a summoner, then keeps the first three.
                // Five found cards lose the last two; three or fewer stay as they are.
                List<PlayerMyCharInfo> list = MonoSingleton<Info_Manager>.instance.Card.FindCard_All(item => { return Info_Char.IsSummonerPID(item.iCard_PID) == false; });
                if (3 < list.Count)
                    list.RemoveRange(3, list.Count - 3);
                
                MonoSingleton<UI_PopupManager>.instance.Popup_GetCard.OpenGetCardPopup_List(list);
                break;
            case ELOBBY_DIRECT_TYPE.DECKSETTING_EXPLAIN:
                UI_DeckSetting.curSetting.RemoveCardAll();
                break;
            case ELOBBY_DIRECT_TYPE.SPELL_ENGRAVE:
                UI_SpellBook_Manager spellBook = MonoSingleton<PanelManager>.instance.SpellBook;
                if (spellBook.IsOnSpellMain() == false)
                    spellBook.OpenMainList();
                break;
            case ELOBBY_DIRECT_TYPE.ON_CHAPTER_1:
                // Selects normal campaign mode with chapter index 0; ON_CHAPTER_2 does the same
                // with index 1.
                MonoSingleton<Info_Manager>.instance.Map.SetGameMode(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                MonoSingleton<Info_Manager>.instance.Map.SaveChapterIndex(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 0);

                UI_Adventure_Manager.SetAdventureLastGameMode(false);
                break;

            case ELOBBY_DIRECT_TYPE.QUEST_AT:
                MonoSingleton<UI_PopupManager>.instance.Quest_Popup.ChangeMode(UI_Quest_Popup.EQUEST_POPUP_STATE.OPEN);
                // Opens the quest popup before asking it for the active quest button, whose
                // GameObject becomes the direct object.
                if (MonoSingleton<UI_PopupManager>.instance.Quest_Popup.TryGetActiveQuestButton(out goNaviDirectObject) == false)
                {
                    Debug.LogError("Info_NavigationData Error : Can't find direct object");
                }
                break;

            case ELOBBY_DIRECT_TYPE.CLOSE_QUICK_BUTTON:
                    // Acts only on the HOME panel; on any other panel this direction does nothing.
                    if (MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
                    {
                        MonoSingleton<PanelManager>.instance.Top.script_HomeInfo.OnClose();
                    }
                break;

            case ELOBBY_DIRECT_TYPE.OPEN_HELP:
                    // Calls OnHelp on whichever panel is current.
                    PanelBase panel = MonoSingleton<PanelManager>.instance.GetPanel(MonoSingleton<PanelManager>.instance.GetNowPanel());
                    panel.OnHelp();
                break;

            case ELOBBY_DIRECT_TYPE.MOVE_HOMEPANEL:
                MonoSingleton<UI_PopupManager>.instance.Quest_Popup.ChangeMode(UI_Quest_Popup.EQUEST_POPUP_STATE.CLOSE);
                // Unboxes dataValue, so callers must pass a boxed Vector3; null or any other type
                // throws here.
                UnityEngine.Vector3 vPos = (UnityEngine.Vector3)dataValue;
                MonoSingleton<PanelManager>.instance.Home.MovePanel(vPos);
                break;

            case ELOBBY_DIRECT_TYPE.ON_CHAPTER_2:
                MonoSingleton<Info_Manager>.instance.Map.SetGameMode(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                MonoSingleton<Info_Manager>.instance.Map.SaveChapterIndex(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, 1);

                UI_Adventure_Manager.SetAdventureLastGameMode(false);
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Hands out the object stored by QUEST_AT and reports whether it is non-null.
    /// </summary>
    public bool TryGetDirectObject(out GameObject go)
    {
        go = this.goNaviDirectObject;
        return go != null;
    }

    //=================
    // Request/Receive
    public void Send_Req_Navigation_Comp(NavigationMasterData navi)
    {
        // Marks the entry cleared locally first. A non-tutorial PID gets a NewUserSession named
        // Navi_PID_ plus the PID and is sent to the game server. The tutorial PID gets that
        // session plus the tutorial-complete session key, and no server request.
        AddClearedNavi(navi._pid);
        
        if (navi._pid != TUTORIAL_NAVI_PID)
        {
                string newUserSessionStr = "Navi_PID_" + navi._pid.ToString();
                MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(newUserSessionStr);
            
                Singleton<NetManager_GS>.instance.Send_Req_Navigation_Comp(navi._pid);
        }
        else
        {
            if (navi._pid == TUTORIAL_NAVI_PID)
            {
                MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession("Navi_PID_" + TUTORIAL_NAVI_PID.ToString());
            }

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.NewUserSession(MonoSingleton<IGAW_Manager>.instance.igaworksKey.newUserSessionKeys.TutorialComplete);
        }
    }

    public void Recv_Rpy_Login_ClearNaviData(List<int> rpy)
    {
        // Marks the tutorial PID first, then each PID from the reply. A PID that is already
        // cleared or not in the master table only logs a warning, so duplicates in the list do not
        // throw.
        AddClearedNavi(TUTORIAL_NAVI_PID);

        foreach (int pid in rpy)
            AddClearedNavi(pid);
    }
    // ~Request/Receive
    //=================
}
