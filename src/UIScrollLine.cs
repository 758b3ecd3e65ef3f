/*
 * Builds and drives the lines of a scroll panel, each holding one or more cells, and supplies the
 * axis maths that lets the same code scroll vertically or horizontally. UIScrollLine.Create makes
 * either a bare cell carrying its own line component or a container with cells laid out along the
 * cross axis; SetPosition then moves the line and SetData hands consecutive data indices to its
 * cells. UIScrollLineCalculator, picked once by Create, maps positions, strides and drag deltas
 * onto the scroll axis, so callers need no direction branches.
 */
using UnityEngine;

public class UIScrollLine : CachingMonoBehaviour
{
    static public UIScrollLine Create(
                    UIScrollPanel scrollPanel,
                    GameObject cellPrefab,
                    ref Vector2 pos,
                    int cntCell,
                    ref Vector2 cellSize,
                    IScrollCellDataLinker dataLinker)
    {
        UIScrollLine scrollLine = null;
        // A one-cell line has no container: the line component sits on the cell's own GameObject
        // under the panel root.
        if (cntCell == 1)
        {
            // 셀만 사용하는 경우 직접 UIScrollPanel에 연결
            UIScrollCell scrollCell = UIScrollCell.Create(
                                                        scrollPanel,
                                                        cellPrefab,
                                                        ref pos,
                                                        ref cellSize,
                                                        dataLinker);
            scrollLine = scrollCell.cachingGO.AddComponent<UIScrollLine>();
            scrollLine.Init(scrollCell, ref pos);
        }
        else
        {
            GameObject goLine = NGUITools.AddChild(scrollPanel.goScrollRoot);
            scrollLine = goLine.AddComponent<UIScrollLine>();
            scrollLine.Init(scrollPanel, cellPrefab, ref pos, cntCell, ref cellSize, dataLinker);
        }
        return scrollLine;
    }

    void Init(UIScrollCell sc, ref Vector2 pos)
    {
        _cells = new UIScrollCell[1];
        _cells[0] = sc;

        // The cell was already centred and collider-adjusted by its Init, so that shift relative
        // to pos is kept and SetPosition adds it back on each move. E.g. pos (0,0) and a cell at
        // (45,-20) give offset (45,-20).
        _offsetPos = (Vector2)sc.cachingTR.localPosition;
        _offsetPos -= pos;
    }

    void Init(UIScrollPanel scrollPanel,
                    GameObject cellPrefab,
                    ref Vector2 pos,
                    int cntCell,
                    ref Vector2 cellSize,
                    IScrollCellDataLinker dataLinker)
    {
        cachingTR.localPosition = pos;
        
        _cells = new UIScrollCell[cntCell];
        _offsetPos = Vector2.zero;

        // Cells are placed relative to the line's transform, starting at its origin and stepping
        // along the cross axis: +x for vertical scrolling, -y for horizontal.
        Vector2 cellPos = Vector2.zero;
        for (int i = 0; i < cntCell; i++)
        {
            UIScrollCell sc = UIScrollCell.Create(
                                            scrollPanel,
                                            this,
                                            cellPrefab,
                                            ref cellPos,
                                            ref cellSize,
                                            dataLinker);
            _cells[i] = sc;
            scrollPanel.calulator.CellPos_IncStride(ref cellPos);
        }
    }
    protected override void OnDestroy()
    {
        _cells = null;
        base.OnDestroy();
    }

    public void SetPosition(ref Vector2 pos)
    {
        cachingTR.localPosition = (pos + _offsetPos);
    }

    public void SetData(int idxData, int idxSelData, int cntVisible)
    {
        // A line counts as visible with a valid start index and at least one cell to fill;
        // RefreshData skips invisible lines.
        _isVisibleLine = idxData >= 0 && cntVisible > 0;
        if (_cells != null)
        {
            System.Collections.IEnumerator iter = _cells.GetEnumerator();
			while(iter.MoveNext())
            {
				UIScrollCell sc = iter.Current as UIScrollCell;
                // Cells after the first cntVisible get -1 and hide. E.g. idxData 6, cntVisible 2
                // and three cells give 6, 7, -1; only the cell whose index equals idxSelData is
                // passed as selected.
                sc.SetData(cntVisible > 0 ? idxData : -1, idxData == idxSelData);
                cntVisible--;
                idxData++;
            }
        }
    }

    public void RefreshData(int idxSelectedAbsCell)
    {
        if (_isVisibleLine == false) return;

        System.Collections.IEnumerator iter = _cells.GetEnumerator();
		while(iter.MoveNext()) {
			UIScrollCell sc = iter.Current as UIScrollCell;
            sc.RefreshData(idxSelectedAbsCell);
		}
    }

    public UIScrollCell GetScrollCell(int idxCell)
    {
        // Out-of-range indices or a line without cells return null rather than throwing.
        if (_cells == null || idxCell < 0 || idxCell >= _cells.Length) return null;
        return _cells[idxCell];
    }

    protected UIScrollCell[] _cells;
    protected bool _isVisibleLine;
    protected Vector2 _offsetPos = Vector2.zero;
}

//----------------------------------------------------------------
public abstract class UIScrollLineCalculator
{
    public Vector2 basePosition { get { return _basePos; } }

    static public UIScrollLineCalculator Create(
                                            bool isVerticalScroll,
                                            ref Vector2 basePos,
                                            ref Vector2 cellStride)
    {
        UIScrollLineCalculator calculator = null;
        if (isVerticalScroll)
            calculator = new UIVerticalScrollLineCalculator();
        else
            calculator = new UIHorizontalScrollLineCalculator();

        calculator.Init(ref basePos, ref cellStride);
        return calculator;
    }

    void Init(ref Vector2 basePos, ref Vector2 cellStride)
    {
        _basePos = basePos;
        _cellStride = cellStride;
    }

    /// <summary>
    /// Line 단위로 역 계산하여 스크롤 라인 수 구하기. 나머지 거리 값은 remainScrollDelta에 반환됨
    /// </summary>
    public int CalcRemainScrollLine(ref float remainScrollDelta)
    {
        float lineStride = -GetLineStride();

        // Both values are truncated to int before dividing. With a line stride of 50, a delta of
        // 120 gives 120 / -50 = -2, the positive case lowers it to -3, and the remainder becomes
        // 120 - 150 = -30; a delta of -120 gives 2 lines and a remainder of -20.
        int scrollLines = (int)remainScrollDelta / (int)lineStride;

        if (remainScrollDelta > 0f)
            scrollLines--;
        // With no whole lines the delta is returned unchanged.
        if (scrollLines != 0)
            remainScrollDelta = remainScrollDelta - (scrollLines * lineStride);

        return scrollLines;
    }

    public Vector2 GetBasePosition()
    {
        return _basePos;
    }
    public bool IsScrollDirInc(float delta)
    {
        // Only a negative delta counts as scrolling toward higher line indices; zero does not.
        return delta < 0f;
    }

    //---------------------------------------------
    public abstract float GetLineStride();
    public abstract float GetCellStride();

    /// <summary>
    /// These return the component on the scroll axis: y for vertical, x for horizontal.
    /// </summary>
    public abstract float GetMeanValueFromVector2(ref Vector2 vec2);
    public abstract float GetMeanValueFromXY(float x, float y);
    public abstract float GetDeltaFromVector2(ref Vector2 delta);
    public abstract void LinePos_IncStride(ref Vector2 linePos);
    public abstract void CellPos_IncStride(ref Vector2 cellPos);
    public abstract void LinePos_AddOffset(ref Vector2 panelPos, float delta);

    //---------------------------------------------
    protected Vector2 _basePos;
    protected Vector2 _cellStride;
}

/// <summary>
/// Lines stack downward by the y stride; cells within a line run rightward by the x stride.
/// </summary>
public class UIVerticalScrollLineCalculator : UIScrollLineCalculator
{
    public override float GetLineStride()
    {
        return _cellStride.y;
    }
    public override float GetCellStride()
    {
        return _cellStride.x;
    }
    public override float GetMeanValueFromVector2(ref Vector2 vec2)
    {
        return vec2.y;
    }
    public override float GetMeanValueFromXY(float x, float y)
    {
        return y;
    }
    public override float GetDeltaFromVector2(ref Vector2 delta)
    {
        // 스크롤은 - 방향이 증가하는 방향
        return -delta.y;
    }
    public override void LinePos_IncStride(ref Vector2 linePos)
    {
        // The next line sits below, so y decreases.
        linePos.y -= GetLineStride();
    }
    public override void CellPos_IncStride(ref Vector2 cellPos)
    {
        cellPos.x += GetCellStride();
    }
    public override void LinePos_AddOffset(ref Vector2 panelPos, float delta)
    {
        panelPos.y -= delta;
    }
}
/// <summary>
/// Lines run rightward by the x stride; cells within a line stack downward by the y stride.
/// </summary>
public class UIHorizontalScrollLineCalculator : UIScrollLineCalculator
{
    public override float GetLineStride()
    {
        return _cellStride.x;
    }
    public override float GetCellStride()
    {
        return _cellStride.y;
    }
    public override float GetMeanValueFromVector2(ref Vector2 vec2)
    {
        return vec2.x;
    }
    public override float GetMeanValueFromXY(float x, float y)
    {
        return x;
    }
    public override float GetDeltaFromVector2(ref Vector2 delta)
    {
        // 스크롤은 - 방향이 증가하는 방향
        return delta.x;
    }
    public override void LinePos_IncStride(ref Vector2 linePos)
    {
        linePos.x += GetLineStride();
    }
    public override void CellPos_IncStride(ref Vector2 cellPos)
    {
        cellPos.y -= GetCellStride();
    }
    public override void LinePos_AddOffset(ref Vector2 panelPos, float delta)
    {
        // A positive delta moves the panel toward +x here, while the vertical version moves it
        // toward -y.
        panelPos.x += delta;
    }
}
