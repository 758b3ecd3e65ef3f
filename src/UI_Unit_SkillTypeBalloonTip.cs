/*
 * Shows a small balloon at the given transform that names the skill's category (active, cooltime
 * or passive) from localized string keys, leaving the label empty for any other category, and then
 * starts the any-input check.
 */
using UnityEngine;

public class UI_Unit_SkillTypeBalloonTip : UI_TooltipBase
{
	[SerializeField] UILabel Label_Type = null;

	protected override void OnDestroy()
	{
		Label_Type = null;

		base.OnDestroy();
	}

	public void OpenSkillTypeTip(UI_Unit_CardInfoData.SkillData skillData, Transform trPos)
	{
		OpenTooltip();

		// Unlike the skill tooltip, this one always moves its own transform and rewrites the
		// label, even when the same skill is opened again.
		cachingTR.position = trPos.position;

		switch (skillData.masterSkillInfo.GetSkillCategory())
		{
			case Info_Skill.eSKILL_CATEGORY.ACTIVE:
				Label_Type.text = Info_Manager.instance.String.GetString("Unit45");
				break;
			case Info_Skill.eSKILL_CATEGORY.COOLTIME:
				Label_Type.text = Info_Manager.instance.String.GetString("Unit46");
				break;
			case Info_Skill.eSKILL_CATEGORY.PASSIVE:
				Label_Type.text = Info_Manager.instance.String.GetString("Unit47");
				break;
			default:
				Label_Type.text = string.Empty;
				break;
		}

		// 바깥랜덤터치체크
		startCheckAnyInput();
	}
}
