/*
 * Season ranking panel: a menu of season numbers beside a scroll list of rank rows. OpenRank
 * stores the rank type and season number statically and, as in UI_RankManager, either requests
 * data or refreshes at once. The reply handler replaces the season number with GetMaxSeasonNum,
 * opens the panel, fills the menu and refreshes. Refresh reads the stored list for seasonNumber,
 * and clicks on menu cells come back through OnClickSlot.
 */
using SRNet;
using System.Collections.Generic;
using UnityEngine;

public class UI_SeasonManager : PanelBase , IScrollCellDataLinker
{
#region Variable
    [SerializeField]
    UIScrollPanel scrollRank;
    [SerializeField]
    GameObject goLabel_Empty;
    
    [SerializeField]
    UI_SeasonMenu MenuPanel;

    static ERANK_TYPE eNowRank;
    public static int seasonNumber;

    List<SRank> lstRank = new List<SRank>();

    /// <summary>
    /// Starts at 5 and is overwritten by UI_SeasonMenu.OpenRank with the store's GetMaxSeasonNum.
    /// </summary>
    static public int MaxSeasonNum = 5;
#endregion

#region Method
    protected override void Awake()
    {
        base.Awake();
        scrollRank.InitScrollPanel(this);
        MenuPanel.Init();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        scrollRank = null;

        MenuPanel.Destroy();

        base.OnDestroy();
    }

    public static void OpenRank(ERANK_TYPE rank, int seasonNum = 1)
    {
        eNowRank = rank;
        seasonNumber = seasonNum;

        if (!MonoSingleton<Info_Manager>.instance.Rank.IsContainedData(eNowRank))
            Singleton<NetManager_GS>.instance.Send_Req_Rank_List((byte)rank);
        else
        {
            if (!MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.SEASON))
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SEASON);

            MonoSingleton<PanelManager>.instance.Season.Refresh();
        }
    }

    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);
    }

    public static void Recv_Rpy_Rank_List()
    {
        seasonNumber = MonoSingleton<Info_Manager>.instance.Rank.GetMaxSeasonNum();

        if (!MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.SEASON))
            MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.SEASON);
        MonoSingleton<PanelManager>.instance.Season.MenuPanel.OpenRank(eNowRank, seasonNumber);

        MonoSingleton<PanelManager>.instance.Season.Refresh();
    }

    protected override void CloseEvent()
    {
        scrollRank.OnClosePanel();

        MenuPanel.CloseEvent();
        MonoSingleton<Info_Manager>.instance.Rank.ClearAllRankList();
    }

    public override void Refresh()
    {
        // Seasons are numbered from 1, so i + 1 runs 1 to MaxSeasonNum; any non-empty season hides
        // the empty label, and nothing here shows it again.
        for (int i = 0; i < MaxSeasonNum ; i++)
        {
            List<SRank> tmpList = MonoSingleton<Info_Manager>.instance.Rank.GetSeasonList(i + 1);
            if (tmpList.Count > 0)
            {
                goLabel_Empty.SetActive(false);
            }
        }

        lstRank = MonoSingleton<Info_Manager>.instance.Rank.GetSeasonList(seasonNumber);

        scrollRank.SetData(lstRank.Count, 0);
    }

    #region ScrollLinker - Rank Cell Refresh
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Rank _rankCell = uiCell as UI_Rank;

        if (_rankCell != null && lstRank.Count > idxItem)
        {
            // Only a row whose iBattlePower equals seasonNumber is drawn; other cells are not
            // updated here.
            if (lstRank[idxItem].iBattlePower == seasonNumber)
            {
                _rankCell.SetRankData(eNowRank, lstRank[idxItem]);
            }
        }
    }
    #endregion


    public void OnClickSlot(UIScrollCell uiCell, int seasonNum)
    {
        scrollRank.OnClosePanel();
        // Sets seasonNumber before the highlight refresh below; if the store lacks ARENA_SEASON
        // data, the reply later replaces the number with GetMaxSeasonNum.
        OpenRank(ERANK_TYPE.ARENA_SEASON, seasonNum);

        MonoSingleton<PanelManager>.instance.Season.MenuPanel.RefreshSelectedSprite();

    }

    #endregion

}
