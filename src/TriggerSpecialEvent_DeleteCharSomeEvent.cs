using UnityEngine;

/// <summary>
/// A character left the field: the owner, while alive, answers with its trigger skill.
/// </summary>
public class TriggerSpecialEvent_DeleteCharSomeEvent : TriggerSpecialEvent_Base
{
	public override void RunSpecialEvent(GameObject goHit, GameObject goAttacker, Info_Trigger.Master_Trigger trigger, params object[] objs)
	{
		Char deleted = getChar(goHit);
		Char owner = getChar(goAttacker);
		if (deleted == null || owner == null || deleted == owner || owner.IsDead())
			return;

		playOwnerTriggerSkill(owner, trigger);
	}
}
