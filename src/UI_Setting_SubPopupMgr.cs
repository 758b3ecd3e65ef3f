/*
 * Hosts the coupon and push sub-popups for the settings tabs. Opening either one registers this
 * manager on the popup call stack, activates it and records the child's GameObject as current.
 * Clicking the backdrop hides that child and closes the manager through NotifyPopupClosed.
 */
using UnityEngine;

public class UI_Setting_SubPopupMgr : PopupBase
{
	[SerializeField]
	private UI_CouponInputPopup _uiCouponInput;

	[SerializeField]
	private UI_SettingPushPopup _uiSettingPush;

	/// <summary>
	/// The child GameObject currently shown; null when none is open.
	/// </summary>
	private GameObject _currPopup;

	protected override void OnDestroy()
	{
		_uiCouponInput = null;
		_uiSettingPush = null;
		_currPopup = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Each child gets a reference to this manager, and the manager starts inactive.
	/// </summary>
	public void Init()
	{
		_uiCouponInput.Init(this);
		_uiSettingPush.Init(this);
		SetActive(bActive: false);
	}

	private void onOpenPopup()
	{
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		SetActive(bActive: true);
	}

	public void OpenCouponInputPopup()
	{
		onOpenPopup();
		_currPopup = _uiCouponInput.cachingGO;
		_uiCouponInput.OpenPopup();
	}

	public void OpenSettingPushPopup()
	{
		onOpenPopup();
		_currPopup = _uiSettingPush.cachingGO;
		_uiSettingPush.OpenPopup();
	}

	public void NotifyPopupClosed()
	{
		_currPopup = null;
		base.ClosePopup();
	}

	public void OnClickButton_Alpha()
	{
		if ((bool)_currPopup)
		{
			_currPopup.SetActive(value: false);
		}
		NotifyPopupClosed();
	}
}
