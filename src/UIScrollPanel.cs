/*
 * Shows a long list of cells inside an NGUI clipped panel with a fixed ring of UIScrollLine
 * objects, one more than a page can show, which are moved and rebound to data as the list scrolls.
 * InitScrollPanel measures how many lines fit in the clip region and must run before SetData,
 * which builds the lines, records the cell count and places the page; RefreshData only rebinds
 * what is shown. Drag events forwarded by UIScrollRoot, MoveToPrev/MoveToNext and SetVisibleData
 * all feed doScroll, which adds to a sub-line offset in _remainScrollDelta, turns whole strides
 * into line steps and rotates _idxScrollLineBegin. At most one scroll coroutine runs at a time:
 * the staggered first fill, the glide after a drag, or a timed auto-scroll. Callbacks report a
 * selection, the selected cell leaving view and the end of a move.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class UIScrollPanel : UIPanel
{


    #region ====================================== Var ======================================

    /// <summary>
    /// Invoked from NotifyClicked with the clicked cell and its absolute data index;
    /// bJustRefreshData is passed straight through, and when it is false the click also stops any
    /// running scroll.
    /// </summary>
    public delegate void FuncOnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData);
    /// <summary>
    /// Invoked by checkSelectedCellVisible whenever the selected cell's line falls outside the
    /// window that starts at _idxAbsLineStart.
    /// </summary>
    public delegate void FuncOnSelectedCellInvisibled();
    /// <summary>
    /// Receives the absolute index of the first cell on the top line once a drag, glide or
    /// auto-scroll settles without needing a snap.
    /// </summary>
    public delegate void FuncOnScrollMoveFinished(int idxAbsStartCell);


    // [idxAbs]    - Index of total list data
    // [idxLine]   - Index of line
    // [idxLocal]  - Index of item object in line
    // [idxSel]    - Selected index of this panel

    public float scrollWheelFactor = 100f;
    /// <summary>
    /// Passed to UIScrollRoot as the spring strength that pulls an overscrolled root back to rest.
    /// </summary>
    public float springStrength = 13f;
    /// <summary>
    /// Seconds an auto-scroll takes whatever the distance, since Co_AutoScroll sets its speed to
    /// distance divided by this value.
    /// </summary>
    public float autoScrollTime = 0.5f;

    public bool isVerticalScroll = true;
    /// <summary>
    /// InitScrollPanel raises values of zero or less to 1.
    /// </summary>
    public int cellCountPerLine = 1;

    public bool isResetWhenClose = true;
    /// <summary>
    /// When true, drag speed is tracked and the list glides for up to c_afterDragScrollTime after
    /// release.
    /// </summary>
    public bool isUseAfterDragEndScroll = true;
    /// <summary>
    /// When false, checkScrollStopOver snaps a partly scrolled list to a whole line after each
    /// move.
    /// </summary>
    public bool isEnableStopOver = true;
    /// <summary>
    /// When true, initLines gives the scroll root a collider, so drags on empty panel space also
    /// scroll the list.
    /// </summary>
    public bool isEnablePanelDragScroll = true;

    public Vector2 gapSize;
    public GameObject cellPrefab;
    public Vector2 cellSize;

    
    private const float c_afterDragScrollTime = 0.5f;   // unit:sec

    private UIScrollRoot _uiScrollRoot;
    private IScrollCellDataLinker _dataLinker;
    private UIScrollLineCalculator _calculator;
    /// <summary>
    /// Ring of line objects; the entry at _idxScrollLineBegin shows data line _idxAbsLineStart and
    /// the others follow in ring order.
    /// </summary>
    private UIScrollLine[] _scrollLines;

    /// <summary>
    /// Lines that fit fully, plus one partly shown line when the clip region has space left over;
    /// the ring holds one more than this.
    /// </summary>
    private int _cntLineVisiblePerPage = 0;
    /// <summary>
    /// Offset the remainder is pinned to once the last page is reached; zero when whole lines fill
    /// the clip region exactly.
    /// </summary>
    private float _startDeltaOfLastPage = 0f;

    private float _remainScrollDelta = 0f;  // 남은 scroll량이며 어떤 방향으로 흘러가는지도 포함된다.
    private int _idxScrollLineBegin;
    private int _idxAbsLineStart;

    /// <summary>
    /// Lines currently bound to data, capped by the list length and raised by one while a partial
    /// offset is showing.
    /// </summary>
    private int _cntCurrVisibleLine;
    private int _cntAbsCell;
    private int _cntAbsLine;
    /// <summary>
    /// Largest allowed start line, so the last page stays full; 0 when the whole list fits in the
    /// visible count.
    /// </summary>
    private int _idxAbsLineStartOfLastPage;
    /// <summary>
    /// -1 means nothing is selected.
    /// </summary>
    private int _idxSelectedAbsCell = -1;

    private float _prevDragTime;
    private float _prevDragSign;    // + or 0 or - <- 0 means scroll is not started, yet.
    /// <summary>
    /// Running average speed of the current drag in one direction; it is zeroed on a reversal or a
    /// zero-length drag step.
    /// </summary>
    private float _avgUserDragSpeed;

    private bool _isEnableScroll = true;
    private int _cntLineFitPerPage = 1;
    private bool _isOnePageScroll = true;
    /// <summary>
    /// False only while initScrollLinesPosAndData is still filling lines frame by frame; drag
    /// notifications are ignored during that time.
    /// </summary>
    private bool _isInitDataDone;

    private FuncOnSelected _funcOnSelected;
    private FuncOnSelectedCellInvisibled _funcOnSelectedCellInvisibled;
    private FuncOnScrollMoveFinished _funcOnScrollMoveFinished;

    #endregion  // Var


    #region ====================================== Property Methods ======================================

    public bool isEnableScroll { get { return _isEnableScroll; } set { _isEnableScroll = value; } }
    /// <summary>
    /// Lines exist only from a successful SetData until a resetting OnClosePanel.
    /// </summary>
    public bool isInitialized { get { return _scrollLines != null; } }
    public GameObject goScrollRoot { get { return (_uiScrollRoot == null) ? null : _uiScrollRoot.cachingGO; } }
    public UIScrollLineCalculator calulator { get { return _calculator; } }
    public int lineCellCount { get { return cellCountPerLine; } }
    public int absCellCount { get { return _cntAbsCell; } }
    public int selectedCellIndex { get { return _idxSelectedAbsCell; } }
    public int visibleCellMaxCount { get { return cellCountPerLine * _cntLineVisiblePerPage; } }

    #endregion  // Property Methods


    #region ====================================== Unity Events ======================================

    protected override void OnAwake()
    {
        base.OnAwake();

        if (cellPrefab != null)
            cellPrefab.SetActive(false);
    }

	protected override void OnDisable()
	{
		// Returning the root to zero also stops its spring coroutine, so a hidden panel is not
		// left offset.
		if (_uiScrollRoot != null)
			_uiScrollRoot.ResetLocalPosition();

		base.OnDisable();
	}

	void OnDestroy()
    {
        _uiScrollRoot = null;
        _dataLinker = null;
        _funcOnSelected = null;
        _funcOnSelectedCellInvisibled = null;
        _funcOnScrollMoveFinished = null;
        _calculator = null;
        _scrollLines = null;
    }

    #endregion  // Unity Events


    #region ====================================== Public Methods ======================================
    
    /// <summary>
    /// With isResetWhenClose, all counts, the selection and the offset are cleared and the root is
    /// destroyed with its lines, so the next SetData rebuilds them; otherwise only the root is
    /// hidden, and SetData shows it again with the old state.
    /// </summary>
    public void OnClosePanel()
    {
        stopAllScrollCoroutines();

        if (isResetWhenClose)
        {
            _cntAbsCell = 0;
            _cntAbsLine = 0;
            _idxAbsLineStartOfLastPage = 0;
            _idxAbsLineStart = 0;
            _idxSelectedAbsCell = -1;

            _remainScrollDelta = 0f;
            _idxScrollLineBegin = 0;

            removeLines();
        }
        else if (_uiScrollRoot != null)
            _uiScrollRoot.SetActive(false);
    }

    public void InitScrollPanel(IScrollCellDataLinker dataLinker, GameObject goPrefab)
    {
        cellPrefab = goPrefab;
        InitScrollPanel(dataLinker);
    }

    /// <summary>
    /// Must run before SetData: it creates the calculator that initLines needs and counts how many
    /// lines fit on a page.
    /// </summary>
    public void InitScrollPanel(IScrollCellDataLinker dataLinker)
    {
        _dataLinker = dataLinker;

        if (cellCountPerLine <= 0)
            cellCountPerLine = 1;

        // The layout origin is the panel corner at localCorners[1], moved inward by the clip
        // softness on both axes.
        var clipSrftSize = clipSoftness;
        Vector2 basePos = localCorners[1];
        basePos.x += clipSrftSize.x;
        basePos.y -= clipSrftSize.y;

        Vector2 lineSize = cellSize + gapSize;
        _calculator = UIScrollLineCalculator.Create(isVerticalScroll, ref basePos, ref lineSize);

        Vector4 clipRegion = this.baseClipRegion;
        float gapNodeSizeMeanValue = _calculator.GetMeanValueFromVector2(ref gapSize);
        // The usable length is the clip size along the calculator's axis minus the softness at
        // both ends.
        float clipRegionSize = _calculator.GetMeanValueFromXY(clipRegion.z, clipRegion.w) - (_calculator.GetMeanValueFromVector2(ref clipSrftSize) * 2f);
        float lineStride = _calculator.GetLineStride();

        // Integer division floors the count: a usable length of 400 with a gap of 10 and a stride
        // of 110 gives 410 / 110 = 3 lines.
        _cntLineFitPerPage = (int)(clipRegionSize + gapNodeSizeMeanValue) / (int)lineStride;
        _cntLineVisiblePerPage = _cntLineFitPerPage;
        _isOnePageScroll = true;
        _startDeltaOfLastPage = 0f;

        // In that example three lines take 3 * 110 - 10 = 320 of the 400, so a fourth, partial
        // line counts as visible; with a cell size of 100 the last-page offset becomes 400 - 320 -
        // 100 - 5 = -25.
        float fitSize = (_cntLineFitPerPage * lineStride) - gapNodeSizeMeanValue;
        if (clipRegionSize > fitSize)
        {
            ++_cntLineVisiblePerPage;

            _startDeltaOfLastPage = clipRegionSize - fitSize - _calculator.GetMeanValueFromVector2(ref this.cellSize) - (gapNodeSizeMeanValue / 2f);
        }
    }

    public void SetFuncOnSelected(FuncOnSelected func) { _funcOnSelected = func; }
    public void SetFuncOnSelectedCellInvisibled(FuncOnSelectedCellInvisibled func) { _funcOnSelectedCellInvisibled = func; }
    public void SetFuncOnScrollMoveFinished(FuncOnScrollMoveFinished func) { _funcOnScrollMoveFinished = func; }

    private float getCellNextStride() { return _calculator.GetDeltaFromVector2(ref cellSize); }

    /// <summary>
    /// Builds lines on first use and returns early if the template or calculator is missing; when
    /// the count is unchanged and neither a selection nor a start line is requested, it only
    /// rebinds the lines in place.
    /// </summary>
    public void SetData(int cntData, int idxSelAbsCell = -1, bool bAsStartLine = false)
    {
        cachedGameObject.SetActive(true);

        if (_scrollLines == null)
        {
            if (!initLines())
                return;
        }
        else if (_uiScrollRoot != null)
            _uiScrollRoot.SetActive(true);
        else
            return;

        if (_cntAbsCell != cntData)
        {
            _cntAbsCell = cntData;
            // With 10 cells at 3 per line this gives 4 lines; with 4 visible lines the last-page
            // start is 0, and with 3 it is 1.
            _cntAbsLine = calcAbsoluteLineCount(cntData);
            _isOnePageScroll = (_cntAbsLine <= _cntLineFitPerPage);
            _idxAbsLineStartOfLastPage = (_cntAbsLine <= _cntLineVisiblePerPage) ? 0 : (_cntAbsLine - _cntLineVisiblePerPage);
        }
        else if (idxSelAbsCell < 0 && !bAsStartLine)
        {
            RefreshData();
            return;
        }

        setPage(idxSelAbsCell, bAsStartLine);
    }

    public void SetVisibleData(int idxAbsCell, bool bShowScroll)
    {
        if (_cntAbsLine <= 0)
            return;

        int idxCalcStartAbsLine = -1;

        int idxTargetAbsLine = calcAbsoluteLineIndex(idxAbsCell);
        if (idxTargetAbsLine >= _idxAbsLineStart)
        {
            // While the top line is only partly shown, the fully visible area starts one line
            // later; a target on that partial top line becomes the new start, which pulls it fully
            // into view.
            int _idxPrevAreaLine = (!IsRemainScrollDeltaNearlyZero()) ? _idxAbsLineStart + 1 : _idxAbsLineStart;

            if (idxTargetAbsLine < _idxPrevAreaLine)
            {
                idxCalcStartAbsLine = idxTargetAbsLine;
            }
            else
            {
                // A target inside the fully visible area needs no move, and a target just past it
                // moves the start by one line; any other target is centred by
                // calcProperStartAbsLine.
                int _idxNextAreaLine = _idxPrevAreaLine + _cntLineFitPerPage;
                if (idxTargetAbsLine < _idxNextAreaLine)
                    return;

                if (idxTargetAbsLine == _idxNextAreaLine)
                    idxCalcStartAbsLine = _idxAbsLineStart + 1;
            }
        }

        // Targets above the current start always reach this point and are centred.
        if (idxCalcStartAbsLine < 0)
            idxCalcStartAbsLine = calcProperStartAbsLine(idxTargetAbsLine);

        if (bShowScroll)
            doAutoScroll(idxCalcStartAbsLine);
        else
            pageInitData(idxCalcStartAbsLine);
    }

    public void RefreshSelectedData()
    {
        RefreshData(_idxSelectedAbsCell);
    }

    /// <summary>
    /// A negative index rebinds every line with the current selection; otherwise only that cell is
    /// refreshed, if it is visible, with whether it is the selected one. Lines must first be built
    /// by SetData.
    /// </summary>
    public void RefreshData(int idxAbsCell = -1)
    {
        if (_scrollLines == null)
        {
            Debug.LogWarning("UIScrollPanel:RefreshData() - there is no scrollLines, call not this function but SetData() !");
            return;
        }

        if (idxAbsCell < 0)
        {
            for (System.Collections.IEnumerator itr = _scrollLines.GetEnumerator(); itr.MoveNext(); )
            {
                UIScrollLine sl = itr.Current as UIScrollLine;
                sl.RefreshData(_idxSelectedAbsCell);
            }
        }
        else
        {
            UIScrollCell sc = GetScrollCell(idxAbsCell);
            if (sc != null)
                sc.RefreshData(_idxSelectedAbsCell == idxAbsCell);
        }
    }

    public void MoveToPrev() { doAutoScroll(_idxAbsLineStart - 1); }    // 현재 보고 있는 라인을 이전으로 옮긴다.
    public void MoveToNext() { doAutoScroll(_idxAbsLineStart + 1); }    // 현재 보고 있는 라인을 다음으로 옮긴다.

    #endregion  // Public Methods


    #region ====================================== Private Methods - Init ======================================

    /// <summary>
    /// Needs a cell template and the calculator from InitScrollPanel; any old root is destroyed and
    /// a new one is made before the lines are created.
    /// </summary>
    private bool initLines()
    {
        if (cellPrefab == null)
            return false;

        if(_calculator == null)
            return false;

        GameObject go;
        if (_uiScrollRoot != null)
        {
            go = _uiScrollRoot.cachingGO;
            Destroy(go);
        }

        _uiScrollRoot = UIScrollRoot.Create(this.cachedGameObject, springStrength);

        if (isEnablePanelDragScroll)
            initForPanelDrag();

        Vector2 pos = _calculator.basePosition;
        // One spare line beyond the visible count covers pages that are partly scrolled.
        int nLineCnt = _cntLineVisiblePerPage + 1;

        _scrollLines = new UIScrollLine[nLineCnt];
        for (int i = 0; i < nLineCnt; ++i)
        {
            UIScrollLine sl = UIScrollLine.Create(this, cellPrefab, ref pos, cellCountPerLine, ref cellSize, _dataLinker);
            _scrollLines[i] = sl;
            _calculator.LinePos_IncStride(ref pos);
        }

        return true;
    }

    private void removeLines()
    {
        if (_uiScrollRoot != null)
        {
            GameObject go = _uiScrollRoot.cachingGO;
            Destroy(go);
        }

        _uiScrollRoot = null;
        _scrollLines = null;
    }

    #endregion  // Private Methods - Init


    #region ====================================== Private Methods ======================================

    /// <summary>
    /// Rounds up: 10 cells at 3 per line give 3 full lines plus one partial line, so 4; 0 cells
    /// give 0.
    /// </summary>
    private int calcAbsoluteLineCount(int idxAbsCell)
    {
        if (cellCountPerLine <= 0)
            return 0;

        int cntLine = idxAbsCell / cellCountPerLine;
        if ((idxAbsCell % cellCountPerLine) > 0)
            ++cntLine;

        return cntLine;
    }

    private int calcAbsoluteLineIndex(int idxAbsCell)
    {
        if (cellCountPerLine <= 0)
            return 0;

        return idxAbsCell / cellCountPerLine;
    }

    private int calcLocalCellIndexOfLine(int idxAbsCell)
    {
        if (cellCountPerLine <= 0)
            return 0;

        return idxAbsCell % cellCountPerLine;
    }

    /// <summary>
    /// Picks a start line that puts the target near the middle of a page: with 5 lines fitting the
    /// centre offset is 2, so target 7 starts at 5, targets 0 to 2 start at 0, and any target at or
    /// past the last-page start uses that start.
    /// </summary>
    private int calcProperStartAbsLine(int idxAbsLine)
    {
        int idxCalcStartAbsLine = 0;

        int cntLine = _cntLineFitPerPage;
        int idxRigionCenterLine = cntLine / 2;
        if (idxAbsLine > idxRigionCenterLine)
        {
            if (idxAbsLine < _idxAbsLineStartOfLastPage)
                idxCalcStartAbsLine = idxAbsLine - idxRigionCenterLine;
            else
                idxCalcStartAbsLine = _idxAbsLineStartOfLastPage;
        }

        return idxCalcStartAbsLine;
    }

    private int calcVisibleCell(out int cntVisibleCell)
    {
        int idxDataStart = (_idxAbsLineStart * cellCountPerLine);
        cntVisibleCell = Mathf.Min(_cntAbsCell - idxDataStart, _cntCurrVisibleLine * cellCountPerLine);
        return idxDataStart;
    }

    /// <summary>
    /// Returns the base position moved by the sub-line offset, unless that offset is within 0.1 of
    /// zero.
    /// </summary>
    private Vector2 caclBasePos()
    {
        Vector2 pos = _calculator.GetBasePosition();
        if (!IsRemainScrollDeltaNearlyZero())
            _calculator.LinePos_AddOffset(ref pos, _remainScrollDelta);

        return pos;
    }

    private void checkSelectedCellVisible()
    {
        if (_idxSelectedAbsCell >= 0 && _funcOnSelectedCellInvisibled != null)
        {
            if (!IsVisibleCell(_idxSelectedAbsCell))
                _funcOnSelectedCellInvisibled();
        }
    }

    public bool IsVisibleCell(int idxAbsCell)
    {
        int idxAbsLne = calcAbsoluteLineIndex(idxAbsCell);
        return isVisibleLine(idxAbsLne);
    }

    private bool isVisibleLine(int idxAbsLine)
    {
        if (idxAbsLine < _idxAbsLineStart)
            return false;

        if (idxAbsLine - _idxAbsLineStart + 1 > _cntLineVisiblePerPage)
            return false;

        return true;
    }

    /// <summary>
    /// Without a selection index, the current start line and selection are kept; with one, the
    /// start moves to the selection's line. Both are clamped to the list before the page is
    /// rebuilt.
    /// </summary>
    private void setPage(int idxSelAbsCell, bool bAsStartLine)
    {
        int idxCalcStartAbsLine = 0;

        if (idxSelAbsCell < 0)
        {
            idxCalcStartAbsLine = _idxAbsLineStart;
            idxSelAbsCell = _idxSelectedAbsCell;
        }
        else
        {
            _idxAbsLineStart = -1;                  // set data할때는 리셋되도록
            idxCalcStartAbsLine = calcAbsoluteLineIndex(idxSelAbsCell);
        }

        idxCalcStartAbsLine = Mathf.Clamp(idxCalcStartAbsLine, 0, _idxAbsLineStartOfLastPage);
        _idxSelectedAbsCell = Mathf.Clamp(idxSelAbsCell, -1, _cntAbsCell - 1);

        // Because _idxAbsLineStart was set to -1 above, a new selection never matches here; only
        // an unchanged page or bAsStartLine uses the line directly, and otherwise the line is
        // centred.
        if (_idxAbsLineStart == idxCalcStartAbsLine)
            pageInitData(idxCalcStartAbsLine);
        else if (bAsStartLine)
            pageInitData(idxCalcStartAbsLine);
        else
        {
            idxCalcStartAbsLine = calcProperStartAbsLine(idxCalcStartAbsLine);
            pageInitData(idxCalcStartAbsLine);
        }
    }

    /// <summary>
    /// Rebinds the whole page from idxStartAbsLine with no animation: the root returns to zero, the
    /// coroutine clears the offset and the ring start, and the lines are filled over the next
    /// frames.
    /// </summary>
    private void pageInitData(int idxStartAbsLine)
    {
        if (_uiScrollRoot != null)
            _uiScrollRoot.ResetLocalPosition();

        _idxAbsLineStart = idxStartAbsLine;
        _cntCurrVisibleLine = Mathf.Min(_cntAbsLine, _cntLineVisiblePerPage);

        _isInitDataDone = true;     // a replaced init needs no completion; the new one clears this again
        startScrollCoroutine(initScrollLinesPosAndData());
    }

    /// <summary>
    /// Since _idxScrollLineBegin is reset to 0, walking the array in order matches the ring order
    /// that setScrollLinesPosAndData uses.
    /// </summary>
    private IEnumerator initScrollLinesPosAndData()
    {
        _isInitDataDone = false;

        _remainScrollDelta = 0f;
        _idxScrollLineBegin = 0;

        Vector2 pos = _calculator.GetBasePosition();    // 처음엔 _remainScrollDelta가 0이니깐 여기서 caclBasePos() 불릴나 낭비다..
        int cntVisibleCell;
        int idxData = calcVisibleCell(out cntVisibleCell);

        for (System.Collections.IEnumerator itr = _scrollLines.GetEnumerator(); itr.MoveNext(); )
        {
            // Yielding before each line fills one line per frame, so the first line appears the
            // frame after the start.
            yield return null;

            UIScrollLine sl = itr.Current as UIScrollLine;
            setScrollLinePosAndData(sl, ref pos, ref idxData, ref cntVisibleCell);
        }

        checkSelectedCellVisible();
        _isInitDataDone = true;
    }

    /// <summary>
    /// Records the clicked data index as the selection before calling the selection callback; a
    /// real click, not a refresh, also stops any scroll in progress.
    /// </summary>
    public void NotifyClicked(UIScrollCell sc, int idxData, bool bJustRefreshData)
    {
        if (!bJustRefreshData)
            stopAllScrollCoroutines();

        _idxSelectedAbsCell = idxData;
        if (_funcOnSelected != null)
            _funcOnSelected(sc, idxData, bJustRefreshData);
    }

    static float getCurrTime() { return Time.timeSinceLevelLoad; }

    /// <summary>
    /// A drag during the staggered fill is ignored; with inertia enabled, a new drag stops running
    /// scrolls and resets the speed tracking.
    /// </summary>
    public void NotifyDragStart()
    {
        if (!_isInitDataDone)
            return;

        if (isUseAfterDragEndScroll)
        {
            stopAllScrollCoroutines();
            _prevDragTime = getCurrTime();
            _prevDragSign = 0f;
            _avgUserDragSpeed = 0f;
        }
    }

    /// <summary>
    /// Scrolls by the drag component along the scroll axis and updates the average speed used for
    /// the glide.
    /// </summary>
    public void NotifyDragging(ref Vector2 deltaPos)
    {
        if (_scrollLines == null || !_isEnableScroll)
            return;

        if (!_isInitDataDone)
            return;

        float delta = _calculator.GetDeltaFromVector2(ref deltaPos);

        float currSign = 0f;
        float avgUserDragSpeed = 0f;

        if (delta != 0f)
        {
            doScrollbyUserInput(delta);
            currSign = Mathf.Sign(delta);

            if (isUseAfterDragEndScroll)
            {
                float currTime = getCurrTime();
                // Speed is averaged only while the direction holds: a previous average of 400 and
                // a 10-unit move over 0.02 s (500) give 450. A reversal leaves the average at 0,
                // so releasing right after a reversal gives no glide.
                if (_prevDragSign == 0f || _prevDragSign == currSign)
                {
                    // If no time has passed since the last sample, an interval of 1 second is used
                    // so the division stays finite.
                    float dt = (currTime > _prevDragTime) ? (currTime - _prevDragTime) : 1f;

                    if (_prevDragSign == 0f)
                        avgUserDragSpeed = delta / dt;
                    else
                        avgUserDragSpeed = (_avgUserDragSpeed + (delta / dt)) * 0.5f;
                }

                _prevDragTime = currTime;
            }
        }

        _prevDragSign = currSign;
        _avgUserDragSpeed = avgUserDragSpeed;
    }

    /// <summary>
    /// Glides if the drag ended with a non-zero average speed; otherwise it settles at once.
    /// </summary>
    public void NotifyDragEnd()
    {
        if (!_isInitDataDone)
            return;

        if (isUseAfterDragEndScroll && _avgUserDragSpeed != 0f)
            startScrollCoroutine(Co_AfterScrollWhenDragEnd());
        else
            checkScrollStopOver();
    }

    /// <summary>
    /// Glides at the last drag speed, scaled down linearly to zero over what is left of
    /// c_afterDragScrollTime since the last drag sample.
    /// </summary>
    IEnumerator Co_AfterScrollWhenDragEnd()
    {
        float currTime = getCurrTime();
        float dt = currTime > _prevDragTime ? currTime - _prevDragTime : 0f;

        // A release more than 0.5 s after the last movement gives no glide and also skips the
        // final checkScrollStopOver.
        if (dt >= c_afterDragScrollTime)
            yield break;

        float maxT = c_afterDragScrollTime - dt;
        float t = maxT;
        do
        {
            yield return null;
            dt = Time.unscaledDeltaTime;
            // With 0.1 s since the last sample, maxT is 0.4: the first frame applies the full
            // speed, and a frame that starts with t at 0.2 applies half.
            float applyRatio = t / maxT;
            doScroll(_avgUserDragSpeed * dt * applyRatio);
            t -= dt;
        } while (t > 0f);

        checkScrollStopOver();
    }

    float calcMoveToPrevDelta() { return 0f - _remainScrollDelta; }                        // 이전페이지로 넘기기 - 현재 잔여량을 다시 0으로 만든다.
    float calcMoveToNextDelta() { return getCellNextStride() - _remainScrollDelta; }     // 다음페이지로 넘기기 - 다음 라인으로 옮기기 편한 상태로 만든다.

    /// <summary>
    /// Ends every drag, glide or auto-scroll. With stop-over disabled, a partial offset is snapped
    /// by another auto-scroll, whose own end calls back here; otherwise the move-finished callback
    /// gets the first cell of the top line.
    /// </summary>
    private void checkScrollStopOver()
    {
        float autoScrollDeltaToJustPlace = 0f;
        if (!isEnableStopOver && !IsRemainScrollDeltaNearlyZero())
        {
            // After a positive drag the offset returns to zero; otherwise it is carried forward to
            // one full cell stride.
            autoScrollDeltaToJustPlace = (_prevDragSign > 0) ? calcMoveToPrevDelta() : calcMoveToNextDelta();
        }

        if (autoScrollDeltaToJustPlace != 0f)
        {
            doAutoScroll(autoScrollDeltaToJustPlace);
        }
        else if (_funcOnScrollMoveFinished != null)
        {
            int idxAbsStartCell = _idxAbsLineStart * cellCountPerLine;
            _funcOnScrollMoveFinished(idxAbsStartCell);
        }
    }

    /// <summary>
    /// Gives the scroll root a drag collider with a widget depth one below the lowest depth among
    /// the template's collider widgets, so it sits beneath the cells in NGUI's depth order; with no
    /// such widget the depth is int.MaxValue - 1.
    /// </summary>
    private void initForPanelDrag()
    {
        if (_uiScrollRoot == null)
            return;

        int depth = int.MaxValue;

        Collider c = cellPrefab.GetComponent<Collider>();
        if (c != null)
        {
            UIWidget uiw = c.gameObject.GetComponent<UIWidget>();
            if (uiw != null)
            {
                if (uiw.depth < depth)
                    depth = uiw.depth;
            }
        }

        Collider[] components = cellPrefab.GetComponentsInChildren<Collider>(true);
        if (components != null)
        {
            for (System.Collections.IEnumerator itr = components.GetEnumerator(); itr.MoveNext(); )
            {
                c = itr.Current as Collider;
                UIWidget uiw = c.gameObject.GetComponent<UIWidget>();
                if (uiw != null)
                {
                    if (uiw.depth < depth)
                        depth = uiw.depth;
                }
            }
        }

        _uiScrollRoot.InitForPanelDrag(this, depth - 1);
    }

    #endregion  // Private Methods


    #region ====================================== Private Methods - Scrolling ======================================

    private void doScrollbyUserInput(float delta)
    {
        stopAllScrollCoroutines();
        doScroll(delta);
    }

    private void doAutoScroll(int idxAbsLineTarget)
    {
        int idxAbsLineCurrTop = Mathf.Clamp(_idxAbsLineStart, 0, _idxAbsLineStartOfLastPage);
        if (idxAbsLineCurrTop == idxAbsLineTarget)
            return;

        float delta = (idxAbsLineTarget - idxAbsLineCurrTop) * getCellNextStride();
        doAutoScroll(delta);
    }

    private void doAutoScroll(float distWithMoveDir)
    {
        if (distWithMoveDir == 0f)
            return;

        startScrollCoroutine(Co_AutoScroll(distWithMoveDir));
    }

    /// <summary>
    /// Moves at a constant speed so any distance takes autoScrollTime: 220 units over 0.5 s is 440
    /// per second, about 7.3 per frame at 60 fps, and the last step is trimmed to what is left.
    /// Unscaled time keeps it moving when the time scale is 0.
    /// </summary>
    private IEnumerator Co_AutoScroll(float distWithMoveDir)
    {
        float sign = Mathf.Sign(distWithMoveDir);
        float distABS = Mathf.Abs(distWithMoveDir);
        float scrollSpeed = distABS / autoScrollTime;

        do
        {
            float delta = Time.unscaledDeltaTime * scrollSpeed;
            if (delta < distABS)
                distABS -= delta;
            else
            {
                delta = distABS;
                distABS = 0f;
            }

            doScroll(sign * delta);

            yield return null;
        } while (distABS > 0f);

        checkScrollStopOver();
    }

    private bool IsRemainScrollDeltaNearlyZero() { return (_remainScrollDelta > -0.1f && _remainScrollDelta < 0.1f); }

    /// <summary>
    /// Adds a scroll amount to the running offset, then handles one of three cases: overscroll at
    /// an end, the pinned last page, or a normal move that may step whole lines.
    /// </summary>
    private void doScroll(float delta)
    {
        bool isInc = _calculator.IsScrollDirInc(delta);
        _remainScrollDelta += delta;

        if ((_idxAbsLineStart == 0 && !isInc && _remainScrollDelta > 0f) ||
                    (_isOnePageScroll && isInc && _remainScrollDelta < 0f))
        {
            _remainScrollDelta = 0f;
            startSpringScroll(delta);
        }
        else if (!_isOnePageScroll && ((_cntAbsLine - _idxAbsLineStart) <= _cntLineVisiblePerPage) && isInc && _remainScrollDelta < _startDeltaOfLastPage)
        {
            // In a multi-page list whose start is within one page of the end, an increasing move
            // past _startDeltaOfLastPage rebinds the lines from the current offset and then pins
            // the offset; startSpringScroll then places the lines from the pinned value before
            // springing.
            if (_remainScrollDelta != _startDeltaOfLastPage)
            {
                setScrollLinesPosAndData();
                _remainScrollDelta = _startDeltaOfLastPage;
            }
            startSpringScroll(delta);
        }
        else
        {
            // The calculator returns how many whole lines the offset covers and takes the offset
            // by ref; the new start line is clamped to the range 0 to _idxAbsLineStartOfLastPage.
            int idxLineStride = _calculator.CalcRemainScrollLine(ref _remainScrollDelta);
            int idxCalcStartAbsLine = (idxLineStride == 0) ? _idxAbsLineStart : Mathf.Clamp(_idxAbsLineStart + idxLineStride, 0, _idxAbsLineStartOfLastPage);
            int cntCurrVisible = Mathf.Min(_cntAbsLine - idxCalcStartAbsLine, _cntLineVisiblePerPage);

            // A partly scrolled multi-page list shows one extra line, which the spare ring entry
            // supplies.
            if (!_isOnePageScroll && !IsRemainScrollDeltaNearlyZero())
                ++cntCurrVisible;

            _idxAbsLineStart = idxCalcStartAbsLine;
            _cntCurrVisibleLine = cntCurrVisible;

            // Rotates the ring start by the same number of lines and wraps both ways: with 5
            // lines, begin 3 plus 4 gives 2, and begin 3 minus 4 gives 4.
            if (idxLineStride != 0)
            {
                int idx = _idxScrollLineBegin + idxLineStride;
                int cntLine = _scrollLines.Length;
                if (idx < 0)
                {
                    do
                    {
                        idx += cntLine;
                    } while (idx < 0);
                }
                else for (; idx >= cntLine; idx -= cntLine) ;
                _idxScrollLineBegin = idx;
            }

            setScrollLinesPosAndData();
        }
    }

    /// <summary>
    /// Lays the lines out from the current offset, then lets the root carry the overscroll amount
    /// and spring back.
    /// </summary>
    private void startSpringScroll(float delta)
    {
        setSrollLinesPos();
        _uiScrollRoot.StartSpringScroll(_calculator, delta);
    }

    /// <summary>
    /// Walks the ring from _idxScrollLineBegin to the end and then from 0 up to it, so the lines
    /// sit one stride apart in display order and each takes the next run of cellCountPerLine cells.
    /// </summary>
    private void setScrollLinesPosAndData()
    {
        Vector2 pos = caclBasePos();

        int cntVisibleCell;
        int idxData = calcVisibleCell(out cntVisibleCell);

        int cntLine = _scrollLines.Length;
        int idx = _idxScrollLineBegin;
        for (; idx < cntLine; ++idx)
        {
            UIScrollLine sl = _scrollLines[idx];
            setScrollLinePosAndData(sl, ref pos, ref idxData, ref cntVisibleCell);
        }

        if (_idxScrollLineBegin > 0)
        {
            for (idx = 0; idx < _idxScrollLineBegin; ++idx)
            {
                UIScrollLine sl = _scrollLines[idx];
                setScrollLinePosAndData(sl, ref pos, ref idxData, ref cntVisibleCell);
            }
        }

        checkSelectedCellVisible();
    }

    private void setScrollLinePosAndData(UIScrollLine sl, ref Vector2 pos, ref int idxData, ref int cntVisibleCell)
    {
        setScrollLinePos(sl, ref pos);
        setScrollLineData(sl, ref idxData, ref cntVisibleCell);
    }

    private void setSrollLinesPos()
    {
        Vector2 pos = caclBasePos();

        int cntLine = _scrollLines.Length;
        int idx = _idxScrollLineBegin;
        for (; idx < cntLine; ++idx)
        {
            UIScrollLine sl = _scrollLines[idx];
            setScrollLinePos(sl, ref pos);
        }

        if (_idxScrollLineBegin > 0)
        {
            for (idx = 0; idx < _idxScrollLineBegin; ++idx)
            {
                UIScrollLine sl = _scrollLines[idx];
                setScrollLinePos(sl, ref pos);
            }
        }
    }

    private void setScrollLinePos(UIScrollLine sl, ref Vector2 pos)
    {
        sl.SetPosition(ref pos);
        _calculator.LinePos_IncStride(ref pos);
    }

    private void setScrollLineData(UIScrollLine sl, ref int idxData, ref int cntVisibleCell)
    {
        // The remaining visible count drops by one line per call, so lines past the end of the
        // data receive zero or a negative count.
        sl.SetData(idxData, _idxSelectedAbsCell, cntVisibleCell);
        idxData = idxData + cellCountPerLine;
        cntVisibleCell = cntVisibleCell - cellCountPerLine;
    }

    /// <summary>
    /// Stops every coroutine on this panel; a staggered init in progress is completed at once. Any
    /// start replaces the running one.
    /// </summary>
    private void stopAllScrollCoroutines()
    {
        StopAllCoroutines();
        if (!_isInitDataDone && _scrollLines != null)
        {
            setScrollLinesPosAndData();
            _isInitDataDone = true;
        }
    }
    /// <summary>
    /// Every scroll coroutine starts here, so starting one ends the previous one and first
    /// completes any unfinished staggered fill.
    /// </summary>
    private void startScrollCoroutine(IEnumerator routine)
    {
        stopAllScrollCoroutines();
        StartCoroutine(routine);
    }

    #endregion  // Private Methods - Scrolling


    #region ====================================== Public Methods - Get Cell ======================================

    /// <summary>
    /// Maps a position counted from the top visible line to a ring slot with a single wrap; a
    /// negative position returns null.
    /// </summary>
    private UIScrollLine getScrollLine(int idxLine)
    {
        UIScrollLine sl = null;

        if (_scrollLines != null)
        {
            int len = _scrollLines.Length;

            int idx = _idxScrollLineBegin + idxLine;
            if (idx >= len)
                idx -= len;

            if (idx >= 0 && idx < len)
                sl = _scrollLines[idx];
        }

        return sl;
    }

    /// <summary>
    /// Returns null when no lines are built or the cell's line is outside the visible window;
    /// otherwise picks the cell by its position within its line.
    /// </summary>
    public UIScrollCell GetScrollCell(int idxAbsCell)
    {
        UIScrollCell sc = null;

        if (_scrollLines != null)
        {
            int idxAbsLne = calcAbsoluteLineIndex(idxAbsCell);
            if (isVisibleLine(idxAbsLne))
            {
                int idxCurrLne = idxAbsLne - _idxAbsLineStart;
                UIScrollLine sl = getScrollLine(idxCurrLne);
                if (sl != null)
                {
                    int idxLocal = calcLocalCellIndexOfLine(idxAbsCell);
                    sc = sl.GetScrollCell(idxLocal);
                }
            }
        }

        return sc;
    }

    #endregion  // Public Methods - Get Cell

}
