/*
 * Hosts the three not-yet-joined guild tabs (list, create, search), switching which child panel is
 * active and restyling the tab buttons, and shows a countdown before the player may join again.
 * InitObject must run before SetActive, because SetActive reloads the countdown and turns its
 * repeating label update on or off. The countdown box is shown on the list and create tabs only
 * while the timer has not ended, and the timer's end callback hides it.
 */
using UnityEngine;

public class UI_Guild_Joinable : CachingMonoBehaviour
{
    public enum EGUILD_JOINABLE_TAB : byte
    {
        GUILD_LIST = 0,
        GUILD_CREATE,
        GUILD_SEARCH,
        END
    }

    [System.Serializable]
    private struct sTabInfo
    {
        public UISprite Sprite_On;
        public UISprite Sprite_Off;
        public UILabel Label_Text;
    }

    private const string strGuildWaitTime = "GuildWait";
    [SerializeField]
    private UI_Guild_List script_Guild_List;
    [SerializeField]
    private UI_Guild_Create script_Guild_Create;
    [SerializeField]
    private UI_Guild_Search script_Guild_Search;
    [SerializeField]
    private sTabInfo[] sTabObjectList = new sTabInfo[(byte)EGUILD_JOINABLE_TAB.END];
    [SerializeField]
    private GameObject goWatingTime;
    [SerializeField]
    private UILabel label_WatingTime;
    [SerializeField]
    private UILabel label_TimeText;

    private EGUILD_JOINABLE_TAB eNowTab;
    private LocalRefeatingTimeWork localTimeWork;
    private TimeWork twGuildWating;

    public UI_Guild_List mGuildList
    {
        get { return script_Guild_List; }
    }

    public UI_Guild_Create mGuildCreate
    {
        get { return script_Guild_Create; }
    }

    public UI_Guild_Search mGuildSearch
    {
        get { return script_Guild_Search; }
    }

    public EGUILD_JOINABLE_TAB mNowTab
    {
        get { return eNowTab; }
    }

    public void InitObject()
    {
        // Repeated calls do nothing, so the timer and the repeating work are created only once.
        if (null != localTimeWork)
            return;

        // The timer runs to the guild wait time and hides the waiting box when it ends.
        twGuildWating = TimeWork.Create(TimeWork.ETIME_FLOW.END_TIME, MonoSingleton<Info_Manager>.instance.Guild.GetGuildWaitTime(), (work) =>
            {
                goWatingTime.SetActive(false);
            });

        localTimeWork = new LocalRefeatingTimeWork(this);

        // Registered under the key together with the timer, this rewrites the label as HH_MM_SS on
        // each repeat until the work reports it has ended.
        localTimeWork.InsertWork(strGuildWaitTime, (work) =>
            {
                if (false == work.IsEnd())
                    label_WatingTime.text = twGuildWating.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
            }, twGuildWating);
    }

    protected override void OnDestroy()
    {
        sTabObjectList = null;
        script_Guild_List = null;
        script_Guild_Create = null;
        script_Guild_Search = null;
        goWatingTime = null;
        label_WatingTime = null;

        base.OnDestroy();
    }

    public void OpenJoinableTab()
    {
        // Always opens on the list tab. SetActive runs before SetJoinableTab, so the wait time is
        // reloaded before IsEnd decides whether the waiting box shows.
        eNowTab = EGUILD_JOINABLE_TAB.GUILD_LIST;
        SetActive(true);
        SetJoinableTab(eNowTab);
        SetTabActive(eNowTab);
    }

    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        if (bActive)
        {
            // Reloads the remaining wait time on every open, then starts the repeating label
            // update; deactivating stops it.
            twGuildWating.SetTimeValue(MonoSingleton<Info_Manager>.instance.Guild.GetGuildWaitTime());
            localTimeWork.OnRefeating();
        }
        else
            localTimeWork.OffRefeating();
    }

    private void SetJoinableTab(EGUILD_JOINABLE_TAB _eTabType)
    {
        string strTimeText = string.Empty;

        switch (_eTabType)
        {
            case EGUILD_JOINABLE_TAB.GUILD_LIST:
                // The list and create tabs show the waiting box only while the countdown is still
                // running, each with its own caption key.
                goWatingTime.SetActive(false == twGuildWating.IsEnd());
                strTimeText = "Guild17";
                script_Guild_List.SetActive(true);
                script_Guild_Create.SetActive(false);
                script_Guild_Search.SetActive(false);

                script_Guild_List.OpenGuildListTab();
                break;
            case EGUILD_JOINABLE_TAB.GUILD_CREATE:
                goWatingTime.SetActive(false == twGuildWating.IsEnd());
                strTimeText = "Guild16";
                script_Guild_Create.SetActive(true);
                script_Guild_List.SetActive(false);
                script_Guild_Search.SetActive(false);

                script_Guild_Create.OpenGuildCreateTab();
                break;
            case EGUILD_JOINABLE_TAB.GUILD_SEARCH:
                // The search tab hides the waiting box whatever the timer state and sets no
                // caption key.
                goWatingTime.SetActive(false);
                script_Guild_Search.SetActive(true);
                script_Guild_List.SetActive(false);
                script_Guild_Create.SetActive(false);

                script_Guild_Search.OpenGuildSearchTab();
                break;
        }
        label_TimeText.text = MonoSingleton<Info_Manager>.instance.String.GetString(strTimeText);
    }

    public void OnClickTab(GameObject _gTab)
    {
        // The tab index is the last character of the object name: "Tab_1" gives 1, GUILD_CREATE.
        // Only the digits 0 to 9 can be read this way, and a non-digit makes Convert.ToInt32
        // throw.
        string str = _gTab.name[_gTab.name.Length - 1].ToString();
        eNowTab = (EGUILD_JOINABLE_TAB)System.Convert.ToInt32(str);
        // Unlike OpenJoinableTab, this does not call SetActive, so the wait time is not reloaded
        // on a tab switch.
        SetTabActive(eNowTab);
        SetJoinableTab(eNowTab);
    }

    private void SetTabActive(EGUILD_JOINABLE_TAB _eNowTab)
    {
        for (int i = 0; i < (byte)EGUILD_JOINABLE_TAB.END; ++i)
        {
            // The selected tab gets its on-sprite and white, shadowed text; every other tab gets
            // its off-sprite, a fixed muted colour and no effect.
            if (i == (byte)_eNowTab)
            {
                sTabObjectList[i].Sprite_On.SetActive(true);
                sTabObjectList[i].Sprite_Off.SetActive(false);
                sTabObjectList[i].Label_Text.color = Color.white;
                sTabObjectList[i].Label_Text.effectStyle = UILabel.Effect.Shadow;
            }
            else
            {
                sTabObjectList[i].Sprite_On.SetActive(false);
                sTabObjectList[i].Sprite_Off.SetActive(true);
                sTabObjectList[i].Label_Text.color = new Color32(155, 146, 123, 255);
                sTabObjectList[i].Label_Text.effectStyle = UILabel.Effect.None;
            }
        }
    }

    public void Recv_Rpy_Guild_Search(SRNet.Rpy_Guild_Search rpy)
    {
        // Search replies go straight to the search panel's scroll list.
        mGuildSearch.SetSearchScroll(rpy.lstGuild);
    }
}
