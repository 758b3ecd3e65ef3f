/*
 * Shows one owned player card in the item popup's unit list through the serialized card creator,
 * doing nothing when that creator is unassigned.
 */
using UnityEngine;
using SRNet;

public class UI_MarketUnitIcon : UIScrollCell
{
	[SerializeField] SRCardObjectCreator m_CardObject;

	protected override void OnDestroy()
	{
		m_CardObject = null;
		base.OnDestroy();
	}

	public void SetCharIcon(PlayerCharInfo cardData)
	{
		if (m_CardObject == null) {
			return;
		}

		m_CardObject.SetCardData(SRCardObject.ECARD_TYPE.PLAYER, cardData.iPID, cardData.iLevel, cardData.byEnhance, cardData.byEvolution, true, 0, true);
	}
}
