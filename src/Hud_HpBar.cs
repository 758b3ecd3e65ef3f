/*
 * Shows a health bar for a linked character, with an attribute icon, an HP gauge and an optional
 * shield gauge. LinkToChar stores the character and a callback, sets the icon, gives the HP gauge
 * this class's death check as its callback, and shows the bar. When the death check finds the
 * character null or no longer alive, it runs the callback once, drops the link and hides the bar.
 * The death check runs when the HP gauge calls back, and again whenever the bar is re-enabled
 * while still linked.
 */
using UnityEngine;

public class Hud_HpBar : HudInstT<Hud_HpBar> {

    [SerializeField]
    private UILabel debugLabel = null;

    [SerializeField]
    private UISprite _sprAttr = null;

    [SerializeField]
    private HPBarGaugeCtrl _hpCtrlGauge = null;

    [SerializeField]
    private UIGaugeDecEfxLinker _sheildCtrlGauge = null;

    /// <summary>
    /// Held only while linked; the death check clears it, which also stops OnEnable from checking
    /// again.
    /// </summary>
    private ICharObj _ownerChar;
    private UIGaugeDecEfx.OnDecToZeroDone _funcOnDecToZeroDone;


    protected override void onInit()
    {
        // The shield starts hidden and reappears only when SetSheildValue receives a positive
        // ratio.
        HideSheild();
    }

    protected override void OnDestroy()
    {
        _sprAttr = null;
        _hpCtrlGauge = null;
        _sheildCtrlGauge = null;
        _ownerChar = null;
        _funcOnDecToZeroDone = null;

        base.OnDestroy();
    }

    private void OnEnable()
    {
        if( _ownerChar != null )
        {
            // A bar that is re-enabled after its owner died hides itself here and fires any
            // pending callback.
            checkCharDeadOrNotAndHideHPBar();
        }
    }

    public void LinkToChar( ICharObj ownerChar, UIGaugeDecEfx.OnDecToZeroDone func )
    {
        _ownerChar = ownerChar;
        _funcOnDecToZeroDone = func;

        SetIcon( ownerChar.GetAttribute() );

        if( _hpCtrlGauge != null )
        {
            // Gives the gauge this class's death check as its callback.
            _hpCtrlGauge.LinkToChar( ownerChar, checkCharDeadOrNotAndHideHPBar );
        }

        SetActive( true );
    }

    private void checkCharDeadOrNotAndHideHPBar()
    {
        // A null owner counts as dead, so a repeat call after unlinking still hides the bar
        // without running the already-cleared callback again.
        if( _ownerChar == null || _ownerChar.IsAliveHP() == false )
        {
            if( _funcOnDecToZeroDone != null )
            {
                _funcOnDecToZeroDone();
                // Cleared right after the call so the callback runs at most once for each link.
                _funcOnDecToZeroDone = null;
            }
            _ownerChar = null;
            SetActive(false);
        }
    }

    private void SetIcon(Def.E_ATTRIBUTE attrType)
    {
        // Depends on enum order: a value above None shows the icon, while None or any value
        // ordered below it hides the icon.
        bool bActiveIconSprite = attrType > Def.E_ATTRIBUTE.None;
        _sprAttr.SetActive(bActiveIconSprite);
        if (bActiveIconSprite && _sprAttr != null)
        {
            IconUtil.SetAttrIcon(_sprAttr, attrType);
        }
    }

    public void SetDebugLabel( string str )
    {
        // The text is written only while the label's own object is active; otherwise the update is
        // dropped.
        if( debugLabel.cachedGameObject.activeSelf )
        {
            debugLabel.text = str;
        }
    }

    public void SetHPRatio( float ratio )
    {
        if( _hpCtrlGauge != null )
        {
            _hpCtrlGauge.SetValue(ratio);
        }
    }


    public void HideSheild()
    {
        if( _sheildCtrlGauge != null )
        {
            _sheildCtrlGauge.SetActive(false);
        }
    }

    public void SetSheildValue( float ratio )
    {
        if( _sheildCtrlGauge != null )
        {
            // A ratio of 0.4 shows the gauge and sets it to 0.4; a ratio of 0 or below hides the
            // gauge and leaves its value unchanged.
            if( ratio > 0f )
            {
                _sheildCtrlGauge.SetActive(true);
                _sheildCtrlGauge.SetValue(ratio);
            }
            else
            {
                _sheildCtrlGauge.SetActive(false);
            }
        }
    }


    public void OnHudMgrHide()
    {
        if( _hpCtrlGauge != null )
        {
            _hpCtrlGauge.OnHudMgrHide();
        }
    }
}
