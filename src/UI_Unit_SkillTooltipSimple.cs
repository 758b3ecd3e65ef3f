/*
 * Skill tooltip whose open hook starts the base class's any-input check once it is shown.
 */
using UnityEngine;

public class UI_Unit_SkillTooltipSimple : UI_Unit_SkillTooltipBase
{
	protected override void onOpen()
	{
		// 바깥랜덤터치체크
		startCheckAnyInput();
	}
}
