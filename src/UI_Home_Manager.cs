/*
 * Runs the home panel. Awake maps every child UI_HomeButton by type and creates a repeating time
 * worker; each activation then sets the game mode, logs a lobby activity, starts the worker and
 * calls Refresh. Refresh sets button, market and island visibility and registers three
 * string-keyed countdown callbacks, each updating its label per tick and removing itself when its
 * timer ends. The island callback's end also sets bSendIsland and starts a 60-second server poll,
 * which stops itself once the flag clears or the panel hides. Two helpers scroll the home view to
 * a button or a world point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SRNet;
using UnityEngine;

public class UI_Home_Manager : PanelBase
{
    private Dictionary<UI_HomeButton.eHOMEBUTTON, UI_HomeButton> buttonObjects;

    [SerializeField]
    private StateButton _Heavenly_StateBtn;

    [SerializeField]
    private UITexture Tex_IslandIcon;
    [SerializeField]
    private UILabel Label_BlackMarketTime;
    [SerializeField]
    private UILabel Label_HiddenMarketTime;
    [SerializeField]
    private UILabel Label_HeavenlyTime;

    [SerializeField]
    private UIScrollView Scroll_Home;
    [SerializeField]
    private Transform trScrollTemp;

    private LocalRefeatingTimeWork localTimeWork;
    private bool bSendIsland = false;

    /// <summary>
    /// These are the keys under which the countdown callbacks are registered with localTimeWork.
    /// StopWork uses the same strings to remove them.
    /// </summary>
    private readonly string strHiddenMarketTime = "HiddenMakret";
    private readonly string strBlackMarketTime = "BlackMakret";
    private readonly string strHeavenlyIslandTime = "Heavenly_Island_Time";

    protected override void Awake()
    {
        base.Awake();
        InitHomeButtonObject();
        localTimeWork = new LocalRefeatingTimeWork(this);
    }

    protected override void OnDestroy()
    {
        _Heavenly_StateBtn = null;

        base.OnDestroy();

        Util.DicDeleteAll(ref buttonObjects);

        if (localTimeWork != null)
        {
            localTimeWork.Dispose();
        }
        localTimeWork = null;
    }

    /// <summary>
    /// Starts the repeating worker before Refresh registers its callbacks. OnDisable turns it off
    /// and also cancels any island polling.
    /// </summary>
    protected override void ActiveEvent()
    {
        MonoSingleton<Info_Manager>.instance.Map.SetGameMode(Def.EGAME_MODE_TYPE.END);
        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneLobby);
        localTimeWork.OnRefeating();
        Refresh();
    }

    void OnDisable()
    {
        localTimeWork.OffRefeating();
        CancelInvoke("RequestIslandData");
    }

    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);

        MonoSingleton<StageManager>.instance.ApplyBloomEfxOption();
    }

    void InitHomeButtonObject()
    {
        buttonObjects = new Dictionary<UI_HomeButton.eHOMEBUTTON, UI_HomeButton>();

        // GetComponentsInChildren without arguments skips inactive children, and Dictionary.Add
        // throws on a repeated key. So every button must be active at Awake and carry a distinct
        // eButtonType.
        UI_HomeButton[] buttons = cachingTR.GetComponentsInChildren<UI_HomeButton>();
        IEnumerator iter = buttons.GetEnumerator();

        while (iter.MoveNext())
        {
            UI_HomeButton homeButton = iter.Current as UI_HomeButton;
            buttonObjects.Add(homeButton.eButtonType, homeButton);
        }
    }

    /// <summary>
    /// Returns null, with a logged error, for a type that was not registered. The market and scroll
    /// helpers use the result without checking, so their button types must be present.
    /// </summary>
    public UI_HomeButton GetContentsButton(UI_HomeButton.eHOMEBUTTON type)
    {
        if (buttonObjects.ContainsKey(type) == false)
        {
            Debug.LogError(string.Format("UI_Home_Manager Error : GetContentsButton method error. not have {0}", type));
            return null;
        }

        return buttonObjects[type];
    }

    /// <summary>
    /// Re-checks each button's level limit and sets market and island visibility. It then fills the
    /// island label once immediately, before registering the three per-tick callbacks. The
    /// callbacks never read their TimeWork argument, so passing null is fine.
    /// </summary>
    public override void Refresh()
    {
        var iter = buttonObjects.GetEnumerator();
        
        while(iter.MoveNext())
        {
            iter.Current.Value.CheckLimitLevel();
        }
        SetHiddenMarketButton();
        SetBlackMarketButton();
        SetHeavenlyIsland_UI();
        SetHeavenlyIslandTimeUI(null);
        localTimeWork.InsertWork(strHiddenMarketTime, SetHiddenMarketTimeUI);
        localTimeWork.InsertWork(strBlackMarketTime, SetBlackMarketTimeUI);
        localTimeWork.InsertWork(strHeavenlyIslandTime, SetHeavenlyIslandTimeUI);
    }

    /// <summary>
    /// An open market is shown at full alpha. A closed one is hidden when the user's VIP grade is
    /// below the grade needed to open it, otherwise shown dimmed to 0.5. Example: with a required
    /// grade of 3, a user at grade 2 sees nothing, while grade 3 sees it dimmed.
    /// </summary>
    public void SetHiddenMarketButton()
    {
        UI_HomeButton hiddenMarketObject = GetContentsButton(UI_HomeButton.eHOMEBUTTON.MARKET_MYSTERY);
        UIWidget itemWidget = hiddenMarketObject.transform.FindChild("Categori").GetComponent<UIWidget>();
        
        if (MonoSingleton<Info_Manager>.instance.Market.IsOpenHiddenMarket() == true)
        {
            itemWidget.alpha = 1;
            hiddenMarketObject.gameObject.SetActive(true);
        }
        else
        {
            if (MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN) > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
            {
                hiddenMarketObject.gameObject.SetActive(false);
            }
            else
            {
                hiddenMarketObject.gameObject.SetActive(true);
            }
            itemWidget.alpha = 0.5f;
        }
    }

    /// <summary>
    /// Same rules as SetHiddenMarketButton, using the black market's open flag and VIP requirement.
    /// </summary>
    public void SetBlackMarketButton()
    {
        UI_HomeButton blackMarketObject = GetContentsButton(UI_HomeButton.eHOMEBUTTON.MARKET_BLACK);
        UIWidget itemWidget = blackMarketObject.transform.FindChild("Categori").GetComponent<UIWidget>();

        if( MonoSingleton<Info_Manager>.instance.Market.IsOpenBlackMarket() == true )
        {
            itemWidget.alpha = 1;
            blackMarketObject.gameObject.SetActive(true);
        }
        else
        {
            if (MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK) > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
            {
                blackMarketObject.gameObject.SetActive(false);
            }
            else
            {
                blackMarketObject.gameObject.SetActive(true);
            }
            itemWidget.alpha = 0.5f;
        }
    }

    void SetHiddenMarketTimeUI(TimeWork work)
    {
        // When the timer ends, the label is cleared, the button re-evaluated and this callback
        // removed. It stays silent until Refresh registers it again.
        if( MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN) == true )
        {
            Label_HiddenMarketTime.text = string.Empty;
            SetHiddenMarketButton();
            localTimeWork.StopWork(strHiddenMarketTime);
        }
        else
        {
            Label_HiddenMarketTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_HIDDEN, TimeWork.ETIME_FORMAT.HH_MM_SS);
        }
    }

    void SetBlackMarketTimeUI(TimeWork work)
    {
        if (MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK) == true)
        {
            Label_BlackMarketTime.text = string.Empty;
            SetBlackMarketButton();
            localTimeWork.StopWork(strBlackMarketTime);
        }
        else
        {
            Label_BlackMarketTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.MARKET_BLACK, TimeWork.ETIME_FORMAT.HH_MM_SS);
        }
    }

    void SetHeavenlyIsland_UI()
    {
        bool bOpen = MonoSingleton<Info_Manager>.instance.HeavenlyIsland.IsOpenHeavenlyIsland();
        TimeSpan heavenlyTime = MonoSingleton<TimeManager>.instance.GetTime(TimeWork.ETIME_KEY.HEAVENLY_ISLAND);

        bool bShow = true;
        // A closed island is shown only once its remaining time drops below
        // HEAVENLY_ISLAND_SHOW_TIME_SEC; an open island is always shown.
        if (bOpen == false && heavenlyTime.TotalSeconds >= Info_HeavenlyIsland.HEAVENLY_ISLAND_SHOW_TIME_SEC)
        {
            bShow = false;
        }

        if( bShow == true )
        {
            var data = MonoSingleton<Info_Manager>.instance.HeavenlyIsland.GetCurIslandData();
            // The boss icon changes only when current island data exists; otherwise the texture
            // keeps what it showed before.
            bool bData = (data == null);
            if( bData == false )
            {
                IconUtil.SetCharSmallFaceIcon(Tex_IslandIcon, data.BossIconPID.ToString());
            }
        }

        Tex_IslandIcon.SetActive(bShow);
        _Heavenly_StateBtn.SetState(bShow ? bOpen : false);
        _Heavenly_StateBtn.SetActive(bShow);
    }

    void SetHeavenlyIslandTimeUI(TimeWork work)
    {
        // On timer end, this stops the callback, hides the label, flags that island data should be
        // requested and starts polling the server.
        if( MonoSingleton<TimeManager>.instance.IsEndWork( TimeWork.ETIME_KEY.HEAVENLY_ISLAND ) == true )
        {
            localTimeWork.StopWork(strHeavenlyIslandTime);
            Label_HeavenlyTime.SetActive(false);

            bSendIsland = true;
            SetHeavenlyIsland_UI();

            RefeatCheckIsland();
        }
        else
        {
            // Clearing bSendIsland makes the next RequestIslandData call cancel the polling.
            bSendIsland = false;
            Label_HeavenlyTime.SetActive(true);

            bool bOpen = MonoSingleton<Info_Manager>.instance.HeavenlyIsland.IsOpenHeavenlyIsland();
            TimeSpan heavenlyTime = MonoSingleton<TimeManager>.instance.GetTime(TimeWork.ETIME_KEY.HEAVENLY_ISLAND);

            bool bShow = true;

            // Same visibility rule as SetHeavenlyIsland_UI. A hidden island keeps the label object
            // active but disables the label component.
            if( bOpen == false && heavenlyTime.TotalSeconds >= Info_HeavenlyIsland.HEAVENLY_ISLAND_SHOW_TIME_SEC )
            {
                bShow = false;
            }

            Label_HeavenlyTime.enabled = bShow;

            if (Label_HeavenlyTime.enabled)
            {
                // Picks between two string-table keys by open state, then places the localized
                // text above an HH:MM:SS countdown.
                string strLang = bOpen == true ? "HeavenlyIsland6" : "HeavenlyIsland5";
                strLang = MonoSingleton<Info_Manager>.instance.String.GetString(strLang);

                Label_HeavenlyTime.text = string.Format("{0}\n{1}",
                    strLang,
                    MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.HEAVENLY_ISLAND, TimeWork.ETIME_FORMAT.HH_MM_SS));
            }
        }
    }

    void RefeatCheckIsland()
    {
        // The IsInvoking guard keeps repeated timer-end ticks from stacking schedules. The first
        // request fires at once, then every 60 seconds.
        if (IsInvoking("RequestIslandData") == false)
        {
            InvokeRepeating("RequestIslandData", 0f, 60f);
        }
    }

    void RequestIslandData()
    {
        // Cancels itself once the countdown is running again or the panel object is inactive.
        // Requests therefore repeat only while the island timer has ended and the panel is
        // visible.
        if (bSendIsland == false || cachingGO.activeSelf == false)
        {
            CancelInvoke("RequestIslandData");
            return;
        }
        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Heavenly_Island_Info(1);
    }

    public void MovePanelToButton(UI_HomeButton.eHOMEBUTTON button)
    {
        // Moves the helper transform onto the button in world space, then scrolls by its resulting
        // local position.
        Transform buttonTR = GetContentsButton(button).transform;
        trScrollTemp.position = buttonTR.position;
        Scroll_Home.MoveRelative(trScrollTemp.localPosition);
    }

    public void MovePanel( Vector3 worldPos )
    {
        trScrollTemp.position = worldPos;

        // Only x is used: the offset is the scroll view's local x minus the target's. Example:
        // scroll x -100 and target x 700 give -800, which is clamped to -658; target x -50 gives
        // -50, which is kept.
        Vector3 basePos = new Vector3(trScrollTemp.localPosition.x, 0);
        Vector3 vecToDest = Scroll_Home.transform.localPosition - basePos;

        if( vecToDest.x < -658 )
        {
            vecToDest = new Vector3(-658, 0);
        }
        else if( vecToDest.x > 0 )
        {
            vecToDest = new Vector3(0, 0);
        }
        
        SpringPanel.Begin(Scroll_Home.gameObject, vecToDest, 3f);
    }

    public void OnClickEmptyContents()
    {
        OpenToastUpdateLater();
    }

    public void OnClickRaid()
    {
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RAID, false);
    }

    void OpenToastUpdateLater()
    {
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info13", 0.5f, null);
    }
}
