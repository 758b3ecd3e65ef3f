/*
 * Tooltip showing a spell's name and the description of the skill it maps to; OpenTooltip fills
 * the labels, shows the tooltip and then starts the base class's input check.
 */
using UnityEngine;

public class UI_SpellBook_Tooltip : UI_TooltipBase
{
    [SerializeField]
    private UILabel Label_Name;
    [SerializeField]
    private UILabel Label_Desc;

    #region MonoBehaviour Functions
    protected override void OnDestroy()
    {
        Label_Name = null;
        Label_Desc = null;
        base.OnDestroy();
    }
    #endregion

    public void OpenTooltip( Info_Spell.Master_Spell si )
    {
        applyData( si );
        SetActive( true );
        startCheckAnyInput();
    }
    #region private function
    protected void applyData( Info_Spell.Master_Spell si )
    {
        if ( Label_Name != null ) {
            Info_Manager.instance.String.SetLabel( Label_Name , si.strSpellName );
        }

        SetSpellDesc( Label_Desc , si );
    }

    /// <summary>
    /// Static so other panels can fill any label: the evolution step, 1 by default, picks the skill
    /// PID. The skill's description is used as a format string with the spell's enhance value at
    /// index 0, and an unknown skill leaves the label empty.
    /// </summary>
    public static void SetSpellDesc( UILabel lbl , Info_Spell.Master_Spell si , byte bySpellEvolution = 1 )
    {
        if ( lbl != null ) {

            int iSkillPID = si.GetSkillPID( bySpellEvolution );

            Info_Skill.Master_Skill skillInfo;
            if ( Info_Manager.instance.Skill.TryGetSkillData( iSkillPID , out skillInfo ) ) {

                lbl.text = string.Format( skillInfo.GetSkillDesc() , si.GetEnhanceValue( 0 ) );

            } else {
                lbl.text = string.Empty;
            }
        }
    }
    #endregion
}
