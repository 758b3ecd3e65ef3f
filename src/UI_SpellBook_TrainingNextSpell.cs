/*
 * Shows the next spell to unlock and plays the effect chain after a training reply. On a reply,
 * the level-up effect plays, then the skill-icon effect. If the shown spell changed, the spell
 * card effect follows, and a rotation tween turns the card, swaps in the new data after the first
 * turn, turns back, and replays the skill-icon effect. Each step continues in the matching public
 * handler as an effect or tween ends, with _stateNextPlayEfx recording which step comes next. The
 * chain ends by calling the stored callback once.
 */
using System.Text;
using UnityEngine;

public class UI_SpellBook_TrainingNextSpell : CachingMonoBehaviour
{
    public delegate void FuncOnTrainEffectPlayDone();

    /// <summary>
    /// Next step of the spell-change sequence: None means no change is pending, PlayEfx that one is
    /// armed, ApplyData that the first turn will swap data, Finish that the return turn is playing.
    /// </summary>
    private enum E_PLAY_EFX_STATE
    {
        None    = 0,
        PlayEfx    ,
        ApplyData  ,
        Finish     ,
    }

    [SerializeField]
    private TweenRotation _rotCtrl;
    [SerializeField]
    private UILabel Label_Def;
    [SerializeField]
    private SRCardObjectCreator _uiCard;
    [SerializeField]
    private UITexture Tex_Icon;
    [SerializeField]
    private UILabel Label_SkillName;
    [SerializeField]
    private UI_SpellBook_TrainingTooltip _tooltip;
    [SerializeField]
    private NcEffectEventCatcher _efxTrainUp;
    [SerializeField]
    private NcEffectEventCatcher _efxTrainSkillIcon;
    [SerializeField]
    private UI_SpellEffect _uiCardSpellEffect;

    private int _iNextOpenSpellPID;
    private Info_Spell.Master_Spell _infoNextOpenSpell;
    private E_PLAY_EFX_STATE _stateNextPlayEfx;
    /// <summary>
    /// Held until the chain ends; callEfxPlayDoneFunc clears it before invoking, so it runs once.
    /// </summary>
    private FuncOnTrainEffectPlayDone _funcEfxPlayDone;

    #region MonoBehaviour Functions
    private void Awake()
    {
        // The level-up effect stays off until a training reply plays it.
        if ( _efxTrainUp != null ) {
            _efxTrainUp.OffEffect();
        }
    }

    protected override void OnDestroy()
    {
        _rotCtrl = null;
        Label_Def = null;
        _uiCard = null;
        Tex_Icon = null;
        Label_SkillName = null;
        _tooltip = null;
        _efxTrainUp = null;
        _efxTrainSkillIcon = null;
        _uiCardSpellEffect = null;
        _infoNextOpenSpell = null;
        _funcEfxPlayDone = null;
        base.OnDestroy();
    }
    #endregion

    #region public interface
    /// <summary>
    /// Stops every effect and drops any pending callback, so a chain cut short by closing never
    /// calls back; _stateNextPlayEfx is left as it was.
    /// </summary>
    public void OnClosePanel()
    {
        ResetRotation();

        _funcEfxPlayDone = null;

        if ( _efxTrainUp != null ) {
            _efxTrainUp.OffEffect();
        }

        if ( _efxTrainSkillIcon != null ) {
            _efxTrainSkillIcon.OffEffect();
        }

        if ( _uiCardSpellEffect != null ) {
            _uiCardSpellEffect.Stop();
        }
    }

    /// <summary>
    /// On a reply, the change sequence is armed only when the spell differs from the one shown, a
    /// change to null included; the callback then waits for the chain. Without a reply, the panel
    /// shows the given spell or hides for null, resets rotation and state, and calls the callback
    /// at once.
    /// </summary>
    public void SetData( Info_Spell.Master_Spell si , bool bRecvUpgrade , FuncOnTrainEffectPlayDone func )
    {
        if ( bRecvUpgrade == true )
        {
            // A reference comparison: the same spell object leaves the state as it was.
            if ( si != _infoNextOpenSpell ) {
                _infoNextOpenSpell = si;
                _stateNextPlayEfx = E_PLAY_EFX_STATE.PlayEfx;
            }

            PlayTrainUpEffect( func );
            Debug.Log( "UI_SpellBook : TrainingNextSpell Efx On" );

        } else {

            if ( si != null ) {

                Debug.Log("UI_SpellBook : TrainingNextSpell Efx Reset");

                SetActive( true );

                ResetRotation();
                
                _infoNextOpenSpell = si;
                _stateNextPlayEfx = E_PLAY_EFX_STATE.None;

                applyData();

            } else {
                SetActive(false);
            }

            if ( func != null ) func();
        }
    }

    private void ResetRotation()
    {
        if ( _rotCtrl != null ) {
            _rotCtrl.ResetToBeginning();
            _rotCtrl.cachedTransform.localRotation = Quaternion.identity;
            _rotCtrl.enabled = false;
        }
    }
    #endregion

    #region private method
    private void applyData()
    {
        // Kept separately because the spell card effect is played by this PID.
        _iNextOpenSpellPID = _infoNextOpenSpell.iPID;

        if ( Label_Def != null ) {

            StringBuilder sb = new StringBuilder();
            // The localized text is used as a format string with the spell's required level as its
            // argument.
            sb.AppendFormat( Info_Manager.instance.String.GetString( "Spell6" ) , _infoNextOpenSpell.iNeedLevel );

            Label_Def.text = sb.ToString();
        }

        if ( _uiCard != null ) {

            _uiCard.SetCardData( SRCardObject.ECARD_TYPE.SPELL , _infoNextOpenSpell.iPID , 0 , 0 , 1 , true , 0 , true );
        }
        
        if ( Tex_Icon != null ) {

            IconUtil.SetSpellIcon( Tex_Icon , _infoNextOpenSpell.strSpellIcon );
        }

        Info_Manager.instance.String.SetLabel( Label_SkillName , _infoNextOpenSpell.strSpellName );

        if ( _tooltip != null ) {

            _tooltip.SetData( _infoNextOpenSpell );
        }
    }
    #endregion

    #region Call event function
    /// <summary>
    /// Stores the callback before playing; with no level-up effect object, the chain moves straight
    /// on.
    /// </summary>
    private void PlayTrainUpEffect( FuncOnTrainEffectPlayDone func )
    {
        _funcEfxPlayDone = func;

        if ( _efxTrainUp != null ) {
            _efxTrainUp.PlayEffect();
        } else {
            OnPlayDoneTrainUpEfx();
        }
    }

    public void OnPlayDoneTrainUpEfx()
    {
        PlayTrainEffect_SkillIcon();
    }

    private void PlayTrainEffect_SkillIcon()
    {
        if ( _efxTrainSkillIcon != null ) {
            _efxTrainSkillIcon.PlayEffect();
        } else {
            OnPlayDoneTrainEfxSkillIcon();
        }
    }

    public void OnPlayDoneTrainEfxSkillIcon()
    {
        // A pending spell change moves to the card effect; otherwise this is the end of the chain
        // and the callback runs.
        if ( _stateNextPlayEfx != E_PLAY_EFX_STATE.None ) {

            if ( _uiCardSpellEffect != null ) {

                PlayGetSpellEffect();

            } else {
                onGetSpellEfxPlayDone();
            }

        } else {

            callEfxPlayDoneFunc();
        }
    }

    private void PlayGetSpellEffect()
    {
        if ( _uiCardSpellEffect != null ) {

            _uiCardSpellEffect.Play( _iNextOpenSpellPID , onGetSpellEfxPlayDone );

        } else {

            onGetSpellEfxPlayDone();
        }
    }

    /// <summary>
    /// Starts the first turn; its end, seen in ApplyData, swaps in the new spell.
    /// </summary>
    private void onGetSpellEfxPlayDone()
    {
        _stateNextPlayEfx = E_PLAY_EFX_STATE.ApplyData;
        _rotCtrl.PlayForward();
    }

    private void callEfxPlayDoneFunc()
    {
        if ( _funcEfxPlayDone != null ) {

            FuncOnTrainEffectPlayDone tempFunc = _funcEfxPlayDone;

            _funcEfxPlayDone = null;
            tempFunc();
        }
    }

    public void OnPressSkillIcon()
    {
        // The tooltip opens only when no spell change is in progress.
        if ( _tooltip != null && _stateNextPlayEfx == E_PLAY_EFX_STATE.None ) {
            _tooltip.Open();
        }
    }

    public void OnReleaseSkillIcon()
    {
        if ( _tooltip != null ) {
            _tooltip.CloseTooltip();
        }
    }

    /// <summary>
    /// ApplyData: a null next spell hides the panel and ends the chain; otherwise the data is
    /// swapped and the turn reverses. Finish: the state returns to None and the skill-icon effect
    /// replays, and its end now calls the callback. None: only resets the rotation.
    /// </summary>
    public void OnTweenRotationFinished()
    {
        switch ( _stateNextPlayEfx )
        {
            case E_PLAY_EFX_STATE.ApplyData :

                    if ( _infoNextOpenSpell == null ) {
                        _stateNextPlayEfx = E_PLAY_EFX_STATE.None;
                        SetActive( false );
                        callEfxPlayDoneFunc();

                    } else {

                        applyData();

                        _stateNextPlayEfx = E_PLAY_EFX_STATE.Finish;
                        _rotCtrl.PlayReverse();
                    }
                break;

            case E_PLAY_EFX_STATE.Finish :
                    _stateNextPlayEfx = E_PLAY_EFX_STATE.None;
                    PlayTrainEffect_SkillIcon();
                break;

            case E_PLAY_EFX_STATE.None :
                if ( _rotCtrl != null ) {
                    _rotCtrl.cachedTransform.localRotation = Quaternion.identity;
                }
                    break;
        }
    }
    #endregion
}
