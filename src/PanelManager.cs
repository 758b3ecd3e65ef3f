/*
 * Loads lobby UI panels from prefabs on demand, keeps them under a root on the UI camera, and
 * drives navigation between them with a back stack. OpenPanel is the central path: it loads a
 * missing panel through AddPanel, closes what the new panel replaces, pushes it onto
 * lstPanelStack, notifies observers and opens it. MovePrev pops the stack and reopens what lies
 * beneath. InitPanelManager must run in the lobby scene before panels open, because it builds the
 * parent transform and shows the background and top bar. ClearPanelObject parks stacked panels
 * under the persistent manager so OnLobbyPanel can rebuild the right screen after a game, and the
 * remaining methods route server replies and content shortcuts to the panel scripts that
 * SetPanelScript publishes as properties.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Owns the loaded lobby panel instances and the navigation state between them; other code reaches
/// individual panels through the typed properties below.
/// </summary>
public class PanelManager : MonoSingleton<PanelManager>
{
    /// <summary>
    /// Inspector row mapping a panel id to its prefab path, relative to strPath; AddPanel finds the
    /// row by matching ePanel.
    /// </summary>
    [System.Serializable]
    public class PanelInfo
    {
        public EPANEL ePanel;
        public PanelBase.EPANEL_TYPE ePanelType;
        public string strPanelPath;
    }
    /// <summary>
    /// One back-stack entry: the panel that was opened and its type, recorded so OpenPanel and
    /// MovePrev can tell whether a semi panel sits over the entry below it.
    /// </summary>
    public class PanelStack
    {
        public PanelStack(EPANEL name, PanelBase.EPANEL_TYPE type) { SetData(name, type); }
        public EPANEL _name { get; private set; }
        public PanelBase.EPANEL_TYPE _type { get; private set; }
        public void SetData(EPANEL name, PanelBase.EPANEL_TYPE type)
        {
            _name = name;
            _type = type;
        }
        /// <summary>
        /// Comparisons against an EPANEL look only at _name, so entries of different type with the
        /// same name match; the lambda searches over lstPanelStack depend on these operators.
        /// </summary>
        public static bool operator ==(EPANEL name, PanelStack data) { return (name == data._name); }
        public static bool operator ==(PanelStack data, EPANEL name) { return (name == data); }
        public static bool operator !=(EPANEL name, PanelStack data) { return !(name == data._name); }
        public static bool operator !=(PanelStack data, EPANEL name) { return (name != data); }
    }
    /// <summary>
    /// The underlying byte, widened to int, is the dicPanel key; ClearPanelObject reverses that
    /// cast when it walks the dictionary keys.
    /// </summary>
    public enum EPANEL : byte
    {
        NONE,
        BACKGROUND,
        MAIN_TOP,
        HOME,
        LOBBY_TOP,
        UNIT,
        SUMMONER,
        INVENTORY,
        FRIEND,
        GUILD,
        MARKET,
        ADVENTURE_ENTER,
        ARENA,
        MAIL,
        OPTION,     
        CHAT,
        ENHANCE,
        RANK,
        DAILY_DUNGEON,
        CASHSHOP,
        MISSION,
        SUMMONTRAINING,
        CHAOSTOWER,
        ATTENDANCE,
        BM_SHOP,
        EXPLORE,
        SPELLBOOK,
        DECKSETTING,
        EVENT,
        RAID,
        HEAVENLY_ISLAND,
        ROULETTE,
        ATTENDANCE_7DAY,
        GUILD_JOURNEY,
        SEASON,
        DEBUG = 98,
        LOBBYPANEL_END = 99,
        END = LOBBYPANEL_END,
    }
    /// <summary>
    /// Folder prefix placed in front of each PanelInfo path when AddPanel loads a prefab.
    /// </summary>
    private readonly string strPath = "Prefab/UI/Lobby/Panel/";
    /// <summary>
    /// Parent for panels shown on the UI camera, created lazily by CreatePanelParent under the
    /// scene's UIAnchor; ClearPanelObject resets it to null so the next lobby builds a fresh one.
    /// </summary>
    [UnityEngine.HideInInspector]  private UnityEngine.Transform onCameraRootTR;
    /// <summary>
    /// Navigation back stack, oldest first, whose last entry is the current panel. BACKGROUND and
    /// MAIN_TOP are never pushed, and an empty stack reads as HOME.
    /// </summary>
    [UnityEngine.HideInInspector]  private System.Collections.Generic.List<PanelStack> lstPanelStack = new System.Collections.Generic.List<PanelStack>();
    /// <summary>
    /// Loaded panels keyed by the instantiated component's (int)PanelName. A panel stays here while
    /// hidden or parked in storage, so GetPanel returns null only for panels never loaded or
    /// dropped by ClearPanelObject.
    /// </summary>
    [UnityEngine.HideInInspector]  private System.Collections.Generic.Dictionary<int, PanelBase> dicPanel
        = new System.Collections.Generic.Dictionary<int, PanelBase>();
    /// <summary>
    /// Catalogue of loadable panels filled in the inspector; an id with no row here cannot be
    /// loaded, and OpenPanel then falls back to HOME.
    /// </summary>
    [UnityEngine.SerializeField]   private System.Collections.Generic.List<PanelInfo> lstPanelInfo = new System.Collections.Generic.List<PanelInfo>();

    #region 패널과 패널 사이를 넘어가는 함수관련 옵저버용 함수모음
    /// <summary>
    /// Callback fired on a panel change with the panel being opened and whether it was reached by
    /// going back.
    /// </summary>
    public delegate void ObserveChangePanel(EPANEL nowPanel, bool bReturn);
    /// <summary>
    /// Registered observers, kept free of duplicates on add; CheckObserverMethod calls them in
    /// registration order.
    /// </summary>
    [UnityEngine.HideInInspector]   private System.Collections.Generic.List<ObserveChangePanel> lstObserverMethod = new System.Collections.Generic.List<ObserveChangePanel>();
    #endregion

    #region 로비 하단 입장컨텐츠 스크립트
    public UI_Adventure_Manager Adventure { get; private set; }
    public UI_ArenaManager Arena { get; private set; }
    public UI_Background Background { get; private set; }
    public UI_ChatManager Chat { get; private set; }

    public UI_BMShop BMShop { get; private set; }
    public UI_DailyDungeon DailyDungeon { get; private set; }
    public UI_DeckSetting DeckSetting { get; private set; }
    public UI_Event_Panel Event { get; private set; }
    public UI_Explore_Manager Explore { get; private set; }
    public UI_Friend_Panel Friend { get; private set; }
    public UI_Guild_Manager Guild { get; private set; }
    public UI_Home_Manager Home { get; private set; }
    public UI_Inventory Inventory { get; private set; }
    public UI_Mail_Panel Mail { get; private set; }
    public UI_TopInfo_Manager Top { get; private set; }
    public UI_Market_Manager Market { get; private set; }
    public UI_Mission_Panel Mission { get; private set; }
    public UI_RankManager Rank { get; private set; }
    public UI_SpellBook_Manager SpellBook { get; private set; }
    public UI_UserInfoPopup UserInfo { get; private set; }
    public UI_SummonTraining SummonTraining { get; private set; }
    public UI_Unit_Manager Unit { get; private set; }
    public UI_Raid_Panel Raid { get; private set; }
    public UI_Attendance_Panel Attendance { get; private set; }
    public UI_ChaosTower ChaosTower { get; private set; }
    public UI_HeavenlyIsland_Panel HeavenlyIsland { get; private set; }
    public UI_Roulette_Panel Roulette { get; private set; }
    public UI_7DayAttend_Panel Attendance_7Day { get; private set; }
    public UI_Guild_Journey Guild_Journey { get; private set; }
    public UI_SeasonManager Season { get; private set; }
    #endregion

    #region ManagerInit
    protected override void Awake()
    {
        base.Awake();
        // Keeps the manager's object alive across scene loads; panels that MoveToStorage parents
        // to it depend on this to outlive the lobby scene.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Teardown: hands the stack, info list and panel dictionary to the Util helpers, drops the
    /// cached panel scripts and camera root, and empties the observer list before the base
    /// singleton cleanup runs.
    /// </summary>
    protected override void OnDestroy()
    {
        Util.ListDeleteAll(lstPanelStack);
        Util.ListDeleteAll(lstPanelInfo);
        Util.DicDeleteAllToKeyInt(dicPanel, true);

        lstPanelStack.Clear();
        lstPanelStack = null;

        #region 로비 하단 입장컨텐츠 스크립트
        Adventure = null;
        Arena = null;
        Background = null;
        Chat = null;

        BMShop = null;
        DailyDungeon = null;
        DeckSetting = null;
        Event = null;
        Explore = null;
        Friend = null;
        Guild = null;
        Home = null;
        Inventory = null;
        Mail = null;
        Top = null;
        Market = null;
        Mission = null;
        Rank = null;
        SpellBook = null;
        UserInfo = null;
        SummonTraining = null;
        Unit = null;
        ChaosTower = null;
        HeavenlyIsland = null;
        Roulette = null;
        Attendance_7Day = null;
        Guild_Journey = null;
        Season = null;

        #endregion

        onCameraRootTR = null;

        ClearObserverMethods();
        Util.ListDeleteAll(lstObserverMethod);
        base.OnDestroy();
    }
    /// <summary>
    /// Index of the first lstPanelInfo row for the id, or -1 when there is none; AddPanel treats -1
    /// as an unknown panel.
    /// </summary>
    public int ContainPanelInfo(EPANEL _type)
    {
        return lstPanelInfo.FindIndex(item => { return item.ePanel == _type; });
    }
    /// <summary>
    /// Shows or hides all camera-side panels at once by toggling their shared parent; does nothing
    /// before CreatePanelParent has run.
    /// </summary>
    public void SetPanelRootActive(bool bActive)
    {
        if (onCameraRootTR != null)
            onCameraRootTR.gameObject.SetActive(bActive);
    }
    /// <summary>
    /// Publishes a loaded panel through the matching typed property, chosen by the component's own
    /// PanelName. It is called after a load and again when a stored panel returns to the camera,
    /// because ClearPanelObject nulls these properties. The as cast yields null when the component
    /// type differs, and ids without a case, such as OPTION, change no property.
    /// </summary>
    private void SetPanelScript(PanelBase _PanelBase)
    {
        switch(_PanelBase.PanelName)
        {
            case EPANEL.BACKGROUND: Background = _PanelBase as UI_Background; break;
            case EPANEL.ADVENTURE_ENTER: Adventure = _PanelBase as UI_Adventure_Manager; break;
            case EPANEL.ARENA: Arena = _PanelBase as UI_ArenaManager; break;
            case EPANEL.CHAT: Chat = _PanelBase as UI_ChatManager; break;
            case EPANEL.BM_SHOP: BMShop = _PanelBase as UI_BMShop; break;
            case EPANEL.DAILY_DUNGEON: DailyDungeon = _PanelBase as UI_DailyDungeon; break;
            case EPANEL.DECKSETTING: DeckSetting = _PanelBase as UI_DeckSetting; break;
            case EPANEL.EVENT: Event = _PanelBase as UI_Event_Panel; break;
            case EPANEL.EXPLORE: Explore = _PanelBase as UI_Explore_Manager; break;
            case EPANEL.FRIEND: Friend = _PanelBase as UI_Friend_Panel; break;
            case EPANEL.GUILD: Guild = _PanelBase as UI_Guild_Manager; break;
            case EPANEL.GUILD_JOURNEY: Guild_Journey = _PanelBase as UI_Guild_Journey; break;
            case EPANEL.HOME: Home = _PanelBase as UI_Home_Manager; break;
            case EPANEL.INVENTORY: Inventory = _PanelBase as UI_Inventory; break;
            case EPANEL.MAIL: Mail = _PanelBase as UI_Mail_Panel; break;
            case EPANEL.MAIN_TOP: Top = _PanelBase as UI_TopInfo_Manager; break;
            case EPANEL.MARKET: Market = _PanelBase as UI_Market_Manager; break;
            case EPANEL.MISSION: Mission = _PanelBase as UI_Mission_Panel; break;
            case EPANEL.RANK: Rank = _PanelBase as UI_RankManager; break;
            case EPANEL.SEASON: Season = _PanelBase as UI_SeasonManager; break;
            case EPANEL.SPELLBOOK: SpellBook = _PanelBase as UI_SpellBook_Manager; break;
            case EPANEL.SUMMONER: UserInfo = _PanelBase as UI_UserInfoPopup; break;
            case EPANEL.SUMMONTRAINING: SummonTraining = _PanelBase as UI_SummonTraining; break;
            case EPANEL.UNIT: Unit = _PanelBase as UI_Unit_Manager; break;
            case EPANEL.RAID: Raid = _PanelBase as UI_Raid_Panel; break;
            case EPANEL.ATTENDANCE: Attendance = _PanelBase as UI_Attendance_Panel; break;
            case EPANEL.CHAOSTOWER: ChaosTower = _PanelBase as UI_ChaosTower; break;
            case EPANEL.HEAVENLY_ISLAND: HeavenlyIsland = _PanelBase as UI_HeavenlyIsland_Panel; break;
            case EPANEL.ROULETTE: Roulette = _PanelBase as UI_Roulette_Panel; break;
            case EPANEL.ATTENDANCE_7DAY: Attendance_7Day = _PanelBase as UI_7DayAttend_Panel;break;
        }
    }
    /// <summary>
    /// Prepares for leaving the lobby scene: panels still referenced by the back stack are parked
    /// under the persistent manager, and the others are only removed from dicPanel.
    /// </summary>
    public void ClearPanelObject()
    {
        // The keys are copied first because entries are removed from dicPanel inside the loop, and
        // removing while enumerating the live Keys collection would throw.
        System.Collections.Generic.List<int> key = dicPanel.Keys.ToList();
        foreach (int _key in key)
        {
            EPANEL pName = (EPANEL)(byte)_key;
            // Example: with stack [HOME, UNIT] and BACKGROUND, HOME, UNIT and MAIL loaded, HOME
            // and UNIT move to storage, while BACKGROUND (never stacked) and MAIL (no longer
            // stacked) are dropped.
            if (CheckThisPanelInStack(pName) == false)
                dicPanel.Remove(_key);
            else MoveToStorage(dicPanel[_key]);
        }

        #region 로비 하단 입장컨텐츠 스크립트

        // Cached scripts are cleared so no stale reference is used after the scene change;
        // MoveToCamera republishes a stored panel when it is reopened.
        Adventure = null;
        Arena = null;
        Background = null;
        Chat = null;
        BMShop = null;
        DailyDungeon = null;
        DeckSetting = null;
        Event = null;
        Explore = null;
        Friend = null;
        Guild = null;
        Home = null;
        Inventory = null;
        Mail = null;
        Top = null;
        Market = null;
        Mission = null;
        Rank = null;
        SpellBook = null;
        UserInfo = null;
        SummonTraining = null;
        Unit = null;
        Season = null;

        #endregion

        // Forces CreatePanelParent to build a new root under the next scene's UIAnchor.
        onCameraRootTR = null;

        // InitPanelManager registers the popup observer again on the next lobby entry.
        ClearObserverMethods();
    }
    /// <summary>
    /// Brings a stored panel back under the camera root, hidden and with its transform reset, and
    /// republishes its script property; OpenPanel then opens it.
    /// </summary>
    private void MoveToCamera(PanelBase panel)
    {
        panel.SetActive(false);
        UnityEngine.Transform pTR = panel.cachingTR;
        pTR.parent = onCameraRootTR;
        pTR.localPosition = UnityEngine.Vector3.zero;
        pTR.localScale = UnityEngine.Vector3.one;
        SetPanelScript(panel);
    }
    /// <summary>
    /// Parks a panel under the manager's own transform, hidden. OpenPanel recognises a stored panel
    /// by exactly this parent.
    /// </summary>
    private void MoveToStorage(PanelBase panel)
    {
        panel.gameObject.SetActive(false);
        panel.cachingTR.parent = cachingTR;
        panel.cachingTR.localPosition = UnityEngine.Vector3.zero;
        panel.cachingTR.localScale = UnityEngine.Vector3.one;
    }
    private bool CheckStoragePanel(EPANEL type)
    {
        PanelBase
            p = GetPanel(type);
        return (p == null) ? false : (p.cachingTR.parent == cachingTR);
    }
    /// <summary>
    /// Builds the "Panels" root once, under the first UIAnchor found, and requires a UIAnchor in
    /// the loaded scene.
    /// </summary>
    private void CreatePanelParent()
    {
        if(onCameraRootTR == null)
        {
            UIAnchor anchor = UnityEngine.Object.FindObjectOfType<UIAnchor>();
            UnityEngine.Transform tr = anchor.transform;
            UnityEngine.GameObject bindingTrans = new UnityEngine.GameObject("Panels");
            onCameraRootTR = bindingTrans.transform;
            onCameraRootTR.parent = tr;
            onCameraRootTR.localPosition = UnityEngine.Vector3.zero;
            onCameraRootTR.localScale = UnityEngine.Vector3.one;
        }
    }
    /// <summary>
    /// Entry point after a scene load, which does nothing outside the lobby. In the lobby it builds
    /// the panel root and registers the quest popup check as a change observer, which is ignored if
    /// already present. It then runs the camera, time-scale and mask setup and shows the background
    /// and top bar.
    /// </summary>
    public void InitPanelManager()
    {
        GameManager.EndProfile();
        if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY))
        {
            CreatePanelParent();
            AddChangePanelObserver(MonoSingleton<UI_PopupManager>.instance.CheckQuestPopup);
            Util.SetCameraMouse(false);
            TimeUtil.TimeScale_Reset();
            MonoSingleton<GameManager>.instance.SetDefaultMask();
            SetDefaultPanel();
        }
    }
    /// <summary>
    /// Opened with bReturn true, so neither panel closes the current one; PushPanelStack would skip
    /// both anyway.
    /// </summary>
    private void SetDefaultPanel()
    {
        OpenPanel(EPANEL.BACKGROUND, true);
        OpenPanel(EPANEL.MAIN_TOP, true);
    }
    /// <summary>
    /// Chooses the lobby screen after a game according to the return type recorded in Info_Map.
    /// Stage and adventure cases rebuild campaign screens on top of the back stack kept from before
    /// the game. Unit cases trim the stack back to HOME and open one card's info view, and other
    /// cases reset to HOME. MoveLobbyCompete is called in the branches that reach the requested
    /// screen; the unit fallbacks to the plain UNIT panel skip it.
    /// </summary>
    public void OnLobbyPanel()
    {
        StageManager sm = MonoSingleton<StageManager>.instance;
        Info_Map imap = MonoSingleton<Info_Manager>.instance.Map;
        Info_Map.EINGAME_TO_LOBBY_TYPE _type = imap.GetInGameToLobbyType();

        switch (_type)
        {
            // Returns to the stage list (campaign only), then opens the stage info popup for the
            // stage after the current one in the last played mode.
            case Info_Map.EINGAME_TO_LOBBY_TYPE.NEXT_STAGE:
                OpenNextStageSelect();
                Def.EGAME_MODE_TYPE gameMode = imap.GetLastGameMode();
                int nextStagePID = imap.GetNextStagePID(gameMode, sm.GetCurrentStageID());
                MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo.OpenStageInfoPopup(nextStagePID, gameMode);
                imap.MoveLobbyCompete();
                break;
            // Retry: reopens deck setting for the same stage with bReturn true, so no stack entry
            // is added and the current panel is not closed.
            case Info_Map.EINGAME_TO_LOBBY_TYPE.AGAIN_STAGE:
                Def.EGAME_MODE_TYPE _gameMode = imap.GetLastGameMode();
                OpenDeckSetting(_gameMode, sm.GetCurrentStageID(), true);
                imap.MoveLobbyCompete();
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE_CHAPTER_REWARD:
                OpenLastGameModeStageSelect(true);
                imap.MoveLobbyCompete();
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE:
                OpenLastGameModeStageSelect(false);
                imap.MoveLobbyCompete();
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT:
                // Keeps HOME and everything below it; if HOME is not on the stack, the whole stack
                // is cleared.
                RemoveStackAll(EPANEL.HOME);
                OpenPanel(EPANEL.UNIT);
                imap.MoveLobbyCompete();
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO:
                RemoveStackAll(EPANEL.HOME);
                // Picks a random deck card; integer Random.Range excludes the upper bound, so with
                // 5 cards the index is 0 to 4. A missing deck or a null card leaves the PID at 0,
                // which falls back to the plain UNIT panel.
                int targetCharPID = 0;
                Info_Deck.CDeck mydeck;
                if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out mydeck))
                {
                    int maxDeckCount = mydeck._DeckCount;
                    int rand = UnityEngine.Random.Range(0, maxDeckCount);
                    Info_Deck.CDeckCard deckCard = mydeck.GetCard_fromIndex(rand);
                    targetCharPID = (deckCard != null) ? deckCard._iPID : 0;
                }

                if(targetCharPID != 0)
                {
                    UI_Unit_Manager.OpenAt_CardInfo(targetCharPID, false, false);
                    imap.MoveLobbyCompete();
                }
                else
                {
                    OpenPanel(PanelManager.EPANEL.UNIT);
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_POTION:
                RemoveStackAll(EPANEL.HOME);

                // Candidates are cards, plus the current summoner, whose level is below the user's
                // max character level; if none qualify, any card of the cloned list is drawn
                // instead.
                int maxCnt = 0;
                int targetIndex = 0;
                int targetPID = 0;
                var oriList_pm = new System.Collections.Generic.List<int>();
                Info_Deck dk = MonoSingleton<Info_Manager>.instance.Deck;
                Info_Deck.CDeck _mydeck;
                if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out _mydeck))
                {
                    System.Collections.Generic.List<Info_Deck.CDeckCard> cloneList = _mydeck.CloneDeckCardList_ImportSummoner_NotSpellCard();
                    int targetMaxLv = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();

                    foreach (var data in cloneList)
                    {
                        // Example: max level 50, card levels 50, 32 and 50, and the summoner at 50
                        // give candidates [second card], so maxCnt is 1 and that card is always
                        // chosen.
                        if(data.myCard.GetLevel() < targetMaxLv)
                            oriList_pm.Add(data._iPID);
                    }
                    if (dk.CurrentSummoner._cardData.GetLevel() < targetMaxLv)
                    {
                        oriList_pm.Add(dk.CurrentSummoner.PID);
                    }

                    // maxCnt sizes the draw to whichever list will be indexed, so targetIndex
                    // stays in range; with both lists empty Range(0,0) returns 0 and targetPID
                    // stays 0.
                    maxCnt = (oriList_pm.Count > 0) ? oriList_pm.Count : cloneList.Count;
                    targetIndex = UnityEngine.Random.Range(0, maxCnt);
                    if (oriList_pm.Count > 0)
                    {
                        targetPID = oriList_pm[targetIndex];
                    }
                    else if (cloneList.Count > 0)
                    {
                        Info_Deck.CDeckCard card = cloneList[targetIndex];
                        targetPID = (card != null) ? card._iPID : 0;
                    }
                }
                
                if (targetPID != 0)
                {
                    var item_list = MonoSingleton<Info_Manager>.instance.Item.GatherAndSortCharExpHaveItems();
                    // The second flag is true only when the player holds character exp items and
                    // the chosen card came from the below-max candidates rather than the fallback
                    // draw.
                    UI_Unit_Manager.OpenAt_CardInfo(targetPID, (item_list.Count>0) ? oriList_pm.Contains(targetPID) : false,false);
                    imap.MoveLobbyCompete();
                }
                else
                {
                    OpenPanel(PanelManager.EPANEL.UNIT);
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_SKILL:
                RemoveStackAll(EPANEL.HOME);

                // Same selection as the potion case, but a card qualifies when any learned skill
                // (level above 0) is below the card's own level; for example, a level 20 card with
                // skill levels 20, 0 and 15 qualifies through the third slot.
                int maxCnt_sk = 0;
                int targetIndex_sk = 0;
                int targetPID_sk = 0;
                var oriList_sk = new System.Collections.Generic.List<int>();
                Info_Deck dk_sk = MonoSingleton<Info_Manager>.instance.Deck;
                Info_Deck.CDeck _mydeck_sk;
                if (dk_sk.TryGetDeck(out _mydeck_sk))
                {
                    int maxLv = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
                    System.Collections.Generic.List<Info_Deck.CDeckCard> cloneList = _mydeck_sk.CloneDeckCardList_ImportSummoner_NotSpellCard();
                    foreach (var data in cloneList)
                    {
                        for (int i=0; i<data.myCard.SkillSlot.Length; i++)
                        {
                            int skLv = data.myCard.SkillSlot[i].iSkillLevel;
                            if (skLv> 0 && skLv< data.myCard.GetLevel())
                            {
                                oriList_sk.Add(data._iPID);
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < dk_sk.CurrentSummoner._cardData.SkillSlot.Length; i++)
                    {
                        int skLv = dk_sk.CurrentSummoner._cardData.SkillSlot[i].iSkillLevel;
                        if (skLv > 0 && skLv < dk_sk.CurrentSummoner._cardData.GetLevel())
                        {
                            oriList_sk.Add(dk_sk.CurrentSummoner.PID);
                            break;
                        }
                    }

                    maxCnt_sk = (oriList_sk.Count > 0) ? oriList_sk.Count : cloneList.Count;
                    targetIndex_sk = UnityEngine.Random.Range(0, maxCnt_sk);
                    if (oriList_sk.Count > 0)
                    {
                        targetPID_sk = oriList_sk[targetIndex_sk];
                    }
                    else if (cloneList.Count > 0)
                    {
                        Info_Deck.CDeckCard card = cloneList[targetIndex_sk];
                        targetPID_sk = (card != null) ? card._iPID : 0;
                    }
                }
                
                if (targetPID_sk != 0)
                {
                    // This skill case sets the third flag, which the other unit cases pass as
                    // false.
                    UI_Unit_Manager.OpenAt_CardInfo(targetPID_sk, false, true);
                    imap.MoveLobbyCompete();
                }
                else
                {
                    OpenPanel(PanelManager.EPANEL.UNIT);
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_ENHNACE:
                RemoveStackAll(EPANEL.HOME);

                // Same selection pattern, with CheckEnableEquipItemOrEnhance deciding which cards
                // and whether the summoner become candidates.
                int maxCnt_em = 0;
                int targetIndex_em = 0;
                int targetPID_em = 0;
                Info_Deck dk_em = MonoSingleton<Info_Manager>.instance.Deck;
                Info_Deck.CDeck _mydeck_em;
                if (dk_em.TryGetDeck(out _mydeck_em))
                {
                    bool reddot = false;
                    int targetMaxLv = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
                    System.Collections.Generic.List<Info_Deck.CDeckCard> cloneList = _mydeck_em.CloneDeckCardList_ImportSummoner_NotSpellCard();
                    System.Collections.Generic.List<int> dekcPIDList = new System.Collections.Generic.List<int>();
                    foreach (var data in cloneList)
                    {
                        if(data.myCard.CheckEnableEquipItemOrEnhance(ref reddot))
                        {
                            dekcPIDList.Add(data._iPID);
                        }
                    }
                    if(dk_em.CurrentSummoner._cardData.CheckEnableEquipItemOrEnhance(ref reddot))
                    {
                        dekcPIDList.Add(dk_em.CurrentSummoner.PID);
                    }

                    maxCnt_em = (dekcPIDList.Count > 0) ? dekcPIDList.Count : cloneList.Count;
                    targetIndex_em = UnityEngine.Random.Range(0, maxCnt_em);
                    if (dekcPIDList.Count > 0)
                    {
                        targetPID_em = dekcPIDList[targetIndex_em];
                    }
                    else if (cloneList.Count > 0)
                    {
                        Info_Deck.CDeckCard card = cloneList[targetIndex_em];
                        targetPID_em = (card != null) ? card._iPID : 0;
                    }
                }
                

                if (targetPID_em != 0)
                {
                    UI_Unit_Manager.OpenAt_CardInfo(targetPID_em, false, false);
                    imap.MoveLobbyCompete();
                }
                else
                {
                    OpenPanel(PanelManager.EPANEL.UNIT);
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_EVOLUTION:
                RemoveStackAll(EPANEL.HOME);

                // Same selection pattern, with CheckEvolutionEnable deciding candidacy.
                int maxCnt_ev = 0;
                int targetIndex_ev = 0;
                int targetPID_ev = 0;
                Info_Deck dk_ev = MonoSingleton<Info_Manager>.instance.Deck;
                Info_Deck.CDeck _mydeck_ev;
                if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out _mydeck_ev))
                {
                    int targetMaxLv = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
                    System.Collections.Generic.List<Info_Deck.CDeckCard> cloneList = _mydeck_ev.CloneDeckCardList_ImportSummoner_NotSpellCard();
                    System.Collections.Generic.List<int> dekcPIDList = new System.Collections.Generic.List<int>();

                    foreach (var data in cloneList)
                    {
                        if (data.myCard.CheckEvolutionEnable())
                        {
                            dekcPIDList.Add(data._iPID);
                        }
                    }
                    if (dk_ev.CurrentSummoner._cardData.CheckEvolutionEnable())
                    {
                        dekcPIDList.Add(dk_ev.CurrentSummoner.PID);
                    }

                    maxCnt_ev = (dekcPIDList.Count > 0) ? dekcPIDList.Count : cloneList.Count;
                    targetIndex_ev = UnityEngine.Random.Range(0, maxCnt_ev);
                    if (dekcPIDList.Count > 0)
                    {
                        targetPID_ev = dekcPIDList[targetIndex_ev];
                    }
                    else if (cloneList.Count > 0)
                    {
                        Info_Deck.CDeckCard card = cloneList[targetIndex_ev];
                        targetPID_ev = (card != null) ? card._iPID : 0;
                    }
                }
                
                if(targetPID_ev != 0)
                {
                    UI_Unit_Manager.OpenAt_CardInfo(targetPID_ev, false, false);
                    imap.MoveLobbyCompete();
                }
                else
                {
                    OpenPanel(PanelManager.EPANEL.UNIT);
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.HOME:
                // After these modes the stack is reset to HOME. After any other mode, MovePrev
                // pops the top entry and reopens the one beneath it.
                Def.EGAME_MODE_TYPE gm = imap.GetLastGameMode();
                if (gm == Def.EGAME_MODE_TYPE.END || gm == Def.EGAME_MODE_TYPE.NONE
                        ||gm == Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
                {
                    RemoveStackAll();
                    OpenPanel(EPANEL.HOME);
                }
                else
                {
                    MovePrev();
                }
                break;
            case Info_Map.EINGAME_TO_LOBBY_TYPE.ROULETTE:
                // Resets to HOME, opens the top bar's icon box, then pushes the roulette above
                // HOME.
                RemoveStackAll();
                OpenPanel(PanelManager.EPANEL.HOME);
                Top.OpenIconBox();
                OpenPanel(PanelManager.EPANEL.ROULETTE);
                break;
            default:
                RemoveStackAll();
                OpenPanel(EPANEL.HOME);
                break;
        }
    }
    /// <summary>
    /// Only in campaign mode: pops back one panel, then tells the adventure manager to show the
    /// last played mode, optionally with the chapter reward.
    /// </summary>
    private void OpenLastGameModeStageSelect(bool bOpenChapterReward = false)
    {
        if(MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode())
        {
            MovePrev();
            UI_Adventure_Manager.SetAdventureLastGameMode(bOpenChapterReward);
        }
    }
    /// <summary>
    /// Only in campaign mode: pops back one panel, then tells the adventure manager to advance to
    /// the next stage.
    /// </summary>
    private void OpenNextStageSelect()
    {
        if(MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode())
        {
            MovePrev();
            UI_Adventure_Manager.SetAdventureNextStage();
        }
    }
    /// <summary>
    /// Loads the prefab named by the panel's PanelInfo row, instantiates it hidden under the camera
    /// root, and registers and publishes it. Returns false when there is no row or the prefab does
    /// not load. The dictionary key is the PanelName of the instantiated component, not the
    /// requested id, so the two must agree for OpenPanel's lookup to succeed.
    /// </summary>
    public bool AddPanel(EPANEL type)
    {
        int num = ContainPanelInfo(type);
        if(num > -1)
        {
            string strpath = string.Format("{0}{1}", strPath, lstPanelInfo[num].strPanelPath);
            UnityEngine.GameObject res = (UnityEngine.GameObject)SR_Global.Resource_Load_Prefab(strpath, true, false);
            if(res == null)
            {
                Debug.LogError(string.Format("failed to AddPanel : panel {0} is null", type));
                return false;
            }
            UnityEngine.GameObject _panel = UnityEngine.Object.Instantiate(res);
            PanelBase panel = _panel.GetComponent<PanelBase>();
            panel.name = res.name;
            UnityEngine.Transform tr = panel.cachingTR;
            // onCameraRootTR must exist first; InitPanelManager builds it, and a null parent would
            // leave the panel at the scene root.
            tr.parent = onCameraRootTR;
            tr.localScale = UnityEngine.Vector3.one;
            tr.localPosition = UnityEngine.Vector3.zero;
            panel.SetActive(false);

            // A duplicate is logged but still returns true, and the new instance is neither
            // registered nor published.
            if (dicPanel.ContainsKey((int)panel.PanelName))
            {
                Debug.LogError("패널매니저에 중복된 패널이 들어가있습니다.");
            }
            else
            {
                dicPanel.Add((int)panel.PanelName, panel);
                SetPanelScript(panel);
            }
            return true;
        }

        Debug.LogError(string.Format("failed to AddPanel : panel {0}", type));
        return false;
    }
    /// <summary>
    /// Shows a panel, loading it if needed. With bReturn false it is a forward move: unless the new
    /// panel is SEMI, the current top panel is closed, and when that top was SEMI the panel under
    /// it is closed too, since a semi panel is shown over its predecessor. The new panel is then
    /// pushed. With bReturn true nothing is closed or pushed; observers are told in both cases
    /// before the panel opens.
    /// </summary>
    public void OpenPanel(EPANEL name, bool bReturn = false)
    {
        PanelBase panel = GetPanel(name);
        if (panel != null) {
            // A parent equal to the manager's transform means ClearPanelObject parked this panel.
            if(panel.cachingTR.parent == this.cachingTR) {
                MoveToCamera(panel);
            }
        }else {
            if (AddPanel(name)) {
                panel = dicPanel[(int)name];
            }
            else {
                Debug.LogError(string.Format("failed to SetPanel : panel {0}", name));
                Debug.LogError("존재하지 않는 패널입니다. 로비로 이동합니다.");
                // Falls back to HOME, and this lookup expects HOME to be loaded already.
                panel = dicPanel[(int)EPANEL.HOME];
            }
        }

        if(panel != null)
        {
            if(bReturn == false)
            {//return 이아니라 진짜 다음 페이지로 넘어가는것일때
                if(panel.PanelType != PanelBase.EPANEL_TYPE.EPANEL_SEMI)
                {
                    // With an empty stack this is a synthetic HOME entry, so the loaded HOME panel
                    // is the one closed.
                    PanelStack prevStack = GetLastPanelStack();
                    PanelBase p = GetPanel(prevStack._name);
                    if (p != null)
                    {
                        p.ClosePanel();
                        if (p.PanelType == PanelBase.EPANEL_TYPE.EPANEL_SEMI)
                        {
                            // Example: stack [HOME, UNIT, MAIL(semi)] and opening MARKET closes
                            // MAIL, finds it at index 2, also closes UNIT at index 1, then pushes
                            // MARKET.
                            int index = lstPanelStack.FindLastIndex(item => { return item._name == prevStack; });
                            if (index > 0)
                            {
                                index--;
                                PanelBase previousPanel = GetPanel(lstPanelStack[index]._name);
                                if (previousPanel != null)
                                    previousPanel.ClosePanel();
                            }
                        }
                    }
                }
                PushPanelStack(name,panel.PanelType);
            }
            CheckObserverMethod(panel.PanelType,name, bReturn);
            panel.OpenPanel(bReturn);
        }

    }
    /// <summary>
    /// Goes back one level: pops the top entry and reopens the new top with bReturn true, so
    /// nothing is pushed or closed. The popped panel itself is not closed here, so callers close it
    /// when needed. If the new top is SEMI, the panel beneath it is reopened as well, and with an
    /// empty stack HOME is opened.
    /// </summary>
    public void MovePrev()
    {
        PanelStack top = PopPanelStack();
        PanelStack movePanel = GetLastPanelStack();
        OpenPanel(movePanel._name, true);
        if (movePanel._type == PanelBase.EPANEL_TYPE.EPANEL_SEMI)
        {
            // Example: from [HOME, UNIT, MAIL(semi), SHOP], popping SHOP opens MAIL, whose index 2
            // leads to reopening UNIT at index 1.
            int index = lstPanelStack.FindLastIndex(item => { return item._name == movePanel; });
            if (index > 0)
                OpenPanel(lstPanelStack[index - 1]._name, true);
        }

    }
    /// <summary>
    /// Relies on OpenPanel having published the DeckSetting property through SetPanelScript before
    /// Init runs.
    /// </summary>
    public void OpenDeckSetting(Def.EGAME_MODE_TYPE gameMode,int stagePID, bool bReturn = false)
    {
        OpenPanel(EPANEL.DECKSETTING, bReturn);
        DeckSetting.Init(gameMode, stagePID);
    }
    /// <summary>
    /// Null when the panel was never loaded or was dropped from dicPanel.
    /// </summary>
    public PanelBase GetPanel(EPANEL type)
    {
        PanelBase panel = null;
        dicPanel.TryGetValue((int)type, out panel);
        return panel;
    }
    public void SetPanelActive(EPANEL type, bool bActive)
    {
        PanelBase
            panel = GetPanel(type);
        if(panel != null)
        {
            panel.SetActive(bActive);
        }
    }
    /// <summary>
    /// BACKGROUND and MAIN_TOP stay out of the stack, so MovePrev never lands on them.
    /// </summary>
    private void PushPanelStack(EPANEL name, PanelBase.EPANEL_TYPE type)
    {
        if (name == EPANEL.BACKGROUND || name == EPANEL.MAIN_TOP) return;
        lstPanelStack.Add(new PanelStack(name, type));
    }
    /// <summary>
    /// Removes the last entry with the top's name; on an empty stack the synthetic HOME entry
    /// matches nothing, and the stack stays empty.
    /// </summary>
    private PanelStack PopPanelStack()
    {
        PanelStack top = GetLastPanelStack();
        RemoveStack(top._name);
        return top;
    }
    private bool CheckThisPanelInStack(EPANEL _Panel)
    {
        int index = lstPanelStack.FindIndex(item => { return item == _Panel; });
        return !(index == -1);
    }
    /// <summary>
    /// Removes only the most recent entry for the id and leaves earlier occurrences in place.
    /// </summary>
    private void RemoveStack(EPANEL _stackPanel)
    {
        int ret = lstPanelStack.FindLastIndex(item => { return item == _stackPanel; });
        if(ret != -1)
            lstPanelStack.RemoveAt(ret);
    }
    public void RemoveStackAll()
    {
        lstPanelStack.Clear();
    }
    /// <summary>
    /// Truncates the stack after the first occurrence of the id. Example: [HOME, UNIT, ENHANCE]
    /// with HOME leaves [HOME]; an absent id gives -1, the start becomes 0, and everything is
    /// removed.
    /// </summary>
    private void RemoveStackAll(EPANEL panel)
    {
        int index = lstPanelStack.FindIndex(item => { return item == panel; });
        index++;
        while(lstPanelStack.Count > index)
        {
            lstPanelStack.RemoveAt(index);
        }
    }
    /// <summary>
    /// Current stack entry; an empty stack yields a new HOME entry of default type rather than
    /// null, which the callers' unguarded member access relies on.
    /// </summary>
    private PanelStack GetLastPanelStack()
    {
        PanelStack p = null;
        int cnt = lstPanelStack.Count;
        if(cnt > 0)
        {
            p = lstPanelStack[cnt-1];
        }else
            p = new PanelStack(EPANEL.HOME, PanelBase.EPANEL_TYPE.EPANEL_DEFAULT);
        return p;
    }
    public EPANEL GetNowPanel()
    {
        return GetLastPanelStack()._name;
    }
    /// <summary>
    /// Reads the panel's own active state; an unloaded panel counts as inactive.
    /// </summary>
    public bool CheckPanelActive(EPANEL type)
    {
        PanelBase
            p = GetPanel(type);
        return (p == null) ? false : p.IsActive();
    }
    public bool IsActiveSemiPanel()
    {
        PanelStack s = GetLastPanelStack();
        return s._type == PanelBase.EPANEL_TYPE.EPANEL_SEMI;
    }
    /// <summary>
    /// An unloaded panel reports the default type.
    /// </summary>
    public PanelBase.EPANEL_TYPE GetPanelType(EPANEL type)
    {
        PanelBase p = GetPanel(type);
        return (p == null) ? PanelBase.EPANEL_TYPE.EPANEL_DEFAULT : p.PanelType;
    }
    /// <summary>
    /// Handles the escape key for the active panels in priority order. First comes a semi panel,
    /// then the top bar's home info view when its button state is set and it is shown, then a
    /// default panel other than HOME or BACKGROUND. Returns false when none applies, so the caller
    /// can handle the key. If several active panels fall in one category, the one enumerated last
    /// wins.
    /// </summary>
    public bool EscCloseEvent()
    {
        PanelBase semiPanel = null;
        PanelBase defaultPanel = null;
        PanelBase topPanel = null;

        foreach(var data in dicPanel)
        {
            if (data.Value.activeSelf)
            {
                if (data.Value.PanelType == PanelBase.EPANEL_TYPE.EPANEL_SEMI)
                    semiPanel = data.Value;
                else if(data.Value.PanelType == PanelBase.EPANEL_TYPE.EPANEL_DEFAULT &&
                    data.Value.PanelName!=EPANEL.HOME &&
                    data.Value.PanelName != EPANEL.BACKGROUND)
                {
                    defaultPanel = data.Value;
                }
                else if(data.Value.PanelType == PanelBase.EPANEL_TYPE.EPANEL_TOP &&
                    data.Value.PanelName == EPANEL.MAIN_TOP
                    )
                {
                    var topUI = data.Value as UI_TopInfo_Manager;
                    if (topUI.script_HomeInfo.GetButtonState() && topUI.script_HomeInfo.activeSelf)
                        topPanel = data.Value;
                }
            }
        }

        if(semiPanel != null)
        {
            semiPanel.ESCCloseEvent();
            return true;
        }
        else if (topPanel != null)
        {
            var topUI = topPanel as UI_TopInfo_Manager;
            topUI.script_HomeInfo.OnClose();
            return true;
        }
        else if (defaultPanel != null)
            defaultPanel.ESCCloseEvent();
        else
            return false;

        return true;
    }
    #region 패널과 패널 사이를 넘어가는 함수관련 옵저버용 함수모음
    /// <summary>
    /// BACKGROUND- and TOP-type panels do not count as panel changes, so observers hear only about
    /// content panels; null entries are skipped.
    /// </summary>
    private void CheckObserverMethod(PanelBase.EPANEL_TYPE _eChangeType,EPANEL name, bool bReturn)
    {
        if (_eChangeType == PanelBase.EPANEL_TYPE.EPANEL_BACKGROUND || _eChangeType == PanelBase.EPANEL_TYPE.EPANEL_TOP) return;
        foreach (var item in lstObserverMethod)
        {
            if (item == null) continue;
            item(name,bReturn);
        }
    }
    /// <summary>
    /// Null and already registered delegates are ignored, so entering the lobby again does not
    /// register the popup check twice.
    /// </summary>
    public void AddChangePanelObserver(ObserveChangePanel _method)
    {
        if (_method == null) return;
        if(!lstObserverMethod.Contains(_method))
            lstObserverMethod.Add(_method);
    }
    /// <summary>
    /// Removes the first equal delegate; delegates compare by target and method, so an equivalent
    /// new delegate instance also matches.
    /// </summary>
    public void DelChangePanelObserver(ObserveChangePanel _method)
    {
        if (lstObserverMethod.Contains(_method))
        {
            int index = lstObserverMethod.FindIndex(item => { return item == _method; });
            lstObserverMethod.RemoveAt(index);
        }
    }
    private void ClearObserverMethods()
    {
        for(int i=0;i< lstObserverMethod.Count; i++)
        {
            lstObserverMethod[i] = null;
        }
        lstObserverMethod.Clear();
    }
    #endregion
    /// <summary>
    /// Refreshes localized labels under each active direct child of the first UIAnchor, which
    /// includes the panel root; inactive children are skipped.
    /// </summary>
    public void Notify_ChangeLanguage()
    {
        UIAnchor anchor = UnityEngine.Object.FindObjectOfType<UIAnchor>();
        UnityEngine.Transform tr = anchor.transform;
        int childCnt = tr.childCount;
        for (int i = 0; i < childCnt; i++)
        {
            if (tr.GetChild(i).gameObject.activeSelf)
                Util.ChangeLabelRecursively(tr.GetChild(i));
        }
    }
    /// <summary>
    /// Jumps straight to a content screen. ATTENDANCE and EVENT first open HOME so the content is
    /// pushed above it, and DAILY_DUNGEON with a nonzero iValue also opens that dungeon in the
    /// given mode. ITEM_ENHANCE and values with no case do nothing.
    /// </summary>
    public void MoveToContentsPanel(Def.ECONTENTS_TYPE contents, Def.EGAME_MODE_TYPE mode= Def.EGAME_MODE_TYPE.END, int iValue=0)
    {
        switch(contents)
        {
            case Def.ECONTENTS_TYPE.AKA_RAID:
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RAID);
                break;
            case Def.ECONTENTS_TYPE.ATTENDANCE:
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.HOME);
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ATTENDANCE);
                break;
            case Def.ECONTENTS_TYPE.BM_SHOP:
                UI_BMShop.OpenBMShop(SRNet.ESHOP_TYPE.TREASURE_BOX);
                break;
            case Def.ECONTENTS_TYPE.DAILY_DUNGEON:
                MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.DAILY_DUNGEON);
                if (iValue != 0)
                    MonoSingleton<PanelManager>.instance.DailyDungeon.OpenDungeonAt(mode, iValue);
                break;
            case Def.ECONTENTS_TYPE.EVENT:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.HOME);
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.EVENT);
                break;
            case Def.ECONTENTS_TYPE.FRIEND:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.FRIEND);
                break;
            case Def.ECONTENTS_TYPE.GUILD:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.GUILD);
                break;
            case Def.ECONTENTS_TYPE.ITEM_ENHANCE: break;
            case Def.ECONTENTS_TYPE.MAGIC_BOOK:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.SPELLBOOK);
                break;
            case Def.ECONTENTS_TYPE.MARKET_BALCK:
                UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.BLACK, false);
                break;
            case Def.ECONTENTS_TYPE.MARKET_HIDDEN:
                UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.HIDDEN, false);
                break;
            case Def.ECONTENTS_TYPE.MARKET_NORMAL:
                UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.NORMAL, false);
                break;
            case Def.ECONTENTS_TYPE.MODE_ARENA:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.ARENA);
                break;
            case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_HEROIC:
                MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.ADVENTURE_ENTER);
                UI_Adventure_Manager.SetAdventure(Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
                break;
            case Def.ECONTENTS_TYPE.MODE_CAMPAIGN_NORMAL:
                MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.ADVENTURE_ENTER);
                UI_Adventure_Manager.SetAdventure(Def.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                break;
            case Def.ECONTENTS_TYPE.MODE_EXPLORE:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.EXPLORE);
                break;
            case Def.ECONTENTS_TYPE.MODE_SUMMONERS_WAR:
                MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.SUMMONTRAINING);
                break;
            case Def.ECONTENTS_TYPE.MODE_CHAOSTOWER:
                MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.InitAppearPlace();
                UI_ChaosTower.OpenChaosTower_At(iValue);
                break;
            case Def.ECONTENTS_TYPE.HEAVENLY_ISLAND:
                MonoSingleton<PanelManager>.instance.OpenPanel(EPANEL.HEAVENLY_ISLAND);
                break;
        }
    }
    /// <summary>
    /// Requires MAIN_TOP to be loaded, since the Top property is set only then.
    /// </summary>
    public void SetChattingButtonShow(bool bShow)
    {
        Top.script_TopInfo.SetChattingButtonShow(bShow);
    }
    #endregion


    #region Recv_Recive
    /// <summary>
    /// Routes a combine reply to the unit card view when UNIT is the current stack entry, otherwise
    /// to the inventory if it is active, passing the first combined item's PID and the quantity now
    /// held. That branch expects lst_Item to hold at least one item. Gold is updated and the gold
    /// display refreshed in every case.
    /// </summary>
    public void Recv_Rpy_Item_Combine(ref SRNet.Rpy_Item_Combine rpy)
    {
        if (GetNowPanel() == EPANEL.UNIT)
        {
            Unit.CardInfo.Recv_Rpy_Item_Combine();
        }
        else if (MonoSingleton<PanelManager>.instance.CheckPanelActive(EPANEL.INVENTORY))
        {
            int cnt = MonoSingleton<Info_Manager>.instance.Item.GetHaveItemQty(rpy.lst_Item[0].iPID);
            Inventory.Recv_Rpy_Item_Combine(rpy.lst_Item[0].iPID, cnt);
        }
        MonoSingleton<Info_Manager>.instance.User.SetGold(rpy.iGold);
        Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
    }
    public void Recv_Rpy_Char_SkillUp()
    {
        UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_Char_SkillUp();
        Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
    }
    public void Recv_Rpy_Artifact_Enhance()
    {
        UI_Unit_CardInfo.GetUnitScript().Recv_Rpy_Artifact_Enhance();
        Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EGOLD);
        Top.script_TopInfo.UpdateTop(UI_TopInfo.ETOPINFO_TYPE.EDIA);
    }
    public void Recv_Rpy_Mail_Take()
    {
        Top.script_TopInfo.UpdateAllTop();
    }
    /// <summary>
    /// Forwards to the panel that shows the cleared mode, and both checks tolerate that panel not
    /// being loaded.
    /// </summary>
    public void Recv_Rpy_ClearTicket(ref SRNet.Rpy_ClearTicket rpy, int iShowExp, int iShowGold)
    {
        var gameMode = (Def.EGAME_MODE_TYPE)rpy.byGameMode;
        switch (gameMode)
        {
            case Def.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                if(Adventure != null)
                    Adventure.Recv_Rpy_ClearTicket(gameMode, rpy.iStage_PID);
                break;
            case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
            case Def.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
            case Def.EGAME_MODE_TYPE.HERO_TEST1:
            case Def.EGAME_MODE_TYPE.HERO_TEST2:
            case Def.EGAME_MODE_TYPE.HERO_TEST3:
                if(DailyDungeon != null)
                    DailyDungeon.GetDungeonScript().RefreshInfo();
                break;
        }
    }
    /// <summary>
    /// Refreshes the market buttons on HOME when it is loaded, the top bar always, and the BM shop
    /// only when it is the current panel.
    /// </summary>
    public void Recv_Rpy_Overlapped_Dia()
    {
        if(Home != null)
        {
            Home.SetBlackMarketButton();
            Home.SetHiddenMarketButton();
        }
        Top.RefreshTopInfo();
        if(GetNowPanel() == EPANEL.BM_SHOP)
        {
            BMShop.Refresh();
        }
    }
    /// <summary>
    /// During deck setting, the deck panel is closed explicitly before MovePrev, because MovePrev
    /// does not close the popped panel; the explore panel is then set to the given type and slot.
    /// Otherwise the explore panel is just activated.
    /// </summary>
    public void Recv_Rpy_Explore_My_Farm_State(UI_Explore_Manager.EEXPLORE_TYPE explType, byte byForceSelSlotIndex)
    {
        if (GetNowPanel() == EPANEL.DECKSETTING)
        {
            DeckSetting.ClosePanel();
            MovePrev();
            Explore.SetExplorePanel(explType, byForceSelSlotIndex);
        }
        else
        {
            SetPanelActive(EPANEL.EXPLORE, true);
        }
    }

    /// <summary>
    /// Activates the guild panel if hidden before passing the list on; Guild must already be
    /// loaded.
    /// </summary>
    public void Recv_Rpy_Guild_List(SRNet.Rpy_Guild_List rpy)
    {
        if(CheckPanelActive(PanelManager.EPANEL.GUILD) == false)
        {
            SetPanelActive(PanelManager.EPANEL.GUILD, true);
        }
        Guild.Recv_Rpy_Guild_List(rpy);
    }

    /// <summary>
    /// Refreshes an active guild panel, otherwise only activates it.
    /// </summary>
    public void Recv_Rpy_Guild_My_Guild_Info()
    {
        if(CheckPanelActive(EPANEL.GUILD) == true)
            Guild.Refresh();
        else
            Guild.SetActive(true);
    }
    
    /// <summary>
    /// This and the following guild handlers forward directly and need the guild panel to be
    /// loaded.
    /// </summary>
    public void Recv_Rpy_Guild_Search(SRNet.Rpy_Guild_Search rpy)
    {
        Guild.Recv_Rpy_Guild_Search(rpy);
    }

    public void Recv_Rpy_Guild_Manage(SRNet.Rpy_Guild_Manage rpy)
    {
        Guild.Recv_Rpy_Guild_Manage(rpy);
    }

    public void Recv_Rpy_Guild_Donate()
    {
        Guild.Recv_Rpy_Guild_Donate();
    }

    public void Recv_Rpy_Guild_Levelup(bool bBecameMaxLevel)
    {
        Guild.Recv_Rpy_Guild_Levelup(bBecameMaxLevel);
    }

    public void Recv_Rpy_Guild_Activity_List()
    {
        Guild.Recv_Rpy_Guild_Activity_List();
    }

    public void Recv_Rpy_Guild_Log()
    {
        Guild.Recv_Rpy_Guild_Log();
    }

    /// <summary>
    /// The roulette handlers forward to the loaded roulette panel, which must already exist.
    /// </summary>
    public void Recv_Rpy_Roulette_Gift_Info()
    {
        Roulette.Recv_Rpy_Roulette_Gift_Info();
    }

    public void Recv_Rpy_Roulette_Gift_Play(int iGiftPID)
    {
        Roulette.Recv_Rpy_Roulette_Gift_Play(iGiftPID);
    }
    #endregion
}
