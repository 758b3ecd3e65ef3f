/*
 * Base for the guild main tabs. Subclasses supply the row count and how a cell is filled. The
 * scroll panel is given this object in Init and calls SetCellData, which forwards to setSlotData.
 * Selecting the tab runs onOpenTab after activation, and deselecting it runs onCloseTab before
 * deactivation.
 */
using UnityEngine;

public abstract class UI_Guild_Main_Tab : UI_TabContent, IScrollCellDataLinker {

    [SerializeField] protected UIScrollPanel _uiScrollPanel;

    protected abstract int getScrollDataCount();
    protected abstract void setSlotData(UIScrollCell uiCell, int idxItem);

    public override void Init()
    {
        if(_uiScrollPanel != null)
            _uiScrollPanel.InitScrollPanel(this);
    }

    protected override void OnDestroy()
    {
        _uiScrollPanel = null;
        base.OnDestroy();
    }

    public override void SetSelected(bool bSelected)
    {
        if(bSelected)
            OpenTab();
        else
            CloseTab();
    }

    public override void Refresh()
    {
        if(IsActive())
        {
            int dataCount = getScrollDataCount();
            // A changed count rebuilds the panel with SetData, while an equal count only redraws
            // the existing cells; an inactive tab is opened instead.
            if(dataCount != _uiScrollPanel.absCellCount)
                _uiScrollPanel.SetData(dataCount);
            else
                _uiScrollPanel.RefreshData();
        }
        else
            OpenTab();
    }

    public virtual void RefreshNotice() {}

    void OpenTab()
    {
        SetActive(true);

        onOpenTab();
    }

    protected virtual void onOpenTab() {}

    void CloseTab()
    {
        onCloseTab();

        SetActive(false);
    }

    protected virtual void onCloseTab() { }

    // 스크롤 데이터 링커 인터페이스 구현
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        setSlotData(uiCell, idxItem);
    }
}
