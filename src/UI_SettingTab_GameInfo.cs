/*
 * Game info settings tab. At Awake only the coupon button stays active, and each tab open
 * refreshes the version label. The coupon button asks the sub-popup manager passed to Init to open
 * the coupon popup.
 */
using UnityEngine;

public class UI_SettingTab_GameInfo : UI_SettingTab
{
	[SerializeField]
	private UILabel Label_Version;

	[SerializeField]
	private UIButton Button_CustomerSupport;

	[SerializeField]
	private UIButton Button_FanPage;

	[SerializeField]
	private UIButton Button_Coupon;

	[SerializeField]
	private UIButton Button_PrivacyAgreement;

	[SerializeField]
	private UIButton Button_Terms;

	private UI_Setting_SubPopupMgr _uiSubPopupMgrRef;

	private void Awake()
	{
		// The other four buttons are switched off at startup, whatever the scene setup.
		Button_Coupon.SetActive(value: true);
		Button_CustomerSupport.SetActive(value: false);
		Button_FanPage.SetActive(value: false);
		Button_PrivacyAgreement.SetActive(value: false);
		Button_Terms.SetActive(value: false);
	}

	public void Init(UI_Setting_SubPopupMgr subPopMgr)
	{
		_uiSubPopupMgrRef = subPopMgr;
	}

	protected override void OnDestroy()
	{
		Label_Version = null;
		Button_CustomerSupport = null;
		Button_FanPage = null;
		Button_Coupon = null;
		Button_PrivacyAgreement = null;
		Button_Terms = null;
		_uiSubPopupMgrRef = null;
		base.OnDestroy();
	}

	protected override void onOpenTab()
	{
		Label_Version.text = MonoSingleton<GameManager>.instance.GetVersionText();
	}

	public void OnButtonClick_PrivacyAgreement()
	{
	}

	public void OnButtonClick_Terms()
	{
	}

	public void OnButtonClick_Coupon()
	{
		// Nothing opens until Init has supplied the manager.
		if ((bool)_uiSubPopupMgrRef)
		{
			_uiSubPopupMgrRef.OpenCouponInputPopup();
		}
	}

	public void OnButtonClick_CustomerSupport()
	{
	}

	public void OnButtonClick_FanPage()
	{
	}

	public void OnButtonClickLogOut()
	{
		GameManager.AppLogOut();
	}
}
