/*
 * Pause menu that stops and resumes in-game time, camera effects and notice messages. SetActive is
 * overridden so isPaused tracks every show or hide made through it. Escape toggles the panel, but
 * opening is skipped while the battle-cry cinematic plays or after the game has ended. The give-up
 * buttons send a give-up result: friend matches send it at once, and other modes send it after a
 * confirmation box.
 */
using UnityEngine;
public class Panel_Pause : CachingMonoBehaviour
{
    [SerializeField]
    private Transform _Continue = null;
    [SerializeField]
    private Transform _Option = null;
    [SerializeField]
    private Transform _ToTown = null;
    [SerializeField]
    private GameObject _ToMapSelect = null;

    private bool _isPaused;

    /// <summary>
    /// 활성화 여부
    /// </summary>
    public bool isPaused
    {
        get { return _isPaused; }
    }


    public void Init()
    {
        // Outside campaign mode, the map-select button is hidden and the other three buttons are
        // spaced evenly at -150, 0 and 150.
        if( MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode()== false )
        {
            setPostionX(_Continue, -150f);
            setPostionX(_Option, 0f);
            setPostionX(_ToTown, 150f);
            if( _ToMapSelect != null )
            {
                _ToMapSelect.SetActive(false);
            }
        }

        // Goes through the override, so the panel starts hidden with isPaused false.
        SetActive( false );
    }

    private void setPostionX( Transform tr, float x )
    {
        if( tr != null )
        {
            // Vector3 is a struct, so the position is copied, edited and written back.
            Vector3 pos = tr.localPosition;
            pos.x = x;
            tr.localPosition = pos;
        }
    }
    
    protected override void OnDestroy()
    {
        _Continue = null;
        _Option = null;
        _ToTown = null;
        _ToMapSelect = null;
        base.OnDestroy();
    }

    public override void SetActive(bool bActive)
    {
        // The flag is set before the base call, so isPaused stays in step with every change made
        // through this method.
        _isPaused = bActive;
        base.SetActive(bActive);
    }

    public void EscCloseEvent()
    {
        if(_isPaused)
        {
            ClosePausePanel();
        }
        else if(!CineBattleCryEfxMgr.IsCineBattleCryPlaying())
        {
            OpenPausePanel();
        }
    }

    public void OpenPausePanel()
    {
        // The panel does not open once the game has ended.
        if( MonoSingleton<StageManager>.instance.isGameEnd)
        {
            return;
        }

        // Any open toast message box is closed before pausing.
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBoxIfSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.TOAST);

        SetActive(true);

        // Time scale, camera and notices are paused together, and ClosePausePanel resumes the same
        // three, so both methods must change in step.
        TimeUtil.InGamePlayTimeScale_Pause();
        CameraEffector.Pause();
        Notice_CS.PauseShowMessage();
    }

    public void ClosePausePanel()
    {
        SetActive(false);
        TimeUtil.InGamePlayTimeScale_Resume();
        CameraEffector.Resume();
        Notice_CS.ResumeShowMessage();
    }

    // 버튼 액션

    public void OnGameEnd()
    {
        // Resumes only if paused, so a resume is never issued without a matching pause.
        if( _isPaused)
        {
            ClosePausePanel();
        }
    }

    public void OnClickContinue()
    {
        ClosePausePanel();
    }

    public void OnClickOption()
    {
        MonoSingleton<UI_PopupManager>.instance.Popup_Setting.OpenPopup(false);
    }

    public void OnClickToTown()
    {
        SetGiveUpInGameAndReturnToLobby( Info_Map.EINGAME_TO_LOBBY_TYPE.HOME );
    }

    public void OnClickToMapSelect()
    {
        SetGiveUpInGameAndReturnToLobby( Info_Map.EINGAME_TO_LOBBY_TYPE.ADVENTURE );
    }

    private void SetGiveUpInGameAndReturnToLobby(Info_Map.EINGAME_TO_LOBBY_TYPE retType)
    {
        Info_Map infoMap = MonoSingleton<Info_Manager>.instance.Map;

		if( infoMap.Check_SameGameMode(Def.EGAME_MODE_TYPE.FRIEND_MATCH) )
        {
			MonoSingleton<ResultManager>.instance.Send_GameResultGiveUp(retType);
            return;
        }

        // Heavenly Island uses a different confirmation text key from all other modes.
        string szMsgKey = infoMap.Check_SameGameMode(Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND) ? "Result21" : "Result20";

        MonoSingleton<UI_PopupManager>.instance.OpenBoxMsg(szMsgKey,
            () =>
            {
				// The give-up is sent only if the box's confirm action runs; the second callback
				// is null.
				MonoSingleton<ResultManager>.instance.Send_GameResultGiveUp(retType);
                return;
            },
            null);
    }
}
