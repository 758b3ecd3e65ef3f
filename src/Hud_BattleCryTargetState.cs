/*
 * Marks a battle-cry target with an icon from the skill data and an arrow sprite chosen by skill
 * type. The marker starts hidden after init. One overload reparents it onto a HudSet transform;
 * the other only activates it where it is.
 */
using UnityEngine;

public class Hud_BattleCryTargetState : HudInstT<Hud_BattleCryTargetState>
{
	[SerializeField] private UISprite _uiArrow;
	[SerializeField] private UITexture _uiIcon;
	
	protected override void onInit()
	{
		SetActive(false);
	}

	public void SetBattleCryTarget( Transform trParent, Info_Skill.Master_Skill skillData, int nSkillType ) 
	{
		SetParent( trParent, true );
		setData( skillData, nSkillType );
	}

	public void SetBattleCryTarget( Info_Skill.Master_Skill skillData, int nSkillType ) 
	{
		SetActive(true);
		setData( skillData, nSkillType );
	}

	/// <summary>
	/// skillData must be non-null; HudSet only calls this path with non-null data.
	/// </summary>
	private void setData( Info_Skill.Master_Skill skillData, int nSkillType )
	{
		IconUtil.SetBattleCryTex(_uiIcon, skillData.strIconName);

		Info_Skill.eSKILL_TYPE eSkilltype = (Info_Skill.eSKILL_TYPE)nSkillType;
		SetChangeSpriteArrow( eSkilltype );
	}
	
	private void SetChangeSpriteArrow( Info_Skill.eSKILL_TYPE type )
	{
		// Any type other than ATTACK, BUFF or HEAL leaves the arrow with an empty sprite name.
		string spriteName = string.Empty;
		switch( type )
		{
		case Info_Skill.eSKILL_TYPE.ATTACK : // 적
			spriteName = "piece_battlecry_target_red";
			break;
			
		case Info_Skill.eSKILL_TYPE.BUFF : // 아군(Buff)
			spriteName = "piece_battlecry_target_blue";
			break;
		
		case Info_Skill.eSKILL_TYPE.HEAL : // 아군(heal)
			spriteName = "piece_battlecry_target_green";
			break;
		}
		_uiArrow.spriteName = spriteName;
	}
}
