/*
 * Drives a quick-button menu that spins open and closed. A single bool tracks whether the
 * NoBuildList panel is open, and OnOpenClose flips it through OnOpen or OnClose. Both stop the
 * spin, play the matching "open" or "close" clip on both animators and turn camera touch off.
 * Camera touch comes back only through SetCloseNobuildList, which also hides the list.
 * Button_Alpha follows the list's visibility on every panel except HOME, and re-enabling the
 * object shuts an open list without animation.
 */
using UnityEngine;

public class UI_HomeInfo : UI_Button {

    [SerializeField] private Transform QuickButton;
    [SerializeField] private GameObject NoBuildList;
    [SerializeField] private GameObject Button_Alpha;
    [SerializeField] private Animator ani_OpenClose;
    [SerializeField] private Animator ani_Spin;

    // true : Open NoBuildList false : Close NoBuildList
    private bool bButtonState = false;

    private enum ESCROLL_STATE : byte
    {
        OPEN = 0,
        CLOSE,
        END
    }

    /// <summary>
    /// Calls Awake on each UI_HomeButton under NoBuildList directly, so their setup has run before
    /// the list is first shown. If the list starts inactive, Unity would not call it until
    /// activation.
    /// </summary>
    void Awake()
    {
        Transform QuickIcons = NoBuildList.transform;
        
        for (int i = 0; i < QuickIcons.childCount; i ++)
        {
            Transform child = QuickIcons.GetChild(i);
            
            UI_HomeButton script = child.GetComponent<UI_HomeButton>();

            if (script != null)
            {
                script.Awake();
            }
        }

        InitSpinAni(false);
    }

    /// <summary>
    /// If the list was left open, InitSpinAni snaps it shut with no animation: state false,
    /// rotation reset, spin off and list hidden. The overlay is recomputed afterwards.
    /// </summary>
    void OnEnable()
    {
        InitSpinAni(NoBuildList.activeSelf);
        SetAlphaButton();
    }

    void OnDisable()
    {
        ani_OpenClose.enabled = false;
        ani_Spin.enabled = false;
    }

    protected override void OnDestroy()
    {
        QuickButton = null;
        NoBuildList = null;
        Button_Alpha = null;
        ani_OpenClose = null;
        ani_Spin = null;

        base.OnDestroy();
    }

    /// <summary>
    /// The state check makes repeated calls no-ops, so a second OnOpen does not restart the clips.
    /// </summary>
    public void OnOpen()
    {
        if (bButtonState == false)
        {    
            StopSpinAni();
            bButtonState = true;
            PlayOpenCloseAni(true);
        }
    }

    public void OnClose()
    {
        if (bButtonState == true)
        {
            StopSpinAni();
            bButtonState = false;
            PlayOpenCloseAni(false);
        }
    }

    public void OnOpenClose()
    {
        if (bButtonState != true)
        {
            OnOpen();
        }
        else
        {
            OnClose();
        }

        // Runs after either branch. On close the list stays active until SetCloseNobuildList, so
        // the overlay remains until then.
        SetAlphaButton();
    }

    public void CheckQuickButtonAlarm()
    {
        UI_Alarm.CheckClientAlarm();
		UI_Alarm.SetAlarm(UI_Alarm.ERDTABLE.QUICK, UI_Alarm.GetAlarm(UI_Alarm.ERDTABLE.QUICK));
    }

    /// <summary>
    /// Completes a close by hiding the list, recomputing the overlay and re-enabling the camera
    /// touch that PlayOpenCloseAni disabled.
    /// </summary>
    public void SetCloseNobuildList()
    {
        NoBuildList.SetActive(false);
        SetAlphaButton();
        StopOpenCloseAni();
    }

	void SetAlphaButton()
	{
        // Example: with the list active while the current panel is HOME, this gives false, so the
        // overlay appears only when the list is open over another panel.
        bool bAlphaButton = NoBuildList.activeSelf && (MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.HOME);
        Button_Alpha.SetActive(bAlphaButton);		
	}

    void PlayOpenCloseAni(bool _bOpen)
    {
        if (_bOpen == true)
        {
            NoBuildList.SetActive(true);
            ani_OpenClose.enabled = true;
            ani_OpenClose.Update(0f);
            ani_OpenClose.Play("open");

            ani_Spin.Update(0f);
            ani_Spin.enabled = true;
            ani_Spin.Play("open");
        }
        else
        {
            ani_OpenClose.enabled = true;
            ani_OpenClose.Update(0f);
            ani_OpenClose.Play("close");

            ani_Spin.Update(0f);
            ani_Spin.enabled = true;
            ani_Spin.Play("close");
        }
		Util.SetCameraTouch(false);
    }

    void StopSpinAni()
    {
        ani_Spin.enabled = false;
    }

    void StopOpenCloseAni()
    {
		Util.SetCameraTouch(true);
    }

    void InitSpinAni(bool _IsOnNobuildList)
    {
        if (_IsOnNobuildList == true)
        {
            bButtonState = false;
            QuickButton.localRotation = Quaternion.identity;
            ani_Spin.enabled = false;
            NoBuildList.SetActive(false);
        }
    }

    public bool GetButtonState()
    {
        return bButtonState;
    }
}
