using UnityEngine;

public class UI_Panel_LogInSetting : LogInPanelBase
{
    #region Button
    [SerializeField]
    private GameObject   Button_FaceBookLogin;     // 페이스북 로그인 버튼

    [SerializeField]
    private GameObject   Button_GoogleLogin;     // 구글 로그인 버튼

    [SerializeField]
    private GameObject   Button_GameCenter;     // 게임 센터 로그인 버튼

    [SerializeField]
    private GameObject   Button_DevLogin;   // 개발사 서버 로그인 버튼
    #endregion Button

    /// <summary>
    /// 서버 선택창 오픈 트리거
    /// </summary>
    [SerializeField]
    private UI_ServerListOpenTrigger _uiServerListOpenTrigger;

    private Scene_Login _sceneLogin;

    private UI_Panel_LogIn _uiPanelLogin;


    public static UI_Panel_LogInSetting LoadPanel(GameObject goPanel)
    {
        return InstantiatePanel<UI_Panel_LogInSetting>(goPanel, "Panel_LoginSetting");
    }

    protected override void onInit(GameObject goParent)
    {
        // The login panel is created under the same parent as this panel, so the two sit side by
        // side rather than nested.
        _uiPanelLogin = UI_Panel_LogIn.LoadPanel(goParent);
    }

    protected override void OnDestroy()
    {
        Button_FaceBookLogin = null;
        Button_GoogleLogin = null;
        Button_DevLogin = null;

        _uiServerListOpenTrigger = null;

        _sceneLogin = null;

        _uiPanelLogin = null;

        base.OnDestroy();
    }

    public void SetActiveLogInButtons(Scene_Login sceneLogin)
    {
        _sceneLogin = sceneLogin;

        // All platform login buttons are hidden unconditionally.
        Button_FaceBookLogin.SetActive(false);
        Button_GoogleLogin.SetActive(false);
        Button_GameCenter.SetActive(false);

        // isOn is always false here, so the developer login button stays hidden.
        bool isOn = false;

        Button_DevLogin.SetActive(isOn);
    }

    #region Callback functions
    public void OnAuthSuccess()
    {
        SetActive(false);
        _uiPanelLogin.OnAuthSuccess();
    }

    /// <summary>
    /// 게임 서버 변경
    /// 게임 서버를 선택하지 않고 클로즈해도 Info_User.ServerInfo에 값이 있으므로 startInfo 널체크 필요없음
    /// </summary>
    public void ChangeServer(Info_Channel.ChannelInfo serverInfo)
    {
        _uiPanelLogin.ChangeServer(serverInfo);
    }

    public void OnOpenSelectGameServerView()
    {
        _uiPanelLogin.OnOpenSelectGameServerView();
    }

    public bool EscCloseEvent()
    {
        return _uiPanelLogin.EscCloseEvent();
    }
    #endregion Callback functions

    #region Button relation functions
    /// <summary>
    /// 게스트 로그인
    /// </summary>
    public void OnClickLogin_Guest()
    {
        // The scene reference is set only by SetActiveLogInButtons; clicks before that call do
        // nothing.
        if (_sceneLogin != null)
        {
            _sceneLogin.OnClickLogin_Guest();
        }
    }

    /// <summary>
    /// 구글 로그인
    /// </summary>
    public void OnClickLogin_Member_Google()
    {
        if (_sceneLogin != null)
        {
            _sceneLogin.OnClickLogin_Member_Google();
        }
    }

    /// <summary>
    /// 페이스북 로그인
    /// </summary>
    public void OnClickLogin_Member_Facebook()
    {
        if (_sceneLogin != null)
        {
            _sceneLogin.OnClickLogin_Member_Facebook();
        }
    }

    /// <summary>
    /// 게임 센터 로그인
    /// </summary>
    public void OnClickLogin_Member_GameCenter()
    {
        if (_sceneLogin != null)
        {
            _sceneLogin.OnClickLogin_Member_GameCenter();
        }
    }

    public void OnClickLogin_TeldeTra()
    {
        // This login goes straight to the SDK manager and does not need the scene reference.
        MonoSingleton<TaiwanSDKManager>.instance.TeldeTraLogin();
    }

    /// <summary>
    /// 개발사 서버 로그인 - 버튼 리스트를 숨기고 개발사 서버 로그인 버튼을 활성화 시킨다
    /// </summary>
    public void OnClickLogin_Develop()
    {
        // This panel hides itself before the developer login view opens in the sibling panel.
        SetActive(false);

        _uiPanelLogin.OpenDevelopLogin();
    }
    #endregion Button relation functions
}
