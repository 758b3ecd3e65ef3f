using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lasting ("static") skills each owner has on the field, by skill PID; a weapon takes its
/// entry off when it ends.
/// </summary>
public class SkillStaticManager : MonoSingleton<SkillStaticManager>
{
	private Dictionary<GameObject, List<int>> _dicStaticSkill = new Dictionary<GameObject, List<int>>();

	public override void Load()
	{
		_dicStaticSkill.Clear();
	}

	public override void UnLoad()
	{
		_dicStaticSkill.Clear();
	}

	/// <summary>
	/// Removes one entry of the skill from the owner; false when the owner holds none.
	/// </summary>
	public bool DelListStaticSkill(GameObject goOwner, int iSkillPID)
	{
		List<int> lst;
		if (goOwner == null || !_dicStaticSkill.TryGetValue(goOwner, out lst) || !lst.Remove(iSkillPID))
			return false;
		if (lst.Count == 0)
			_dicStaticSkill.Remove(goOwner);
		return true;
	}
}
