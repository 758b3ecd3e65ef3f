using UnityEngine;

/// <summary>
/// The owner strikes back at the character whose event fired the trigger: the trigger's Value as
/// fixed damage, or, with no Value, the damage the event carried.
/// </summary>
public class TriggerSpecialEvent_GiveDamageToSomeEvent : TriggerSpecialEvent_Base
{
	public override void RunSpecialEvent(GameObject goHit, GameObject goAttacker, Info_Trigger.Master_Trigger trigger, params object[] objs)
	{
		Char target = getChar(goHit);
		Char owner = getChar(goAttacker);
		if (target == null || owner == null || target == owner || target.IsDead())
			return;

		float fDamage = trigger.Value;
		if (fDamage <= 0f && objs != null && objs.Length > 0 && objs[0] is float)
			fDamage = Mathf.Abs((float)objs[0]);
		if (fDamage <= 0f)
			return;

		target.SetDamage(0, Info_Skill.eDAMAGE_STYLE.FIXED, fDamage, false, owner, CharColors.DAMAGE_COLOR.WHITE, false);
	}
}
