/*
 * Plays an ability effect by having the skill manager create the skill from caster to target, with
 * the other arguments left null or zero.
 */
using UnityEngine;

public class AbilityEffectManager : MonoSingleton<AbilityEffectManager> {

	public AbilityEffectManager() {
	}

	public	void	PlayAbilityEffect(Char castChar, Char targetChar, int skillPID) {
		MonoSingleton<SkillManager>.instance.CreateSkillCustom(
			castChar,
			skillPID,
			null,
			targetChar,
			null,
			0f,
			null, null, 0,
			null				// Ability SkillList의 그런 곳에서는 아무도 소환하지 않는다.
		);
	}

	public	void	PlayAbilitySkill(Char castChar, int skillPID) {
	}
}
