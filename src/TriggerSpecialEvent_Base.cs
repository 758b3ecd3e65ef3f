using UnityEngine;

/// <summary>
/// A trigger rule that replaces the normal skill run of TriggerManager.PlaySkill. goHit is the
/// character that raised the event, goAttacker the trigger's owner; objs are the event's values.
/// </summary>
public abstract class TriggerSpecialEvent_Base
{
	public abstract void RunSpecialEvent(GameObject goHit, GameObject goAttacker, Info_Trigger.Master_Trigger trigger, params object[] objs);

	/// <summary>
	/// Runs the owner's skill mapped to the trigger; false when the owner has none ready.
	/// </summary>
	protected bool playOwnerTriggerSkill(Char owner, Info_Trigger.Master_Trigger trigger)
	{
		if (owner == null || trigger == null)
			return false;

		int iSkillID = -1, iSkillSlot = -1;
		owner.GetSkilIDandSkillSlotIndexByTriggerID(trigger.TriggerID, ref iSkillID, ref iSkillSlot);
		if (iSkillID <= 0 || iSkillSlot < 0)
			return false;

		Skill_Base skill = owner.GetSkillBaseData(iSkillSlot);
		if (skill == null || skill.IsCoolTimeDelay)
			return false;

		MonoSingleton<SkillManager>.instance.CreateSkill(owner, iSkillSlot, iSkillID, false);
		return true;
	}

	protected static Char getChar(GameObject go)
	{
		return go == null ? null : go.GetComponent<Char>();
	}
}
