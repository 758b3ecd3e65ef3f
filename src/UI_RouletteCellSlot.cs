/*
 * A scroll cell that passes roulette gift data to its inner slot, along with a simple-label flag
 * set in the inspector.
 */
using UnityEngine;

public class UI_RouletteCellSlot : UIScrollCell
{
	[SerializeField] UI_RouletteSlot _uiSlot = null;
	[SerializeField] bool _isLabelDataSimple = true; // SetData를 SetData_Simple 호출 구조로 사용

	protected override void OnDestroy()
	{
		_uiSlot = null;
		base.OnDestroy();
	}

	public void SetData(Info_Roulette.RouletteGift_Master master)
	{
		_uiSlot.SetData(master, _isLabelDataSimple);
	}
}
