using UnityEngine;
using System.Collections;

/** 
    덱 정보가 저장된 Info_Deck의 ArrayList 중 카드 목록(CDeckCard 타입)과 연결된 인스턴스.<br />
    CDeckCard는 주인공, 드로우 카드가 다음 턴 카드덱에 들어갈 때마다 생성된다. <br />
    레퍼런스를 가지고 있으니 클래스 좀 남용해서 쓰자.
    @remarks 
    UI_Setting_CardDragDrop 카드 드래그드롭용 스크립트.
    연결된 카드를 다른 카드 위치로 옮겨주고 있다. 
*/
public class UI_Setting_CardDragDrop : UIDragDropItem
{
	/// <summary>
	/// 드래그가 시작될 때 의존성이 있는 컴포넌트.
	/// (클론으로 구현되어짐.)
	/// </summary>
	[SerializeField] private UI_Setting_Card _cardCompnent = null;

	/// <summary>
	/// 좀 복잡해서 임시 변수를 둠.
	/// </summary>
	private static Info_Deck.CDeckCard sourceCard = null;


	void OnDestroy()
	{
		_cardCompnent = null;
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		// The base release runs first, and the swap happens only when the drop lands on a deck
		// slot and a card was captured at copy time.
		base.OnDragDropRelease(surface);

		if(surface != null)
		{
			UI_Setting_Deck obj = surface.GetComponent<UI_Setting_Deck>();

			if( obj != null && sourceCard != null)
			{
				UI_DeckSetting.curSetting.SwapCard(sourceCard, obj.iDeckIndex);
			}			
		}
	}		

	protected override void OnCopyEvent(GameObject clone)
	{
		// sourceCard is static, so the card captured when the clone is made is the one the next
		// release swaps; a release with no copy since reuses the last card.
		sourceCard = _cardCompnent.GetCardData();

		Transform tr = clone.transform;
		//background 만 보이면 되니까.
		tr.localScale = new Vector3( 0.7f, 0.7f );

		// Places the clone under the current touch so it starts where the finger is.
		tr.position = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
		
		//Default 클론 꺼줌. 
		_cardCompnent.ClearInvoke();
	}
}
