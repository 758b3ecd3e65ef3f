///-------------------------------------------------
/// UI 패널 클래스, 모든 UI 패널 클래스는 이 클래스를 상속해야 합니다. (팝업은 별도)
///-------------------------------------------------
using UnityEngine;
using System.Collections.Generic;

public class PanelBase : CachingMonoBehaviour
{
    /// <summary>
    /// The panel type selects the render queue, sorting order and depth that Awake gives the
    /// UIPanel. HOME shares value 0 with EPANEL_DEFAULT.
    /// </summary>
    public enum EPANEL_TYPE : byte
    {
        EPANEL_DEFAULT = 0,
        EPANEL_SEMI = 1,
        EPANEL_TOP = 2,
        EPANEL_BACKGROUND = 3,

        END,

        HOME = EPANEL_DEFAULT,      // the kind of the HOME panel: a full-screen panel
    }

    /// <summary>
    /// With AFTER_RECVDATA, OpenPanel leaves the panel inactive and something else has to call
    /// SetActive(true) later; IMMEDIATE activates the panel inside OpenPanel.
    /// </summary>
    public enum EACTIVE_TIMING : byte
    {
        AFTER_RECVDATA = 0,
        IMMEDIATE = 1,      // 즉시 활성화
    }

    public const int PANEL_DEPTH_BACKGROUND = 0;
    public const int PANEL_DEPTH_DEFAULT = 1;
    public const int PANEL_DEPTH_TOP = 4;
    public const int PANEL_DEPTH_SEMI = 7;
    public const int PANEL_DEPTH_HELP = 10;

    [SerializeField]
    PanelBase.EPANEL_TYPE ePanel_Type;
    [SerializeField]
    PanelManager.EPANEL ePanel_Name;
    [SerializeField]
    PanelBase.EACTIVE_TIMING eActiveTiming;     // 활성화 타이밍
    [SerializeField]
    bool bIgnoreUIPanel;
    [SerializeField]
    protected List<GameObject> lstInnerPopup;

    [SerializeField]
    public bool bPrevRemember;

    // 패널 클래스의 멤버변수    
    private UIPanel com_Panel;

    public PanelBase.EPANEL_TYPE PanelType { get { return ePanel_Type; } }
    public PanelManager.EPANEL PanelName { get { return ePanel_Name; } }

    /// <summary>
    /// Holds the flag passed to the most recent OpenPanel call so that subclasses can see whether
    /// the panel was opened on a return.
    /// </summary>
    protected bool bReturn = false;

    /// <summary>
    /// Each type maps to fixed values; e.g. EPANEL_TOP gives render queue 2500, sorting order 2 and
    /// depth 4. A value not listed, such as END, leaves all three at 0. StartAt makes the panel
    /// number its draw calls upward from startingRenderQueue.
    /// </summary>
    protected virtual void Awake()
    {
        if (bIgnoreUIPanel) return;

        com_Panel = this.AddComponent<UIPanel>();
        int iRenderQueue = 0;
        int iSortOrder = 0;
        int iDepth = 0;
        switch (ePanel_Type)
        {
            case EPANEL_TYPE.EPANEL_BACKGROUND:
                iRenderQueue = 500;
                iSortOrder = PANEL_DEPTH_BACKGROUND;
                iDepth = 0;
                break;
            case EPANEL_TYPE.EPANEL_DEFAULT:
                iRenderQueue = 1000;
                iSortOrder = 0;
                iDepth = PANEL_DEPTH_DEFAULT;
                break;
            case EPANEL_TYPE.EPANEL_TOP:
                iRenderQueue = 2500;
                iSortOrder = 2;
                iDepth = PANEL_DEPTH_TOP;
                break;
            case EPANEL_TYPE.EPANEL_SEMI:
                iRenderQueue = 3000;
                iSortOrder = 4;
                iDepth = PANEL_DEPTH_SEMI;
                break;
        }

        com_Panel.renderQueue = UIPanel.RenderQueue.StartAt;
        com_Panel.startingRenderQueue = iRenderQueue;
        com_Panel.sortingOrder = iSortOrder;
        com_Panel.depth = iDepth;
    }

    protected override void OnDestroy()
    {
        com_Panel = null;

        Util.ListDeleteAll(lstInnerPopup);
        base.OnDestroy();
    }

    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        // Analytics logs a screen only for names strictly between NONE and END. ActiveEvent runs
        // after base.SetActive, so the object is already active when the hook runs.
        if (bActive && ePanel_Name > PanelManager.EPANEL.NONE && ePanel_Name < PanelManager.EPANEL.END)
        {
            GoogleAnalyticsManager.instance.LogScreen(ePanel_Name.ToString());
        }

        // active 될 때 필요한 처리를 하는 함수 
        if( bActive ) ActiveEvent(); 
    }

    protected virtual void ActiveEvent()
    {
    }

    public virtual void OpenPanel(bool _bOnReturn = false)
    {
        bReturn = _bOnReturn;

        switch (eActiveTiming)
        {
            case EACTIVE_TIMING.AFTER_RECVDATA:

                break;

            default:
                SetActive(true);
                break;
        }
        // Full-screen panels re-check the event state on every open, whatever the activation
        // timing.
        if (ePanel_Type == EPANEL_TYPE.EPANEL_DEFAULT)
        {
            EventSysManager.instance.CheckEventState();
        }
    }

    /// <summary>
    /// CloseEvent runs first, while the panel is still active. A SEMI panel re-checks events only
    /// if HOME is still open; every other type closes the help popup instead. Deactivation comes
    /// last.
    /// </summary>
    public void ClosePanel()
    {
        CloseEvent();

        if (ePanel_Type == PanelBase.EPANEL_TYPE.EPANEL_SEMI)
        {
            if (MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.HOME))
            {
                EventSysManager.instance.CheckEventState();
            }
        }
        else
        {
            OffHelp();
        }
        SetActive(false);
    }

    public virtual void ForcedClose()
    {        
    }

    /// <summary>
    /// Works depth first. Every UIPanel under this panel, but not the panel's own, gets a sorting
    /// order one above this panel's; e.g. 2 becomes 3 for each nested panel.
    /// </summary>
    public void ChangeSortOrderRecursively(Transform trans)
    {
        UIPanel panel = trans.GetComponent<UIPanel>();
        
        if(panel != null && trans != cachingTR)
        {
            panel.sortingOrder = com_Panel.sortingOrder + 1;
        }

        for (int i = 0, imax = trans.childCount; i < imax; ++i)
        {
            ChangeSortOrderRecursively(trans.GetChild(i));
        }
    }

    public virtual void Refresh()
    {

    }

    /// <summary>
    /// Help opens only when the popup manager's call-stack check returns false and none of this
    /// panel's inner popups is visible.
    /// </summary>
    public virtual void OnHelp()
    {
        if (MonoSingleton<UI_PopupManager>.instance.CheckCallStack() == true)
            return;

        if (CheckActiveInnerPopup() == true)
            return;

        MonoSingleton<UI_PopupManager>.instance.Help_Popup.OpenHelp(PanelName);
    }

    public void OffHelp()
    {
        MonoSingleton<UI_PopupManager>.instance.Help_Popup.ClosePopup();
    }

    protected bool CheckActiveInnerPopup()
    {
        // Null entries are skipped, so destroyed or unassigned popups do not count as active.
        foreach (var popup in lstInnerPopup)
        {
            if (popup == null)
                continue;

            if (popup.activeSelf == true)
                return true;
        }

        return false;
    }

    // ESC 누른 이벤트 처리해주는 함수
    public virtual void ESCCloseEvent()
    {
        ClosePanel();

        MonoSingleton<PanelManager>.instance.MovePrev();
    }

    protected virtual void CloseEvent()
    {

    }
}
