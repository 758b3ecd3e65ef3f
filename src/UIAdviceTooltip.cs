/*
 * Opens the shared advice tooltip popup with this object's text at its stored position. Outside
 * the MARKET panel, it shows a check sprite while the popup is open and hides it again in the
 * close callback the popup invokes.
 */
using UnityEngine;

// 해당 오브젝트 마우스 온시 , 혹은 터치시 주변 설명이 나오는 Tooltip
public class UIAdviceTooltip : MonoBehaviour 
{
	[SerializeField] [HideInInspector]
	public string string_Name;

	[SerializeField] [HideInInspector]
	public Vector3 vTooltipPos;

// Private Members
	UISprite Sprite_Back;
	UISprite Sprite_Check;

	void Awake()
	{
		Init();
	}

	void OnDestroy()
	{
		Sprite_Back = null;
		Sprite_Check = null;
	}

// Member Functions
	void Init()
	{
		Sprite_Check   = transform.FindChild("Sprite_Check").GetComponent<UISprite>();
	}

	public void OpenAdviceTooltip()
	{
		if(Sprite_Back == null)
			Init();

		if(MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.MARKET)
			Sprite_Check.gameObject.SetActive(true);

		// 팝업 열어주기
		MonoSingleton<UI_PopupManager>.instance.AdviceTooltip_Popup.OpenPopup(string_Name, vTooltipPos, CloseAlpha);
	}

	/// <summary>
	/// Passed to OpenPopup, and the popup calls it once from ClosePopup.
	/// </summary>
	void CloseAlpha()
	{
		if(MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.MARKET)
			Sprite_Check.gameObject.SetActive(false);
	}
}
