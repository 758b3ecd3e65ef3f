/*
 * A paged guild list. Info_Manager caches each page's guilds by page index, and the scroll panel
 * calls SetCellData for each cell it shows. Pages not yet cached are requested from the server
 * instead of drawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_List : CachingMonoBehaviour, IScrollCellDataLinker
{
#pragma warning disable 649
    [SerializeField]
    private UILabel Label_Page;
    [SerializeField]
    private UIScrollPanel Scroll_GuildList;
    [SerializeField]
    private UI_Guild_ListItem Guild_ListItem_Prefab;
#pragma warning restore 649

    private GameObject _goPrefab;
    private List<SRNet.SGuild> lstGuild = new List<SRNet.SGuild>();

    private int iCurPage;

    void Awake()
    {
        // Registers this object as the cell data source before any SetData call.
        Scroll_GuildList.InitScrollPanel(this);
    }

    protected override void OnDestroy()
    {
        Label_Page = null;
        Scroll_GuildList = null;
        Guild_ListItem_Prefab = null;
        _goPrefab = null;

        Util.ListDeleteAll<SRNet.SGuild>(lstGuild);

        base.OnDestroy();
    }

    public void OpenGuildListTab(int iPage = 0)
    {
        SetActive(true);
        // Always restarts at the first page.
        iCurPage = 0;
        SetGuildListScroll(iCurPage);
    }

    public void SetGuildListScroll(int iPage)
    {
        iCurPage = iPage;
        // The label is 1-based: page 0 shows "1".
        Label_Page.text = (iCurPage + 1).ToString();

        lstGuild = MonoSingleton<Info_Manager>.instance.Guild.GetGuildList(iCurPage);
        // A null page list gives zero cells.
        Scroll_GuildList.SetData((lstGuild == null ? 0 : lstGuild.Count), 0, false);
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Guild_ListItem ui = uiCell as UI_Guild_ListItem;
        if (ui != null && idxItem < lstGuild.Count)
        {
            ui.SetGuildListItem(lstGuild[idxItem]);
        }
    }

    public void OnClickPagePrev()
    {
        // Prev never goes below page 0; Next has no upper bound here.
        if (iCurPage > 0)
        {
            --iCurPage;
            Send_Req_Guild_List();
        }
    }

    public void OnClickPageNext()
    {
        iCurPage++;
        Send_Req_Guild_List();
    }

    void Send_Req_Guild_List()
    {
        // A cached page redraws at once. Otherwise a request is sent with iCurPage already moved,
        // and the page label stays unchanged until a redraw.
        if (null == MonoSingleton<Info_Manager>.instance.Guild.GetGuildList(iCurPage))
            Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_List(iCurPage);
        else
            SetGuildListScroll(iCurPage);
    }
}
