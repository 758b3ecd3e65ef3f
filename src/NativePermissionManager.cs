/*
 * Provides Android device IDs and runs the runtime permission flow. Init caches the current
 * activity, which GetIMEI and GetAndroidAssignedID need. GetUUID asks the activity for its
 * assigned ID and falls back to a GUID stored in PlayerPrefs. When permissions are refused,
 * PermissionCancelPopup offers quitting or opening the app's settings. The settings path checks
 * again one second later and either starts the game or shows the popup again, repeating until all
 * permissions are granted or the player quits.
 */
using UnityEngine;

public class NativePermissionManager : MonoSingleton<NativePermissionManager>
{
    private const string UnityClassName = "com.unity3d.player.UnityPlayer";

    private const string PermissionCheckClassName = "com.zenvotor.permission.PermissionCheck";

    [SerializeField]
    private PermissionStringTable _stringTable;

    private AndroidJavaObject jvo;
    private AndroidJavaObject PermissionCheckObject;

    protected override void OnDestroy()
    {
        _stringTable = null;

        if (jvo != null)
        {
            jvo.Dispose();
        }
        jvo = null;

        if (PermissionCheckObject != null)
        {
            PermissionCheckObject.Dispose();
        }
        PermissionCheckObject = null;

        base.OnDestroy();
    }

    public override void Init()
    {
        if (null == jvo)
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass(UnityClassName))
            {
                jvo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Creates the GUID on the first call and saves it, so later calls return the same value for as
    /// long as PlayerPrefs keeps it.
    /// </summary>
    private static string GetGUID()
    {
        string tempGUID = string.Empty;

        tempGUID = PlayerPrefs.GetString("GUID", string.Empty);
        if (tempGUID == string.Empty)
        {
            tempGUID = System.Guid.NewGuid().ToString();
            PlayerPrefs.SetString("GUID", tempGUID);
            PlayerPrefs.Save();
        }

        return tempGUID;
    }

    public static string GetUUID()
    {
        string tempUUID = string.Empty;

        using (AndroidJavaClass ajc = new AndroidJavaClass(UnityClassName))
        {
            AndroidJavaObject jvo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            tempUUID = jvo.Call<string>("GetAndroidAssignedID");
            jvo.Dispose();
        }

        // Falls back to the stored GUID when the activity returns this fixed value or an empty
        // string.
        if (string.Equals(tempUUID, "9774d56d682e549c") || tempUUID == string.Empty)
        {
            tempUUID = GetGUID();
        }

        return tempUUID;           
    }
    public string GetIMEI()
    {
        return jvo.Call<string>("GetIMEI");
    }

    public string GetAndroidAssignedID()
    {
        return jvo.Call<string>("GetAndroidAssignedID");
    }

    public bool CheckPermission()
    {
		return true;
    }

    public bool IsAllPermissionGranted()
    {
        // True when the native checker's granted count equals its total; for example, 3 of 4 gives
        // false.
        return PermissionCheckObject.Call<int>("PermissionMaxCount") == PermissionCheckObject.Call<int>("CheckPermissionCount");
    }

    public void RequestPermissions()
    {
        PermissionCheckObject.Call("RequestPermissions");
    }

    public void PermissionCancelPopup()
    {
        string content  = _stringTable.GetString("NetworkMsg407");
        string cancel   = _stringTable.GetString("Popup8");
        string retry    = _stringTable.GetString("Popup24");

        // The Invoke call in the second action finds AppInfoButtonFunc by its name string after
        // one second, so renaming that method stops the re-check from running.
        UI_MsgBox.OpenPermissionMsg( content, cancel, retry, ()=>
        {
            // NoButton Action - Close Game
            Application.Quit();
        }, () =>
        {
            // Yes Button Action - Move to System Settings
            PermissionCheckObject.Call("OpenAppInfo");

            // 버튼 관련 NativeEvent 를 받는 방법이 마땅치 않아서 App 실행이후 일정시간 이후 Native 를 Call 하도록 함
            // 프로세스 서비스에서 AppInfo 에서 Back 버튼을 누른 경우 ( 타이틀로 돌아온 경우 ) 
            // AppMode 값이 Background 로 돌아가는 것을 보장하지 못함
            Invoke("AppInfoButtonFunc", 1.0f);
        });
    }

    public void PermissionGrantedComplete()
    {
        if (IsAllPermissionGranted())
        {
            SR_SceneManager.StartSummonRush();
        }
    }

    public void AppInfoButtonFunc()
    {
        if (IsAllPermissionGranted())
        {
            SR_SceneManager.StartSummonRush();
            // The string table is destroyed only once permissions are granted, because the popup
            // path still reads from it.
            Destroy(_stringTable);
        }
        else
        {
            PermissionCancelPopup();
        }
    }
}
