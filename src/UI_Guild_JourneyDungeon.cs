/*
 * Holds the dungeon view of the guild journey screen and forwards calls and server replies to its
 * list, info and donation list children. ESCCloseEvent closes the topmost child first and reports
 * whether the caller still has work to do.
 */
using System.Collections.Generic;
using UnityEngine;
using SRNet;
using GameDefine;

public class UI_Guild_JourneyDungeon :  CachingMonoBehaviour
{
    [SerializeField]
    private UI_Guild_JourneyDungeonList _dungeonList;
    [SerializeField]
    private UI_Guild_JourneyInfo _dungeonInfo;
    [SerializeField]
    private UI_Guild_Journey_DonationList _dungeonDonationList;
    protected override void OnDestroy()
    {
        _dungeonList = null;
        _dungeonInfo = null;
        base.OnDestroy();
    }

    public void SetDungeon(int dungeonPID, int stagePID = 0)
    {
        // The view is shown before the list builds the requested dungeon and stage.
        SetActive(true);

        _dungeonList.OpenedDungeonUI(dungeonPID, stagePID);
    }

    public void RefreshUI()
    {
        _dungeonList.Refresh();
    }
    public void OpenGuildJourneyInfo()
    {
        Info_GuildJourney info = MonoSingleton<Info_Manager>.instance.GuildJourney;
        // Opens the info view for the dungeon and stage currently held by Info_GuildJourney.
        _dungeonInfo.OpenGuildJourneyInfo(info.GetCurrDungeon().iPID, info.GetCurrDungeonStage().iPID);
    }

    /// <summary>
    /// return value bool  :: 해당 이벤트가 UI 에서 처리완료 됐는지?
    /// </summary>
    /// <returns></returns>
    public bool ESCCloseEvent()
    {
        // 상세 정보 팝업이 보이고 있다면, 상세 정보 팝업만 끈다.
        if(_dungeonDonationList.IsActive())
        {
            // The donation list is closed before the info view, and returning true tells
            // UI_Guild_Journey to stop there.
            _dungeonDonationList.SetActive(false);
            return true;
        }
        else if(_dungeonInfo.IsActive())
        {
            _dungeonInfo.SetActive(false);
            return true;
        }
        
        // 별도의 팝업이 없으면 던전 ui를 닫는다
        SetActive(false);
        // false means the dungeon view itself closed, so the caller requests fresh dungeon info.
        return false;
    }

    public void OpenGuildDonationList(int iAllGuildMember, List<TGuildDungeon_GiveUp> lstDonation)
    {
        _dungeonDonationList.OpenDonationList(iAllGuildMember, lstDonation);
    }
    
    #region Recv Functions

    public void Recv_Rpy_GuildDungeon_GiveupList(Rpy_GuildDungeon_GiveupList rpy)
    {
        _dungeonInfo.Recv_Rpy_GuildDungeon_GiveupList(rpy);
    }

    public void Recv_Rpy_GuildDungeon_Rank_List()
    {
        _dungeonInfo.Recv_Rpy_GuildDungeon_Rank_List();
    }

    public void Recv_Rpy_GuildDungeon_Giveup()
    {
        _dungeonInfo.Recv_Rpy_GuildDungeon_Giveup();
    }

    #endregion
}
