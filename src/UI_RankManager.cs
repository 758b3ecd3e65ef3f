/*
 * Ranking panel with five tab buttons and a scroll list of rank rows. The static OpenRank records
 * the rank type in the static eNowRank. It then either sends a rank list request, whose reply
 * handler Recv_Rpy_Rank_List opens and refreshes the panel, or, when the Info_Manager store
 * already holds that type, opens and refreshes it at once. Refresh highlights the matching tab,
 * copies the stored list and sets the scroll count, after which the scroll panel asks SetCellData
 * to fill each row.
 */
using SRNet;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_RankManager : PanelBase , IScrollCellDataLinker
{
    /// <summary>
    /// 아레나 랭킹 보기 버튼 온오프 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goArenaOn;

    /// <summary>
    /// 진화 랭킹 보기 버튼 온오프 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goEvolutionOn;

    /// <summary>
    /// 길드 랭킹 보기 버튼 온오프 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goGuildOn;

    /// <summary>
    /// 개인 레이드 랭킹 보기 버튼 온오프 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goRaid_Person_On;

    /// <summary>
    /// 길드 레이드 랭킹 보기 버튼 온오프 오브젝트
    /// </summary>
    [SerializeField]
    GameObject goRaid_Guild_On;

    /// <summary>
    /// 스크롤로 이루어진 랭킹 패널
    /// </summary>
    [SerializeField]
    UIScrollPanel scrollRank;

    /// <summary>
    /// 아레나 진화 길드 레이드(개인 및 길드) 타입을 구분
    /// </summary>
    static ERANK_TYPE eNowRank;

    /// <summary>
    /// Holds the list taken from Info_Manager in Refresh; SetCellData reads from it by row index.
    /// </summary>
    List<SRNet.SRank> lstRank = new List<SRNet.SRank>();

    protected override void Awake()
    {
        base.Awake();
        scrollRank.InitScrollPanel(this);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        goArenaOn = null;
        goEvolutionOn = null;
        goGuildOn = null;
        goRaid_Person_On = null;
        goRaid_Guild_On = null;
        scrollRank = null;

        base.OnDestroy();
    }

    public static void OpenRank(ERANK_TYPE rank)
    {
        // Stored before the request so the reply, handled statically, is displayed as this type.
        eNowRank = rank;

        if(!MonoSingleton<Info_Manager>.instance.Rank.IsContainedData(eNowRank))
            Singleton<NetManager_GS>.instance.Send_Req_Rank_List((byte)rank);
        else
        {
            if (!MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.RANK))
                MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RANK);
            
            MonoSingleton<PanelManager>.instance.Rank.Refresh();
        }
    }

    public override  void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);
    }

    public static void Recv_Rpy_Rank_List()
    {
        if (!MonoSingleton<PanelManager>.instance.CheckPanelActive(PanelManager.EPANEL.RANK))
            MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.RANK);

        MonoSingleton<PanelManager>.instance.Rank.Refresh();
    }

    protected override void CloseEvent()
    {
        scrollRank.OnClosePanel();
        // Clears every stored rank list, so the next OpenRank sends a new request; the same store
        // feeds UI_SeasonManager, so its lists are cleared too.
        MonoSingleton<Info_Manager>.instance.Rank.ClearAllRankList();
    }

    public override void Refresh()
    {
        // ARENA_SEASON or any other type leaves all five highlights off.
        goArenaOn.SetActive(eNowRank == ERANK_TYPE.ARENA);
        goEvolutionOn.SetActive(eNowRank == ERANK_TYPE.CARD_EVOLUTION);
        goGuildOn.SetActive(eNowRank == ERANK_TYPE.GUILD);
        goRaid_Person_On.SetActive(eNowRank == ERANK_TYPE.RAID);
        goRaid_Guild_On.SetActive(eNowRank == ERANK_TYPE.RAID_GUILD_DAMAGE);

        lstRank = MonoSingleton<Info_Manager>.instance.Rank.GetRankList(eNowRank);

        scrollRank.SetData(lstRank.Count, 0);
    }

    #region ScrollLinker - Rank Cell Refresh
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Rank _rankCell = uiCell as UI_Rank;

        // Rows past the end of lstRank and cells that are not UI_Rank are left as they are.
        if(_rankCell != null && lstRank.Count > idxItem)
        {
            _rankCell.SetRankData(eNowRank, lstRank[idxItem]);
        }
    }
    #endregion

    #region UI Click Event
    public void OnArenaRank()
    {
        // The scroll is closed before switching type; OpenRank then refreshes or waits for the
        // reply.
        scrollRank.OnClosePanel();
        OpenRank(ERANK_TYPE.ARENA);
    }

    public void OnEvolutionRank()
    {
        scrollRank.OnClosePanel();
        OpenRank(ERANK_TYPE.CARD_EVOLUTION);        
    }

    public void OnGuildRank()
    {
        scrollRank.OnClosePanel();
        OpenRank(ERANK_TYPE.GUILD);        
    }

    public void OnRaidPersonRank()
    {
        scrollRank.OnClosePanel();
        OpenRank(ERANK_TYPE.RAID);   
    }

    public void OnRaidGuildRank()
    {
        scrollRank.OnClosePanel();
        OpenRank(ERANK_TYPE.RAID_GUILD_DAMAGE);        
    }
    #endregion
}
