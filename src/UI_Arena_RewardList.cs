/*
 * Drives the arena reward window. Each of the four tab handlers sets the current tab, refreshes
 * the fixed "my reward" row, and fills or refreshes its scroll panel. The panels call back into
 * SetCellData, which binds each row from the shared reward tables using that tab.
 * OpenArenaRewardList must run first: it reads the player's tier and points, caches the row count
 * and forces the season tab. A repeating timer writes the daily and season countdown labels while
 * the daily or season tab is showing; it is stopped on the other tabs and on close.
 */
using UnityEngine;

public class UI_Arena_RewardList : CachingMonoBehaviour, IScrollCellDataLinker
{
    public enum TOGGLE_TYPE_ARENAREWARD
    {
        FIRST_REWARD,   // 1등 업적
        DAILY_REWARD,   // 일일 보상
        WIN_REWARD,      // 승리 보상
        SEASON_REWARD,   // 시즌 보상
    };

    const int FirstRewardCount =   26;  // 1등 보상 -> 한페이지에서 표시되는 항목 갯수.
    const int RewardCount      =   10; // 보상 항목 -> 한페이지에서 표시되는 항목 갯수.
    const int WinRewardCount =   30; // 승리 보상 항목 갯수.
    const int SeasonRewardCount =   26; // 시즌리워드 항목 갯수.

    // 자동갱신이 수행되어야 하는 text 형식문구 목록.
    const string strArenaRewardTime = "ArenaReward";

    /// <summary>
    /// Read by SetCellData and SetMyRewardItem, so each toggle handler assigns it before touching
    /// its panel.
    /// </summary>
    private TOGGLE_TYPE_ARENAREWARD _CurToggleTab = TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD;

    // 1등
    [SerializeField] private UIButton Button_Tab_FirstReward;
    [SerializeField] private UIScrollPanel FirstReward;

    // 보상
    [SerializeField] private UIButton Button_Tab_RewardList ;
    [SerializeField] private UIScrollPanel RankRewardList;
    [SerializeField] private UILabel Label_DayRewardTime;

    // 승리 보상
    [SerializeField] private UIButton Button_Tab_WinReward;
    [SerializeField] private UIScrollPanel WinRewardList;

    // 시즌 보상
    [SerializeField] private UIButton Button_Tab_SeasonReward;
    [SerializeField] private UIScrollPanel SeasonRewardList;
    [SerializeField] private UILabel Label_SeasonRewardTime;

    // 하단 고정 UI.
    [SerializeField] private UI_Arena_RewardItem _MyRewardItem;
    [SerializeField] private UILabel Label_Rank;
    [SerializeField] private UILabel Label_Point;

	private byte byTear = 0;        // 현재 계급
	private int iRankPoint = 0;     // 현재 점수

    /// <summary>
    /// Row count cached from ListArenaRewardData by OpenArenaRewardList and used by the first,
    /// daily and win panels; the season panel counts ListArenaRewardDataShow instead.
    /// </summary>
    int iDataCnt = 0;

    /// <summary>
    /// Owns the countdown work; Awake creates it and OnDestroy disposes it.
    /// </summary>
    private LocalRefeatingTimeWork localTimeWork = null;

    private TimeWork dayRewardTime = null;

    #region MONO & OVERRIDE METHOD.
       
    void Awake()
    {
        // Registers this object as the row binder for each assigned panel, so SetCellData is
        // called for all four lists.
        if (null != FirstReward)
        {
            FirstReward.InitScrollPanel(this);
        }

        if (null != RankRewardList)
        {
            RankRewardList.InitScrollPanel(this);
        }

        if(null != WinRewardList)
        {
            WinRewardList.InitScrollPanel(this);
        }

        if(null != SeasonRewardList)
        {
            SeasonRewardList.InitScrollPanel(this);
        }

        localTimeWork = new LocalRefeatingTimeWork(this);

        // Creates the countdown from the current remaining daily time and registers
        // SetArenaRewardTime as its callback under the strArenaRewardTime key. Repetition starts
        // only when OnArenaRewardTime runs.
        dayRewardTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainArenaDayRewardTime());
        localTimeWork.InsertWork(strArenaRewardTime, SetArenaRewardTime, dayRewardTime);
    }

    // 비활성화. 
    void OnDisable()
    {        
        FirstReward.OnClosePanel();
    }

    protected override void OnDestroy()
    {
        RankRewardList = null;

        FirstReward = null;

        Button_Tab_RewardList = null;
        Button_Tab_FirstReward = null;
        Button_Tab_SeasonReward = null;

        Button_Tab_WinReward = null;
        WinRewardList = null;
        SeasonRewardList = null;

        Label_Rank = null;
        Label_Point = null;

        Label_DayRewardTime = null;
        Label_SeasonRewardTime = null;

        _MyRewardItem = null;

        localTimeWork.Dispose();
        localTimeWork = null;

        base.OnDestroy();
    }

	#endregion

    #region PUBLIC METHOD.

    public void OpenArenaRewardList()
    {
        SetRank();

        SetActive(true);

        // Tier values are 1-based while the reward table is 0-based: tier 3 reads entry 2, and
        // tier 0 gives -1, which clears both labels and skips the fixed row.
        int iTear = byTear - 1;

        var data = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData;
        if(0 <= iTear && 1 <= data.Count)
        {
            Label_Rank.text = data[iTear].TearName;
            Label_Point.text = iRankPoint.ToString();

            // 내 랭크 표시.
            SetMyRewardItem();
        }
        else
        {
            Label_Rank.text = string.Empty;
            Label_Point.text = string.Empty;
        }

        // Stored before any tab handler runs, so the first, daily and win panels know how many
        // rows to create.
        iDataCnt = data.Count;

        OnArenaRewardTime();

        // 아레나 열릴때마다 시즌리워드 버튼 강제누르기.
        EventDelegate.Execute(Button_Tab_SeasonReward.onClick);
        // Runs the season button's onClick delegates and then sets its UIToggle on, so the window
        // opens on the season tab with its button shown as selected.
        Button_Tab_SeasonReward.GetComponent<UIToggle>().value = true;
    }

    ////////////////////////////////////
    /// 현재 아레나의 랭크, 랭크포인트를 조회한다.
    ////////////////////////////////////
    public void SetRank()
    {
        Info_Arena refArena = MonoSingleton<Info_Manager>.instance.Arena;
        byTear = refArena.ArenaTear;
        iRankPoint = refArena.ArenaPoint;
    }

    /// <summary>
    /// 하단고정 랭크데이터 갱신을 위함.
    /// </summary>
    private void SetMyRewardItem()
    {
        // Uses the same 1-based tier lookup as OpenArenaRewardList, but a tier of 0 is kept as
        // index 0, so the fixed row still gets data.
        int iRank = byTear;
        if (0 < iRank)
        {
            iRank -= 1;
        }

        // Passes the current tab so the fixed row shows the same reward type as the list.
        _MyRewardItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[iRank], 0, _CurToggleTab);
    }

    public void SetFirstAchievementToggle(GameObject contents)
    {
        // The first-place and win tabs stop the countdown; the daily and season tabs start it.
        OffArenaRewardTime();

        _CurToggleTab = TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD;

        // 현재 표시되는 보상 정보에 대해.
        SetMyRewardItem();

        if(null != contents)
        {
            contents.SetActive( true);
        }

        // The first visit creates cells with SetData. Later visits call RefreshData, which
        // re-binds the existing cells through SetCellData using the tab just set.
        if( 0 == FirstReward.absCellCount)
        {
            FirstReward.SetData( iDataCnt );
        }
        else
        {
            FirstReward.RefreshData();
        }
        
    }

    public void SetRewardListToggle(GameObject contents)
    {
        OnArenaRewardTime();

        _CurToggleTab = TOGGLE_TYPE_ARENAREWARD.DAILY_REWARD;

        // 현재 표시되는 보상 정보에 대해.
        SetMyRewardItem();

        if (null != contents)
        {
            contents.SetActive( true);
        }

        if (0 == RankRewardList.absCellCount)
        {
            RankRewardList.SetData( iDataCnt );
        }
        else
        {
            RankRewardList.RefreshData();
        }
    }

    public void SetWinRewardToggle(GameObject contents)
    {
        OffArenaRewardTime();

        _CurToggleTab = TOGGLE_TYPE_ARENAREWARD.WIN_REWARD;

        // 현재 표시되는 보상 정보에 대해.
        SetMyRewardItem();

        if (null != contents)
        {
            contents.SetActive(true);
        }

        if (0 == WinRewardList.absCellCount)
        {
            WinRewardList.SetData(iDataCnt);
        }
        else
        {
            WinRewardList.RefreshData();
        }
    }

    public void SetSeasonRewardToggle(GameObject contents)
    {
        OnArenaRewardTime();

        _CurToggleTab = TOGGLE_TYPE_ARENAREWARD.SEASON_REWARD;

        // 현재 표시되는 보상 정보에 대해.
        SetMyRewardItem();

        if (null != contents)
        {
            contents.SetActive(true);
        }

        if (0 == SeasonRewardList.absCellCount)
        {
            // Season rows come from ListArenaRewardDataShow, so its own count is read here instead
            // of iDataCnt.
            int count = MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardDataShow.Count;
            SeasonRewardList.SetData(count);
        }
        else
        {
            SeasonRewardList.RefreshData();
        }
    }

	public void OnClose()
	{
        // Stops the countdown before hiding, so no tick writes labels while the window is closed.
        if(localTimeWork.IsOnRefeating())
        {
            localTimeWork.OffRefeating();
        }

        SetActive( false);
	}
	
	/// <summary>
	/// Tick callback: once the work reports it has ended, it is reloaded with the next remaining
	/// daily time, so the countdown restarts instead of staying at zero. Both labels use the
	/// "Arena34" template.
	/// </summary>
	private void SetArenaRewardTime(TimeWork work)
    {
        // 완료 -> 값 초기화 필요함.
        if( work.IsEnd())
        {
            work.SetTimeValue(TimeManager.GetRemainArenaDayRewardTime());
        }

        string textFormat = MonoSingleton<Info_Manager>.instance.String.GetString("Arena34");
        Label_DayRewardTime.text = string.Format(textFormat, work.GetTimeString( TimeWork.ETIME_FORMAT.HH_MM_SS ));
        Label_SeasonRewardTime.text = string.Format(textFormat, TimeManager.GetRemainArenaSeasonRewardTimeString());
    }
    
    private void OnArenaRewardTime()
    {
        // Returns without resetting the timer when it is already repeating, for example when
        // switching from the daily tab to the season tab.
        if( true == localTimeWork.IsOnRefeating() )
        {
            return;
        }

        // Resets from the current remaining time and writes both labels at once, so they show
        // correct text before the first tick.
        dayRewardTime.SetTimeValue(TimeManager.GetRemainArenaDayRewardTime());

        string textFormat = MonoSingleton<Info_Manager>.instance.String.GetString("Arena34");
        Label_DayRewardTime.text = string.Format(textFormat, dayRewardTime.GetTimeString( TimeWork.ETIME_FORMAT.HH_MM_SS ));
        Label_SeasonRewardTime.text = string.Format(textFormat, TimeManager.GetRemainArenaSeasonRewardTimeString());

        localTimeWork.OnRefeating();
    }

    private void OffArenaRewardTime()
    {
        localTimeWork.OffRefeating();
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Cells of any other type are ignored.
        UI_Arena_RewardItem uiItem = uiCell as UI_Arena_RewardItem;
        if (null == uiItem)
        {
            return;
        }

        switch( _CurToggleTab)
        {
            case TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD:
                // Out-of-range indexes leave the cell as it was. The first three tabs read the
                // same list and differ only in the tab passed to Init.
                if (0 <= idxItem && MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData.Count > idxItem)
                {
                    uiItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[idxItem], idxItem, _CurToggleTab);
                }
                break;
            case TOGGLE_TYPE_ARENAREWARD.DAILY_REWARD:
                if (0 <= idxItem && MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData.Count > idxItem)
                {
                    uiItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[idxItem], idxItem, _CurToggleTab);
                }
                break;
            case TOGGLE_TYPE_ARENAREWARD.WIN_REWARD:
                if (0 <= idxItem && MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData.Count > idxItem)
                {
                    uiItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[idxItem], idxItem, _CurToggleTab);
                }
                break;
            case TOGGLE_TYPE_ARENAREWARD.SEASON_REWARD:
                if (0 <= idxItem && MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardDataShow.Count > idxItem)
                {
                    uiItem.Init(MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardDataShow[idxItem], idxItem, _CurToggleTab);
                }
                break;
        }
    }

    #endregion
}
