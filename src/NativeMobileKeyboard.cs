/*
 * Opens a native Android keyboard and records its outcome in public fields. Open resets the flags
 * and asks a Java method on the current activity to show the keyboard. The two message methods
 * take the result and set the flags. After a submit, done is true and text holds the new value;
 * after a cancel, wasCanceled is true and the old text stays.
 */
using UnityEngine;

public class NativeMobileKeyboard : CachingMonoBehaviour
{
    public bool active;
    public bool done;
    public static bool hideInput;
    public string text;
    public bool wasCanceled;

    private AndroidJavaObject unityActivityObject;

    public void Awake()
    {
        text = string.Empty;
        active = false;
        done = false;
        wasCanceled = false;
    }

    public new void OnDestroy()
    {
        base.OnDestroy();
    }

    public void Open(string currentText, TouchScreenKeyboardType keyboardType, bool multiLine, bool secue , string textPlaceholder , int characterLimit)
    {
        this.text = currentText;
        this.active = true;
        this.done = false;
        this.wasCanceled = false;

        AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        if (unityActivityObject != null)
        {
            // The Java call runs on the Android UI thread. This object's name is passed along with
            // the options, and booleans are sent as 1 or 0; for example, multiLine true and secue
            // false send 1 and 0.
            unityActivityObject.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                unityActivityObject.Call("CustomKeyboardOpen", cachingGO.name, currentText, (int)keyboardType, multiLine ? 1 : 0, secue ? 1 : 0, textPlaceholder, characterLimit);
            }));
        }
    }

    public void SendMobileKeyboardMessage( string msg)
    {
        Debug.Log("CustomMobileKeyboard Submit text : " + text + "   msg : " + msg );
        text = msg;
        done = true;
        wasCanceled = false;
        active = false;
    }

    public void CancelMobileKeyboardMessage(string msg)
    {
        Debug.Log("CustomMobileKeyboard Cancel");
        wasCanceled = true;
        done = false;
        active = false;
    }
}
