/*
 * Shows one skill slot in the property tab's skill list. InitObject must run first: it renames the
 * GameObject to its slot index, which the property tab parses back on click, and it creates the
 * texture wrapper that SetSkillIcon uses. SetSkillIcon fills the slot from skill data or, given
 * null, clears it.
 */
using UnityEngine;

public class UI_Unit_SkillIcon : CachingMonoBehaviour		{
	[SerializeField] private UITexture				Tex_Skill;
	[SerializeField] private UISprite				Tex_Frame;
	[SerializeField] private GameObject				gLevel;
	[SerializeField] private UILabel				Label_Level;
	[SerializeField] private UILabel				Label_PID;

	private UITextureColorScaled _skillIcon;
	/// <summary>
	/// Tells whether the slot currently holds a skill. SetSkillIcon sets it on every call.
	/// </summary>
	public	bool			isExist;

	protected override void OnDestroy()
	{
		Tex_Skill				= null;
		Tex_Frame				= null;
		gLevel					= null;
		Label_Level				= null;
		Label_PID				= null;

		_skillIcon				= null;

		base.OnDestroy();
	}

	public void InitObject(int iIndex)
	{
		cachingGO.name			= iIndex.ToString();
		_skillIcon				= new UITextureColorScaled(Tex_Skill);
		Label_PID.cachedGameObject.SetActive(false);
	}

	public void SetEmpty()
	{
		SetSkillIcon(null, 0, false);
	}

	public void SetSkillIcon(UI_Unit_CardInfoData.SkillData skillData, int iSkillLevel, bool bUseable)
	{		
		if(skillData == null)
		{
			// Clearing empties the texture and the frame sprite, hides the level, and resets the
			// wrapper to its colored state.
			isExist					= false;
			Tex_Skill.mainTexture	= null;
			Tex_Frame.spriteName	= string.Empty;
			gLevel.SetActive(false);
			_skillIcon.SetActiveColored(true);
		}
		else
		{
			isExist					= true;
			_skillIcon.SetSkillIcon(skillData.masterSkillInfo, Tex_Frame);
			// The level label shows only when the skill is usable. Otherwise the icon is drawn
			// uncolored.
			gLevel.SetActive(bUseable);
			
			_skillIcon.SetActiveColored(bUseable);
			
			Label_Level.text		= Info_String.FormatLevelString(iSkillLevel);
		}
	}
}
