/*
 * Fills a result card slot. A negative PID hides the card. A quantity of 0 shows the new-card
 * effect, and any other quantity shows the summon-stone badge with "x" and the count before
 * drawing the card.
 */
using UnityEngine;

public class UI_ChestResult_Card : UI_ChestResult_RewardBase
{
	[SerializeField] GameObject		summonStoneGO;
	[SerializeField] GameObject		newCardEfxGO;
	[SerializeField] UILabel		Label_Qty;
	

	public void SetRewardCard(int iPID, byte byEvolution, int summonStoneQty = 0)
	{
		Init();

		// The variable is true for a hidden card. For example, PID -1 deactivates the slot and
		// returns before anything else is set.
		var bActive = iPID < 0;
		this.SetActive(!bActive);

		if (bActive)
		{
			return;
		}

		this.newCardEfxGO.SetActive(summonStoneQty == 0);

		this.summonStoneGO.SetActive(!(summonStoneQty == 0));
		this.Label_Qty.text = string.Format("x{0}", summonStoneQty);

		SetCardObject(iPID, byEvolution, !(summonStoneQty == 0));
	}
}
