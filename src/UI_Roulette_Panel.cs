/*
 * Runs the roulette screen, which has two play buttons: one paid from time bonus counts and one
 * from battle bonus points. On activation it resets its state, disables both buttons and requests
 * gift info. The reply refreshes the bonus labels, starts a repeating timer that redraws the time
 * bonus, and enables the buttons. A play request sets _isRoulettePlaying and disables the buttons
 * until the result animation ends or the reply carries no gift, and closing is blocked meanwhile.
 */
using UnityEngine;

public class UI_Roulette_Panel : PanelBase
{
    //---------------------------------------------------------------------------------------------------
    private const string c_strTimeWorkKey = "RouletteTimeBonus";

    [SerializeField]
    private UILabel         Label_TimeBonusCount;
    [SerializeField]
    private UILabel         Label_TimeBonusRemainTime;

    [SerializeField]
    private UILabel         Label_BattleBonusPoint;
    [SerializeField]
    private UILabel         Label_CostPoint;

    [SerializeField]
    private UIButton        Button_TimeBonusRoulette;
    [SerializeField]
    private UIButton        Button_BattlePointRoulette;

    [SerializeField]
    private UI_RouletteRewardList _uiRouletteRewardList;
    [SerializeField]
    private UI_RouletteResultList _uiRouletteResultList;

    //---------------------------------------------------------------------------------------------------

    private LocalRefeatingTimeWork _timeWorker;

    /// <summary>
    /// True from a play request until its result animation ends; ESC and the close button do
    /// nothing while it is set.
    /// </summary>
    private bool                _isRoulettePlaying;


    //---------------------------------------------------------------------------------------------------

    // for MonoBehaviour
    #region Monobehaviour functions

    protected override void Awake()
    {
        base.Awake();

        Label_CostPoint.text = 50.ToString(); // 하드 코딩 : 룰렛 한번 돌리는데 필요한 포인트

        if(_uiRouletteRewardList != null)
            _uiRouletteRewardList.Init();

        if(_uiRouletteResultList != null)
            _uiRouletteResultList.Init();


        // 시간 보너스와 포인트 보너스의 표시 갱신
        _timeWorker = new LocalRefeatingTimeWork(this);
        // setTimeBonus takes an optional TimeWork, so the same method serves as the timer callback
        // and as a direct call.
        _timeWorker.InsertWork(c_strTimeWorkKey, new TimeWork.AtTimeMethod(setTimeBonus));
    }

    protected override void OnDestroy()
    {
        Label_TimeBonusCount = null;
        Label_TimeBonusRemainTime = null;
        Label_BattleBonusPoint = null;
        Label_CostPoint = null;

        _uiRouletteRewardList = null;
        _uiRouletteResultList = null;

        Button_TimeBonusRoulette = null;
        Button_BattlePointRoulette = null;

        if(_timeWorker != null)
        {
            _timeWorker.Dispose();
            _timeWorker = null;
        }
        
        base.OnDestroy();
    }
    #endregion

    //---------------------------------------------------------------------------------------------------

    // for Panel
    #region Panel functions

    override protected void ActiveEvent()
    {
        base.ActiveEvent();

        _isRoulettePlaying = false;

        if(_uiRouletteRewardList != null)
            _uiRouletteRewardList.Close();

        refreshBonusAll();
        
        if(_uiRouletteResultList != null)
            _uiRouletteResultList.ResetRouletteSlotStates();

        // The buttons stay off until Recv_Rpy_Roulette_Gift_Info enables them.
        setRoulettePlayButtonDisable();

        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Roulette_Gift_Info();
    }

    override protected void CloseEvent()
    {
        // Stops the repeating redraw that the gift info reply started.
        _timeWorker.OffRefeating();

        base.CloseEvent();
    }

    public override void ESCCloseEvent()
    {
        if(_isRoulettePlaying)
            return;
            
        // The result list, then the reward list, each get a chance to consume ESC before the panel
        // itself closes.
        if( _uiRouletteResultList != null && _uiRouletteResultList.ESCCloseEvent())
            return;
        
        if(_uiRouletteRewardList != null && _uiRouletteRewardList.ESCCloseEvent() == true)
            return;

        base.ESCCloseEvent();
    }

    private void setTimeBonus(TimeWork work = null)
    {
        Info_Manager info = MonoSingleton<Info_Manager>.instance;

        Label_TimeBonusCount.text = info.User.GetRouletteTimeBonusCountAsString();
        // At the maximum count there is nothing to wait for, so the remaining time is blanked.
        if(info.User.IsRouletteTimeBounsCountMax())
            Label_TimeBonusRemainTime.text = string.Empty;
        else
            Label_TimeBonusRemainTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.ROULETTE_TIMEBONUS, TimeWork.ETIME_FORMAT.HH_MM_SS);
    }

    private void setBattlePoint()
    {
        Label_BattleBonusPoint.text = MonoSingleton<Info_Manager>.instance.User.GetRouletteBattleBonusPointAsString();
    }

    private void refreshBonusAll()
    {
        setTimeBonus();
        setBattlePoint();
    }

    #endregion
    //---------------------------------------------------------------------------------------------------

    // for NGUI event

    public void OnClickClosePanel()
    {
        if(_isRoulettePlaying)
            return;

        // Calls the base close directly, so open child lists are not closed first as they are with
        // ESC.
        base.ESCCloseEvent();
    }

    public void OnClickRewardList()
    {
        if(_uiRouletteRewardList != null)
            _uiRouletteRewardList.Open();
    }

    // 시간 보너스 룰렛 돌리기 버튼에 연결
    public void OnClickTimeBonusRoulette()
    {
        if(true == MonoSingleton<Info_Manager>.instance.User.IsEnableTimeBonusRoulettePlay())
            sendRoulettePlay(SRNet.EROULETTE_TYPE.ETIME_BONUS);
        else
            openNeedBonusToastMsg();
    }

    // 포인트 보너스 룰렛 돌리기 버튼에 연결
    public void OnClickBattlePointRoulette()
    {
        if(true == MonoSingleton<Info_Manager>.instance.User.IsEnableBattleBonusRoulettePlay())
            sendRoulettePlay(SRNet.EROULETTE_TYPE.EBALLTE_BONUS);
        else
            openNeedBonusToastMsg();
    }

    private void openNeedBonusToastMsg()
    {
         MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Roulette7", 0.5f);
    }

    private void sendRoulettePlay(SRNet.EROULETTE_TYPE rouletteType)
    {
        // The flag and buttons are set before sending, so a second click cannot send another play
        // request.
        _isRoulettePlaying = true;
        setRoulettePlayButtonDisable();

        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Roulette_Gift_Play((byte)rouletteType);
    }

    // 서버로 플레이 요청 후 연출이 끝났을 때
    private void onRecvRoulettePlayAndAniDone()
    {
        _isRoulettePlaying = false;
        setRoulettePlayButtonEnable();
    }

    // 룰렛 돌리기 버튼을 활성/비활성 처리 하는 메서드
    #region Enable Functions

    private void setRoulettePlayButtonDisable()
    {
        setEnableRoulettePlayButton(false);
    }

    private void setRoulettePlayButtonEnable()
    {
        setEnableRoulettePlayButton(true);
    }

    private void setEnableRoulettePlayButton(bool bEnable)
    {
        Button_TimeBonusRoulette.isEnabled  = bEnable;
        Button_BattlePointRoulette.isEnabled = bEnable;
    }

    #endregion

    //---------------------------------------------------------------------------------------------------

    // for Recv
    
    public void Recv_Rpy_Roulette_Gift_Info()
    {
        refreshBonusAll();

        // Starts the repeating time bonus redraw that CloseEvent stops.
        _timeWorker.OnRefeating();

        setRoulettePlayButtonEnable();
    }

    public void Recv_Rpy_Roulette_Gift_Play(int iGiftPID)
    {
        if(_uiRouletteRewardList != null)
            _uiRouletteRewardList.Close();

        // A positive gift PID hands the result to the result list, which calls
        // onRecvRoulettePlayAndAniDone when its animation ends. Any other value ends play at once
        // and re-enables the buttons.
        if(iGiftPID > 0)
        {
            if(_uiRouletteResultList != null)
                _uiRouletteResultList.Recv_Rpy_Roulette_Gift_Play(iGiftPID, onRecvRoulettePlayAndAniDone);

            refreshBonusAll();
        }
        else
        {
            onRecvRoulettePlayAndAniDone();
        }       
    }
}
