/*
 * Runs the in-game system menu: play-speed cycling, auto-skill and auto-repeat toggles, a
 * guild-buff tooltip and an optional pause panel. OnLoadStageObject preloads the pause prefab into
 * a static field, and Init later instantiates it, so it must run first. Init reads the saved
 * per-mode options and applies mode rules that can force, lock or hide the toggles. Click handlers
 * then keep Info_InGame's auto flags and TimeUtil's global time factor in step with the buttons.
 * OnGameEnd restores the time factor, and OnDestroy clears the static prefab, so each new stage
 * needs OnLoadStageObject again.
 */
using System;
using UnityEngine;

/// <summary>
/// Button_x2, Button_AutoSkill and Button_AutoRepeat are mutable structs held in fields; their
/// methods are called on the fields directly, so state changes persist, but a copy in a local would
/// not write back.
/// </summary>
public class UI_InGameUI_SysMenu : CachingMonoBehaviour
{

    [SerializeField] private TripleToggleButton Button_x2;
    [SerializeField] private ToggleButton Button_AutoSkill;
    [SerializeField] private ToggleButton Button_AutoRepeat;
    [SerializeField] private UIButton Button_Pause;
    [SerializeField] private UI_InGameUI_GuildBuffTip _uiGuildBuffTip;
    private Panel_Pause _uiPausePanel;
    private bool _isSysMenuHideMode;
    /// <summary>
    /// Label alpha used for an auto-skill button that is locked on.
    /// </summary>
    [SerializeField] private float _notAllowToggleButtonLabelAlpha = .486f;

    /** 현재 2~3배속의 빠른 진행 상태인지? */
    private int _iFastPlayTimesType = Def.SPEED_FACTOR_1_TIMES;

    /** 프리로딩한 ladningObject */
    private static GameObject s_Panel_Pause = null;

    // 로딩하는 함수
    public static void OnLoadStageObject()
    {
        // 조건 체크 합니다... ^^ 
        if( MonoSingleton<Info_Manager>.instance.Map.Check_InGamePauseButtonVisible() )
        {
            // Loaded only when the map allows a pause button; otherwise s_Panel_Pause stays null,
            // and initPauseButton hides the pause button.
            s_Panel_Pause = SR_Global.Resource_Load_Prefab( "Prefab/UI/InGame/Panel/Panel_Pause" ) as GameObject;
        }
    }

    /// <summary>
    /// False whenever no pause panel was created.
    /// </summary>
    public bool isPausedPanelVisible
    {
        get { return _uiPausePanel == null ? false : _uiPausePanel.isPaused; }
    }

    #region Init
    /// <summary>
    /// Tutorial stages hide the whole menu, force 1x speed and turn auto play off. Other stages
    /// take the auto-play flag from the saved options and mode rules. The guild-buff tip is
    /// initialized in both cases.
    /// </summary>
    public void Init( GameObject goParentForPausePanel )
    {
        _isSysMenuHideMode = Info_NavigationData.IsTutorialStage;
        bool bAutoPlayMode = false;

        if ( _isSysMenuHideMode )
        {
            SetActive( false );//숨김
            applyPlaySpeed( Def.SPEED_FACTOR_1_TIMES );//배속 초기화
        }
        else
        {
            bAutoPlayMode = initToggleButtons();
            initPauseButton( goParentForPausePanel );
        }

        _uiGuildBuffTip.Init();

        Info_InGame.isAutoPlayMode = bAutoPlayMode;
    }

    /** 진행 배속 / 자동 스킬 / 자동 명령(속칭 오토 어택) */
    private bool initToggleButtons()
    {
        // Defaults below are overwritten by LoadInGamePlayOption's out values, and then by the
        // mode switch.
        int iInGamePlayTimesType = Def.SPEED_FACTOR_1_TIMES;
        bool isActiveButton_AutoSkill = true;
        bool bAutoPlayMode = false;
        bool isNotPlayableAutoSkillButton = false;
        bool isActiveButton_AutoRepeat = false;
        Info_Map infoMap = MonoSingleton<Info_Manager>.instance.Map;
        Def.EGAME_MODE_TYPE eGameModeInGame = infoMap.GetLastGameMode();
        
        MonoSingleton<Info_Manager>.instance.Option.LoadInGamePlayOption( eGameModeInGame, out bAutoPlayMode, out iInGamePlayTimesType );

        switch ( eGameModeInGame )
        {
            /** 아레나, 친선전은 자동 스킬 고정 */
            case Def.EGAME_MODE_TYPE.ARENA:
            // Arena and friend matches force auto skill on and lock it; a locked toggle keeps its
            // value when clicked.
            case Def.EGAME_MODE_TYPE.FRIEND_MATCH:
                bAutoPlayMode = true;
                isNotPlayableAutoSkillButton = true;
                break;

            /** 소환 훈련은 자동 스킬 버튼을 숨김 */
            case Def.EGAME_MODE_TYPE.SUMMON_TRAINING:
                isActiveButton_AutoSkill = false;
                bAutoPlayMode = false;
                break;

            /** 레이드류는 반복 버튼을 숨김 */
            case Def.EGAME_MODE_TYPE.RAID:
            case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:
            case Def.EGAME_MODE_TYPE.CHAOS_TOWER:
            case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
                break;

            default:
                // Other modes show the repeat button when repeat mode is already active or when
                // the map allows auto repeat for this mode; raid-type modes fall through with it
                // hidden.
                isActiveButton_AutoRepeat = Info_InGame.isAutoRepeatMode ? true : infoMap.Check_AllowAutoRepeat( eGameModeInGame );
                break;
        }

        /** 배속 */
        Button_x2.Init( iInGamePlayTimesType );
        // Applies the saved speed immediately to both the button label and the global time factor.
        applyPlaySpeed( iInGamePlayTimesType );

        // An active repeat mode forces auto play on, even when the saved option had it off.
        if (Info_InGame.isAutoRepeatMode)
            bAutoPlayMode = true;

        /** 원격 작동 모드 (속칭 오토 어택) */
        if (isActiveButton_AutoRepeat)
        {
            Button_AutoRepeat.Init( Info_InGame.isAutoRepeatMode, 1.0f, false );
        }
        else
        {
            Button_AutoRepeat.SetActive( false );
        }

        /** 자동 스킬 버튼 */
        if ( isActiveButton_AutoSkill )
        {
            // When locked, the label is dimmed to _notAllowToggleButtonLabelAlpha and clicks
            // cannot change the value.
            Button_AutoSkill.Init( bAutoPlayMode, isNotPlayableAutoSkillButton ? _notAllowToggleButtonLabelAlpha : 1.0f, isNotPlayableAutoSkillButton );
        }
        else
        {
            Button_AutoSkill.SetActive( false );
        }

        return bAutoPlayMode;
    }

    /** 일시정지 패널 */
    private void initPauseButton( GameObject goParentForPausePanel )
    {
        bool isActive = false;
        if ( s_Panel_Pause != null )
        {
            // Instantiates the preloaded prefab under the given parent. An instance without a
            // Panel_Pause component is destroyed, and the pause button is hidden.
            GameObject goPausePanelPrefab = NGUITools.AddChild( goParentForPausePanel, s_Panel_Pause );
            _uiPausePanel = goPausePanelPrefab.GetComponent<Panel_Pause>();
            if ( _uiPausePanel != null )
            {
                isActive = true;
                _uiPausePanel.Init();
            }
            else
            {
                Destroy( goPausePanelPrefab );
            }
        }
        Button_Pause.SetActive( isActive );
    }

    #endregion // Init

    #region Release
    /// <summary>
    /// Clearing the static prefab means a later stage gets no pause panel unless OnLoadStageObject
    /// runs again.
    /// </summary>
    protected override void OnDestroy()
    {
        //값비우기
        s_Panel_Pause = null;

        Button_x2.Release();
        Button_AutoSkill.Release();
        Button_AutoRepeat.Release();
        Button_Pause = null;
        _uiGuildBuffTip = null;
        _uiPausePanel = null;

        base.OnDestroy();
    }

    #endregion // Release

    public void HideGuildBuffTooltip()
    {
        _uiGuildBuffTip.CloseTooltip();
    }


    public void OnGameEnd()
    {
        if( _uiPausePanel != null )
        {
            _uiPausePanel.OnGameEnd();
        }

        // The time factor is global in TimeUtil, so leaving the game at 2x or 3x would otherwise
        // carry the speed into the next screen.
        if ( _iFastPlayTimesType > Def.SPEED_FACTOR_1_TIMES )
        {
            // 게임 화면을 나갈 때 배속을 초기화하고 종료한다
            TimeUtil.InGamePlayTimeFactor_Set( Def.SPEED_FACTOR_1_TIMES );
        }
    }

    /// <summary>
    /// Saves the current auto-play flag and speed; initToggleButtons reads them back per game mode
    /// through LoadInGamePlayOption.
    /// </summary>
    public void SaveInGamePlayOption()
    {
        MonoSingleton<Info_Manager>.instance.Option.SaveInGamePlayOption( Info_InGame.isAutoPlayMode, _iFastPlayTimesType );
    }

    public bool IsExistPausePanel()
    {
        return _uiPausePanel != null;
    }

    public void EscCloseEvent()
    {
        if( _uiPausePanel != null )
        {
            _uiPausePanel.EscCloseEvent();
        }
    }

    public void OpenPausePanel()
    {
        if( _uiPausePanel != null )
        {
            _uiPausePanel.OpenPausePanel();
        }
    }

    public void ClosePausePanel()
    {
        if( _uiPausePanel != null )
        {
            _uiPausePanel.ClosePausePanel();
        }
    }

    #region EventReceiver

    /// <summary>
    /// Each click advances the speed button one step and pushes the new value to TimeUtil.
    /// </summary>
    public void OnClickPlayFast()
    {
        applyPlaySpeed( Button_x2.SetNextState() );
    }

    /**
     * 인풋 core에 진행 배속 수치를 변경해 준다. 
     */
    private void applyPlaySpeed( int iFastPlayState )
    {
        // Cached so OnGameEnd and SaveInGamePlayOption know the current speed.
        _iFastPlayTimesType = iFastPlayState;
        TimeUtil.InGamePlayTimeFactor_Set( _iFastPlayTimesType );
    }


    private void doToggleAutoSkill()
    {
        Info_InGame.isAutoPlayMode = Button_AutoSkill.SetToggle();
    }


    /// <summary>
    /// Turning auto skill off while repeat is on also turns repeat off, so repeat never runs
    /// without auto play from this path.
    /// </summary>
    public void OnClickAutoSkill()
    {
        doToggleAutoSkill();

        if (Info_InGame.isAutoRepeatMode && !Info_InGame.isAutoPlayMode)
        {
            doToggleAutoRepeatMode();
        }
    }

    private void doToggleAutoRepeatMode()
    {
        Info_InGame.isAutoRepeatMode = Button_AutoRepeat.SetToggle();
    }

    public void OnClickAutoRepeat()
    {
        doToggleAutoRepeatMode();

        // Turning repeat on while auto play is off also turns auto skill on; a locked auto-skill
        // toggle returns its fixed value instead.
        if (Info_InGame.isAutoRepeatMode && !Info_InGame.isAutoPlayMode)
        {
            doToggleAutoSkill();
        }
    }

    public void OnPushGuildBuff()
    {
        _uiGuildBuffTip.OpenTooltip();
    }

    public void OnReleaseGuildBuff()
    {
        HideGuildBuffTooltip();
    }

    public void OnClickPause()
    {
        OpenPausePanel();
    }
    #endregion
    
    /// <summary>
    /// Two-state toggle button with an "on" effect object and an optional lock overlay; efxOn,
    /// uiLabel and rootLock may be null, but uiButton may not.
    /// </summary>
    [Serializable]
    private struct ToggleButton
    {
        [SerializeField] private UIButton uiButton;
        [SerializeField] private UILabel uiLabel;
        [SerializeField] private GameObject efxOn;
        [SerializeField] private GameObject rootLock;

        /** 켜짐여부. */
        private bool isCheck;
        /** 잠금상태 */
        private bool isLocked;
        
        /// <summary>
        /// The order matters: setLock runs last, so the button's enabled state reflects the lock
        /// after the check value is shown.
        /// </summary>
        public void Init( bool bCheck, float fLabelAlpha, bool bLock = false )
        {
            SetActive( true );
            setCheck( bCheck );
            setLabelAlpha( fLabelAlpha );
            setLock( bLock );
        }

        public void Release()
        {
            uiButton = null;
            uiLabel = null;
            efxOn = null;
            rootLock = null;
        }

        public void SetActive( bool bActive )
        {
            uiButton.SetActive( bActive );
        }

        private void setLabelAlpha( float alpha )
        {
            if ( uiLabel != null )
            {
                Color color = uiLabel.color;
                color.a = alpha;
                uiLabel.color = color;
            }
        }
        public void SetEnabled( bool bEnable )
        {
            uiButton.isEnabled = bEnable && !isLocked;
        }

        /// <summary>
        /// Returns the value after the toggle; when locked, the value is returned unchanged, e.g.
        /// arena auto skill stays true.
        /// </summary>
        public bool SetToggle()
        {
            if( !isLocked )
                setCheck( !isCheck ); /** 켜짐여부를 토글한다. */

            return isCheck;
        }

        private void setLock( bool bLock )
        {
            isLocked = bLock;

            if ( rootLock != null )
            {
                rootLock.SetActive( bLock );
            }

            // A locked button is disabled, and SetEnabled(true) cannot re-enable it while isLocked
            // holds.
            SetEnabled( !bLock );
        }

        private void setCheck( bool bCheck )
        {
            isCheck = bCheck;

            if ( efxOn != null )
            {
                efxOn.SetActive( isCheck );
            }
        }
    }

    /// <summary>
    /// Speed button cycling from SPEED_FACTOR_1_TIMES up to SPEED_FACTOR_3_TIMES; the label shows
    /// "x" followed by the state value.
    /// </summary>
    [Serializable]
    private struct TripleToggleButton
    {
        [SerializeField] private UIButton uiButton;
        [SerializeField] private UILabel uiLabel;
        [SerializeField] private GameObject efxOn;

        /** 3단 상태값 */
        private int _iCurrState;

        public void Init( int iState )
        {
            SetActive( true );
            setState( iState );
        }

        public void Release()
        {
            uiButton = null;
            uiLabel = null;
            efxOn = null;
        }

        public void SetActive( bool bActive )
        {
            uiButton.SetActive( bActive );
        }

        public int SetNextState()
        {
            // The prefix increment changes _iCurrState before setState stores it again. At
            // SPEED_FACTOR_3_TIMES the state wraps to SPEED_FACTOR_1_TIMES.
            setState( _iCurrState < Def.SPEED_FACTOR_3_TIMES ? ++_iCurrState : Def.SPEED_FACTOR_1_TIMES );
            return _iCurrState;
        }

        private void setState( int iState )
        {
            _iCurrState = iState;

            if ( uiLabel != null )
            {
                // With state 2 the label reads "x2"; efxOn shows for any state above the 1x
                // factor.
                uiLabel.text = string.Format( "x{0}", _iCurrState );
            }

            if ( efxOn != null )
            {
                efxOn.SetActive( _iCurrState > Def.SPEED_FACTOR_1_TIMES );
            }
        }
    }
    
}
