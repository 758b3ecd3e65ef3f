/*
 * Android bridge to the TeldeTra SDK. Init must run first: it fetches the current activity and the
 * SDK's Java singleton and gives both the GameObject name. After that, login, logout, payment and
 * server-entry logging are each a single call on the singleton.
 */
using UnityEngine;

public class TeldeTraSDK_Android : TeldeTraSDK_Base
{
    const string path_1 = "com.unity3d.player.UnityPlayer";
    const string path_2 = "com.zenvotor.teldetra.TeldeTraApi";

    AndroidJavaObject currentActivityObject = null;
    AndroidJavaObject TeldetraSingleton     = null;

    public override void Init(string goName)
    {
        // _InitGB - 게임보스 SDK초기화
        AndroidJavaClass jc = new AndroidJavaClass(path_1);
        currentActivityObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivityObject.Call( "SetUnityObjectName", new object[] { goName } );

        AndroidJavaClass teldetraClass = new AndroidJavaClass(path_2);
        TeldetraSingleton = teldetraClass.CallStatic<AndroidJavaObject>("GetInstance");        
        TeldetraSingleton.Call("SetUnityObjectName", new object[] { goName } );
    }

    /// <summary>
    /// Disposes both Java references; they are null until Init runs, so this must come after Init.
    /// </summary>
    public override void OnDestroy()
    {
        currentActivityObject.Dispose();
        TeldetraSingleton.Dispose();

        currentActivityObject = null;
        TeldetraSingleton = null;
    }

    public override void TeldeTraLogin()
    {
        // _LoginGB - 게임로그인
        TeldetraSingleton.Call("Login");
    }

    public override void TeldeTraLogout()
    {
        // _LogoutGB - 게임로그아웃
        TeldetraSingleton.Call("Logout");
    }

    public override void TeldeTraPay(string productJson)
    {
        // _PayGB - TeldeTra에서 제작된 결제화면이 표시됩니다.
        TeldetraSingleton.Call("Pay", productJson);
    }

    public override void TeldeTraLoginServerLogging(string loginDataJson)
    {
         // The server-entry data goes to the Java method EnterGame as a JSON string.
         TeldetraSingleton.Call("EnterGame", loginDataJson);
    }
}
