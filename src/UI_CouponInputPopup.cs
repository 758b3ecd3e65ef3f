/*
 * Coupon entry popup. Init stores the owning sub-popup manager and hides the popup. OpenPopup
 * clears the field and shows the input guide, which stays hidden while any text is present. OK
 * validates the code and sends it; OK and Cancel both close the popup and notify the manager.
 */
using UnityEngine;
using AssetBundles;
using SERVICE.TID;
using SRNet;

public class UI_CouponInputPopup : CachingMonoBehaviour 
{
	[SerializeField]
	GameObject				Label_InputGuide;

	[SerializeField]
	private UIInput			Input_CouponNumber;
	
	private UI_Setting_SubPopupMgr _uiSubPopupMgrRef;



	public void Init(UI_Setting_SubPopupMgr subPopMgr)
	{
		_uiSubPopupMgrRef = subPopMgr;
		SetActive(false);
	}
	
	protected override void OnDestroy()
	{
		Input_CouponNumber = null;
		Label_InputGuide = null;
		_uiSubPopupMgrRef = null;

		base.OnDestroy();
	}
	
	
	public void OpenPopup()
	{
		SetActive(true);
		Input_CouponNumber.value = string.Empty;
		Label_InputGuide.SetActive(true);
	}

	void ClosePopup()
	{		
		SetActive(false);
		_uiSubPopupMgrRef.NotifyPopupClosed();
	}

	public void OnChangeInputCouponNumber()
	{
		string num = Input_CouponNumber.value;
		Label_InputGuide.SetActive(num.Length == 0);
	}

	public void OnButtonClick_OK()
	{
		string num = Input_CouponNumber.value;
		if( string.IsNullOrEmpty( num ) )
		{
			MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg( "Popup89", null );
			return;
		}

		// Codes shorter than 16 characters are rejected locally, with a different message than an
		// empty field; for example, a 15-character entry never reaches Send_Req_Coupon.
		if( num.Length < 16 )
		{
			MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg( "Popup88", null );
			return;
		}

		NetManager_GS.instance.Send_Req_Coupon( num );
		ClosePopup();
	}

	public void OnButtonClick_Cancel()
	{
		ClosePopup();
	}

}
