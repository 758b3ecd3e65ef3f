/*
 * Two layers of list-cell plumbing. UIListItem is a doubly linked node holding a data index and a
 * target GameObject; changing the index hands the node to whichever list component the target
 * carries. UIScrollCell is one visual cell of a scroll panel: Create instantiates the prefab, Init
 * positions and hides it, and SetData or RefreshData then show it and fetch content through
 * IScrollCellDataLinker by absolute data index, or hide and clear it when the index is negative.
 * NGUI press, drag and click messages on the cell are relayed to the owning UIScrollPanel for
 * selection and drag-scrolling.
 */
using UnityEngine;

public class ListItemBase
{
	public ListItemBase Prev;
	public ListItemBase Next;

	public ListItemBase() {
		Prev = Next = null;
	}
}

public class UIListItem : ListItemBase
{
	public int		Index;
	public GameObject Target;
	
	public UIListItem() : base() {
		Index = -1;
		Target = null;
	}
	
	public void SetIndex(int index)
	{
		// An unchanged index does nothing, so the component is not reassigned on every refresh.
		if(Index != index)
		{
			Index = index;
			if(Target != null)
			{
				cUIScrollListBase lstComp = Target.GetComponent<cUIScrollListBase>();
				if(lstComp != null)
					lstComp.ListItem = this;
				else
				{
					cUIScrollListDragDrop dndListItem = Target.GetComponent<cUIScrollListDragDrop>();
					dndListItem.ListItem = this;
				}
			}
		}
	}
}

public class cUIScrollListBase : MonoBehaviour
{
	public UIListItem ListItem = null;
}
public class cUIScrollListDragDrop : UIDragDropItem
{
	public UIListItem ListItem = null;
}

public interface IScrollCellDataLinker
{
    void SetCellData(UIScrollCell scrollCell, int idxData);
}

public class UIScrollCell : CachingMonoBehaviour
{
    protected bool isPressed { get { return _isPressed; } }
    protected bool IsDragOn { get { return _isDrag; } }

    static public UIScrollCell Create(
                    UIScrollPanel scrollPanel,
                    UIScrollLine scrollLine,
                    GameObject prefab,
                    ref Vector2 cellPos,
                    ref Vector2 cellSize,
                    IScrollCellDataLinker dataLinker)
    {
        UIScrollCell scrollCell = null;
        // This overload parents the cell under a multi-cell line; the next one puts it directly
        // under the panel's scroll root.
        GameObject goCell = NGUITools.AddChild(scrollLine.cachingGO, prefab);
        if (goCell != null)
            scrollCell = Init(scrollPanel, goCell, ref cellPos, ref cellSize, dataLinker);
        return scrollCell;
    }
    static public UIScrollCell Create(
                    UIScrollPanel scrollPanel,
                    GameObject prefab,
                    ref Vector2 cellPos,
                    ref Vector2 cellSize,
                    IScrollCellDataLinker dataLinker)
    {
        UIScrollCell scrollCell = null;
        GameObject goCell = NGUITools.AddChild(scrollPanel.goScrollRoot, prefab);
        if (goCell != null)
            scrollCell = Init(scrollPanel, goCell, ref cellPos, ref cellSize, dataLinker);
        return scrollCell;
    }

    static UIScrollCell Init(
                    UIScrollPanel scrollPanel,
                    GameObject goCell,
                    ref Vector2 cellPos,
                    ref Vector2 cellSize,
                    IScrollCellDataLinker dataLinker)
    {
        UIScrollCell scrollCell = goCell.GetComponent<UIScrollCell>();
		// Reuses a UIScrollCell already on the prefab, which may be a subclass, and adds the base
		// class only otherwise.
		if(scrollCell == null)
			scrollCell = goCell.AddComponent<UIScrollCell>();
		scrollCell.Init(scrollPanel, ref cellPos, ref cellSize, dataLinker);
        return scrollCell;
    }

    protected virtual void onInit() {
    }

    void Init(
                UIScrollPanel scrollPanel,
                ref Vector2 cellPos,
                ref Vector2 cellSize,
                IScrollCellDataLinker dataLinker)
    {
        _scrollPanel = scrollPanel;
        _dataLinker = dataLinker;

        // cellPos is the cell's top-left corner with y growing upward, so the centre is half a
        // size to the right and down.
        float cellx = cellPos.x + cellSize.x * 0.5f;
        float celly = cellPos.y - cellSize.y * 0.5f;

        BoxCollider collider = GetComponent<BoxCollider>();
        if (collider != null)
        {
            Vector2 boxCenter = collider.center;
            // Shifts so the collider centre, not the transform pivot, lands on the cell centre.
            // E.g. pos (0,0), size (100,40) and collider centre (5,0) give localPosition (45,-20).
            cellx -= boxCenter.x;
            celly -= boxCenter.y;
        }

        cachingTR.localPosition = new Vector3(cellx, celly);

        onInit();

        // Starts unlinked, hidden and cleared; a later SetData with an index of 0 or more shows
        // it.
        _linkedDataAbsIndex = -1;

        setVisible(false);
        ClearData();
    }

    protected override void OnDestroy()
    {
        _scrollPanel = null;
        _dataLinker = null;
        base.OnDestroy();
    }

    public void SetData(int idxData, bool bSelected)
    {
        _linkedDataAbsIndex = idxData;
        bool bVisible = _linkedDataAbsIndex >= 0;
        setVisible(bVisible);
        RefreshData(bSelected);
    }
    protected virtual void onVisible() {
        _isPressed = false;
    }

    void setVisible(bool bVisible)
    {
        // enabled doubles as the visible flag, so onVisible runs only on a real change, while the
        // GameObject's active state is set every time.
        if (enabled != bVisible)
        {
            enabled = bVisible;
            onVisible();
        }
        NGUITools.SetActive(cachingGO, bVisible);
    }

    public void RefreshData(int idxSelectedAbsCell)
    {
        RefreshData(_linkedDataAbsIndex == idxSelectedAbsCell);
    }
    public void RefreshData(bool bSelected)
    {
        if (_linkedDataAbsIndex < 0)
        {
            ClearData();
            return;
        }

        ApplyData(bSelected);
    }

    protected virtual void clearData() { }

    public void ClearData()
    {
        // Guard so subclass clearData runs once per cleared spell; ApplyData re-arms it when data
        // is applied.
        if (_isDataCleared) return;

        _isDataCleared = true;

        clearData();
    }

    void ApplyData(bool bSelected)
    {
        if (_dataLinker != null)
        {
            _isDataCleared = false;
            _dataLinker.SetCellData(this, _linkedDataAbsIndex);
			// Selection found during a refresh is reported with bJustRefreshData true, unlike a
			// real click in OnClick.
			if(bSelected)
				NotifySelected(true);
        }
    }

    void NotifySelected(bool bJustRefreshData)
    {
        if (_scrollPanel != null)
            _scrollPanel.NotifyClicked(this, _linkedDataAbsIndex, bJustRefreshData);
    }

    void setPressed(bool bPressed, bool bCancelByDrag)
    {
        _isPressed = bPressed;
        onPressed(bPressed, bCancelByDrag);
    }
    protected virtual void onPressed(bool bPressed, bool bCancelByDrag)
    {
    }

    void OnPress(bool bPressed)
    {
        setPressed(bPressed, false);
    }

    void OnDragStart()
    {
        if (_scrollPanel != null)
            _scrollPanel.NotifyDragStart();
    }

    void OnDrag(Vector2 delta)
    {
        _isDrag = true;
        // Any drag cancels a pending press, telling the subclass it ended by dragging rather than
        // by release.
        if (isPressed)
            setPressed(false, true);

        if (_scrollPanel != null)
            _scrollPanel.NotifyDragging(ref delta);
    }
    void OnDragEnd()
    {
        if (_scrollPanel != null)
            _scrollPanel.NotifyDragEnd();
        _isDrag = false;
    }

    protected virtual void onClicked()
    {
    }

    /// <summary>
    /// The subclass reacts first, then the panel is told this cell's data index was selected.
    /// </summary>
    void OnClick()
    {
        onClicked();

        NotifySelected(false);
    }

    //----------------------------------------------------
    public void SetPanelScrollEnable(bool bEnable)
    {
        if (_scrollPanel != null)
            _scrollPanel.isEnableScroll = bEnable;
    }

    //----------------------------------------------------
    UIScrollPanel _scrollPanel;
    IScrollCellDataLinker   _dataLinker;

    bool                    _isPressed;
    bool                    _isDataCleared;
    bool _isDrag;

    /// <summary>
    /// -1 means no data is linked; any value of 0 or more is an absolute index into the linker's
    /// data.
    /// </summary>
    int _linkedDataAbsIndex = -1;
}
