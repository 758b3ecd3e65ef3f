/*
 * Shared handling of SDK replies for every platform bridge. Subclasses send login, logout and
 * payment requests. The replies come back as strings to LoginResult, LogoutResult and PayResult,
 * which update TaiwanSDKManager and then hand control to account authentication, app exit or the
 * game server. The JsonConvert helpers read fields without throwing on missing keys.
 */
using UnityEngine;
using LitJson;

public abstract class TeldeTraSDK_Base
{
    

    /// <summary>
    /// Numeric login types as carried in the loginType field of the login reply.
    /// </summary>
    public enum eLoginType : int
    {
        TELDETRA_MEMBER         = 1,    // 會員                
        TELDETRA_FACEBOOK       = 2,    // 臉書              
        TELDETRA_WEB            = 3,    // TeldeTra網頁      
        TELDETRA_EXPERIENCE     = 4,    // 體驗帳號          
    };

    public abstract void Init(string goName);
    public abstract void OnDestroy();
    public abstract void TeldeTraLogin();
    public abstract void TeldeTraLogout();
    public abstract void TeldeTraPay(string productJson);
    public abstract void TeldeTraLoginServerLogging(string loginDataJson);    
    
    public virtual void LoginResult(string result)
    {
        Debug.Log("teldetra sdk LoginResult : " + result);

        string LoginSuccess_key = "loginSuccess";
        string UserId_key       = "userId";
        string LoginType_key    = "loginType";

        JsonData json = JsonMapper.ToObject(result);

        // The success flag and user ID are stored before the check below, so a failed login still
        // overwrites the previous values.
        TaiwanSDKManager.instance.LoginSuccess  = JsonConvertToString(json, LoginSuccess_key) == "success";
        TaiwanSDKManager.instance.UserId        = JsonConvertToString(json, UserId_key);

        // A missing loginType reads as 0, which matches no member and takes the default branch.
        eLoginType e = (eLoginType)(JsonConvertToInt(json, LoginType_key));

        if (!TaiwanSDKManager.instance.LoginSuccess)
            return;

        // Members, experience accounts and unknown types all authenticate as the SDK's own user
        // type. For example, loginType 2 authenticates as Facebook and 3 as web.
        switch (e)
        {
            
            case eLoginType.TELDETRA_MEMBER:
            case eLoginType.TELDETRA_EXPERIENCE:
                AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_TELDETRA,Scene_Login.instance.OnAuthResult);
                break;
            case eLoginType.TELDETRA_FACEBOOK:
                AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_FACEBOOK, Scene_Login.instance.OnAuthResult);
                break;
            case eLoginType.TELDETRA_WEB:
                AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_WEB, Scene_Login.instance.OnAuthResult);
                break;
            default:
                AccountManager.instance.Authenticate(Def.DEF_USER_TYPE.DEF_USER_TYPE_TELDETRA, Scene_Login.instance.OnAuthResult);
                break;
        }
    }

    public virtual void LogoutResult(string result)
    {
        // State is cleared for any reply; only the exact text "success" also quits the app.
        TaiwanSDKManager.instance.LoginSuccess  = false;
        TaiwanSDKManager.instance.UserId        = string.Empty;

        Debug.Log("teldetra sdk LogoutResult : " + result);

        if( result == "success" )
        {
            // 게임종료

            GameManager.AppQuit( true );
        }
    }

    public virtual void PayResult(string result)
    {
        Debug.Log("teldetra sdk PayResult : " + result);

        string Status_key           = "status";
        string Message_key          = "message";
        string ReceiptJsonStr_key   = "result";

        JsonData json = JsonMapper.ToObject(result);

        // Only the status "success" reaches the game server; any other status is only logged
        // above.
        if( JsonConvertToString(json, Status_key) == "success" )
        {
            // 서버에 빌링 완료 protocol 전송 - Billing Event Unique ID 만 넘겨준다
            // 타 Server 에서 왕복통신후 모든 인벤,마켓,팩ID,우편전송해줌
            // 모든 결제처리는 서버에서 담당 하므로 Risk -> 적게
            Singleton<SRNet.NetManager_GS>.instance.Send_Req_Taiwan_Billing_Finish(Info_Manager.instance.Market.lBMEventUID);
        }
    }

    protected string JsonConvertToString(JsonData jsondata, string key)
    {
        if (jsondata == null)
            return string.Empty;

        // A missing key or null data gives an empty string, which the numeric helpers below turn
        // into 0.
        return jsondata.Keys.Contains(key) ? jsondata[key].ToString() : string.Empty;
    }
    protected long JsonConvertToLong(JsonData jsondata, string key)
    {
        if (jsondata == null)
            return 0;

        string strVal = JsonConvertToString(jsondata, key);
        return string.IsNullOrEmpty(strVal) ? 0 : System.Convert.ToInt64(strVal);
    }
    protected int JsonConvertToInt(JsonData jsondata, string key)
    {
        if (jsondata == null)
            return 0;

        string strVal = JsonConvertToString(jsondata, key);
        return string.IsNullOrEmpty(strVal) ? 0 : System.Convert.ToInt32(strVal);
    }
}
