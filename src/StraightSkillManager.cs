using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Casts follow-up skills whose weapon may end before their delay: each unit counts down (not
/// while its caster is held by a skill pause) and then casts once.
/// </summary>
public class StraightSkillManager : MonoSingleton<StraightSkillManager>
{
	private List<StraightSkillUnit> _lstUnit = new List<StraightSkillUnit>();

	public override void Load()
	{
		_lstUnit.Clear();
	}

	public override void UnLoad()
	{
		_lstUnit.Clear();
	}

	public void AddStraightSkillUnit(StraightSkillUnit unit)
	{
		if (unit != null && unit.castChar != null && unit.iSkillID > 0)
			_lstUnit.Add(unit);
	}

	private void Update()
	{
		if (_lstUnit.Count == 0)
			return;

		SkillManager skillMgr = MonoSingleton<SkillManager>.instance;
		for (int i = _lstUnit.Count - 1; i >= 0; --i)
		{
			StraightSkillUnit unit = _lstUnit[i];
			Char caster = unit.castChar;
			// A caster gone from the field takes its waiting skills with it.
			if (caster == null || !caster.cachingGO.activeSelf)
			{
				_lstUnit.RemoveAt(i);
				continue;
			}
			if (skillMgr.IsNeedSkillPauseTime(caster))
				continue;

			unit.fRemainTime -= Time.deltaTime;
			if (unit.fRemainTime > 0f)
				continue;

			_lstUnit.RemoveAt(i);
			if (caster.NoExcuteStraightSkillID != unit.iSkillID)
				skillMgr.CreateSkillCustom(caster, unit.iSkillID, null);
		}
	}
}
