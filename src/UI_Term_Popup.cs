/*
 * Shows the terms-agreement popup on the login screen and remembers acceptance in player
 * preferences. OpenTermPopup stores the Scene_Login, seeds the night-push choice from its default,
 * and keeps OK disabled until CheckToggle sees both agreement toggles on. OnButtonOk saves the
 * agreement flag and applies the night-push choice to the option data and IGAW_Manager. It also
 * opens a notice through the message box and hands control back to the scene for the server
 * version check. IsTermOk lets callers skip the popup once the flag is 1.
 */
using UnityEngine;

public class UI_Term_Popup : LogInPanelBase
{
    //약관에 체크했는된 안했는지 체크
    private const string c_PrefsTerm = "Term";
    [SerializeField]
    private UIButton button_OK; //확인버튼
    [SerializeField]
    private UIToggle toggle_Left; // 약관동의 버튼좌측
    [SerializeField]
    private UIToggle toggle_Right; // 약관동의 버튼우측
    [SerializeField]
    private UIToggle toggle_NightPush; // 야간 푸쉬활성화 버튼
    [SerializeField]
    private UILabel label_NightPush_On; // 야간 푸쉬 활성 문구
    [SerializeField]
    private UILabel label_NightPush_Off; // 야간 푸쉬 비활성 문구
    [SerializeField]
    private UILabel label_Ok; // 확인버튼 텍스트
    [SerializeField]
    private BoxCollider btnOkBOX;
    private Scene_Login _scenelogin;
    /// <summary>
    /// Starts false, so OK is disabled on first open; OpenTermPopup does not reset it, so reopening
    /// keeps the last toggle result.
    /// </summary>
    private bool bOnTerm;
    private bool bEnableNightPush;

    public static UI_Term_Popup LoadPopup(GameObject goParent)
    {
        return InstantiatePanel<UI_Term_Popup>(goParent, "Popup_Term");
    }

    protected override void OnDestroy()
    {
        _scenelogin = null;
        button_OK = null;
        toggle_Left = null;
        toggle_Right = null;
        toggle_NightPush = null;
        label_NightPush_On = null;
        label_NightPush_Off = null;
        label_Ok = null;
        btnOkBOX = null;

        base.OnDestroy();
    }

    public void OpenTermPopup(Scene_Login login)
    {
        _scenelogin = login;
        // Night-push starts from the option default each time the popup opens, which discards an
        // earlier choice made in this popup.
        bEnableNightPush = Info_Option.defNightPushEnable;
        SetActive(true);
        SetOkButton();
    }

    private void SetOkButton()
    {
        if (bOnTerm == true)
        {
            button_OK.SetState(UIButtonColor.State.Normal, false);
            // The collider is switched along with the button state, so a disabled OK cannot
            // receive clicks.
            btnOkBOX.enabled = true;
            label_Ok.color = Color.white;
        }
        else
        {
            button_OK.SetState(UIButtonColor.State.Disabled, false);
            btnOkBOX.enabled = false;
            label_Ok.color = Color.gray;
        }
    }

    public void CheckToggle()
    {
        bool bTrue = true;
        // Both toggles must be on; comparing with bTrue is the same as reading toggle_Right.value
        // directly.
        bOnTerm = toggle_Left.value && (toggle_Right.value == bTrue);
        SetOkButton();
    }

    public void CheckToggleEnableNightPush()
    {
        bEnableNightPush = toggle_NightPush.value;
        label_NightPush_On.SetActive(bEnableNightPush);
        label_NightPush_Off.SetActive(!bEnableNightPush);
    }

    public void OnButtonOk() // 확인버튼 클릭
    {
        SetActive(false);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenNotifyAlarmOnOffToastMsg_TermPop(bEnableNightPush, 0.5f);
        // Writes 1 under the Term key, which IsTermOk compares against; its default of 0 means not
        // yet agreed.
        Info_User.PlayerPrefs_SetIntWithKey(c_PrefsTerm, 1);
        MonoSingleton<Info_Manager>.instance.Option.InitPushOptionByTermPop(bEnableNightPush);
        MonoSingleton<IGAW_Manager>.instance.SetNightPushEnable(bEnableNightPush);
        // The popup must have been opened through OpenTermPopup first, since _scenelogin is only
        // set there.
        _scenelogin.VersionCheckFromServer();
    }

    public static bool IsTermOk()
    {
        return Info_User.PlayerPrefs_GetIntWithKey(c_PrefsTerm, 0) == 1;
    }
}
