/*
 * Extends the base skill tooltip with a skill icon, a name and an enhance requirement label.
 * onInit builds the icon wrapper, and onOpen fills these widgets from _currSkillData.
 * SetTooltipInfo instead fills the tooltip from plain strings, hides the requirement and always
 * draws the icon in color.
 */
using UnityEngine;

public class UI_Unit_SkillTooltip : UI_Unit_SkillTooltipBase
{
	[SerializeField] private UITexture				Tex_Skill;
	[SerializeField] private UILabel				Label_Name;
	[SerializeField] private UILabel				Label_NeedEnhance;

	private UITextureColorScaled	_uiTexSkill;

	protected override void onInit()
	{
		_uiTexSkill			= new UITextureColorScaled(Tex_Skill);
	}

	protected override void OnDestroy()
	{
		Tex_Skill			= null;
		Label_Name			= null;
		Label_NeedEnhance	= null;

		UITextureColorScaled.CleanUp(ref _uiTexSkill);

		base.OnDestroy();
	}

	protected override void onOpen()
	{
		bool bSkillOpened	= _currSkillData.bSkillOpened;

		Label_NeedEnhance.SetActive(true);

		// The requirement text is empty once the skill is opened or when it needs no enhance.
		// Otherwise it is formatted with the needed enhance level.
		if(bSkillOpened == true || _currSkillData.byNeedEnhance == 0)
		{
			Label_NeedEnhance.text	= string.Empty;
		}
		else
		{
			Label_NeedEnhance.text	= string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Unit27"), _currSkillData.byNeedEnhance);
		}

		Label_Name.text					= _currSkillData.strSkillName;
		_uiTexSkill.SetSkillIcon(_currSkillData.strIconName);
		// The icon is drawn in color only when the skill is opened.
		_uiTexSkill.SetActiveColored(bSkillOpened);
	}

	public void SetTooltipInfo(string strIconName, string strSkillName, string strDesc)
	{
		Label_Name.text			= strSkillName;
		_uiTexSkill.SetSkillIcon(strIconName);
		SetDescription(strDesc);
		
		Label_NeedEnhance.SetActive(false);
		_uiTexSkill.SetActiveColored(true);
	}
}
