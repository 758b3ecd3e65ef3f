/*
 * Hosts the guild journey screen and switches between a map and a dungeon view driven by server
 * replies. A fresh open requests dungeon info and shows the map. A return open requests the detail
 * for the current dungeon and remembers its area and stage, so the detail reply can reopen the
 * same stage. The static s_This lets map buttons call StartJourney without a reference; Awake sets
 * it and OnDestroy clears it.
 */
using SRNet;
using GameDefine;
using static Def;
using UnityEngine;
public class UI_Guild_Journey : PanelBase
{
    private static UI_Guild_Journey s_This = null;
    public UI_Guild_JourneyDungeon _DungeonUI
    {
        get { return _dungeon; }
    }

    [SerializeField]
    private UI_Guild_JourneyMap _map;
    [SerializeField]
    private UI_Guild_JourneyDungeon _dungeon;

    /// <summary>
    /// Area and stage remembered from the last visit; both are zero after a fresh open.
    /// </summary>
    private int _lastAreaPID;
    private int _lastStagePID;
    protected override void Awake()
    {
        base.Awake();
        s_This = this;
    }
    protected override void OnDestroy()
    {
        s_This = null;

        _map = null;
        _dungeon = null;
        base.OnDestroy();
    }

    public override void OpenPanel(bool _bOnRetrun = false)
    {
        base.OpenPanel(_bOnRetrun);

        // The chat button is shown only while the user is in a guild.
        MonoSingleton<PanelManager>.instance.SetChattingButtonShow(MonoSingleton<Info_Manager>.instance.Guild.IsGuildJoined());

        if(!_bOnRetrun)
        {
            NetManager_GS.instance.Send_Req_GuildDungeon_Info();

            _map.SetActive(true);
            _dungeon.SetActive(false);

            _lastAreaPID = _lastStagePID = 0;
        }
        else
        {
            _map.SetMapDungeonButtons();

            _lastAreaPID = MonoSingleton<Info_Manager>.instance.GuildJourney.GetCurrDungeon().iPID;
            _lastStagePID = MonoSingleton<Info_Manager>.instance.GuildJourney.GetCurrDungeonStage().iPID;
            NetManager_GS.instance.Send_Req_GuildDungeon_Detail_Info(_lastAreaPID);
        }
    }

    protected override void ActiveEvent()
    {
        base.ActiveEvent();
    }
    
    protected override void CloseEvent()
    {
        base.CloseEvent();
    }

    public override void ESCCloseEvent()
    {
        // While the dungeon view is open, ESC goes to it first. When it reports that it closed
        // itself, fresh dungeon info is requested, and that reply refreshes the map buttons.
        if(_dungeon.IsActive())
        {
            // 해당 UI 에서 처리 완료 했으면 이곳에서 처리할 필요가 없다
            if(_dungeon.ESCCloseEvent())
                return;

            // 던전 ui를 닫으면서 동시에 최신 정보를 보낸다
            NetManager_GS.instance.Send_Req_GuildDungeon_Info();
            return;
        }

        base.ESCCloseEvent();
    }

    public override void Refresh()
    {
        _dungeon.RefreshUI();
    }

    #region Recv Functions

    public void Recv_Rpy_GuildDungeon_Info(Rpy_GuildDungeon_Info rpy)
    {
        SetActive(true);
        _map.SetMapDungeonButtons();
    }
    public void Recv_Rpy_GuildDungeon_Detail_Info(Rpy_GuildDungeon_Detail_Info rpy)
    {
        // The remembered stage is reused only when the reply is for the remembered dungeon; any
        // other dungeon opens at stage 0.
        int stagePID = rpy.iDungeonPID == _lastAreaPID ? _lastStagePID : 0;
        _dungeon.SetDungeon(rpy.iDungeonPID, stagePID);
    }
    public void Recv_Rpy_GuildDungeon_GiveupList(Rpy_GuildDungeon_GiveupList rpy)
    {
        _dungeon.Recv_Rpy_GuildDungeon_GiveupList(rpy);
    }
    public void Recv_Rpy_GuildDungeon_Open()
    {
        // 패킷은 따로 오지 않으며, 바로 UI 구성을 처리해준다
        Refresh();
    }
    public void Recv_Rpy_GuildDungeon_Giveup()
    {
        _dungeon.Recv_Rpy_GuildDungeon_Giveup();
    }
    public void Recv_Rpy_GuildDungeon_Rank_List()
    {
        _dungeon.Recv_Rpy_GuildDungeon_Rank_List();
    }

    #endregion
    private void doStartJourney(EGUILD_JOURNEY_TYPE type, int dungeonPID)
    {
        // Only OPENED_DUNGEON is handled; other types do nothing.
        switch (type)
        {
            case EGUILD_JOURNEY_TYPE.OPENED_DUNGEON:        // 이미 열린 던전을 최초로 시작 ( 던전 정보 UI를 연다 )
                NetManager_GS.instance.Send_Req_GuildDungeon_Detail_Info(dungeonPID);
                break;
        }
    }

    /*
     * - 최초 시작 던전 진행
     * - 진입해 있는 상태에서 다른던전 시작
     */
    public static void StartJourney(EGUILD_JOURNEY_TYPE type, int dungeonPID)
    {
        // Does nothing when no panel instance exists.
        if (s_This != null)
        {
            s_This.doStartJourney(type, dungeonPID);
        }
    }
}
