using UnityEngine;
using System;

/// <summary>
/// 덱슬롯 툴팁 열었을 때 나오는 대사.
/// 덱 슬롯 "지원 대사" 정보가
/// 드래그 드롭에서 제어당해서 원하는 시점에서의 활용이 안됨.
/// 멤버 대사는 예외로 치자.
/// 덱 슬롯 정보와는 무관하지만, 시트 상에서 드래그 드롭으로 인한 제한으로 우회하기 위해
/// Ext 스프라이트 주변에 생성해둠.
/// </summary>
public class UI_Setting_DeckSlotTooltip : CachingMonoBehaviour {
	[SerializeField] private UILabel _label = null;

	protected override void OnDestroy()
	{
		_label = null;
		base.OnDestroy();
	}

	public void OpenTooltip(Transform trSlot, Info_Deck.Master_DeckSlot.E_FUNC slotFuncType)
	{
		string string_Key;

		// Each slot function maps to its own tooltip text; every function other than SlotCost and
		// StartCost uses the max-cost text.
		switch(slotFuncType)
		{
		case Info_Deck.Master_DeckSlot.E_FUNC.SlotCost:
			//소환비용
			string_Key = "Deck33";
			break;
		case Info_Deck.Master_DeckSlot.E_FUNC.StartCost:
			//시작.
			string_Key = "Deck35";
			break;
		default:
			//최대 소환 비용 개방
			string_Key = "Deck34";
			break;
		}

		SetActive(true);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(_label, string_Key);

		// Moves the tooltip onto the pressed slot in world space.
		cachingTR.position = trSlot.position;
		
	}
}
