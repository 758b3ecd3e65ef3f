/*
 * Toggle and button callbacks for the options popup. Each toggle handler reads the UIToggle on the
 * same object and writes its state into Info_Manager's Option store, and some also tell the
 * options popup to update related UI. The frame-rate handlers act only when their toggle is
 * checked. The volume handlers read a stepped value from the option store and pass it to the
 * popup.
 */
using UnityEngine;
using AssetBundles;
using SERVICE.TID;

public class UI_Option_Delegates : MonoBehaviour 
{
	private UIToggle _uiToggle;

	/// <summary>
	/// Looks up the UIToggle on first use and caches it; with no toggle on the object it reads as
	/// false.
	/// </summary>
	bool isChecked {
		get {
			if( _uiToggle == null ) 
				_uiToggle = GetComponent<UIToggle>();
			
			return _uiToggle != null && _uiToggle.value;
		} 
	}

	void OnDestroy()
	{
		_uiToggle = null;
	}

	public void SetGraphicFrameRate_High()
	{	
		// Writes HIGH only while this toggle is checked; unchecking it does not restore any other
		// rate.
		if( isChecked )
			MonoSingleton<Info_Manager>.instance.Option.FrameRate	= Info_Option.E_GRAPHIC_FRAMERATE.HIGH;
	}
	
	public void SetGraphicFrameRate_Middle()
	{	
		if( isChecked )
			MonoSingleton<Info_Manager>.instance.Option.FrameRate	= Info_Option.E_GRAPHIC_FRAMERATE.MID;
	}

	public void SetGraphicFrameRate_Low()
	{	
		if( isChecked )
			MonoSingleton<Info_Manager>.instance.Option.FrameRate	= Info_Option.E_GRAPHIC_FRAMERATE.LOW;
	}

	/// <summary>
	/// Unlike the frame-rate handlers, this and the handlers below write both true and false.
	/// </summary>
	public void SetSleepMode()
	{
		MonoSingleton<Info_Manager>.instance.Option.isSleepMode = isChecked;
	}

	public void SetCineBattleCry()
	{
		MonoSingleton<Info_Manager>.instance.Option.useCineBattleCry = isChecked;
	}

	public void SetStageEffect()
	{
		MonoSingleton<Info_Manager>.instance.Option.useStageEffect = isChecked;
	}

	public void SetEnablePush()
	{	
		bool bOn = isChecked;

		//1
		Info_Option info = MonoSingleton<Info_Manager>.instance.Option;
        // The option store is updated first, then the popup gets the new state together with the
        // night-push flag read back from the same store.
        info.SetEnablePush(bOn);

        //2
        MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyEnablePushToggle(bOn, info.UI_enableNightPushOnlyKorea);
	}

	public void SetEnableNightPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableNightPush(isChecked);
	}

	/// <summary>
	/// Each push-category handler from here down stores the checked state through its own setter
	/// without touching the popup.
	/// </summary>
	public void SetEnableStaminaMaxPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableStaminaMaxPush(isChecked);
	}

	public void SetEnableClearTicketPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableClearTicketPush( isChecked );
	}

	public void SetEnableSkillPointMaxPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableSkillPointPush( isChecked );
	}

	public void SetEnableDailyStaminaPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableDailyStaminaPush( isChecked );
	}

	public void SetEnableArenaCountPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableArenaCountPush( isChecked );
	}

	public void SetEnableFreeSummonCreaturePush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableFreeSummonCreaturePush( isChecked );
	}

	public void SetEnableRouletteTimeBounsFullPush()
	{
		MonoSingleton<Info_Manager>.instance.Option.SetEnableRouletteTimeBonusMaxPush( isChecked );
	}
	
	// Sound - Master
	public void SetSoundToggle()
	{
		//1
		bool bOn = isChecked;
		// Same two-step order as push: store the flag, then apply it in the popup.
		MonoSingleton<Info_Manager>.instance.Option.UI_isSound = bOn;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySound(bOn);
	}
	
	public void SetVolumeInc()
	{		
		// The increased volume comes from the option store's UI_volumeInc property; this handler
		// only forwards that value to the popup.
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeInc;

		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolume(volume);
	}
	
	public void SetVolumeDec()
	{		
		// Same pattern as SetVolumeInc, using the decrease property.
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDec;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolume(volume);
	}
	
	// Sound - BGM
	public void SetSoundToggleBGM()
	{
		//1
		bool bOn = isChecked;
		// Mirrors SetSoundToggle for the BGM channel; the FX and UI handlers below follow the same
		// toggle and volume pattern for their own channels.
		MonoSingleton<Info_Manager>.instance.Option.UI_isSoundBGM = bOn;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySoundBGM(bOn);
	}
	
	public void SetVolumeIncBGM()
	{		
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeIncBGM;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeBGM(volume);
	}
	
	public void SetVolumeDecBGM()
	{		
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDecBGM;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeBGM(volume);
	}
	
	// Sound - FX
	public void SetSoundToggleFX()
	{
		//1
		bool bOn = isChecked;
		MonoSingleton<Info_Manager>.instance.Option.UI_isSoundFX = bOn;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySoundFX(bOn);
	}
	
	public void SetVolumeIncFX()
	{		
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeIncFX;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeFX(volume);
	}
	
	public void SetVolumeDecFX()
	{		
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDecFX;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeFX(volume);
	}
	
	// Sound - UI
	public void SetSoundToggleUI()
	{
		//1
		bool bOn = isChecked;
		MonoSingleton<Info_Manager>.instance.Option.UI_isSoundUI = bOn;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplySoundUI(bOn);
	}
	
	public void SetVolumeIncUI()
	{		
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeIncUI;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeUI(volume);
	}
	
	public void SetVolumeDecUI()
	{		
		float volume = MonoSingleton<Info_Manager>.instance.Option.UI_volumeDecUI;
		
		//2
		MonoSingleton<UI_PopupManager>.instance.Popup_Option.ApplyVolumeUI(volume);
	}
	
	//!	UI CameraShake
	public void SetCameraShake()
	{
		// Camera shake is only stored; no popup update follows.
		MonoSingleton<Info_Manager>.instance.Option.UI_useCameraShake = isChecked;
	}
	
	//!	UI Activate of 네이버카페
	public void SetNaverCafe()
	{
		MonoSingleton<Info_Manager>.instance.Option.useNaverCafe = isChecked;
	}

}
