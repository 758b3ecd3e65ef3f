/*
 * A tab button linked to a UI_TabContent page. The base class's toggle hooks are overridden here
 * to select or deselect the page, show a cover while the button is disabled, and refresh the page.
 * Init sets the label and link, then resets the toggle to off and the page to unselected.
 */
using UnityEngine;

public class UI_TabButton : UI_TabButtonBase
{
    [SerializeField] private UILabel            _uiLabel;
    [SerializeField] private GameObject         _disableCover;
    [SerializeField] protected UI_TabContent    _uiLinkedTab;

    protected override void OnDestroy()
    {
        _uiLabel        = null;
        _disableCover   = null;
        _uiLinkedTab    = null;

        base.OnDestroy();
    }

    public void Init(string nameKeyLocalized, UI_TabContent uiTab)
    {
        // If the label carries a UILocalization, the key is handed to it. Otherwise the text is
        // looked up once from the string table.
        UILocalization uiLocalization = _uiLabel.GetComponent<UILocalization>();
        if (uiLocalization != null)
        {
            uiLocalization.keyvalue = nameKeyLocalized;
            uiLocalization.Setlanguage();
        }
        else
        {
            _uiLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString(nameKeyLocalized);
        }

        _uiLinkedTab = uiTab;
        Init();
    }

    /// <summary>
    /// Resets state without touching the label or the link: the toggle turns off, the page is
    /// initialized and deselected, and the cover is hidden.
    /// </summary>
    public void Init()
    {
        setToggleOff();
        if (_uiLinkedTab != null)
        {
            _uiLinkedTab.Init();
            _uiLinkedTab.SetSelected(false);
        }

        if (_disableCover != null)
            _disableCover.SetActive(false);
    }

    public UI_TabContent GetTabContent()
    {
        return _uiLinkedTab;
    }
	
    public void RefreshContent()
    {
        doRefresh();
    }

    protected override void onEnableStateChanged(bool bEnabled)
    {
        // The cover is shown while the button is disabled.
        if (_disableCover != null)
            _disableCover.SetActive(!bEnabled);
    }

    protected override void onSelectionChanged(bool bSelected)
    {
        if (_uiLinkedTab != null)
            _uiLinkedTab.SetSelected(bSelected);
    }

    protected override void doRefresh()
    {
        if (_uiLinkedTab != null)
            _uiLinkedTab.Refresh();
    }

    /// <summary>
    /// Turns the toggle off before forwarding the close notice to the page.
    /// </summary>
    public void NotifyPanelClosed()
    {
        setToggleOff();
        if (_uiLinkedTab != null)
            _uiLinkedTab.NotifyPanelClosed();
    }
}
