/*
 * Shows a spell's enhance result: its icon, its description formatted with the values for the
 * previous and current enhance levels, and its name, then opens the shared level-up popup in
 * SPELL_ENHANCE mode.
 */
using UnityEngine;

public class UI_LevelUp_Spell_Enhance : UI_LevelUp_Base
{
    [SerializeField]
    private UILabel Label_Src;
    [SerializeField]
    private UILabel Label_Dest;

    [SerializeField]
    private UILabel Label_Name;

    [SerializeField]
    private UITexture Tex_Icon;
    
    protected override void OnDestroy()
    {
		Label_Src = null;
		Label_Dest = null;
		Label_Name = null;
		Tex_Icon = null;
        
        base.OnDestroy();
    }

    public void SetSpellBookEnhance(PlayerSpellInfo	mySpell)
    {
        // The previous level is taken as one below the current one, e.g. 4 gives 3.
        byte byPrevEnhance = (byte)(mySpell.byEnhance - 1);
        byte byCurrEnhance = mySpell.byEnhance;

        IconUtil.SetSpiritIcon(mySpell.spellMasterInfo, Tex_Icon);
        string strDesc = mySpell.GetSpellDescFormat();

        float fSrcEnhance = mySpell.GetEnhanceValue(byPrevEnhance);
        float fDestEnhance = mySpell.fEnhanceValue;

        // The same description format is filled once with each value, so both labels differ only
        // in the number.
        Label_Src.text = string.Format(strDesc, fSrcEnhance);
        Label_Dest.text = string.Format(strDesc, fDestEnhance);

        IconUtil.SetCardName(Label_Name, mySpell.GetSpiritNameKey(), byCurrEnhance, true);

        SetActive(true);
        MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.SPELL_ENHANCE);
    }
}
