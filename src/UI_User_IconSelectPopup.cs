using UnityEngine;
using System.Collections.Generic;
using SRNet;

/// <summary>
/// Icon picker: stacks one block for each icon type 1 to 3, skipping types without icons.
/// </summary>
public class UI_User_IconSelectPopup : UI_User_SelectPopup
{
	override protected void onOpenPopup()
	{
		this._uiScrollView.movement = UIScrollView.Movement.Vertical;	// scrollview 이동 가능 제한
	
		//byType =// 1 : 캐릭터 , 2 내공주들 , 3 스페셜
		Vector3 vecBasePoint = Vector3.zero;
		for( byte bytIconType = 1; bytIconType <= 3; bytIconType ++ )
		{
			Transform linePoint;
			linePoint = SetIconSelectObject(bytIconType);
			if( linePoint != null)
			{
				// A zero base point means no block has been placed yet, so this one goes at y 0.
				if(vecBasePoint == Vector3.zero)
				{
					//처음. y = 0 으로 조정
					linePoint.localPosition = vecBasePoint;

					//이제 이전 포인트에서 오브젝트 갯수만큼 올라 가는데 이때 boxcollider 기준
					vecBasePoint -= new Vector3(0,linePoint.GetComponent<BoxCollider>().size.y/2);		// 전체 beformat된 놈 높이 만큼
				}
				else
				{
					//레이아웃의 "오브젝트 + 이전높이값" localposition값 으로 좌표배치 + 0에서 bfColliderSize 위치 merge 재조정
					vecBasePoint = new Vector3(0 , vecBasePoint.y - linePoint.GetComponent<BoxCollider>().size.y/2);
					linePoint.localPosition = vecBasePoint;

					//이제 이전 포인트에서 오브젝트 갯수만큼 올라 가는데 이때 boxcollider 기준
					vecBasePoint -= new Vector3(0,linePoint.GetComponent<BoxCollider>().size.y/2);		// 전체 beformat된 놈 높이 만큼
				}
			}
		}

		//윗 뷰 가릴 yPosition = ((gerter or lesses)scrollPanel의 y값 - 자식 중 가장 상단 놈 height깂 - 빠져도 되지만 위의 뷰를 덮을...)
		Transform transTR = this._uiScrollPanel.cachedTransform;
		// Aligns the top of the first block with the top of the view and offsets the clip to
		// match.
		float fy = this._uiScrollPanel.GetViewSize().y/2 - transTR.GetChild(0).GetComponent<BoxCollider>().size.y/2;
		transTR.localPosition = new Vector3(0 , fy);

		this._uiScrollPanel.clipOffset = new Vector2(0, -fy);
	}

	private Transform SetIconSelectObject(byte iconType  )  
	{
		Transform ttrLine = null;

		ECHAR_ICON_TYPE eIconType = (ECHAR_ICON_TYPE)iconType;

		// Null or empty sets yield no block and a null transform, which the caller skips.
		Dictionary<int , bool> lstIcon = MonoSingleton<Info_Manager>.instance.User.GetCharIconList((ECHAR_ICON_TYPE)iconType);

		if(lstIcon != null && lstIcon.Count > 0)
		{
			UI_User_IconSelect instSelect = doInst<UI_User_IconSelect>();

			instSelect.SetIconSelect(lstIcon, eIconType);

			ttrLine = instSelect.cachingTR;
		}
		return ttrLine;
	}
}
