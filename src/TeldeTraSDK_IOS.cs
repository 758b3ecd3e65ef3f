/*
 * iOS bridge to the same SDK. Each override calls a native function linked into the app itself,
 * which is what the "__Internal" import means in Unity. OnDestroy has nothing to release, unlike
 * the Android bridge.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class TeldeTraSDK_IOS : TeldeTraSDK_Base
{
    [DllImport("__Internal")]
    private static extern void _InitGB(string unityObjName);

    [DllImport("__Internal")]
    private static extern void _LoginGB();

    [DllImport("__Internal")]
    private static extern void _LogoutGB();

    [DllImport("__Internal")]
    private static extern void _PayGB(string productInfo);

    [DllImport("__Internal")]
    private static extern void _LoginServerLogging(string LoginServerData);

    public override void Init(string goName)
    {
        // Passes the GameObject name to the native side, as the Android bridge does through
        // SetUnityObjectName.
        _InitGB(goName);
    }

    public override void OnDestroy()
    {
    }

    public override void TeldeTraLogin()
    {
        // _LoginGB - 게임로그인
        Debug.Log("_LoginGB");
        _LoginGB();
    }

    public override void TeldeTraLogout()
    {
        // _LogoutGB - 게임로그아웃
        Debug.Log("_LogoutGB");
        _LogoutGB();
    }

    //외부에서 입력한값에 의해 결제
    public override void TeldeTraPay(string productJson)
    {
        // _PayGB - TeldeTra에서 제작된 결제화면이 표시됩니다.
        Debug.Log("_PayGB");
        // productJson is passed through unchanged to the native function.
        _PayGB(productJson);
    }

    //서버 로그인시 호출
    public override void TeldeTraLoginServerLogging(string loginDataJson)
    {
        // _LoginServerLogging - 서버 Log 서버접속할때 호출한다.
        Debug.Log("_LoginServerLogging");
        _LoginServerLogging(loginDataJson);
    }
}
