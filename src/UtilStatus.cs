using UnityEngine;

/// <summary>
/// The battle stat formulas: defence and penetration, damage, critical and hit rolls, life drain,
/// heal bonus and the energy gained from taking damage.
/// </summary>
public static class UtilStatus
{
	// Energy gauge filled by losing the whole HP bar once.
	const float c_EnergyPerFullHP = 100f;

	/// <summary>
	/// Defence left after the attacker's penetration (may go below 0; the caller clamps).
	/// </summary>
	public static float PhysicalPenetration(float fDefense, float fDefPen)
	{
		return fDefense - fDefPen;
	}

	public static float MagicalPenetration(float fMagicDefense, float fMagicDefPen)
	{
		return fMagicDefense - fMagicDefPen;
	}

	/// <summary>
	/// Damage magnitude of an attack magnitude against a defence: each 100 defence takes off
	/// another share (100 defence halves it), rounded down. 0 only for a 0 attack or a hit of less
	/// than 1.
	/// </summary>
	public static float CalculateDamage(float fAttack, float fDefense)
	{
		if (fAttack <= 0f)
			return 0f;
		fDefense = Mathf.Max(0f, fDefense);
		return Mathf.Floor(fAttack * 100f / (100f + fDefense));
	}

	/// <summary>
	/// Critical chance in percent of a critical stat for an attacker of that level; fixed damage
	/// never crits.
	/// </summary>
	private static float criticalChance(Info_Skill.eDAMAGE_STYLE eStyle, float fCritical, int iAttackerLevel)
	{
		if (eStyle == Info_Skill.eDAMAGE_STYLE.FIXED || fCritical <= 0f)
			return 0f;
		return fCritical * 100f / (fCritical + 100f + 5f * Mathf.Max(1, iAttackerLevel));
	}

	public static bool Calculate_Critical(Info_Skill.eDAMAGE_STYLE eStyle, float fCritical, int iAttackerLevel)
	{
		float fChance = criticalChance(eStyle, fCritical, iAttackerLevel);
		return fChance > 0f && Random.Range(0f, 100f) < fChance;
	}

	/// <summary>
	/// HP the attacker gains: the life drain stat is a percent of the damage dealt.
	/// </summary>
	public static float CaculateLifeDrain(float fDamage, float fLifeDrain, int iTargetLevel, int eDamageType)
	{
		if (fDamage <= 0f || fLifeDrain <= 0f)
			return 0f;
		return fDamage * fLifeDrain / 100f;
	}

	/// <summary>
	/// Hit chance in percent: full by default, less by the defender's avoid over the attacker's
	/// hit rate, within 0..100.
	/// </summary>
	public static int AccuracyRate(float fAvoidRate, float fHitRate)
	{
		return Mathf.Clamp(Mathf.RoundToInt(100f - fAvoidRate + fHitRate), 0, 100);
	}

	/// <summary>
	/// A heal plus the caster's attack-based parts, raised by the heal-increase stat in percent.
	/// </summary>
	public static float HealIncrease(float fHeal, float fPhysicPart, float fMagicPart, float fHealIncrease)
	{
		return (fHeal + fPhysicPart + fMagicPart) * (1f + fHealIncrease / 100f);
	}

	/// <summary>
	/// Energy gained from damage taken: the share of max HP lost, on a 100-point gauge.
	/// </summary>
	public static float EnergyRecovery(float fDamage, float fMaxHP, int iPosition)
	{
		if (fMaxHP <= 0f)
			return 0f;
		return Mathf.Abs(fDamage) / fMaxHP * c_EnergyPerFullHP;
	}
}
