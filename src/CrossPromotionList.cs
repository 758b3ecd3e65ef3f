using UnityEngine;
using System.Collections.Generic;

/** 
	* @file     CrossPromotionList.cs
	* @ingroup  Rush1_PC
	* @brief    모비 크로스 프로모션 리스트 스크립트.
	* @date     2017-06-08
	*/
public class CrossPromotionList : MonoBehaviour {

	/// <summary>
	/// Created on the first popup and set to null again once every popup has closed.
	/// </summary>
	private List<GameObject> CrossPromotionPrefabList;


	/// <summary>
	/// 크로스 프로모션 이미지. 그리고 인풋 클릭을 위한 프리팹 생성.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="texture">Texture.</param>
	/// <param name="depth">Depth.</param>
	public void CreateCrossPromotionList(string id, Texture texture, int depth)
	{
		GameObject CrossPromotionPrefab = Instantiate(SR_Global.Resource_Load_Prefab("Prefab/UI/Popup/CrossPromotion", true, false)) as GameObject; 
		CrossPromotionPrefab.transform.SetParent(transform);
		CrossPromotionPrefab.transform.localPosition = new Vector3(0,-1,0);
		CrossPromotionPrefab.transform.localScale = Vector3.one;

		if(CrossPromotionPrefabList == null)
		{
			CrossPromotionPrefabList = new List<GameObject>();			
		}
		CrossPromotionPrefabList.Add(CrossPromotionPrefab);

		UI_CrossPromotion ui_Promotion = CrossPromotionPrefab.GetComponent<UI_CrossPromotion>();
		ui_Promotion.Init(this);
		ui_Promotion.id = id;
		ui_Promotion.uiTexture.mainTexture = texture;
		ui_Promotion.uiPanel.depth = depth;
		ui_Promotion.OpenCrossPromotion();
	}

	/// <summary>
	/// 크로스 프로모션 리스트에 하나라도 켜져 있는 경우 체크.
	/// </summary>
	public void CheckAllCreatePromotionClosed()
	{
		// With no popups created there is nothing to close, so CrossPromotionExit is not called
		// from here.
		if(CrossPromotionPrefabList == null || CrossPromotionPrefabList.Count == 0)
		{
			return;
		}

		int checkCount = 0;
		for (int i = 0; i < CrossPromotionPrefabList.Count; i++) 
		{
			if(CrossPromotionPrefabList[i].activeSelf == false)
			{
				checkCount = checkCount + 1;
			}
		}
		// Exit only runs when every popup is inactive, so it fires once, on the last close.
		if(checkCount == CrossPromotionPrefabList.Count)
		{
			// The list is cleared before the exit call and this object is destroyed last, so a
			// later close finds a null list and returns.
			CrossPromotionPrefabList.Clear();
			CrossPromotionPrefabList = null;

			MonoSingleton<CrossPromotion>.instance.CrossPromotionExit();

			Destroy(this.gameObject);
		}
	}
}
