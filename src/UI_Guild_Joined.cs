/*
 * Routes the joined-guild screen between its sub-panels and reacts to server replies. SetTab opens
 * a tab directly or, for the log and activity tabs, sends a request and leaves the opening to
 * Recv_Rpy_Guild_Log or Recv_Rpy_Guild_Activity_List. It closes the other switchable panels but
 * never touches the level-up or donation panels. CloseEventCheck removes one layer per call, and
 * the receive methods refresh the main panel after guild data changes.
 */
using UnityEngine;

public class UI_Guild_Joined : CachingMonoBehaviour
{
    public enum EGUILD_JOINED_TAB : byte
    {
        MAIN = 0,
        SETTING,
        LOGINFO,
        ACTIVITY,
        JOINREQUEST,
        BUILD,
        DONATION,
        WARNNING,
        END
    }
   
    [SerializeField]
    private UI_Guild_Main guild_Main;
    [SerializeField]
    private UI_Guild_Setting guild_Setting;
    [SerializeField]
    private UI_Guild_LogInfo guild_LogInfo;
    [SerializeField]
    private UI_Guild_Activity guild_Activity;
    [SerializeField]
    private UI_Guild_Joinrequest guild_JoinRequest;
    [SerializeField]
    private UI_Guild_LevelUp guild_Levelup;
    [SerializeField]
    private UI_Guild_Donation guild_Donation;

    public UI_Guild_Main m_Main
    {
        get { return guild_Main; }
    }

    public UI_Guild_Setting m_Setting
    {
        get { return guild_Setting; }
    }

    public UI_Guild_LogInfo m_LogInfo
    {
        get { return guild_LogInfo; }
    }

    public UI_Guild_Activity m_Activity
    {
        get { return guild_Activity; }
    }

    public UI_Guild_Joinrequest m_JoinRequest
    {
        get { return guild_JoinRequest; }
    }

    public UI_Guild_LevelUp m_Levelup
    {
        get { return guild_Levelup; }
    }

    public UI_Guild_Donation m_Donation
    {
        get { return guild_Donation; }
    }

    /// <summary>
    /// Only the main panel is initialized here.
    /// </summary>
    public void InitObject()
    {
        guild_Main.InitObject();
    }

    protected override void OnDestroy()
    {
        guild_Main = null;
        guild_Setting = null;
        guild_LogInfo = null;
        guild_Activity = null;
        guild_JoinRequest = null;
        guild_Levelup = null;
        guild_Donation = null;

        base.OnDestroy();
    }

    public void OpenJoinedTab()
    {
        SetActive(true);
        SetTab(EGUILD_JOINED_TAB.MAIN);
    }

    public void SetTab(EGUILD_JOINED_TAB _type)
    {
        // BUILD, DONATION, WARNNING and END have no case, so passing them changes nothing.
        switch (_type)
        {
            case EGUILD_JOINED_TAB.MAIN:
                m_Main.OpenGuildMain();
                m_Setting.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_Activity.CloseThisTab();
                m_JoinRequest.CloseThisTab();
                break;
            case EGUILD_JOINED_TAB.SETTING:
                m_Setting.OpenGuildSetting();
                m_Main.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_Activity.CloseThisTab();
                m_JoinRequest.CloseThisTab();
                break;
            case EGUILD_JOINED_TAB.LOGINFO:
                // The log tab is not opened here. The request is sent now, the other tabs close,
                // and the log tab opens in Recv_Rpy_Guild_Log when the reply arrives; activity
                // works the same way.
                Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Log();
                m_Main.CloseThisTab();
                m_Setting.CloseThisTab();
                m_Activity.CloseThisTab();
                m_JoinRequest.CloseThisTab();
                break;
            case EGUILD_JOINED_TAB.ACTIVITY:
                Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Activity_List();
                m_Main.CloseThisTab();
                m_Setting.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_JoinRequest.CloseThisTab();
                break;
            case EGUILD_JOINED_TAB.JOINREQUEST:
                m_JoinRequest.OpenJoinRequestTab();
                m_Main.CloseThisTab();
                m_Setting.CloseThisTab();
                m_LogInfo.CloseGuildLogTab();
                m_Activity.CloseThisTab();
                break;
        }
    }

    /// <summary>
    /// Closes the topmost open layer in this order: the main panel's popup, the level-up panel, the
    /// donation panel, then activity, join request or log (each returns to settings), then settings
    /// (returns to main). Returns false only when none of these layers was open.
    /// </summary>
    public bool CloseEventCheck()
    {
        bool bClose = true;

        if (true == m_Main.IsOpenPopup())
            m_Main.ClosePopup();
        else if (true == m_Levelup.activeSelf)
            m_Levelup.CloseGuildLevelUp();
        else if (true == m_Donation.activeSelf)
            m_Donation.CloseDonation();
        else if (true == m_Activity.activeSelf || true == m_JoinRequest.activeSelf || true == m_LogInfo.activeSelf)
            SetTab(EGUILD_JOINED_TAB.SETTING);
        else if (true == m_Setting.activeSelf)
        {
            // Settings first gets a chance to close its own inner state; the view returns to main
            // only when that check reports nothing was closed.
            if (false == m_Setting.CloseEventCheck())
                SetTab(EGUILD_JOINED_TAB.MAIN);
        }
        else
            bClose = false;

        return bClose;
    }

    // 길드 정보 수정
    public void Recv_Rpy_Guild_Manage(SRNet.Rpy_Guild_Manage rpy)
    {
        switch ((SRNet.GUILD_MANAGE_TYPE)rpy.byManageType)
        {
            // A join request list change re-reads and redraws the request tab.
            case SRNet.GUILD_MANAGE_TYPE.JOIN_REQUEST_LIST:
                m_JoinRequest.OpenJoinRequestTab();
                break;
            case SRNet.GUILD_MANAGE_TYPE.MASTER_NAME:
                m_Main.Refresh(false);
                break;
            case SRNet.GUILD_MANAGE_TYPE.NOTICE:
                m_Main.RefreshNotice();
                break;
            // These three settings fall through to the same main refresh used for a master name
            // change.
            case SRNet.GUILD_MANAGE_TYPE.MENU_LIMIT:
            case SRNet.GUILD_MANAGE_TYPE.JOIN_TYPE:
            case SRNet.GUILD_MANAGE_TYPE.JOIN_LEVEL:
                m_Main.Refresh(false);
                break;
        }
    }

    public void Recv_Rpy_Guild_Donate()
    {
        // A donation changes guild data shown on the main panel, so it is redrawn before the
        // confirmation box opens.
        m_Main.Refresh(false);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg344", null);
    }

    public void Recv_Rpy_Guild_Levelup(bool bBecameMaxLevel)
    {
        m_Main.Refresh(false);
        string strMsg = "NetworkMsg345";
        // At max level the level-up panel closes and a second string key is joined to the message;
        // otherwise the panel is redrawn for the next level.
        if (bBecameMaxLevel)
        {
            m_Levelup.CloseGuildLevelUp();
            strMsg += "+\n+Toast65";
        }
        else
            m_Levelup.SetLevelUpInfo();
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, strMsg, null);
    }

    public void Recv_Rpy_Guild_Activity_List()
    {
        m_Activity.OpenActivityTab();
    }

    public void Recv_Rpy_Guild_Log()
    {
        m_LogInfo.OpenGuildLogTab();
    }
}
