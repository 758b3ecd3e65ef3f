using UnityEngine;

/// <summary>
/// A character came onto the field: the owner answers with its trigger skill, once per new
/// character other than itself.
/// </summary>
public class TriggerSpecialEvent_CreateCharSomeEvent : TriggerSpecialEvent_Base
{
	public override void RunSpecialEvent(GameObject goHit, GameObject goAttacker, Info_Trigger.Master_Trigger trigger, params object[] objs)
	{
		Char created = getChar(goHit);
		Char owner = getChar(goAttacker);
		if (created == null || created == owner)
			return;

		playOwnerTriggerSkill(owner, trigger);
	}
}
