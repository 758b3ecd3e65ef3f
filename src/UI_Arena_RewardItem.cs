/*
 * Fills one row of the arena reward lists. Init stores which tab is showing, and SetData then
 * picks that tab's grade range and tier name, writes the score-range label, tints the background
 * by whether the row is reached, and loads that tab's reward array into the item slots. Rows are
 * bound by UI_Arena_RewardList.SetCellData while scrolling, and the same class also backs that
 * list's fixed "my reward" row. Cells are reused, so each call resets every visual it touches:
 * hidden slots, the info label and the tint.
 */
using UnityEngine;

/// <summary>
/// 하나의 항목을 출력한다. 
/// 1등 업적 : 연속적인 1등 횟수
/// 일일 보상 : 티어별 일일보상 목록
/// 승리 보상 : 아레나 승리시 획득 보상
/// 
/// -> 소속 class : UI_Arena_RewardList
/// 
/// </summary>
public class UI_Arena_RewardItem : UIScrollCell
{
    /// <summary>
    /// Read by SetData to choose season or normal grade fields and which reward array to show, so
    /// Init must set it before SetData runs.
    /// </summary>
    private UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD _CurrentTab = UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD;

    [SerializeField] private UISprite Sprite_Back;

    [SerializeField] private UISprite Sprite_Tear;
    [SerializeField] private UILabel Label_Tear;
    [SerializeField] private UILabel Label_RankPoint;                   // 랭크 포인트 문자
    [SerializeField] private UILabel Label_RewardInfo;                  // 보상 정보. (1등 달성을 Toggle 목록에선 표시되지 않아야한다.)
    [SerializeField] private UI_ArenaRank rankRome;                     // 로마숫자
    [SerializeField] private UI_Arena_RewardItemSlot[] _RewardSlot;     // 지급되는 아이템 목록 slot

    #region VIRTUAL METHODs.

    protected override void OnDestroy()
    {
        Sprite_Tear = null;
        Label_Tear = null;
        Label_RankPoint = null;
        Label_RewardInfo = null;
        rankRome = null;

        _RewardSlot = null;

        base.OnDestroy();
    }

    #endregion

    /// <summary>
    /// 1개의 항목만 설정 및 출력한다.
    /// </summary>
    public void Init( Info_Reward.SArenaReward data, int index, UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD _currentTab )
    {
        _CurrentTab = _currentTab;
        SetData(data);
    }

    private void SetData(Info_Reward.SArenaReward data)
    {
        int iMax = 0;
        int iMin = 0;
        // The season tab reads the season grade bounds; every other tab shares GradeMin and
        // GradeMax.
        if (UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.SEASON_REWARD == _CurrentTab)
        {
            iMax = data.GradeMaxSeason;
            iMin = data.GradeMinSeason;
        }
        else
        {
            iMax = data.GradeMax;
            iMin = data.GradeMin;
        }

        var refInfoDB = MonoSingleton<Info_Manager>.instance;

        // 로마숫자 처리.
        refInfoDB.Reward.SetTearImg(Sprite_Tear, data.TearNumber);
        rankRome.SetRank(data.TearNumber);
        if (UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.SEASON_REWARD == _CurrentTab)
            Label_Tear.text = data.TearNameSeason;
        else
        Label_Tear.text = data.TearName;

        // 점수 정보.
        string strGrade = string.Empty;

        // A zero upper grade means the row is described by NeedRankMin and NeedRankMax instead of
        // a point range.
        if (0 == iMax)
        {
            string textResult = Util.ConvNumberToStringWithComma(data.NeedRankMin);
            string textRangePayload = string.Empty;
            // Equal bounds print one number: NeedRankMin 1 and NeedRankMax 1 give "1", while 1 and
            // 10 give "1-10", before the text is placed into the "Arena41" template.
            if (data.NeedRankMin == data.NeedRankMax)
            {
                textRangePayload = textResult;
            }
            else
            {
                textRangePayload = string.Format("{0}-{1}", textResult, Util.ConvNumberToStringWithComma(data.NeedRankMax));
            }

            string textFormatTemplate = refInfoDB.String.GetString("Arena41");
            strGrade = string.Format(textFormatTemplate, textRangePayload);
        }
        else
        {
            string textLowerLimit = string.Empty;
            string textHeaderLimit = string.Empty;
            textLowerLimit = Util.ConvNumberToStringWithComma(iMin);
            textHeaderLimit = Util.ConvNumberToStringWithComma(iMax);

            // When the upper bound equals 27000, an NGUI-coloured ▲ is appended after it; any
            // other value prints just "min - max".
            if (27000 == iMax)
            {
                strGrade = string.Format("{0} - {1}[00F000]▲[-]", textLowerLimit, textHeaderLimit);
            }
            else
            {
                strGrade = string.Format("{0} - {1}", textLowerLimit, textHeaderLimit);
            }
        }

        Label_RankPoint.text = strGrade;


        Info_Arena refArena = refInfoDB.Arena;
        bool bOnReceivedReward = false;

        // 최하위 리워드의 경우 
        if (data.NeedRankMin == 0)
        {
            // A row with no rank requirement is judged by points. For example, iMin 1200 is
            // reached (white) with ArenaPoint 1500 and not reached (gray) with 1000.
            bOnReceivedReward = iMin <= refArena.ArenaPoint;
        }
        else
        {
            // 최상위 판정.
            bOnReceivedReward = data.NeedRankMin >= refArena.BestRank;
        }

        // A row with a rank requirement counts as reached when BestRank is at or below
        // NeedRankMin. For example, NeedRankMin 100 is reached with BestRank 50 and not with 150.
        ReceivedReward( bOnReceivedReward );

        // Only the first-place tab shows Label_RewardInfo, and each tab feeds its own reward array
        // into the same slots.
        switch (_CurrentTab)
        {
            case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD:
                SetActiveRewardInfo(true);
                SetRewardItem(data.FirstReward);
                break;
            case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.DAILY_REWARD:
                SetActiveRewardInfo(false);
                SetRewardItem(data.DailyReward);
                break;
            case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.WIN_REWARD:
                SetActiveRewardInfo(false);
                SetRewardItem(data.WinReward);
                break;
            case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.SEASON_REWARD:
                SetActiveRewardInfo(false);
                SetRewardItem(data.SeasonReward);
                break;
        }
    }

    #region SUPPORTIVE METHOD.

    // 티어가 현재 달성지구역이 아니라면, 투명하게 출력해줍니다.
    // 칸단위로, 배경 이미지 출력
    void ReceivedReward(bool bEnable)
    {
        // 받을 수 없다면 회색 처리합니다.
        if (false == bEnable)
        {
            // Both branches assign a colour, so a reused cell never keeps the previous row's tint.
            Sprite_Back.color = Color.gray;
        }
        else
        {
            Sprite_Back.color = Color.white;
        }
    }

    // 지급아이템 Slot UI 갱신.
    void SetRewardItem(Info_Reward.sArenaRewardItem[] rewarditem)
    {
        // The loop walks every slot, not every reward: slots past the end of the array, or whose
        // quantity is zero or less, are hidden. For example, 3 slots and rewards [qty 5, qty 0]
        // show slot 0 only.
        int iMaxCount = _RewardSlot.Length;
        int iCount = rewarditem.Length;

        for (int i = 0; i < iMaxCount; ++i)
        {
            UI_Arena_RewardItemSlot pSlot = _RewardSlot[i];

            if (iCount > i)
            {
                Info_Reward.sArenaRewardItem reward = rewarditem[i];

                if (0 >= reward.ItemQuantity)
                {
                    pSlot.SetActive(false);
                }
                else
                {
                    // SetRewardItemSlot re-activates the slot itself, which undoes a hide left by
                    // an earlier row in a reused cell.
                    pSlot.SetRewardItemSlot(reward.ItemPID, reward.ItemQuantity);
                }
            }
            else
            {
                pSlot.SetActive(false);
            }
        }
    }

    // 보상정보 활성/비활성.
    void SetActiveRewardInfo(bool bActive)
    {
        // Tolerates a prefab where this label is not assigned.
        if (null != Label_RewardInfo)
        {
            Label_RewardInfo.SetActive(bActive);
        }
    }

    #endregion
}
