/*
 * Shows a timed tooltip with a character icon and a skill's icon, name and description. Each
 * ShowTooltip call refills it, shows it and schedules CloseTooltip to hide it after _visibleTime
 * seconds.
 */
using UnityEngine;

public class UI_InGameUI_BattleCryTip : CachingMonoBehaviour
{
	[SerializeField]
	private UITexture Tex_Char;

	[SerializeField]
	private UITexture Tex_Skill;

	[SerializeField]
	private UILabel Label_SkillName;

	[SerializeField]
	private UILabel Label_SkillDesc;

	[SerializeField]
	private float _visibleTime = 4f;

	protected override void OnDestroy()
	{
		Tex_Char = null;
		Tex_Skill = null;
		Label_SkillName = null;
		Label_SkillDesc = null;
		base.OnDestroy();
	}

	public void ShowTooltip(ICharObj charObj, Info_Skill.Master_Skill infoSkill)
	{
		IconUtil.SetCharIcon(Tex_Char, charObj.GetPID(), false);
		IconUtil.SetSkillIcon(infoSkill, Tex_Skill, null);
		Label_SkillName.text = infoSkill.GetSkillName();
		Label_SkillDesc.text = infoSkill.GetSkillDesc();
		SetActive(true);
		// Cancels any close still pending from an earlier show, so a new tooltip stays up for its
		// full visible time.
		CancelInvoke();
		Invoke("CloseTooltip", _visibleTime);
	}

	public void CloseTooltip()
	{
		SetActive(false);
	}
}
