/*
 * Signs accounts in and out through one authenticator object per account type, all created in
 * Awake and registered with IXROREL.Auth.AuthManager. Authenticate picks the authenticator for a
 * DEF_USER_TYPE, keeps the caller's callback and a save flag, and passes OnSignInResult to the
 * auth manager. That callback maps the authenticator back to a type and stores the type through
 * ObvaTro.EncryptPrefs on success when the flag is set. It then hands the result to the kept
 * callback once. AutoLogin signs in again with the stored type, and ChangeAccount records a new
 * authenticator and asks the server connection to switch accounts.
 */
using UnityEngine;
using ML.GooglePlus;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using MiniJSON;

/// <summary>
/// 계정 정보을 관리하여는 Manager Class
/// 수행 작업
/// 1. Login Type별로 계정인증을 수행한다. 
/// </summary>
public class AccountManager : MonoSingleton<AccountManager>
{
    /// <summary>
    /// Prefs key holding the byte value of the last signed-in account type, or -1 when there is
    /// none.
    /// </summary>
    private const string LAST_LOGIN_ACCOUNT = "LastLoginAccount";

    /// <summary>
    /// One instance per account type, built once in Awake and reused; GetAuthByType and
    /// GetTypeByAuth map between these and DEF_USER_TYPE.
    /// </summary>
    private IXROREL.Auth.AuthBase _Auth_Google;
    private IXROREL.Auth.AuthBase _Auth_Facebook;
    private IXROREL.Auth.AuthBase _Auth_Guest;
    private IXROREL.Auth.AuthBase _Auth_GameCenter;
    private IXROREL.Auth.AuthBase _Auth_TaiwanMember;


    /// <summary>
    ///  계정인증 결과 콜백 델리게이트
    /// </summary>
    /// <param name="result">SignIn결과</param>
    /// <param name="usertype">UserType</param>
    /// <param name="authbase"></param>
    public delegate void CallAccountResult(bool result, Def.DEF_USER_TYPE usertype, IXROREL.Auth.AuthBase authbase);
    /// <summary>
    /// Callback of the sign-in in progress; OnSignInResult clears it before invoking it, so each
    /// result is delivered once.
    /// </summary>
    private System.Action<bool, Def.DEF_USER_TYPE, IXROREL.Auth.AuthBase> _ResultCacllBack;

    /// <summary>
    /// When true, a successful sign-in stores the account type as the last login; set again on
    /// every Authenticate call.
    /// </summary>
    private bool _AutoLogin;


    protected override void Awake()
    {
        base.Awake();

        _Auth_Google = IXROREL.Auth.AuthManager.Init (new IXROREL.Auth.AuthGooglePlus());
        _Auth_Facebook = IXROREL.Auth.AuthManager.Init (new IXROREL.Auth.AuthFacebook());
        _Auth_Guest = IXROREL.Auth.AuthManager.Init(new IXROREL.Auth.AuthGuest());
        _Auth_GameCenter = IXROREL.Auth.AuthManager.Init(new IXROREL.Auth.AuthGameCenter());

        // taiwan 전용
        _Auth_TaiwanMember = IXROREL.Auth.AuthManager.Init(new IXROREL.Auth.AuthTaiwanMember());
    }
    /// <summary>
    /// 자동로그인 호출 메서드
    /// </summary>
    /// <param name="autologinCallBack"></param>
    public void AutoLogin(System.Action<bool> autologinCallBack, System.Action<bool, Def.DEF_USER_TYPE, IXROREL.Auth.AuthBase> resultcallback)
    {
        // Only a stored value above zero counts. With none, autologinCallBack receives false and
        // resultcallback is never called; with a stored type, only resultcallback is called, once
        // the sign-in result arrives.
        var autologin = ExistLastLoginAccount();
        if (autologin == true)
            Authenticate((Def.DEF_USER_TYPE)GetLastLoginType(), resultcallback);
        else
            autologinCallBack(autologin);
    }
    /// <summary>
    /// 계정인증 수행 메서드
    /// </summary>
    /// <param name="accounttype">계정 타입</param>
    public void Authenticate(Def.DEF_USER_TYPE accounttype, System.Action<bool, Def.DEF_USER_TYPE, IXROREL.Auth.AuthBase> resultcallback)
    {
        // This overload always asks for the account type to be saved on success.
        Authenticate(accounttype, true, resultcallback);
    }
    /// <summary>
    /// 계정인증 수행 
    /// </summary>
    /// <param name="accounttype">계정 타입</param>
    /// <param name="bAutoLogin">게임 시작 시 자동로그인을 수행했다면 TRUE </param>
    /// <param name="resultcallback">계정인증 결과 콜백</param>
    public void Authenticate(Def.DEF_USER_TYPE accounttype, bool bAutoLogin, System.Action<bool, Def.DEF_USER_TYPE, IXROREL.Auth.AuthBase> resultcallback)
    {
        // Both fields are overwritten here, so when a result arrives only the most recent caller's
        // callback and flag are used.
        _AutoLogin = bAutoLogin;
        _ResultCacllBack = resultcallback;

        var authobj = GetAuthByType(accounttype);
        IXROREL.Auth.AuthManager.Authenticate(authobj, OnSignInResult);
    }
    /// <summary>
    /// 계정 로그아웃
    /// </summary>
    /// <param name="authobj">Auth객체</param>
    public void UnAuthenticate(IXROREL.Auth.AuthBase authobj, IXROREL.Auth.AuthBase.callAuthResult resultcallback)
    {
        IXROREL.Auth.AuthManager.UnAuthenticate(authobj, resultcallback);
    }
    /// <summary>
    /// 계정 로그아웃
    /// </summary>
    /// <param name="usertype">UserType</param>
    public void UnAuthenticate(Def.DEF_USER_TYPE usertype, IXROREL.Auth.AuthBase.callAuthResult resultcallback)
    {
        UnAuthenticate(GetAuthByType(usertype), resultcallback);
    }
    /// <summary>
    /// UserType으로 ML.Auth.AuthBase객체 조회
    /// </summary>
    /// <param name="type">UserType</param>
    /// <returns>ML.Auth.AuthBase객체</returns>
    private IXROREL.Auth.AuthBase GetAuthByType(Def.DEF_USER_TYPE type)
    {
        switch (type)
        {
            // NONE breaks out to the fallback below, so it and any unlisted type resolve to the
            // guest authenticator.
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_NONE:
                break;
            
			// add by taiwan
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_MEMBER:
                return _Auth_TaiwanMember;
			// end by taiwan
				
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST:
                return _Auth_Guest;
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK:
                return _Auth_Facebook;
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS:
                return _Auth_Google;
            case Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER:
                return _Auth_GameCenter;

			// add by taiwan
			case Def.DEF_USER_TYPE.DEF_USER_TYPE_WEB:
				return _Auth_TaiwanMember;
			// end by taiwan

        }

        return _Auth_Guest;
    }
    /// <summary>
    /// Auth객체로 UserType조회
    /// </summary>
    /// <param name="authbase">Auth객체</param>
    /// <returns>UserType</returns>
    private Def.DEF_USER_TYPE GetTypeByAuth(IXROREL.Auth.AuthBase authbase)
    {
        // Checks by runtime type; null or any authenticator not listed yields NONE.
        if (authbase is IXROREL.Auth.AuthFacebook)
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK;
        else if (authbase is IXROREL.Auth.AuthGooglePlus)
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS;
        else if (authbase is IXROREL.Auth.AuthGuest)
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_GUEST;
        else if (authbase is IXROREL.Auth.AuthGameCenter)
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_GAMECENTER;

        // add by taiwan
        else if (authbase is IXROREL.Auth.AuthTaiwanMember)
            return Def.DEF_USER_TYPE.DEF_USER_TYPE_MEMBER;
        // end by taiwan
        
        return Def.DEF_USER_TYPE.DEF_USER_TYPE_NONE;
    }
    /// <summary>
    /// Writes obj as XML into memory and returns those bytes as Base64; Deserialize expects Base64
    /// of that same XML form.
    /// </summary>
    string Serialize<T>(T obj)
    {
        XmlSerializer f = new XmlSerializer(typeof(T));
        MemoryStream stream = new MemoryStream();
        f.Serialize(stream, obj);
        return Convert.ToBase64String(stream.ToArray());
    }
    T Deserialize<T>(string str)
    {
        XmlSerializer f = new XmlSerializer(typeof(T));
        MemoryStream stream=  new MemoryStream(Convert.FromBase64String(str));
        return (T)f.Deserialize(XmlReader.Create(stream));
    }


    /// <summary>
    /// 마지막 로그인 계정이  존재하는가
    /// </summary>
    /// <returns></returns>
    public bool ExistLastLoginAccount()
    {
        // LoadLastLoginAccount defaults to -1 and DeleteLastLoginAccount writes -1, so both mean
        // no account; a stored 0 also counts as none.
        return LoadLastLoginAccount() > 0;
    }

    /// <summary>
    /// 마지막 로그인 계정 타입 
    /// </summary>
    /// <returns></returns>
    private Def.DEF_USER_TYPE GetLastLoginType()
    {
        // Callers check ExistLastLoginAccount first; this reads back the byte value that
        // SaveLastLoginAccount wrote.
        return (Def.DEF_USER_TYPE)(byte)Enum.ToObject(typeof(Def.DEF_USER_TYPE), LoadLastLoginAccount());
    }
    /// <summary>
    /// 마지막 로그인 계정 저장
    /// </summary>
    /// <param name="userType"></param>
    public void SaveLastLoginAccount(Def.DEF_USER_TYPE userType)
    {
        // Stored as the enum's byte value and saved right away.
        ObvaTro.EncryptPrefs.SetInt(LAST_LOGIN_ACCOUNT, (byte)userType);
        ObvaTro.EncryptPrefs.Save();
    }
    /// <summary>
    /// 마지막 로그인 계정 로드
    /// </summary>
    /// <returns></returns>
    private int LoadLastLoginAccount()
    {
        return ObvaTro.EncryptPrefs.GetInt(LAST_LOGIN_ACCOUNT, -1);
    }

    public void DeleteLastLoginAccount()
    {
        // Writing -1 instead of removing the key matches the default LoadLastLoginAccount uses, so
        // ExistLastLoginAccount turns false.
        ObvaTro.EncryptPrefs.SetInt(LAST_LOGIN_ACCOUNT, -1);
        ObvaTro.EncryptPrefs.Save();
    }
    /// <summary>
    /// 계정변경 요청
    /// </summary>
    /// <param name="usertype"></param>
    /// <param name="authbase"></param>
    public void ChangeAccount(Def.DEF_USER_TYPE usertype, IXROREL.Auth.AuthBase authbase)
    {
		// For DEF_USER_TYPE_GOOGLEPLUS the change proceeds only if AccountInterlock returns true;
		// otherwise it returns with nothing stored or sent.
		if (usertype == Def.DEF_USER_TYPE.DEF_USER_TYPE_GOOGLEPLUS)
		{
			if(false == MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.AccountInterlock())
			{
				return;
			}
		}

        // The new type and authenticator are placed on the user info before the change-account
        // connect request is sent.
        Info_User.ChangeAuthInfo changedata = new Info_User.ChangeAuthInfo(usertype, authbase);
        MonoSingleton<Info_Manager>.instance.User._ChangeAuthInfo = changedata;

        SRNet.NetManager_AS.instance.Send_Req_AS_Login_Connect(SRNet.EAS_CONNECT_TYPE.ECONNECT_CHANGE_ACCOUNT);
    }

    #region CallBackMethod
    
    /// <summary>
    /// Auth.SignIn결과 콜백 메서드
    /// </summary>
    /// <param name="authbase"></param>
    /// <param name="result"></param>
    public void OnSignInResult(IXROREL.Auth.AuthBase authbase, bool result)
    {
        var usertype = GetTypeByAuth(authbase);
        
        // Nothing is saved on a failed sign-in, or when the caller passed false for the save flag.
        if (_AutoLogin == true && result)
            SaveLastLoginAccount(usertype);

        // The field is cleared before the call, so a callback that starts a new Authenticate keeps
        // its new callback instead of having it wiped afterwards.
        var resultCallBack = _ResultCacllBack;
        _ResultCacllBack = null;
        if (resultCallBack != null)
        {
            resultCallBack(result, usertype, authbase);
        }

        Debug.LogFormat("[AccountManager::Sign-In Result] Result:'{0}', UserType:'{1}'", result, usertype.ToString());
    }

    #endregion
}
