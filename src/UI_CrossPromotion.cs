using UnityEngine;

/** 
	* @file     UI_CrossPromotion.cs
	* @ingroup  Rush1_PC
	* @brief    모비 크로스 프로모션 팝업 스크립트.
	*/
public class UI_CrossPromotion : PopupBase
{
	[SerializeField]
	public UITexture uiTexture;
	[HideInInspector]
	public string id;
	[HideInInspector]
	public UIPanel uiPanel;

	private CrossPromotionList crossPromotionList;

	public void Init(CrossPromotionList _crossPromotionList)
	{
		crossPromotionList = _crossPromotionList;
	}

	void Awake()
	{
		uiPanel = GetComponent<UIPanel>();
	}

	public void Destroy()
	{
		uiTexture = null;
		uiPanel = null;
		crossPromotionList = null;
	}

	/// <summary>
	/// 크로스 프로모션 팝업 열기.
	/// </summary>
	public void OpenCrossPromotion()
	{
		// Pushed onto the popup manager's stack before it is shown.
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		SetActive(true);
	}

	public override void ClosePopup()
	{
		base.ClosePopup();

		// Null when Init was never called, for example when no list owns this popup.
		if(crossPromotionList != null)
		{
			crossPromotionList.CheckAllCreatePromotionClosed();
		}
	}

	/// <summary>
	/// 크로스 프로모션 이미지 클릭시 마켓 이동.
	/// </summary>
	public void OnClickCrossPromotionImage()
	{
		// The store link is built from the id set by the list, and the popup closes right after.
		Application.OpenURL("market://details?id=" + id);
		ClosePopup();
	}
}
