/*
 * Training-panel variant of the spell tooltip that opens and closes with a scale tween. SetData
 * fills it while hidden, Open plays the tween forward, and CloseTooltip plays it back so
 * OnScaleFinish can hide it through the base close.
 */
using UnityEngine;

public class UI_SpellBook_TrainingTooltip : UI_SpellBook_Tooltip
{
    [SerializeField]
    private TweenScale _scaleCtrl;

    private bool _isOpening = false;

    #region MonoBehaviour Functions

    protected override void OnDestroy()
    {
        _scaleCtrl = null;
        base.OnDestroy();
    }
    #endregion

    public void SetData( Info_Spell.Master_Spell si )
    {
        applyData( si );
        SetActive( false );
    }

    public void Open()
    {
        SetActive(true);

        if ( _scaleCtrl != null ) {
            _isOpening = true;
            _scaleCtrl.PlayForward();
        }
    }

    public override void CloseTooltip()
    {
        if ( _scaleCtrl != null ) {
            _isOpening = false;
            _scaleCtrl.PlayReverse();

        } else {

            base.CloseTooltip();
        }
    }

    /// <summary>
    /// An opening finish is ignored, so only the end of the reverse tween hides the tooltip;
    /// without a tween, CloseTooltip hides it directly.
    /// </summary>
    public void OnScaleFinish()
    {
        if ( _isOpening == false ) {
            base.CloseTooltip();
        }
    }
}
