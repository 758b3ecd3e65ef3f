/*
 * Animates an experience gauge from a card's previous experience to its new experience, possibly
 * across several levels. Play checks the change and has initLevelData queue the level ranges the
 * gauge passes through, in the direction of the change, then starts the base class through doPlay.
 * The current range supplies the section bounds and the values for each refresh callback.
 * checkNextSection moves to the next queued range until none is left.
 */
using System.Collections.Generic;

// 캐릭터 경험치량에 따른 진행형 카드 게이지를 호출하기 위한 강제 구현 클래스
public class UI_ExpItemProgressiveUse : UI_ItemProgressiveUse
{
    /// <summary>
    /// Receives the level to display, the ratio from LevelData.GetExpRatio, the experience reached
    /// inside the current range and that range's NeedExp.
    /// </summary>
    public delegate void FuncRefresh(int iLevel, float expRate, int iOffsetExp, int iNeedExp);

    private UI_Inventory_ItemUse.CardInfo _cardInfo;
    private FuncRefresh _funcRefresh;

    private LevelData _currLevelData;

    private int _iPrevLevel;
    private float _currExpRate;

    /// <summary>
    /// Ranges still to animate after _currLevelData, in visiting order; only initLevelData fills
    /// it.
    /// </summary>
    private Queue<LevelData> _queLevelData = new Queue<LevelData>();

    protected override int iSectionStartValue
    {
        get
        {
            return _currLevelData.StartExp;
        }
    }

    protected override int iSectionEndValue
    {
        get
        {
            return _currLevelData.EndExp;
        }
    }

    protected override void OnDestroy()
    {
        _cardInfo = null;
        _funcRefresh = null;

        _queLevelData.Clear();
        _queLevelData = null;

        _currLevelData = null;

        base.OnDestroy();
    }

    public void Play(UI_Inventory_ItemUse.CardInfo data, FuncRefresh funcRefresh, FuncPlayDone funcPlayDone)
    {
        if (data.iExpPrev == data.iExp)
            return;

        if (null == funcRefresh)
            return;

        if (initLevelData(data.iExpPrev, data.iExp) == false)
            return;

        _cardInfo = data;
        _funcRefresh = funcRefresh;

        _iPrevLevel = _cardInfo.iLevelPrev;
        _currLevelData = _queLevelData.Dequeue();
        _currExpRate = _cardInfo.fExpRatePrev;

        doPlay(_cardInfo.iExpPrev, _cardInfo.iExp, funcPlayDone);
    }

    private bool initLevelData(int iStartExp, int iTargetExp)
    {
        _currLevelData = null;
        _queLevelData.Clear();

        var infoCard = Info_Manager.instance.Card;

        int iNextExp = iStartExp;

        // Walks range by range: going up it jumps to just past EndExp, going down to just below
        // StartExp, and stops once the next value passes the target or no range is found. With
        // ranges 0-99, 100-199 and 200-299, going from 50 to 150 queues the first two and stops at
        // 200.
        while (true)
        {
            var levelData = infoCard.TryGetLevelDataByExp(iNextExp);
            if (null == levelData)
                break;

            _queLevelData.Enqueue(levelData);

            if (iStartExp < iTargetExp)
            {
                iNextExp = levelData.EndExp + 1;
                if (iNextExp > iTargetExp)
                    break;
            }
            else
            {
                iNextExp = levelData.StartExp - 1;
                if (iNextExp < iTargetExp)
                    break;
            }
        }

        return (_queLevelData.Count > 0);
    }

    protected override void doRefresh()
    {
        // For example, a current value of 130 in a range starting at 100 reports an offset of 30.
        int iOffsetExp = _iCurrValue - _currLevelData.StartExp;

        _funcRefresh(_iPrevLevel, _currExpRate, iOffsetExp, _currLevelData.NeedExp);
    }

    protected override bool checkNextSection()
    {
        bool bLast = false;

        if (_queLevelData.Count > 0)
        {
            // Before switching ranges, the finished range's level becomes the reported level.
            // Returning true only when the queue is empty marks the final section.
            _iPrevLevel = _currLevelData.Level;
            _currLevelData = _queLevelData.Dequeue();
        }
        else
        {
            bLast = true;
        }

        return bLast;
    }

    protected override void onUpdate()
    {
        _currExpRate = _currLevelData.GetExpRatio(_iCurrValue);
    }
}
