/*
 * Raid lobby panel. Opening it requests the player's raid info from the game server, and each
 * activation runs Refresh, which looks up the current raid stage, starts the reset countdown and
 * fills the boss and user sections. The boss preview and a repeating local timer are created in
 * Awake; the timer stops on disable and is disposed on destroy. The skill scroll list pulls its
 * cells back through SetCellData, which reads bossChar, so SetBossData must run before the list
 * draws. Buttons open the raid market, deck setup, the reward preview and a diamond purchase that
 * restores challenge attempts.
 */
using UnityEngine;

public class UI_Raid_Panel : PanelBase, IScrollCellDataLinker
{
    #region EDITOR OPTION
    #endregion // EDITOR OPTION


    #region CONST

    /// <summary>
    /// Key under which the reset countdown is registered in localTimer.
    /// </summary>
    private const string strRaidResetTime   = "RaidReset";

    #endregion // CONST


    #region SERIALIZED VARIABLE_MEMBER

    [SerializeField]    private UI_Raid_RewardPopup rewardPopup;
    
    [SerializeField]    private UILabel Label_InitTime;

    [SerializeField]    private UILabel     Label_Rank;                         // 내 최근 기록 순위
    [SerializeField]    private UILabel     Label_Damage;                       // 내 최근 기록 딜량
    [SerializeField]    private UILabel     Label_TryAmount;                    // 남은 도전 가능 횟수

    [SerializeField]    private UILabel     Label_BossName;                     // 보스 이름
    [SerializeField]    private UILabel     Label_BossDes;                      // 보스 설명

    [SerializeField]    private UITexture   Tex_BG;                             // 배경 이미지

    [SerializeField]    private Transform   charPosTR;          // 보스 유닛이 들어가는 위치
    [SerializeField]    private GameObject  charPosGO;          // 보스 유닛이 생성되는 위치

    [SerializeField]    private GameObject  buyTryGO;    // [구매] 버튼

    [SerializeField]    private UIScrollPanel       SkillList;      // 보스 유닛의 스킬 리스트

    #endregion  // SERIALIZED VARIABLE_MEMBER


    #region SERIALIZED_CLASS

    #endregion // SERIALIZED_CLASS


    #region VARIABLE_MEMBER

    /// <summary>
    /// Created once in Awake on charPosGO and reused for every boss shown.
    /// </summary>
    private CharUI                          previewBoss;    // 보스 유닛
    private LocalRefeatingTimeWork          localTimer;     // 타이머 워크

    /// <summary>
    /// Countdown to the raid reset; created on the first Refresh and only given a new time
    /// afterwards.
    /// </summary>
    private TimeWork                        initTimer;      // 초기화 타이머 워크

    /// <summary>
    /// Set at the start of Refresh and read by SetBossData and OnClickDeck.
    /// </summary>
    private Info_Map.Master_Stage           stageData;      // 스테이지 마스터 데이터
    /// <summary>
    /// Read by SetCellData to fill the skill icons.
    /// </summary>
    private Info_Char.Master_Char           bossChar;       // 보스

    #endregion // VARIABLE_MEMBER


    #region MONOBEHAVIOUR_METHOD

    protected override void OnDestroy()
    {
        base.OnDestroy();

        rewardPopup         = null;

        Label_InitTime      = null;

        Label_Rank          = null;
        Label_Damage        = null;
        Label_TryAmount     = null;

        Label_BossName      = null;
        Label_BossDes       = null;

        Tex_BG              = null;

        charPosTR           = null;
        charPosGO           = null;

        buyTryGO            = null;

        previewBoss         = null;

        // Created in Awake, so this cleanup assumes Awake has run.
        localTimer.Dispose();
        localTimer          = null;
        SkillList           = null;
    }


    protected override void Awake()
    {
        base.Awake();

        previewBoss     = CharUI.Create(charPosGO);
        localTimer      = new LocalRefeatingTimeWork(this);

        // Passing this panel as the linker makes the list call SetCellData for each cell it shows.
        SkillList.InitScrollPanel(this as IScrollCellDataLinker);
    }

    #endregion // MONOBEHAVIOUR_METHOD


    #region PUBLIC_METHOD

    protected override void CloseEvent()
    {
        if(previewBoss != null)
        {
            previewBoss.Close();
        }
    }


    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);

        // Asks for fresh raid info on every open; Refresh reads whatever Info_Manager holds at
        // activation time.
        SRNet.NetManager_GS.instance.Send_Req_Raid_MyInfo();
    }


    protected override void ActiveEvent()
    {
        base.ActiveEvent();

        Refresh();
    }


    public override void Refresh()
    {
        // Variable Setting
        int iCurStagePID    = MonoSingleton<Info_Manager>.instance.Raid.iCurRaidPID;
        // Must run before SetBossData, which dereferences stageData.
        stageData           = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(Def.EGAME_MODE_TYPE.RAID, iCurStagePID);

        SetResetLocalTimer();

        SetBossData();
        SetUserData();

        previewBoss.SetMotion(SpriteAniName.E_TYPE.Social);
    }


    /// <summary> ESC-KEY 관리 </summary>
    public override void ESCCloseEvent()
    {
        if(rewardPopup.IsActive())
        {
            rewardPopup.CloseRewardPopup();
            return;
        }

        base.ESCCloseEvent();
    }

    #endregion // PUBLIC_METHOD


    #region MONOBEHAVIOR_METHOD

    private void OnDisable()
    {
        localTimer.OffRefeating();
    }

    #endregion // MONOBEHAVIOR_METHOD


    #region PRIVATE_METHOD

    /// <summary> 타이머 초기화 </summary>
    private void SetResetLocalTimer()
    {
        if (initTimer == null)
        {
            // The first call creates the countdown from the reset remaining time and registers
            // SetResetTime as its callback. Later calls only reset the time, so the work is never
            // registered twice.
            initTimer = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, MonoSingleton<Info_Manager>.instance.Raid.lReset_RemainTime);
            localTimer.InsertWork(strRaidResetTime, SetResetTime, initTimer);
        }
        else
        {
            initTimer.SetTimeValue(MonoSingleton<Info_Manager>.instance.Raid.lReset_RemainTime);
        }

        // Restarts the repeating tick if OnDisable stopped it.
        if (!localTimer.IsOnRefeating())
        {
            localTimer.OnRefeating();
        }
    }

    private void SetResetTime(TimeWork work)
    {
        // When the countdown ends, raid info is requested again; the label is still updated from
        // the finished work.
        if(work.IsEnd())
        {
            SRNet.NetManager_GS.instance.Send_Req_Raid_MyInfo();
        }

        Label_InitTime.text = work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
    }


    /// <summary> 보스 정보 설정 </summary>
    private void SetBossData()
    {
        previewBoss.SetChar(stageData.iBossPID, true, 2, SpriteAniName.E_TYPE.Social_Idle, false, null);

        Label_BossName.text = MonoSingleton<Info_Manager>.instance.String.GetString(stageData.StageNameKey);
        Label_BossDes.text  = MonoSingleton<Info_Manager>.instance.String.GetString(stageData.StageDescKey);

        bossChar            = MonoSingleton<Info_Manager>.instance.Char.GetCharData(stageData.iBossPID);
        // Sized to the boss's skill count, which matches the bound check in SetCellData.
        SkillList.SetData(bossChar.UnitSkillPIDs.Count);

        string strFolderPath = "Icon/SummonerSelect";
        // The background is chosen by the boss card's attribute type as an int; for example, 2
        // gives "Icon/SummonerSelect/summoner_bg_2".
        string strPath = string.Format("{0}/summoner_bg_{1}", strFolderPath, (int)bossChar.CardType.AttrType);
        Tex_BG.mainTexture = SR_Global.Resource_Load_Texture2D(strPath);
    }


    /// <summary> 내 정보 설정 </summary>
    public void SetUserData()
    {
        Info_Raid cInfoRaid     = MonoSingleton<Info_Manager>.instance.Raid;

        Label_Damage.text       = Util.ConvNumberToStringWithComma(cInfoRaid.iMyRaidDamage);
        Label_Rank.text         = Util.ConvNumberToStringWithComma(cInfoRaid.lMyRaidRank);
        Label_TryAmount.text    = cInfoRaid.byRaidChallengeCnt.ToString();
        // The buy button appears only when no challenge attempts remain.
        buyTryGO.SetActive(cInfoRaid.byRaidChallengeCnt == 0);
    }

    #endregion // PRIVATE_METHOD


    #region PUBLIC_INTERFACE_METHOD

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        // Skips null cells and indices past the end of the skill list.
        if(uiCell != null && bossChar.UnitSkillPIDs.Count > idxItem)
        {
            UI_Raid_SkillIcon cell  = (uiCell as UI_Raid_SkillIcon);
            cell.SetSkillIcon(bossChar.UnitSkillPIDs[idxItem]);  
        }
    }

    #endregion // PUBLIC_INTERFACE_METHOD


    #region EVENT_HANDLING

    /// <summary> 마켓 버튼 이벤트 </summary>
    public void OnClickMarket()
    {
        // 상점 패널 열기
        UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.RAID, false);
    }


    /// <summary> 편성 버튼 이벤트 </summary>
    public void OnClickDeck()
    {
        //  도전 횟수 부족할 시
        if(MonoSingleton<Info_Manager>.instance.Raid.byRaidChallengeCnt == 0)
        {
            // 토스트 메시지
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg39", 0.5f);
            return;
        }

        // 편성창 열기
        MonoSingleton<PanelManager>.instance.OpenDeckSetting(Def.EGAME_MODE_TYPE.RAID, stageData.iPID, false);
    }


    /// <summary> 보상 미리보기 팝업 이벤트 </summary>
    public void OnClickRewardPopup()
    {
        // 보상팝업 열기
        rewardPopup.OpenRewardPopup(MonoSingleton<Info_Manager>.instance.Raid.lMyRaidRank);
    }


    /// <summary> 레이드 도전 횟수 회복시키기 버튼 이벤트 </summary>
    public void OnClickBuyResetCount()
    {
        // Checks the diamond cost first, then asks for confirmation with the remaining purchase
        // count.
        Info_Manager instanceInfo = MonoSingleton<Info_Manager>.instance;

        // 일단 최대횟수 상관없이 비용을 가져옵니다.
        int iNeedDia = instanceInfo.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.RESET_RAID_TRY, 0);

        // 보유 다이아보다 필요 다이아가 크다면..
        if (iNeedDia > instanceInfo.User.sUser.Dia)
        {
            MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
            return;
        }

        // 최대횟수을 이용.
        int iCost_MaxCount = instanceInfo.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.RESET_RAID_TRY);
        // The message receives max minus used and the max; for example, a max of 3 with 1 used
        // passes 2 and 3.
        int iNowCount = (int)instanceInfo.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.RESET_RAID_TRY);

        string strMsg =
            string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Adventure13"), iNeedDia,
                iCost_MaxCount - iNowCount, iCost_MaxCount);

        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.NORMAL, strMsg, () =>
        {
            // The counts are captured when the dialog opens. The request is sent only while
            // purchases remain; otherwise a toast is shown.
            if (iNowCount < iCost_MaxCount)
            {
                SRNet.NetManager_GS.instance.Send_Req_VIP(17, 0);
            }
            else
            {
                // 횟수 초과 할경우 텅~:(
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast13", 0.5f);
            }
        });
        
    }

    #endregion // EVENT_HANDLING
}
