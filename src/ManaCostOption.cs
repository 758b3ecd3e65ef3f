using UnityEngine;

/// <summary>
/// A mana cost benefit left on a summoner by a skill: the next byCostOptionBenefitCount uses
/// that qualify cost a changed amount. byCostOptionNextUse_plus raises the cost by that percent
/// (20 -> +20%); fCostOptionNextUser_Percent sets the cost to that percent of it (80 -> 80%).
/// The component removes itself when its uses are spent.
/// </summary>
public class ManaCostOption : CachingMonoBehaviour
{
	public enum eManaCostApplyType
	{
		BATTLECRY,	// only battle cries of cards matching CostOptionBenefitCardType
	}

	private eManaCostApplyType			_eApplyType;
	private Info_Char.CharCardType		_benefitCardType;
	private int							_iPlusPercent;
	private float						_fCostPercent;
	private int							_iRemainCount;

	public void Init(Info_Skill.Master_Skill skillInfo)
	{
		_eApplyType = skillInfo.eCostOptionBenefitType;
		_benefitCardType = skillInfo.CostOptionBenefitCardType;
		_iPlusPercent = skillInfo.byCostOptionNextUse_plus;
		_fCostPercent = skillInfo.fCostOptionNextUser_Percent;
		// A count of 0 still grants the one use that the skill applied it for.
		_iRemainCount = Mathf.Max(1, (int)skillInfo.byCostOptionBenefitCount);
	}

	/// <summary>
	/// The cost after this benefit; a use that does not qualify keeps iValue and spends nothing.
	/// battleCryChar is the card whose battle cry is paid for, or null for any other cost.
	/// </summary>
	public int UseCostOptionBenefitResult(Info_Char.Master_Char battleCryChar, int iValue)
	{
		if (_iRemainCount <= 0 || !isBenefitTarget(battleCryChar))
			return iValue;

		float fCost = iValue;
		if (_iPlusPercent != 0)
			fCost += iValue * _iPlusPercent * 0.01f;
		if (!Mathf.Approximately(_fCostPercent, 0f))
			fCost *= _fCostPercent * 0.01f;

		if (--_iRemainCount <= 0)
			Destroy(this);

		return Mathf.Max(0, Mathf.RoundToInt(fCost));
	}

	private bool isBenefitTarget(Info_Char.Master_Char battleCryChar)
	{
		switch (_eApplyType)
		{
		case eManaCostApplyType.BATTLECRY:
			return battleCryChar != null && (_benefitCardType == null || _benefitCardType.CheckCondition(battleCryChar));
		}
		return false;
	}
}
