using UnityEngine;

/// <summary>
/// Shows a spell's evolution result: icon, stars, a grade line and the description of the skill
/// tied to the new evolution tier, then opens the shared level-up popup in SPELL_EVOLUTION mode.
/// The evolution level picks which skill is described, whether a class suffix is added to the
/// grade, and whether the text uses gold or muted colours.
/// </summary>
public class UI_LevelUp_Spell_Evolution : UI_LevelUp_Base
{	
	[SerializeField]
	private UITexture Tex_Icon;

	[SerializeField]
	private UILabel Label_Grade;
	[SerializeField]
	private UILabel Label_Desc;

    [SerializeField]
    private UIEvolutionStars _uiEvolutionStar;
    
    protected override void OnDestroy()
    {
		Tex_Icon = null;
		Label_Grade = null;
		Label_Desc = null;

        _uiEvolutionStar = null;

        base.OnDestroy();
    }
    
    public void OpenSpellEvolutionPopup(PlayerSpellInfo spell)
	{
        IconUtil.SetSpiritIcon(Tex_Icon, spell.iSpell_PID);

        _uiEvolutionStar.SetEvolution(spell.byEvolution);
		
		Info_Spell.Master_Spell spellInfo = spell.spellMasterInfo;
		// The skill at index 3 is the default description and the reference for choosing the grade
		// key.
		int iPID = spellInfo.GetSkillPID(3);
		bool bIsClassGrade = false;
		int iDescPID = iPID;
		string strClass = null;

		// Above 3 the skill at index 5 is described; 5 and up are gold, while 4 gets the "Spell26"
		// suffix. Exactly 3 is gold with the index-3 skill, and below 3 gets the "Spell25" suffix.
		if(spell.byEvolution > 3)
		{
			iDescPID = spellInfo.GetSkillPID(5);
			if(spell.byEvolution >= 5)		//신
			{
				bIsClassGrade = true;
			}
			else							//전설,레어에 따른 UI, 적혈석1우 
			{
				strClass = "Spell26";
				bIsClassGrade = false;
			}
		}
		else if(spell.byEvolution == 3)
		{
			bIsClassGrade = true;
		}
		else							//전설,레어에 따른 UI 
		{
			strClass = "Spell25";
			bIsClassGrade = false;
		}

		string strGradeKey = string.Empty;
		// "Spell23" goes with the index-3 skill and "Spell24" with the index-5 one; if both
		// indices return the same PID, "Spell23" is used.
		if (iDescPID == iPID)
		{			
			strGradeKey = MonoSingleton<Info_Manager>.instance.String.GetString("Spell23");
		}
		else
		{
			strGradeKey = MonoSingleton<Info_Manager>.instance.String.GetString("Spell24");
		}

		// With a suffix the grade reads like "grade (class)"; without one, the resolved grade text
		// goes through SetLabel.
		if (strClass != null)
		{
			strClass = MonoSingleton<Info_Manager>.instance.String.GetString(strClass);
            Label_Grade.text = string.Format("{0} ({1})", strGradeKey, strClass);
        }
        else
		{
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Grade, strGradeKey);
        }

        Label_Desc.text = MonoSingleton<Info_Manager>.instance.Skill.GetSpellSkillDesc(iDescPID);

        if (bIsClassGrade)
		{
			Label_Grade.color = new Color32(255,211,75,255);
			Label_Desc.color = new Color32(255,241,119,255);
		}
		else
		{
			Label_Grade.color = new Color32(204,190,178,255);
			Label_Desc.color = new Color32(155,146,123,255);
		}

        SetActive(true);
        MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.SPELL_EVOLUTION);
    }
}
