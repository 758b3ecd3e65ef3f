/*
 * Loads a spell's spirit icon into a UITexture. The spell is looked up by PID, and its
 * strSpiritIcon is appended to "Icon/Spirit/" to form the resource path. "Icon/Char/empty" is
 * loaded when the lookup fails. The skill-table variant first maps a skill PID to a spell PID.
 */
using UnityEngine;

public static class SpellMagicIconUtil
{
    public static void SetSpellMagicIcon(UITexture tex, int spellPID)
    {
        Info_Spell.Master_Spell spellinfo;
        bool isok = MonoSingleton<Info_Manager>.instance.Spell.TryGetSpellInfo(spellPID, out spellinfo);

        if(isok)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("Icon/Spirit/");
            str.Append(spellinfo.strSpiritIcon);

            tex.mainTexture = SR_Global.Resource_Load_Texture2D(str.ToString());
        }
        else
        {
            tex.mainTexture = SR_Global.Resource_Load_Texture2D("Icon/Char/empty");
        }

        return;
    }
    public static void SetSpellMagicIcon_FromSkillTablePID(UITexture tex, int skillTablePID)
    {
        SetSpellMagicIcon(tex, MonoSingleton<Info_Manager>.instance.Spell.GetSpellInfoBySkillPID(skillTablePID));
    }
}

/// <summary>
/// An empty class with no members.
/// </summary>
public class cSpellMagicBlock
{
}
