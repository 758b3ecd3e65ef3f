/*
 * Push-notification settings sub-popup holding seven toggles, one per push category. Init stores
 * the owning sub-popup manager, seeds each toggle's startsActive from the option store and hides
 * the popup. OpenPopup shows the popup and sets every toggle's value from the same store again. OK
 * closes the popup and notifies the manager.
 */
using UnityEngine;
using AssetBundles;
using SERVICE.TID;

public class UI_SettingPushPopup : CachingMonoBehaviour
{
	[SerializeField]
	private UIToggle _uiEnableStaminaMaxPush;
	[SerializeField]
	private UIToggle _uiEnableClearTicketPush;
	[SerializeField]
	private UIToggle _uiEnableSkillPointPush;
	[SerializeField]
	private UIToggle _uiEnableDailyStaminaPush;
	[SerializeField]
	private UIToggle _uiEnableArenaCountPush;
	[SerializeField]
	private UIToggle _uiEnableFreeSummonCreaturePush;
	[SerializeField]
	private UIToggle _uiEnableRouletteTimeBonusMaxPush;

	private UI_Setting_SubPopupMgr _uiSubPopupMgrRef;

	public void Init(UI_Setting_SubPopupMgr subPopMgr)
	{
		_uiSubPopupMgrRef = subPopMgr;
		// Each toggle's startsActive is taken from the option store, so toggles begin with the
		// saved settings.
		InitToggle();
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		_uiEnableStaminaMaxPush = null;
		_uiEnableClearTicketPush = null;
		_uiEnableSkillPointPush = null;
		_uiEnableDailyStaminaPush = null;
		_uiEnableArenaCountPush = null;
		_uiEnableFreeSummonCreaturePush = null;
		_uiEnableRouletteTimeBonusMaxPush = null;
		_uiSubPopupMgrRef = null;

		base.OnDestroy();
	}

	private void InitToggle()
	{
		Info_Option UI_Option = MonoSingleton<Info_Manager>.instance.Option;

		_uiEnableStaminaMaxPush.startsActive = UI_Option.UI_enableStaminaMaxPush;
		_uiEnableClearTicketPush.startsActive = UI_Option.UI_enableClearTicketPush;
		_uiEnableSkillPointPush.startsActive = UI_Option.UI_enableSkillPointPush;
		_uiEnableDailyStaminaPush.startsActive = UI_Option.UI_enableDailyStaminaPush;
		_uiEnableArenaCountPush.startsActive = UI_Option.UI_enableArenaCountPush;
		_uiEnableFreeSummonCreaturePush.startsActive = UI_Option.UI_enableFreeSummonCreasture;
		_uiEnableRouletteTimeBonusMaxPush.startsActive = UI_Option.UI_enablebRouletteTimeBonusMax;
	}
	
	public void OpenPopup()
	{		
		SetActive(true);

		Info_Option UI_Option = MonoSingleton<Info_Manager>.instance.Option;
		// Setting the value on every open picks up store changes made since Init, which
		// startsActive alone would not reflect.
		EnableStaminaMaxPush( UI_Option.UI_enableStaminaMaxPush );
		EnableClearTicketPush( UI_Option.UI_enableClearTicketPush );
		EnableSkillPointPush( UI_Option.UI_enableSkillPointPush );
		EnableDailyStaminaPush( UI_Option.UI_enableDailyStaminaPush );
		EnableArenaCountPush( UI_Option.UI_enableArenaCountPush );
		EnableFreeSummonCreature( UI_Option.UI_enableFreeSummonCreasture );
		EnableRouletteTimeBonusMax(UI_Option.UI_enablebRouletteTimeBonusMax );
	}
	
	void ClosePopup()
	{		
		SetActive(false);
		// Relies on Init having stored the manager, since the notify call goes through it.
		_uiSubPopupMgrRef.NotifyPopupClosed();
	}

	public void OnButtonClick_OK()
	{
		ClosePopup();
	}

	/// <summary>
	/// Each Enable helper only sets its toggle's value; any reaction depends on the handlers
	/// attached to that toggle.
	/// </summary>
	private void EnableStaminaMaxPush( bool bOn )
	{
		_uiEnableStaminaMaxPush.value = bOn;
	}

	private void EnableClearTicketPush( bool bOn )
	{
		_uiEnableClearTicketPush.value = bOn;
	}

	private void EnableSkillPointPush( bool bOn )
	{
		_uiEnableSkillPointPush.value = bOn;
	}

	private void EnableDailyStaminaPush( bool bOn )
	{
		_uiEnableDailyStaminaPush.value = bOn;
	}

	private void EnableArenaCountPush( bool bOn )
	{
		_uiEnableArenaCountPush.value = bOn;
	}

	private void EnableFreeSummonCreature( bool bOn )
	{
		_uiEnableFreeSummonCreaturePush.value = bOn;
	}

	private void EnableRouletteTimeBonusMax( bool bOn )
	{
		_uiEnableRouletteTimeBonusMaxPush.value = bOn;
	}
}
