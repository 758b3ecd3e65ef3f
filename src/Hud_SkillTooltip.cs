/*
 * Shows a skill's name under its owner HUD set for a fixed time, then hands itself back to the HUD
 * manager. SetSkillTooltip drops any earlier owner, reparents under the new owner's transform,
 * colors the label by skill kind and may show it at once. ShowSkillTooltip activates the tooltip,
 * schedules the finish 1.75 seconds later and, for battle-cry skills, asks the owner to show its
 * battle-cry tooltip. On finish the owner is told, the state is reset and the instance is returned
 * through HudMgr.UngetSkillTooltip.
 */
using UnityEngine;

public class Hud_SkillTooltip : HudInstBase {

    [SerializeField]
    private UILabel labelText = null;

    private HudSet _ownerHudSet;
    private Info_Skill.Master_Skill _masterSkillRef;

    [SerializeField]
    private Color _colorBattleCry = new Color32( 0xFF, 0xDA, 0x00, 0xFF );

    [SerializeField]
    private Color _colorSkill = Color.white;

    protected override void onInit()
    {
        SetActive(false);
    }

    protected override void OnDestroy()
    {
        _ownerHudSet = null;
        _masterSkillRef = null;
        base.OnDestroy();
    }

    private void reset()
    {
        _ownerHudSet = null;
        _masterSkillRef = null;
        // Cancels the pending finish so an old timer cannot fire against a new owner after the
        // instance is reused.
        CancelInvoke();
    }

    public void SetSkillTooltip( HudSet owner, Info_Skill.Master_Skill skilldata, bool bShowImmediately )
    {
        // A tooltip already bound to an owner is reset and hidden before it is rebound, which
        // drops the earlier timer.
        if( _ownerHudSet != null )
        {
            reset();
            SetActive(false);
        }

        _ownerHudSet = owner;
        _masterSkillRef = skilldata;

        SetParent( owner.cachingTR );

        if( skilldata.isBattleCrySkill )
        {
			labelText.color = _colorBattleCry;
        }
        else
        {
			labelText.color = _colorSkill;
            if( MonoSingleton<SkillManager>.instance.bBtnSkill )
            {
                // For skills that are not battle cries, the SkillManager bBtnSkill flag overrides
                // the request to show at once, leaving display to a later ShowSkillTooltip call.
                bShowImmediately = false;
            }
        }

        MonoSingleton<Info_Manager>.instance.String.SetLabel( labelText, skilldata.strName );

        if( bShowImmediately )
        {
            ShowSkillTooltip();
        }
    }

    public void ShowSkillTooltip()
    {
        SetActive(true);
        // Invoke looks the method up by its name string, so renaming ivk_ToolTipFinish would stop
        // the timeout without any compile error.
        Invoke( "ivk_ToolTipFinish", 1.75f );

        if( _ownerHudSet != null && _masterSkillRef != null && _masterSkillRef.isBattleCrySkill )
        {
            _ownerHudSet.ShowBattleCryTooltip( _masterSkillRef );
        }
    }

    private void ivk_ToolTipFinish()
    {
        if( _ownerHudSet != null )
        {
            _ownerHudSet.OnSkillTooltipPlayDone();
        }
        reset();
        // Runs after reset, so the instance goes back with no owner or skill reference.
        HudMgr.UngetSkillTooltip( this );
    }
}
