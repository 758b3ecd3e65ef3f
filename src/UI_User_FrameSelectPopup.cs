using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Frame picker: the owned block is placed at the top and the not owned block stacked below it.
/// </summary>
public class UI_User_FrameSelectPopup : UI_User_SelectPopup
{
	override protected void onOpenPopup()
	{
		this._uiScrollView.movement = UIScrollView.Movement.Vertical;	// scrollview 이동 가능 제한
		Transform transParent = this._uiScrollPanel.cachedTransform;
		Vector3 vecBasePoint = Vector3.zero;
		
		Transform linePoint;
		linePoint = SetFrameSelectObject(true);
		linePoint.parent = transParent;
		linePoint.localPosition = vecBasePoint;
		linePoint.localScale = Vector3.one;

		//이제 이전 포인트에서 오브젝트 갯수만큼 올라 가는데 이때 boxcollider 기준
		vecBasePoint.y -= linePoint.GetComponent<BoxCollider>().size.y/2;		// 전체 beformat된 놈 높이 만큼
		
		linePoint = SetFrameSelectObject(false);
		linePoint.parent = transParent;
		linePoint.localScale = Vector3.one;

		//스크롤 뷰 위치 보정값
		vecBasePoint.y -= linePoint.GetComponent<BoxCollider>().size.y/2;		// 전체 beformat된 놈 높이 만큼
		vecBasePoint = new Vector3(0, vecBasePoint.y);
		linePoint.localPosition = vecBasePoint;

		//윗 뷰 가릴 yPosition = ((gerter or lesses)scrollPanel의 y값 - 자식 중 가장 상단 놈 height깂 - 빠져도 되지만 위의 뷰를 덮을...)
		float fy = this._uiScrollPanel.GetViewSize().y/2 - transParent.GetChild(0).GetComponent<BoxCollider>().size.y/2;
		transParent.localPosition = new Vector3(0 , fy);

		this._uiScrollPanel.clipOffset = new Vector2(0, -fy);
	}

	private Transform SetFrameSelectObject(bool bHave )  
	{
		UI_User_FrameSelect instSelect = doInst<UI_User_FrameSelect>();
		List<int>	listFrame = MonoSingleton<Info_Manager>.instance.User.GetCharFrameList(bHave);

		instSelect.SetFrameList(listFrame, bHave );
		return instSelect.cachingTR;
	}
}
