/*
 * Lets a deck slot be dragged onto another. Copying the drag clone stores the dragged slot's index
 * in a static field, and releasing it on a surface with a UI_Setting_Deck swaps that index with
 * the target's.
 */
using UnityEngine;

/// <summary>
/// 덱 슬롯 드래그드롭용 스크립트.
/// </summary>
public class UI_Setting_DeckDragDrop : UIDragDropItem {
	[SerializeField] private UI_Setting_Deck _deckCompnent = null;

	private static int sourceIndex = 0;

	void OnDestroy()
	{
		_deckCompnent = null;
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		base.OnDragDropRelease(surface);

		if( surface != null )
		{
			UI_Setting_Deck switchable = surface.GetComponent<UI_Setting_Deck>();
			if(switchable != null)
			{
				UI_DeckSetting.curSetting.SwapCard(sourceIndex, switchable.iDeckIndex);
			}
		}
	}

	protected override void OnDragDropStart()
	{
		base.OnDragDropStart();
	}

	protected override void OnCopyEvent(GameObject clone)
	{
		sourceIndex = _deckCompnent.iDeckIndex;
	}
}
