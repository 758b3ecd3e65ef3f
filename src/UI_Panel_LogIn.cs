/*
 * Drives the login panel, which holds the server selector, a login result label and a developer
 * login form. It is built through LoadPanel and starts hidden with the form and the label off.
 * Callers then switch it into either the developer form or the server-selection view. While the
 * label is active, Update copies the network manager's LoginResult into it every frame. OnDevLogIn
 * reads the typed ID, may take a server address from an input field, and starts a developer login
 * through Scene_Login.
 */
using System;
using UnityEngine;

public class UI_Panel_LogIn : LogInPanelBase
{
    [SerializeField]
    private UI_Server        script_Server;

    /// <summary>
    /// 로그인 결과 라벨
    /// </summary>
    [SerializeField]
    private UILabel           Label_LoginResult;

    #region Dev
    [Serializable]
    private struct DevUI
    {
        [SerializeField]
        private GameObject      Develop_Login;

        [SerializeField]
        private GameObject DevSkipButtonRoot;

        [SerializeField]
        private UIInput         _InputID;

        [SerializeField]
        private UIInput         _InputPW;

        public void SetHide()
        {
            Develop_Login.SetActive(false);
            DevSkipButtonRoot.SetActive(false);
        }
        public void Clear()
        {
            Develop_Login = null;
            DevSkipButtonRoot = null;
            _InputID = null;
            _InputPW = null;
        }

        /// <summary>
        /// Opens the form with localized placeholder text, prefills the ID from saved preferences
        /// and always clears the password field.
        /// </summary>
        public void OpenDevelopLogin()
        {
            Develop_Login.SetActive(true);
            DevSkipButtonRoot.SetActive(false);

            _InputID.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Login1");
            _InputPW.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Login2");

            _InputID.value = Info_User.PlayerPrefs_GetLoginID();
            _InputPW.value = string.Empty;
        }

        public void OnOpenSelectGameServerView()
        {
            Develop_Login.SetActive(false);
            DevSkipButtonRoot.SetActive(false);
        }

        public string GetInputID()
        {
            return _InputID.value;
        }

        public string GetInputPW()
        {
            return _InputPW.value;
        }
    }
    [SerializeField]
    private DevUI _uiDev;
    #endregion Dev


    public static UI_Panel_LogIn LoadPanel(GameObject goParent)
    {
        return InstantiatePanel<UI_Panel_LogIn>(goParent, "Panel_Login");
    }

    /// <summary>
    /// InstantiatePanel already deactivates the panel, and this also hides the dev widgets and the
    /// result label, so nothing shows until a caller opens a view.
    /// </summary>
    protected override void onInit(GameObject goParent)
    {
        _uiDev.SetHide();
        Label_LoginResult.SetActive(false);
    }

    protected override void OnDestroy()
    {
        Label_LoginResult = null;

        script_Server = null;

        _uiDev.Clear();
        base.OnDestroy();
    }

    /// <summary>
    /// 로그인 결과가 있으면 결과 라벨에 표시
    /// </summary>
    private void Update()
    {
        // Returns early when there is no label, the label is hidden, or no result exists yet.
        // Otherwise the label is rewritten every frame, so a new LoginResult appears without any
        // callback.
        if (Label_LoginResult == null) { return; }
        if (Label_LoginResult.cachedGameObject.activeSelf == false) { return; }
        if (Singleton<SRNet.NetManager_AS>.instance.LoginResult == null) { return; }

        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_LoginResult, Singleton<SRNet.NetManager_AS>.instance.LoginResult);
    }

    public void OpenDevelopLogin()
    {
        // The developer form replaces the server selector, and the result label is turned on so
        // that Update shows login messages under the form.
        SetActive(true);
        Label_LoginResult.SetActive(true);
        
        script_Server.SetActive(false);

        _uiDev.OpenDevelopLogin();
    }

    #region Call function
    /// <summary>
    /// 인증 성공시 결과라벨 활성화
    /// </summary>
    public void OnAuthSuccess()
    {
        // Turning the label on is enough for Update to start showing LoginResult.
        Label_LoginResult.SetActive(true);
    }
    #endregion
    /// <summary>
    /// 게임 서버 변경
    /// </summary>
    public void ChangeServer(Info_Channel.ChannelInfo serverInfo)
    {
        script_Server.SetChannelInfo(serverInfo);
        script_Server.CloseServerSelectPanel();
    }

    public void OnOpenSelectGameServerView()
    {
        SetActive(true);

        _uiDev.OnOpenSelectGameServerView();

        script_Server.InitObjects();
        script_Server.SetStartInfo();
    }

    public bool EscCloseEvent()
    {
        return script_Server.EscCloseEvent();
    }

    #region Button relation functions
    /// <summary>
    /// Develop 서버 로그인
    /// </summary>
    public void OnDevLogIn()
    {
        Label_LoginResult.SetActive(true);

        string strID = _uiDev.GetInputID();
        // An empty ID stops here, but the result label has already been turned on above.
        if (string.IsNullOrEmpty(strID)) { return; }

        // Skips the request while Scene_Login.bLogining is set, so repeated clicks do not send
        // another login.
        if (Scene_Login.bLogining) { return; }

        // When bOneself_IP is set, the account server address is replaced with the text of the
        // ServerIP/Input_IP child before connecting.
        if (MonoSingleton<SRNet.NetGS>.instance.bOneself_IP)
        {
            UIInput IP_Input = cachingTR.FindChild("ServerIP/Input_IP").GetComponent<UIInput>();
            Singleton<SRNet.DefAddr>.instance.NET_ACCOUNT_SERVER_ADDR = IP_Input.value;
        }

        // Developer logins send only the typed ID; the three remaining string arguments are passed
        // empty.
        Scene_Login.SendLoginConnect
        (
            Def.DEF_USER_TYPE.DEF_USER_TYPE_DEVELOP
            , strID
            , string.Empty
            , string.Empty
            , string.Empty
        );
    }
    #endregion Button relation functions
}
