/*
 * Wraps a UIToggle and a BoxCollider for a tab button and exposes virtual hooks for subclasses.
 * OnSelectionToggle turns the collider off while the toggle is on, so a selected tab cannot be
 * clicked again, and passes the new state to onSelectionChanged.
 */
using UnityEngine;

public class UI_TabButtonBase : CachingMonoBehaviour
{
    [SerializeField] private UIToggle       _uiToggle;
    [SerializeField] private BoxCollider    _collider;

    public bool isSelected { get { return _uiToggle.value; } }
    
    protected override void OnDestroy()
    {
        _uiToggle   = null;
        _collider   = null;

        base.OnDestroy();
    }
    
    protected virtual void onEnableStateChanged(bool bEnabled) { }
    protected virtual void onSelectionChanged(bool bSelected) { }

    protected virtual void doRefresh() { }
    
    public void SetEnabled(bool bEnable)
    {
        // The toggle value follows bEnable, so enabling a tab also checks it and disabling
        // unchecks it.
        _uiToggle.value = bEnable;
        _uiToggle.enabled = bEnable;
        onEnableStateChanged(bEnable);
    }
    
    public void SetSelected()
    {
        // Selecting a tab that is already checked refreshes it, because setting the value to true
        // again would not change it.
        if (_uiToggle.value)        
            doRefresh();        
        else
            _uiToggle.value = true;
    }    

    protected void setToggleOff()
    {
        _uiToggle.value = false;
    }

    public void OnSelectionToggle()
    {
        bool bChecked = _uiToggle.value;
        // The collider is disabled while the tab is checked.
        _collider.enabled = !bChecked;

        onSelectionChanged(bChecked);
    }

}
