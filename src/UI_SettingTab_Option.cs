/*
 * Options settings tab. Init seeds each toggle's start state from the stored options, and each tab
 * open writes the stored frame rate, display, push and sound values into the controls. The nested
 * sound group pairs a master toggle and slider with per-channel details indexed by BGM, FX and UI.
 * Turning the master off covers the detail area and clears each detail's own cover; turning it on
 * recomputes each detail's cover from its toggle. The Apply methods refresh controls from new
 * values, and the push popup opens through the sub-popup manager given to Init.
 */
using UnityEngine;

public class UI_SettingTab_Option : UI_SettingTab
{
	[System.Serializable]
	private struct SOUND_OPTION
	{
		[System.Serializable]
		public struct DETAIL_OPTION
		{
			[SerializeField]
			private UIToggle uiToggle;

			[SerializeField]
			private UISlider uiSlider;

			[SerializeField]
			private GameObject uiDisable;

			public void CleanUp()
			{
				uiToggle = null;
				uiSlider = null;
				uiDisable = null;
			}

			/// <summary>
			/// Sets only startsActive, the toggle's initial state, not its current value.
			/// </summary>
			public void SetStartState(bool bOn)
			{
				uiToggle.startsActive = bOn;
			}

			/// <summary>
			/// Keeps the cover in step with the toggle: off shows uiDisable, on hides it.
			/// </summary>
			public void SetToggle(bool bOn)
			{
				uiToggle.value = bOn;
				SetDisable(!bOn);
			}

			public void SetSlider(float value)
			{
				uiSlider.value = value;
			}

			public void SetDisable(bool bDisable)
			{
				uiDisable.SetActive(bDisable);
			}

			/// <summary>
			/// Rebuilds the cover from the toggle's current value, for use when the master turns
			/// back on.
			/// </summary>
			public void RefreshDisable()
			{
				SetDisable(!uiToggle.value);
			}
		}

		/// <summary>
		/// The values double as indexes into Details.
		/// </summary>
		public enum E_TYPE
		{
			BGM = 0,
			FX = 1,
			UI = 2
		}

		[SerializeField]
		private DETAIL_OPTION Main;

		[SerializeField]
		private GameObject uiDisableDetail;

		[SerializeField]
		private DETAIL_OPTION[] Details;

		public void CleanUp()
		{
			uiDisableDetail = null;
			Main.CleanUp();
			if (Details != null)
			{
				int num = Details.Length;
				for (int i = 0; i < num; i++)
				{
					Details[i].CleanUp();
				}
			}
		}

		public void SetStartState(Info_Option infoOption)
		{
			Main.SetStartState(infoOption.UI_isSound);
			if (Details != null)
			{
				// Uses fixed indexes 0 to 2, in E_TYPE order.
				Details[0].SetStartState(infoOption.UI_isSoundBGM);
				Details[1].SetStartState(infoOption.UI_isSoundFX);
				Details[2].SetStartState(infoOption.UI_isSoundUI);
			}
		}

		public void SetToggle(bool bOn)
		{
			// Sets the master toggle, then recomputes every cover through SetDisable.
			Main.SetToggle(bOn);
			SetDisable(!bOn);
		}

		public void SetVolume(float volume)
		{
			Main.SetSlider(volume);
		}

		/// <summary>
		/// With the master off, the detail-area cover is shown and each detail's own cover is
		/// hidden. With the master on, each detail shows its cover only if its own toggle is off.
		/// For example, master on with FX off leaves only the FX cover visible.
		/// </summary>
		public void SetDisable(bool bDisable)
		{
			Main.SetDisable(bDisable);
			uiDisableDetail.SetActive(bDisable);
			if (Details == null)
			{
				return;
			}
			int num = Details.Length;
			if (bDisable)
			{
				for (int i = 0; i < num; i++)
				{
					Details[i].SetDisable(bDisable: false);
				}
			}
			else
			{
				for (int i = 0; i < num; i++)
				{
					Details[i].RefreshDisable();
				}
			}
		}

		public void SetDetail(E_TYPE type, bool bOn, float volume)
		{
			if (Details != null)
			{
				int idx = (int)type;
				// Types at or beyond the array length are ignored, as in the other SetDetail
				// methods.
				if (idx < Details.Length)
				{
					Details[idx].SetToggle(bOn);
					Details[idx].SetSlider(volume);
				}
			}
		}

		public void SetDetailToggle(E_TYPE type, bool bOn)
		{
			if (Details != null)
			{
				int idx = (int)type;
				if (idx < Details.Length)
				{
					Details[idx].SetToggle(bOn);
				}
			}
		}

		public void SetDetailDisable(E_TYPE type, bool bDisable)
		{
			if (Details != null)
			{
				int idx = (int)type;
				if (idx < Details.Length)
				{
					Details[idx].SetDisable(bDisable);
				}
			}
		}

		public void SetDetailVolume(E_TYPE type, float volume)
		{
			if (Details != null)
			{
				int idx = (int)type;
				if (idx < Details.Length)
				{
					Details[idx].SetSlider(volume);
				}
			}
		}
	}

	/// <summary>
	/// The three frame-rate toggles are set so that only the one matching the stored rate is on.
	/// </summary>
	[SerializeField]
	private UIToggle _uiFrameRate_HIGH;

	[SerializeField]
	private UIToggle _uiFrameRate_MIDDLE;

	[SerializeField]
	private UIToggle _uiFrameRate_LOW;

	[SerializeField]
	private UIToggle _uiSleepMode;

	[SerializeField]
	private UIToggle _uiStageEffect;

	[SerializeField]
	private UIToggle _uiBattleCryCine;

	[SerializeField]
	private GameObject _uiBattleCryCineDisable;

	[SerializeField]
	private UIToggle _uiCamera_SkillShake;

	[SerializeField]
	private GameObject _uiNaverCafe;

	[SerializeField]
	private UIToggle _uiNaverCafeToggle;

	[SerializeField]
	private UIToggle _uiEnablePush;

	[SerializeField]
	private UIButton _btnPushSetting;

	[SerializeField]
	private GameObject _disablePushSetting;

	[SerializeField]
	private GameObject _rootEnableNightPush_KoreaOnly;

	[SerializeField]
	private GameObject _disableEnableNightPush_KoreaOnly;

	[SerializeField]
	private UIToggle _uiEnableNightPush_KoreaOnly;

	[SerializeField]
	private SOUND_OPTION _uiSound;

	private UI_Setting_SubPopupMgr _uiSubPopupMgrRef;

	/// <summary>
	/// Reset to false on every tab open and applied to both the night-push root and _uiNaverCafe,
	/// so both stay hidden.
	/// </summary>
	private bool _bActiveEnableNightPush_KoreaOnly;

	/// <summary>
	/// Sets start states from the stored options and hides the battle-cry cover; the sub-popup
	/// manager is kept for OnButtonClick_Push.
	/// </summary>
	public void Init(UI_Setting_SubPopupMgr subPopMgr)
	{
		_uiSubPopupMgrRef = subPopMgr;
		_uiBattleCryCineDisable.SetActive(value: false);
		initToggles();
	}

	protected override void OnDestroy()
	{
		_uiSound.CleanUp();
		_uiFrameRate_HIGH = null;
		_uiFrameRate_MIDDLE = null;
		_uiFrameRate_LOW = null;
		_uiCamera_SkillShake = null;
		_uiSleepMode = null;
		_uiBattleCryCine = null;
		_uiBattleCryCineDisable = null;
		_uiStageEffect = null;
		_uiNaverCafe = null;
		_uiNaverCafeToggle = null;
		_uiEnablePush = null;
		_rootEnableNightPush_KoreaOnly = null;
		_disableEnableNightPush_KoreaOnly = null;
		_uiEnableNightPush_KoreaOnly = null;
		_btnPushSetting = null;
		_disablePushSetting = null;
		_uiSubPopupMgrRef = null;
		base.OnDestroy();
	}

	private void initToggles()
	{
		Info_Option option = MonoSingleton<Info_Manager>.instance.Option;
		Info_Option.E_GRAPHIC_FRAMERATE framerate = option.FrameRate;
		_uiFrameRate_HIGH.startsActive = framerate == Info_Option.E_GRAPHIC_FRAMERATE.HIGH;
		_uiFrameRate_MIDDLE.startsActive = framerate == Info_Option.E_GRAPHIC_FRAMERATE.MID;
		_uiFrameRate_LOW.startsActive = framerate == Info_Option.E_GRAPHIC_FRAMERATE.LOW;
		_uiSleepMode.startsActive = option.isSleepMode;
		_uiStageEffect.startsActive = option.useStageEffect;
		_uiBattleCryCine.startsActive = option.useCineBattleCry;
		_uiCamera_SkillShake.startsActive = option.UI_useCameraShake;
		_uiNaverCafeToggle.startsActive = option.useNaverCafe;
		_uiEnablePush.startsActive = option.UI_enablePush;
		_uiEnableNightPush_KoreaOnly.startsActive = option.UI_enableNightPushOnlyKorea;
		_uiSound.SetStartState(option);
	}

	/// <summary>
	/// Writes stored values into the controls. The detail calls run after the master call, so each
	/// channel's own toggle sets its cover last.
	/// </summary>
	protected override void onOpenTab()
	{
		Info_Option option = MonoSingleton<Info_Manager>.instance.Option;
		EnableFrameRate(option.FrameRate);
		EnableSleepMode(option.isSleepMode);
		EnableStageEffect(option.useStageEffect);
		EnableBattleCryCine(option.useCineBattleCry);
		EnableCameraSkillShake(option.UI_useCameraShake);
		EnableNaverCafe(option.useNaverCafe);
		_bActiveEnableNightPush_KoreaOnly = false;
		_rootEnableNightPush_KoreaOnly.SetActive(_bActiveEnableNightPush_KoreaOnly);
		_uiNaverCafe.SetActive(_bActiveEnableNightPush_KoreaOnly);
		EnablePush(option.UI_enablePush, option.UI_enableNightPushOnlyKorea);
		EnableSound(option.UI_isSound, option.UI_volume);
		EnableSoundBGM(option.UI_isSoundBGM, option.UI_volumeBGM);
		EnableSoundFX(option.UI_isSoundFX, option.UI_volumeFX);
		EnableSoundUI(option.UI_isSoundUI, option.UI_volumeUI);
		// Shows the tab after its controls are filled.
		SetActive(bActive: true);
	}

	private void EnableFrameRate(Info_Option.E_GRAPHIC_FRAMERATE frameRate)
	{
		_uiFrameRate_HIGH.value = frameRate == Info_Option.E_GRAPHIC_FRAMERATE.HIGH;
		_uiFrameRate_MIDDLE.value = frameRate == Info_Option.E_GRAPHIC_FRAMERATE.MID;
		_uiFrameRate_LOW.value = frameRate == Info_Option.E_GRAPHIC_FRAMERATE.LOW;
	}

	private void EnableSleepMode(bool bSleepMode)
	{
		_uiSleepMode.value = bSleepMode;
	}

	private void EnableStageEffect(bool bOn)
	{
		_uiStageEffect.value = bOn;
	}

	private void EnableBattleCryCine(bool bOn)
	{
		_uiBattleCryCine.value = bOn;
	}

	private void EnableCameraSkillShake(bool bCameraSkillShake)
	{
		_uiCamera_SkillShake.value = bCameraSkillShake;
	}

	private void EnableNaverCafe(bool bOn)
	{
		_uiNaverCafeToggle.value = bOn;
	}

	/// <summary>
	/// With push off, the push-setting cover is shown, the settings button is disabled and the
	/// night-push cover is shown; the night value is still written.
	/// </summary>
	private void EnablePush(bool bPushOn, bool bNightPushOnlyKorea)
	{
		_uiEnablePush.value = bPushOn;
		_disablePushSetting.SetActive(!bPushOn);
		_btnPushSetting.isEnabled = bPushOn;
		EnableNightPush(bPushOn, bNightPushOnlyKorea);
	}

	private void EnableNightPush(bool bPushOn, bool bNightPushOnlyKorea)
	{
		_disableEnableNightPush_KoreaOnly.SetActive(!bPushOn);
		_uiEnableNightPush_KoreaOnly.value = bNightPushOnlyKorea;
	}

	private void EnableSound(bool bOn, float volume)
	{
		_uiSound.SetToggle(bOn);
		_uiSound.SetVolume(volume);
	}

	private void EnableSoundBGM(bool bOn, float volume)
	{
		_uiSound.SetDetail(SOUND_OPTION.E_TYPE.BGM, bOn, volume);
	}

	private void EnableSoundFX(bool bOn, float volume)
	{
		_uiSound.SetDetail(SOUND_OPTION.E_TYPE.FX, bOn, volume);
	}

	private void EnableSoundUI(bool bOn, float volume)
	{
		_uiSound.SetDetail(SOUND_OPTION.E_TYPE.UI, bOn, volume);
	}

	/// <summary>
	/// Changes the covers only; the master toggle and slider keep their values.
	/// </summary>
	public void ApplySound(bool bOn)
	{
		_uiSound.SetDisable(!bOn);
	}

	public void ApplyVolume(float volume)
	{
		_uiSound.SetVolume(volume);
	}

	/// <summary>
	/// Each per-channel Apply method touches only that channel's cover or slider.
	/// </summary>
	public void ApplySoundBGM(bool bOn)
	{
		_uiSound.SetDetailDisable(SOUND_OPTION.E_TYPE.BGM, !bOn);
	}

	public void ApplyVolumeBGM(float volume)
	{
		_uiSound.SetDetailVolume(SOUND_OPTION.E_TYPE.BGM, volume);
	}

	public void ApplySoundFX(bool bOn)
	{
		_uiSound.SetDetailDisable(SOUND_OPTION.E_TYPE.FX, !bOn);
	}

	public void ApplyVolumeFX(float volume)
	{
		_uiSound.SetDetailVolume(SOUND_OPTION.E_TYPE.FX, volume);
	}

	public void ApplySoundUI(bool bOn)
	{
		_uiSound.SetDetailDisable(SOUND_OPTION.E_TYPE.UI, !bOn);
	}

	public void ApplyVolumeUI(float volume)
	{
		_uiSound.SetDetailVolume(SOUND_OPTION.E_TYPE.UI, volume);
	}

	public void OnButtonClick_Push()
	{
		if ((bool)_uiSubPopupMgrRef)
		{
			_uiSubPopupMgrRef.OpenSettingPushPopup();
		}
	}

	/// <summary>
	/// Public route for refreshing the push controls from outside this tab.
	/// </summary>
	public void ApplyEnablePushToggle(bool bPushOn, bool bNightPushOnlyKorea)
	{
		EnablePush(bPushOn, bNightPushOnlyKorea);
	}

	public override void NotifyPanelClosed()
	{
		MonoSingleton<Info_Manager>.instance.Option.OnOptionPopupClosed();
	}
}
