/*
 * Shows one guild dungeon stage: its image, story and tip, the player's own rank and try count
 * once the stage is opened, and an enter or open button whose text and colour depend on the stage
 * state and guild permission. SetStage is the entry point. It resolves the runtime stage data from
 * the dungeon data it is given. When the server reports a remaining play time, it starts a timer
 * that shows the nested StageProgress badge for the player currently in the stage until
 * EndWaitTime hides it. SetStage also computes bCantOpen, which OnClickOpenDungeon later reads, so
 * SetStage must have run for the current stage before that click.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public class UI_Guild_JourneyDungeonStage : CachingMonoBehaviour 
{
    //---------------------------------
    [SerializeField] UITexture          _texStageImg;
    [SerializeField] UILabel            _label_Story;
    [SerializeField] UILabel            _label_Tip;
    [SerializeField] UILabel            _label_myRank;
    [SerializeField] UILabel            _label_myTryCnt;
    [SerializeField] UILabel            _label_btnEnter;
    [SerializeField] UISprite           _sprite_btnEnter;
    [SerializeField] StateButton        _btnEnter;

    [SerializeField] GameObject         _playerInfoGO;
    [SerializeField] StageProgress      _progressGO;

    //---------------------------------
    Info_GuildJourney.RunTime_GuildDungeonStageData     _runtimeStageData;
    /// <summary>
    /// Assigned only in SetStage's branch for unopened stages. It is true when the user is not in a
    /// guild or lacks guild management permission.
    /// </summary>
    private bool                        bCantOpen;

    /// <summary>
    /// Repeating timer host created in Awake. SetStage registers the wait-time work on it or
    /// switches its repetition off.
    /// </summary>
    LocalRefeatingTimeWork              _localTimeWork;
    TimeWork                            _waitTimework;

    //------------------------------------------------------
    #region [진행상태]
    [System.Serializable]
    public class StageProgress
    {
        [SerializeField] GameObject     _rootGO;
        [SerializeField] UITexture      _texIcon;
        [SerializeField] UITexture      _texFrame;
        [SerializeField] UILabel        _label_Text;
        [SerializeField] List<TweenScale> _twAniUI = new List<TweenScale>();

        public void Dispose() {
            _rootGO = null;
            _texIcon = null;
            _texFrame = null;
            _label_Text = null;
            _twAniUI.Clear();
            _twAniUI = null;
        }

        /// <summary>
        /// Restarts every scale tween from its beginning, so the badge animates again each time it
        /// is shown. It then sets the player's icon and frame and a label such as "Lv.12 [FFE08C]"
        /// followed by the name, where the NGUI colour tag tints only the name.
        /// </summary>
        public void OnProgress(int iconPID, int framePID, int level, string strName) {
            var aniIter = _twAniUI.GetEnumerator();
            while( aniIter.MoveNext() ) {
                aniIter.Current.ResetToBeginning();
            }
            
            IconUtil.SetCharIconWithFrame(_texIcon, iconPID, _texFrame, framePID);
            
            _label_Text.text = string.Format("Lv.{0} [FFE08C]{1}", level, strName);
            _rootGO.SetActive(true);
        }

        public void OffProgress() {
            _rootGO.SetActive(false);
        }
    }
    #endregion
    //------------------------------------------------------
    // Common Func	
    void Awake() {
        // Created with this behaviour as its owner, so it exists before any SetStage call
        // registers work on it.
        _localTimeWork				= new LocalRefeatingTimeWork(this);
    }
    protected override void OnDestroy() {
        _runtimeStageData			= null;
        _texStageImg				= null;
        _label_Story				= null;
        _label_Tip					= null;
        _label_myRank				= null;
        _label_myTryCnt				= null;
        _label_btnEnter				= null;
        _sprite_btnEnter			= null;
        _btnEnter					= null;
        _playerInfoGO				= null;
        // The nested progress holder and the timer host hold references of their own, so they are
        // disposed before being dropped.
        _progressGO.Dispose(); _progressGO = null;
        _localTimeWork.Dispose(); _localTimeWork = null;
        
        base.OnDestroy();
    }

    public void SetStage(Info_GuildJourney.RunTime_GuildDungeonData dungeonInfo, int iStagePID) {
        // If the lookup leaves _runtimeStageData null, the else branch blanks the texts and image
        // and hides the player block and the badge.
        dungeonInfo.TryGetRunTimeStageData(iStagePID, out _runtimeStageData);

        if(_runtimeStageData != null) {
            _runtimeStageData._masterStageData.SetStageImage(_texStageImg);
            _label_Story.text		    = _runtimeStageData._masterStageData.GetStageStory();
            _label_Tip.text 		    = _runtimeStageData._masterStageData.GetStageTip();

            // player infomation
            _playerInfoGO.SetActive(_runtimeStageData.IsOpenedStage);
            // Both the player block and the enter button state follow IsOpenedStage.
            _btnEnter.SetState(_runtimeStageData.IsOpenedStage);
            string btnLabelText         = string.Empty;
            // activeSelf mirrors the IsOpenedStage value set just above. Opened stages show rank,
            // try count and the enter text in white, and unopened stages show the open text.
            if( _playerInfoGO.activeSelf ) {
                _label_myRank.text		= _runtimeStageData.netStageData.byRank.ToString();
                _label_myTryCnt.text	= _runtimeStageData.netStageData.byTryCnt.ToString();
                btnLabelText			= Info_Manager.instance.String.GetString("Popup9");
                _sprite_btnEnter.color	= Color.white;
            }
            else {
                // Computed only for unopened stages. A 0.5 grey tint marks a stage the user may
                // not open, and OnClickOpenDungeon reads the same flag to choose its message.
                bCantOpen = !Info_Manager.instance.Guild.IsGuildJoined() || !Info_Manager.instance.Guild.IsGuildManagePermission();
                btnLabelText				= Info_Manager.instance.String.GetString("Guild_Dungeon4");
                _sprite_btnEnter.color		= bCantOpen ? new Color(0.5f, 0.5f, 0.5f, 1f) : Color.white;
            }
            _label_btnEnter.text			= btnLabelText;

            // A positive remaining time means another player is in the stage. A TimeWork of that
            // length, created with ETIME_FLOW.INC, calls EndWaitTime when it finishes. The badge
            // is shown, and the work is registered under the "waitTime" key with repetition
            // switched on. Otherwise repetition is switched off and the badge is hidden.
            if (_runtimeStageData.netStageData.iPlaying_RemainTime > 0) {
                _waitTimework = TimeWork.Create(TimeWork.ETIME_FLOW.INC, _runtimeStageData.netStageData.iPlaying_RemainTime, EndWaitTime);
                SetInprogress(true);
                _localTimeWork.InsertWork("waitTime", RefreshTime, _waitTimework);
                _localTimeWork.OnRefeating();
            }
            else {
                SetInprogress(false);
                _localTimeWork.OffRefeating();
            }
        }
        else {
            _label_Story.text				= string.Empty;
            _label_Tip.text 				= string.Empty;
            _label_myRank.text			    = string.Empty;
            _label_myTryCnt.text			= string.Empty;
            _texStageImg.mainTexture	    = null;
            _playerInfoGO.SetActive(false);
            _progressGO.OffProgress();
        }
    }

    /// <summary>
    /// While someone is in progress, the enter button component is disabled and the badge shows
    /// that player's icon, frame, level and name. Turning it off re-enables the button and hides
    /// the badge.
    /// </summary>
    void SetInprogress(bool bOn) {
        _btnEnter.enabled				= !bOn;
        if(bOn) {
            _progressGO.OnProgress(_runtimeStageData.netStageData.iPlying_IconPID, _runtimeStageData.netStageData.iPlying_FramePID, _runtimeStageData.netStageData.iPlying_UserLevel, _runtimeStageData.netStageData.strPlaying_UserName);
        }
        else {
            _progressGO.OffProgress();
        }
    }

    void RefreshTime(TimeWork work) {
    }

    /// <summary>
    /// Runs when the wait TimeWork finishes and returns the panel to its idle state.
    /// </summary>
    void EndWaitTime(TimeWork work) {
        SetInprogress(false);
    }

    //------------------------------------------------------
    // Event Func
    public void OnClickEnter() {
        // Sends the deck setup request for the current stage to the game server, but only when
        // stage data was found.
        if(_runtimeStageData != null) {
            Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_DeckSet(_runtimeStageData.iStagePID);
        }
    }

    /// <summary>
    /// There are three outcomes. A user outside a guild gets one toast, and a guild member flagged
    /// by bCantOpen gets another. Otherwise a confirmation box shows the stage's guild
    /// participation cost, and confirming sends the open request for this stage.
    /// </summary>
    public void OnClickOpenDungeon() {
        var instanceStrT		    = Info_Manager.instance.String;
        string strString            = string.Empty;
        if(Info_Manager.instance.Guild.IsGuildJoined()) {
            if(bCantOpen) {
                strString			= instanceStrT.GetString("Guild86");
                UI_PopupManager.instance.MSGBOX.OpenToastMsg(strString, 1f, null);
            }
            else {
                var strFormat		= instanceStrT.GetString("Guild_Dungeon3");
                strString			= string.Format(strFormat, _runtimeStageData._masterStageData.Cost_Guild_Participation);
                UI_PopupManager.instance.OpenBoxMsg(strString, 
                    () => {
                        Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Open(_runtimeStageData.iStagePID);
                    }, 
                    null); 
            }
        }
        else {
            strString			= instanceStrT.GetString("Guild94");
            UI_PopupManager.instance.MSGBOX.OpenToastMsg(strString, 1f, null);
        }
    }
    
    public void OnClickDungeonInfo() {
    }
}
