/*
 * Builds a row of tab buttons of type T, one for each MakeTabButtonInfo set in the inspector.
 * Buttons are spaced _stride apart, going downward when vertical and rightward otherwise. Each new
 * button is initialized with its label key and content page and stored in _lstButton, so list
 * indices match _makeInfoList. InitButtonList must run before the index-based selection, enable
 * and content methods have anything to act on. NotifyPanelClosed passes the close notice to every
 * button.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
internal class MakeTabButtonInfo
{
    public string nameKeyLocalized = string.Empty;
    public UI_TabContent tabContents;

    public void Release()
    {
        nameKeyLocalized = null;
        tabContents = null;
    }
}

public class UI_TabButtonList<T> : FlexibleList
    where T : UI_TabButton
{
    [SerializeField] private float              _stride;
    [SerializeField] private bool               _isVertical     = true;
    [SerializeField] private List<MakeTabButtonInfo> _makeInfoList = new List<MakeTabButtonInfo>();
	
	protected List<T>		_lstButton	= new List<T>();

    protected override void OnDestroy()
    {
        var iter = _makeInfoList.GetEnumerator();
        while (iter.MoveNext())
            iter.Current.Release();
        _makeInfoList.Clear();      _makeInfoList = null;

        _lstButton.Clear();         _lstButton = null;
        
        base.OnDestroy();
    }

    /// <summary>
    /// Removing an entry before InitButtonList drops that tab and shifts later indices down by one.
    /// An index past the end is ignored.
    /// </summary>
    protected void ForceRemoveMakeTabButtonInfo(int idxRemove)
    {
        if (idxRemove < _makeInfoList.Count)
            _makeInfoList.RemoveAt(idxRemove);
    }

    public void InitButtonList()
    {
        // One button per info entry, with onTabButtonCreated as the per-button callback.
        Create(_makeInfoList.Count, onTabButtonCreated);
    }

    void onTabButtonCreated(int idxTab, GameObject goBtn)
    {
        // The prefab must carry a T component, and idxTab must be a valid index into
        // _makeInfoList.
        T btn = goBtn.GetComponent<T>();

        MakeTabButtonInfo info = _makeInfoList[idxTab];
        btn.Init(info.nameKeyLocalized, info.tabContents);

        _lstButton.Add(btn);
	}
	
	private delegate void FuncCalcPos(ref Vector2 pos);
	/// <summary>
	/// Both overloads share doCreate2D. One reports each object through the callback, and the other
	/// adds it to the given list.
	/// </summary>
	protected override void doCreate(int cntTotal, FlexibleList.FuncOnCreate func) { doCreate2D(cntTotal, func, null); }
    protected override void doCreate(int cntTotal, ref List<GameObject> lstGo) { doCreate2D(cntTotal, null, lstGo); }
    private void doCreate2D(int cntTotal, FlexibleList.FuncOnCreate func, List<GameObject> lstGo)
    {
        GameObject goBase = cachingGO;
        Vector2 spawnPos = Vector2.zero;

        FuncCalcPos calcPos = null;
        if (_isVertical)
            calcPos = calcPosVer;
        else
            calcPos = calcPosHor;

        for (int i = 0; i < cntTotal; ++i)
        {
            GameObject goTab = NGUITools.AddChild(goBase, _prefab, spawnPos.x, spawnPos.y, 0f);          
            
            if (func != null)
                func(i, goTab);

            if (lstGo != null)
                lstGo.Add(goTab);

            // The position advances after each spawn, so the first button sits at the origin. With
            // a stride of 80 in vertical mode the buttons sit at y 0, -80 and -160.
            calcPos(ref spawnPos);
        }
    }

    private void calcPosVer(ref Vector2 pos)
    {
        pos.y -= _stride;
    }

    private void calcPosHor(ref Vector2 pos)
    {
        pos.x += _stride;
    }

    public void SetSelectedTab(int idxSelButton)
    {
        int size = _lstButton.Count;
        if (size > 0)
        {
            // An index past the end falls back to the first tab. An empty list selects nothing.
            if (idxSelButton >= size)
                idxSelButton = 0;

            _lstButton[idxSelButton].SetSelected();
        }
    }

    public void SetEnableTab(int idxButton, bool bEnable)
    {
        // Calls the button's SetActive rather than SetEnabled, and ignores indices past the end.
        if (idxButton < _lstButton.Count)
            _lstButton[idxButton].SetActive(bEnable);
    }

    public UI_TabContent GetTabContent(int idxButton)
    {
        // Returns null for an index past the end or a missing button.
        UI_TabContent tabContent = null;
        if (idxButton < _lstButton.Count)
        {
            T tabButton = _lstButton[idxButton];
            if (tabButton != null)
                tabContent = tabButton.GetTabContent();
        }
        return tabContent;
    }

    public void NotifyPanelClosed()
    {
        var iter = _lstButton.GetEnumerator();
        while (iter.MoveNext())
            iter.Current.NotifyPanelClosed();
    }
}
