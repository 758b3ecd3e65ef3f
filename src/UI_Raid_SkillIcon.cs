/*
 * Shows one boss skill in a scroll cell: the skill's icon and its description.
 */
using UnityEngine;

public class UI_Raid_SkillIcon : UIScrollCell
{
	[SerializeField] private UITexture Tex_Skill = null;
	[SerializeField] private UILabel Label_BossSkill = null;

	protected override void OnDestroy()
	{
		Tex_Skill = null;
		Label_BossSkill = null;
		base.OnDestroy();
	}

	public void SetSkillIcon(int iSkillPId)
	{
		Info_Skill.Master_Skill skill = null;
		// If the skill isn't found, the description is cleared. The icon call is still made, with
		// skill left null.
		if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillPId, out skill) == true)
			Label_BossSkill.text = skill.GetSkillDesc();
		else
			Label_BossSkill.text = string.Empty;

		IconUtil.SetSkillIcon(skill, Tex_Skill);
	}
}
