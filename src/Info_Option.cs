/*
 * Holds the player's option settings (target frame rate, screen sleep timeout, four sound channels
 * each with an on flag and a volume, camera shake, battle-cry cinematics, stage effects, a cafe
 * plugin toggle and a set of push-notification flags) and stores them as ints and floats through
 * Info_User's PlayerPrefs wrappers. Preload_Init sets runtime defaults and reads any saved sound
 * keys. Recv_Rpy_Login then loads the account prefs, or writes defaults on first login, loads the
 * push flags and hands the sound state to SoundManager. Most setters change the field and notify
 * SoundManager, CameraEffector, StageManager or IGAW_Manager right away, while most saving is
 * batched when the option popup closes. During gameplay the stored sleep mode is held back and
 * restored afterwards.
 */
using UnityEngine;

public class Info_Option : InfoType
{
    /// <summary>
    /// Each value is the frames per second that SetFrameRate passes to Application.targetFrameRate.
    /// GetConvertFrameTypeValue maps any other saved int back to HIGH.
    /// </summary>
    public enum E_GRAPHIC_FRAMERATE
    {
        LOW = 15,
        MID = 45,
        HIGH = 60,
    }

    /// <summary>
    /// Only the presence of this key is checked. Recv_Rpy_Login uses it to tell a first login,
    /// where it writes 1 and the defaults, from a later one, where it loads saved prefs.
    /// </summary>
    private const string c_LOGIN = "LOGIN";

    private const string c_FrameRate = "FrameRate";

    private const string c_SleepMode = "SleepMode";

    private const string c_Sound = "Sound";
    private const string c_SoundVolume = "SoundVolume";
    private const string c_SoundBGM = "SoundBGM";
    private const string c_SoundBGMVolume = "SoundBGMVolume";
    private const string c_SoundFX = "SoundFX";
    private const string c_SoundFXVolume = "SoundFXVolume";
    private const string c_SoundUI = "SoundUI";
    private const string c_SoundUIVolume = "SoundUIVolume";
    private const string c_CameraShake = "CameraShake";
    private const string c_CineBattleCry = "CineBattleCry";
    private const string c_StageEffect = "StageEffect";
    private const string c_NaverCafe = "NaverCafe";

    /// <summary>
    /// These are written as 0/1 ints by saveEnablePushOption. loadEnablePushOption checks only
    /// c_PushEnable before reading the whole group.
    /// </summary>
    private const string c_PushEnable = "PushEnable";
    private const string c_NightPushEnable = "NightPushEnable";
    private const string c_StaminaMaxPushEnable = "StaminaMaxPushEnable";
    private const string c_ClearTicketPushEnable = "ClearTicketPushEnable";
    private const string c_SkillPointPushEnable = "SkillPointPushEnable";
    private const string c_DailyStaminaPushEnable = "DailyStaminaPushEnable";
    private const string c_ArenaCountPushEnable = "ArenaCountPushEnable";
    /// <summary>
    /// These two literals contain the "c_" prefix. Any values already saved live under exactly
    /// these strings, so renaming them would make loadEnablePushOption fall back to its default of
    /// 1 for those flags.
    /// </summary>
    private const string c_FreeSummonCreaturePushEnable = "c_FreeSummonCreaturePushEnable";
    private const string c_RouletteTimeBonusMaxPushEnable = "c_RouletteTimeBonusMaxPushEnable";

    //-- variables ------------------------------------------------
    private E_GRAPHIC_FRAMERATE? eFrameRate = null;
    /// <summary>
    /// This holds a Screen.sleepTimeout value, normally SleepTimeout.SystemSetting or NeverSleep.
    /// It is the mode OnInGameFinished restores after gameplay.
    /// </summary>
    private int _iSleepMode;

    /// <summary>
    /// This is a value type held in _sound. Setters change it in place through the field path, and
    /// SoundManager receives it by ref. A local copy that gets changed would leave the stored
    /// options untouched.
    /// </summary>
    public struct SOUND_OPTION
    {
        public struct DETAIL_OPTION
        {
            public bool isOn;
            public float volume;

            public void Set(bool bOn, float fVolume)
            {
                isOn = bOn;
                volume = fVolume;
            }

            /// <summary>
            /// A channel counts as audible only when it is switched on and its volume is above
            /// zero. For example, isOn true with volume 0 returns false.
            /// </summary>
            public bool IsOn()
            {
                return isOn && volume > 0.0f;
            }

            /// <summary>
            /// An off channel reports 0 but keeps its stored volume, so switching it back on
            /// restores the previous level.
            /// </summary>
            public float GetVolume()
            {
                return isOn ? volume : 0.0f;
            }

            /// <summary>
            /// This steps the volume by 0.1 and clamps it to [0,1]. For example, 0.95 becomes 1.0
            /// and 1.0 stays 1.0. It never changes isOn.
            /// </summary>
            public float IncVolume()
            {
                volume = Mathf.Clamp(volume + 0.1f, 0.0f, 1.0f);
                return volume;
            }

            /// <summary>
            /// This is the mirror of IncVolume: 0.05 becomes 0.0. Reaching zero makes IsOn false
            /// but leaves isOn set.
            /// </summary>
            public float DecVolume()
            {
                volume = Mathf.Clamp(volume - 0.1f, 0.0f, 1.0f);
                return volume;
            }
        }

        public DETAIL_OPTION Main;
        public DETAIL_OPTION BGM;
        public DETAIL_OPTION FX;
        public DETAIL_OPTION UI;

        /// <summary>
        /// These defaults apply on first login and whenever no saved sound keys exist. They are all
        /// on, with main at 1.0, BGM at 0.4, and FX and UI at 0.7.
        /// </summary>
        public void SetDefaultValues()
        {
            Main.Set(true, 1.0f);
            BGM.Set(true, 0.4f);
            FX.Set(true, 0.7f);
            UI.Set(true, 0.7f);
        }
    }

    private SOUND_OPTION _sound;

    /// <summary>
    /// Preload_Init sets the first three of these again through InitCameraEffect and
    /// InitStageEffect. _useNaverCafe only changes through its setter or a saved value.
    /// </summary>
    private bool _useStageEffect = true;
    private bool _useCineBattleCry = true;
    private bool _useCameraShake = true;
    private bool _useNaverCafe = true;

    /// <summary>
    /// eFrameRate stays null until SetFrameRate runs, and the getter reports HIGH in that case.
    /// SetFrameRate's equality check against null means the first call always applies.
    /// </summary>
    public E_GRAPHIC_FRAMERATE FrameRate
    {
        get { return eFrameRate != null ? (E_GRAPHIC_FRAMERATE) eFrameRate : E_GRAPHIC_FRAMERATE.HIGH; }
        set { SetFrameRate(value); }
    }
    
    /// <summary>
    /// True means the device follows the system sleep setting, and false (NeverSleep) keeps the
    /// screen awake. Any other stored int also reads as false.
    /// </summary>
    public bool isSleepMode
    {
        get { return _iSleepMode == SleepTimeout.SystemSetting; }
        set { SetSleepMode(value); }
    } 
    public bool useStageEffect { get { return _useStageEffect; } set { SetStageEffect(value); } }
    public bool useCineBattleCry { get { return _useCineBattleCry; } set { SetCineBattleCry(value); } }
    /// <summary>
    /// Both properties read the same field. This one can also be written by the options UI, and the
    /// write notifies CameraEffector. useCameraShake is the read-only form.
    /// </summary>
    public bool UI_useCameraShake { get { return _useCameraShake; } set { SetCameraShake(value); } }
    public bool useCameraShake { get { return _useCameraShake; } }
	public bool useNaverCafe { get { return _useNaverCafe; } set { SetNaverCafe(value); } }



    /// <summary>
    /// bEnable is the master switch. Each isEnable* getter returns true only when the master and
    /// its own category flag are both on, so turning the master off silences every category even if
    /// its flag stays true.
    /// </summary>
    private struct PUSH_ALARM
    {
        public bool bEnable;
        public bool bNightPush_KoreaOnly;
        public bool bStaminaMaxPush;
        public bool bClearTicketPush;
        public bool bSkillPointPush;
        public bool bDailyStaminaPush;
        public bool bArenaCountPush;
        public bool bFreeSummonCreasture;
        public bool bRouletteTimeBonusMax;

        public bool isEnableNightPushOnlyKorea
        {
            get { return (bEnable && bNightPush_KoreaOnly); }
        }

        public bool isEnableStaminaMaxPush
        {
            get { return (bEnable && bStaminaMaxPush); }
        }

        public bool isEnableClearTicketPush
        {
            get { return (bEnable && bClearTicketPush); }
        }

        public bool isEnableSkillPointPush
        {
            get { return (bEnable && bSkillPointPush); }
        }

        public bool isEnableDailyStaminaPush
        {
            get { return (bEnable && bDailyStaminaPush); }
        }

        public bool isEnableArenaCountPush
        {
            get { return (bEnable && bArenaCountPush); }
        }

        public bool isEnableFreeSummonCreasture
        {
            get { return (bEnable && bFreeSummonCreasture); }
        }

        public bool isEnableRouletteTimeBonusMaxPush
        {
            get { return (bEnable && bRouletteTimeBonusMax); }
        }

        /// <summary>
        /// Every flag is turned on except the night flag, which follows the argument.
        /// </summary>
        public void SetDefaultValues(bool bEnableNightPush)
        {
            this.bEnable = true;
            this.bNightPush_KoreaOnly = bEnableNightPush;
            this.bStaminaMaxPush = true;
            this.bClearTicketPush = true;
            this.bSkillPointPush = true;
            this.bDailyStaminaPush = true;
            this.bArenaCountPush = true;
            this.bFreeSummonCreasture = true;
            this.bRouletteTimeBonusMax = true;
        }
    }
    private PUSH_ALARM _pushAlarm;

    #region Get Properties

    /// <summary>
    /// The UI_enable* getters return the raw flags without applying the master switch, so the
    /// options UI can show each toggle's own state. The isEnable* getters below do apply the
    /// master.
    /// </summary>
    public bool UI_enablePush { get { return _pushAlarm.bEnable; } }

    public bool UI_enableNightPushOnlyKorea { get { return _pushAlarm.bNightPush_KoreaOnly; } }

    public bool UI_enableStaminaMaxPush { get { return _pushAlarm.bStaminaMaxPush; } }

    public bool UI_enableClearTicketPush { get { return _pushAlarm.bClearTicketPush; } }

    public bool UI_enableSkillPointPush { get { return _pushAlarm.bSkillPointPush; } }

    public bool UI_enableDailyStaminaPush { get { return _pushAlarm.bDailyStaminaPush; } }

    public bool UI_enableArenaCountPush { get { return _pushAlarm.bArenaCountPush; } }

    public bool UI_enableFreeSummonCreasture { get { return _pushAlarm.bFreeSummonCreasture; } }

    public bool UI_enablebRouletteTimeBonusMax { get { return _pushAlarm.bRouletteTimeBonusMax; } }


    public bool isEnableNightPushOnlyKorea
    {
        get { return _pushAlarm.isEnableNightPushOnlyKorea; }
    }

    public bool isEnableStaminaMaxPush
    {
        get { return _pushAlarm.isEnableStaminaMaxPush; }
    }

    public bool isEnableClearTicketPush
    {
        get { return _pushAlarm.isEnableClearTicketPush; }
    }

    public bool isEnableSkillPointPush
    {
        get { return _pushAlarm.isEnableSkillPointPush; }
    }

    public bool isEnableDailyStaminaPush
    {
        get { return _pushAlarm.isEnableDailyStaminaPush; }
    }

    public bool isEnableArenaCountPush
    {
        get { return _pushAlarm.isEnableArenaCountPush; }
    }

    public bool isEnableFreeSummonCreasture
    {
        get { return _pushAlarm.isEnableFreeSummonCreasture; }
    }

    public bool isEnableRouletteTimeBonusMaxPush
    {
        get { return _pushAlarm.isEnableRouletteTimeBonusMaxPush; }
    }

    /// <summary>
    /// SetEnablePush gives the night flag this value when the master switch turns on, and false
    /// when it turns off.
    /// </summary>
    public static bool defNightPushEnable
    {
        get { return true; }
    }

    /// <summary>
    /// Writes go to SetSound*, which update the channel and notify SoundManager.
    /// </summary>
    public bool UI_isSound { get { return _sound.Main.isOn; } set { SetSound(value); } }
    public bool UI_isSoundBGM { get { return _sound.BGM.isOn; } set { SetSoundBGM(value); } }
    public bool UI_isSoundFX { get { return _sound.FX.isOn; } set { SetSoundFX(value); } }
    public bool UI_isSoundUI { get { return _sound.UI.isOn; } set { SetSoundUI(value); } }

    public float UI_volume { get { return _sound.Main.volume; } set { SetVolume(value); } }
    public float UI_volumeBGM { get { return _sound.BGM.volume; } set { SetVolumeBGM(value); } }
    public float UI_volumeFX { get { return _sound.FX.volume; } set { SetVolumeFX(value); } }
    public float UI_volumeUI { get { return _sound.UI.volume; } set { SetVolumeUI(value); } }

    /// <summary>
    /// These getters change state. Each read steps the volume by 0.1, notifies SoundManager and
    /// returns the new value, so reading one twice steps it twice.
    /// </summary>
    public float UI_volumeInc { get { return IncVolume(); } }
    public float UI_volumeDec { get { return DecVolume(); } }
    public float UI_volumeIncBGM { get { return IncVolumeBGM(); } }
    public float UI_volumeDecBGM { get { return DecVolumeBGM(); } }
    public float UI_volumeIncFX { get { return IncVolumeFX(); } }
    public float UI_volumeDecFX { get { return DecVolumeFX(); } }
    public float UI_volumeIncUI { get { return IncVolumeUI(); } }
    public float UI_volumeDecUI { get { return DecVolumeUI(); } }

    /// <summary>
    /// Each channel is gated by the main channel as well as its own flag. For example, a main
    /// volume of 0 makes isSoundBGM false even with BGM on at 0.4.
    /// </summary>
    public bool isSound { get { return _sound.Main.IsOn(); } }
    public bool isSoundBGM { get { return isSound && _sound.BGM.IsOn(); } }
    public bool isSoundFX { get { return isSound && _sound.FX.IsOn(); } }
    public bool isSoundUI { get { return isSound && _sound.UI.IsOn(); } }
    public bool isAnySound { get { return isSound && (_sound.BGM.IsOn() || _sound.FX.IsOn() || _sound.UI.IsOn()); } }

    /// <summary>
    /// This ignores BGM and is true when FX or UI is audible and main is on.
    /// </summary>
    public bool isLocalSound { get { return isSound && (_sound.FX.IsOn() || _sound.UI.IsOn()); } }        

    /// <summary>
    /// Channel volumes become 0 when main is not audible, but they are not multiplied by the main
    /// volume. With main at 0.5 and BGM at 0.4, volumeBGM returns 0.4.
    /// </summary>
    public float volume { get { return _sound.Main.GetVolume(); } }
    public float volumeBGM { get { return isSound ? _sound.BGM.GetVolume() : 0.0f; } }
    public float volumeFX { get { return isSound ? _sound.FX.GetVolume() : 0.0f; } }
    public float volumeUI { get { return isSound ? _sound.UI.GetVolume() : 0.0f; } }
    #endregion

    #region Public Interface
    /// <summary>
    /// The order is frame rate, then sleep mode, then effect flags, then sound. SetSleepMode(false)
    /// stores NeverSleep and applies it only outside the game scene. Push flags are not touched
    /// here; Recv_Rpy_Login loads them.
    /// </summary>
    public override void Preload_Init()
    {
        SetFrameRate(E_GRAPHIC_FRAMERATE.HIGH);
        SetSleepMode(false);

        InitCameraEffect(true, true);
        InitStageEffect(true);
        InitSoundVolume();
    }

    public override void Data_Release()
    {
    }

    /// <summary>
    /// The nine flags are reset and written at once without calling IGAW_Manager. When reached
    /// through loadEnablePushOption, EnablePushInit runs after this.
    /// </summary>
    public void InitPushOptionByTermPop(bool bEnableNightPush = false)
    {
        _pushAlarm.SetDefaultValues(bEnableNightPush);

        saveEnablePushOption();
    }

    /// <summary>
    /// First login writes defaults and later logins load them. Both paths then load the push flags,
    /// give SoundManager the final sound state and pass the plugin flag to NaverCafePlugin.
    /// </summary>
    public void Recv_Rpy_Login()
    {
        bool bExist = Info_User.PlayerPrefs_HasKey(c_LOGIN);
        if (bExist == true)
        {
            LoadAccountOptionPrefs();
        }
        else
        {
            // The marker goes in first, then sound defaults replace whatever InitSoundVolume read.
            // SaveAccountOptionPrefs then writes the current frame rate, sleep mode, effect flags
            // and the push flags as they stand in _pushAlarm.
            Info_User.PlayerPrefs_SetInt(c_LOGIN, 1);
            _sound.SetDefaultValues();
            SaveAccountOptionPrefs();
        }

        // This runs after account prefs in both branches, so the push state is settled before
        // IGAW_Manager.EnablePushInit is reached.
        loadEnablePushOption();

        // This is passed by ref, after both branches have finished changing _sound.
        MonoSingleton<SoundManager>.instance.OnSoundOptionLoaded(ref _sound);

        NaverCafePlugin.EnableAutoExcuteHome(useNaverCafe);
    }


    /// <summary>
    /// All options are written first, then SoundManager and SpriteDataPackMgr are told the popup
    /// closed. The latter gets the current cine flag.
    /// </summary>
    public void OnOptionPopupClosed()
    {
        SaveAccountOptionPrefs();
        MonoSingleton<SoundManager>.instance.OnOptionPopupClosed();
        SpriteDataPackMgr.OnOptionPopupClosed(useCineBattleCry);
    }

    /// <summary>
    /// Only the cine key is written, and only when the value actually changed. The full save is
    /// left to OnOptionPopupClosed.
    /// </summary>
    public void OnBattleCryCineClosed(bool bUseCine)
    {
        if (bUseCine != _useCineBattleCry)
        {
            SetCineBattleCry(bUseCine);
            saveUseCineBattleCry();
        }
    }
    #endregion

    #region Private Function

    /// <summary>
    /// Main-channel changes pass the whole struct by ref, because every channel's effective volume
    /// depends on main. The per-channel setters below pass only their computed effective volume.
    /// </summary>
    private void SetSound(bool bOn)
    {
        _sound.Main.isOn = bOn;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
    }

    private void SetVolume(float fVolume)
    {
        _sound.Main.volume = fVolume;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
    }

    private float IncVolume()
    {
        float fVolume = _sound.Main.IncVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
        return fVolume;
    }

    private float DecVolume()
    {
        float fVolume = _sound.Main.DecVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeMain(ref _sound);
        return fVolume;
    }

    /// <summary>
    /// volumeBGM is read after the field update, so SoundManager gets the new effective value,
    /// which is 0 if main or BGM is not audible.
    /// </summary>
    private void SetSoundBGM(bool bOn)
    {
        _sound.BGM.isOn = bOn;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
    }

    private void SetVolumeBGM(float fVolume)
    {
        _sound.BGM.volume = fVolume;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
    }

    private float IncVolumeBGM()
    {
        float fVolume = _sound.BGM.IncVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
        return fVolume;
    }

    private float DecVolumeBGM()
    {
        float fVolume = _sound.BGM.DecVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeBGM(volumeBGM);
        return fVolume;
    }           

    private void SetSoundFX(bool bOn)
    {
        _sound.FX.isOn = bOn;
        Debug.Log("OnFX(Info) : " + _sound.FX.isOn);
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
    }

    private void SetVolumeFX(float fVolume)
    {
        _sound.FX.volume = fVolume;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
    }

    private float IncVolumeFX()
    {
        float fVolume = _sound.FX.IncVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
        return fVolume;
    }

    private float DecVolumeFX()
    {
        float fVolume = _sound.FX.DecVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeFX(volumeFX);
        return fVolume;
    }

    private void SetSoundUI(bool bOn)
    {
        _sound.UI.isOn = bOn;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
    }

    private void SetVolumeUI(float fVolume)
    {
        _sound.UI.volume = fVolume;
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
    }

    private float IncVolumeUI()
    {
        float fVolume = _sound.UI.IncVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
        return fVolume;
    }

    private float DecVolumeUI()
    {
        float fVolume = _sound.UI.DecVolume();
        MonoSingleton<SoundManager>.instance.ApplyChangeVolumeUI(volumeUI);
        return fVolume;
    }

    /// <summary>
    /// This skips the assignment when the value is unchanged. The first call always applies because
    /// eFrameRate starts null.
    /// </summary>
    private void SetFrameRate(E_GRAPHIC_FRAMERATE eFR)
    {
        if (eFrameRate == eFR)	return;

        eFrameRate = eFR;        
        Application.targetFrameRate = (int)(E_GRAPHIC_FRAMERATE)eFrameRate;
    }

    /// <summary>
    /// These only assign the fields and notify no listener, unlike SetCameraShake.
    /// </summary>
    private void InitCameraEffect(bool bCameraShake, bool bUseCine)
    {
        _useCameraShake = bCameraShake;
        _useCineBattleCry = bUseCine;
    }

    private void SetCameraShake(bool bCameraShake)
    {
        if (_useCameraShake == bCameraShake)	return;

        _useCameraShake = bCameraShake;
        CameraEffector.Notify_OptionChanged_CameraShake(_useCameraShake);
    }

    /// <summary>
    /// No listener is called here. The value reaches SpriteDataPackMgr only through
    /// OnOptionPopupClosed.
    /// </summary>
    private void SetCineBattleCry(bool bUseCine)
    {
        if (_useCineBattleCry == bUseCine)	return;

        _useCineBattleCry = bUseCine;
    }

    private void InitStageEffect(bool bUseStateEffect)
    {
        _useStageEffect = bUseStateEffect;            
    }

    private void SetStageEffect(bool bUseStateEffect)
    {
        if (_useStageEffect == bUseStateEffect)	return;

        _useStageEffect = bUseStateEffect;
        MonoSingleton<StageManager>.instance.NotifyStageEfxOptionChanged(_useStageEffect);
    }

    /// <summary>
    /// This only stores the flag. NaverCafePlugin receives it in Recv_Rpy_Login.
    /// </summary>
    private void SetNaverCafe(bool bUseNaverCafe)
    {
		if (_useNaverCafe == bUseNaverCafe)  return;

		_useNaverCafe = bUseNaverCafe;
	}

	/// <summary>
	/// The master flag is set first, then the night flag and each category follow it. The category
	/// setters return early when a flag already matches, so IGAW_Manager only gets calls for flags
	/// that changed. The last call tells it the final master state. Nothing is saved here;
	/// SaveAccountOptionPrefs writes the flags when the popup closes.
	/// </summary>
	public void SetEnablePush(bool bEnable)
    {
        if (_pushAlarm.bEnable == bEnable)  return;

        //-- 전체 Push
        _pushAlarm.bEnable = bEnable;

        //-- 야간 Push
        bool bEnableNight = bEnable ? defNightPushEnable : false;
        SetEnableNightPush(bEnableNight);

        //-- 나머지
        SetEnableStaminaMaxPush(bEnable);
        SetEnableClearTicketPush(bEnable);
        SetEnableSkillPointPush(bEnable);
        SetEnableDailyStaminaPush(bEnable);
        SetEnableArenaCountPush(bEnable);
        SetEnableFreeSummonCreaturePush(bEnable);
        SetEnableRouletteTimeBonusMaxPush(bEnable);

        //-- 최종 PushEnable결과에  결과 Push 변경정보 적용.
        MonoSingleton<IGAW_Manager>.instance.PushEnable(_pushAlarm.bEnable);
    }

    /// <summary>
    /// Each category setter changes only its own flag and leaves the master alone, so its isEnable*
    /// result still depends on bEnable.
    /// </summary>
    public void SetEnableNightPush(bool bEnable) {
        if (_pushAlarm.bNightPush_KoreaOnly == bEnable) return;

        _pushAlarm.bNightPush_KoreaOnly = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetNightPushEnable(_pushAlarm.bNightPush_KoreaOnly);
    }
    public void SetEnableStaminaMaxPush(bool bEnable)
    {
        if (_pushAlarm.bStaminaMaxPush == bEnable) return;

        _pushAlarm.bStaminaMaxPush = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetStaminaLocalPushEnable(bEnable);
    }
    public void SetEnableClearTicketPush(bool bEnable)
    {
        if (_pushAlarm.bClearTicketPush == bEnable) return;

        _pushAlarm.bClearTicketPush = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetClearTicketLocalPushEnable(bEnable);
    }
    public void SetEnableSkillPointPush(bool bEnable)
    {
        if (_pushAlarm.bSkillPointPush == bEnable) return;

        _pushAlarm.bSkillPointPush = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetSkillPointLocalPushEnable(bEnable);
    }
    public void SetEnableDailyStaminaPush(bool bEnable)
    {
        if (_pushAlarm.bDailyStaminaPush == bEnable) return;

        _pushAlarm.bDailyStaminaPush = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetDailyStaminaPushEnable(bEnable);
    }
    public void SetEnableArenaCountPush(bool bEnable)
    {
        if (_pushAlarm.bArenaCountPush == bEnable) return;

        _pushAlarm.bArenaCountPush = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetArenaCountPushEnable(bEnable);
    }
    public void SetEnableFreeSummonCreaturePush(bool bEnable)
    {
        if (_pushAlarm.bFreeSummonCreasture == bEnable) return;

        _pushAlarm.bFreeSummonCreasture = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetFreeSummonCreaturePushEnable(bEnable);
    }
    public void SetEnableRouletteTimeBonusMaxPush(bool bEnable)
    {
        if (_pushAlarm.bRouletteTimeBonusMax == bEnable) return;

        _pushAlarm.bRouletteTimeBonusMax = bEnable;
        MonoSingleton<IGAW_Manager>.instance.SetRouletteTimeBonusMaxPushEnable(bEnable);
    }


    /// <summary>
    /// Each flag is written as 1 or 0 under its own key.
    /// </summary>
    private void saveEnablePushOption()
    {
        Info_User.PlayerPrefs_SetIntWithKey(c_PushEnable, GetConvertValue(_pushAlarm.bEnable));
        Info_User.PlayerPrefs_SetIntWithKey(c_NightPushEnable, GetConvertValue(_pushAlarm.bNightPush_KoreaOnly));
        Info_User.PlayerPrefs_SetIntWithKey(c_StaminaMaxPushEnable, GetConvertValue(_pushAlarm.bStaminaMaxPush));
        Info_User.PlayerPrefs_SetIntWithKey(c_ClearTicketPushEnable, GetConvertValue(_pushAlarm.bClearTicketPush));
        Info_User.PlayerPrefs_SetIntWithKey(c_SkillPointPushEnable, GetConvertValue(_pushAlarm.bSkillPointPush));
        Info_User.PlayerPrefs_SetIntWithKey(c_DailyStaminaPushEnable, GetConvertValue(_pushAlarm.bDailyStaminaPush));
        Info_User.PlayerPrefs_SetIntWithKey(c_ArenaCountPushEnable, GetConvertValue(_pushAlarm.bArenaCountPush));
        Info_User.PlayerPrefs_SetIntWithKey(c_FreeSummonCreaturePushEnable, GetConvertValue(_pushAlarm.bFreeSummonCreasture));
        Info_User.PlayerPrefs_SetIntWithKey(c_RouletteTimeBonusMaxPushEnable, GetConvertValue(_pushAlarm.bRouletteTimeBonusMax));
    }

    /// <summary>
    /// The whole group is loaded only if the master key exists. A missing category key then reads
    /// as 1 (on). With no master key, defaults are written with the night flag off. In either case
    /// IGAW_Manager receives this object afterwards, so it can read the getters.
    /// </summary>
    private void loadEnablePushOption()
    {
        if (Info_User.PlayerPrefs_HasKeyWithKey(c_PushEnable))
        {
            _pushAlarm.bEnable = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_PushEnable, 1) );
            _pushAlarm.bNightPush_KoreaOnly = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_NightPushEnable, 1) );
            _pushAlarm.bStaminaMaxPush = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_StaminaMaxPushEnable, 1) );
            _pushAlarm.bClearTicketPush = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_ClearTicketPushEnable, 1) );
            _pushAlarm.bSkillPointPush = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_SkillPointPushEnable, 1) );
            _pushAlarm.bDailyStaminaPush = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_DailyStaminaPushEnable, 1) );
            _pushAlarm.bArenaCountPush = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_ArenaCountPushEnable, 1) );
            _pushAlarm.bFreeSummonCreasture = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_FreeSummonCreaturePushEnable, 1));
            _pushAlarm.bRouletteTimeBonusMax = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_RouletteTimeBonusMaxPushEnable, 1));
        }
        else
        {
            InitPushOptionByTermPop(false);
        }

        MonoSingleton<IGAW_Manager>.instance.EnablePushInit(this);
    }

    /// <summary>
    /// True maps to SleepTimeout.SystemSetting and false maps to NeverSleep.
    /// </summary>
    private void SetSleepMode(bool bSleepMode)
    {
        SetSleepMode((bSleepMode) ? SleepTimeout.SystemSetting : SleepTimeout.NeverSleep);
    }

    /// <summary>
    /// The mode is always stored but applied only when the target scene is not SR_Game. A change
    /// made during gameplay therefore takes effect when OnInGameFinished calls ApplySleepMode.
    /// </summary>
    private void SetSleepMode(int mode)
    {
        _iSleepMode = mode;
        Debug.Log("[Option] SetSleepMode = " + _iSleepMode);
        if( MonoSingleton<SR_SceneManager>.instance.SceneTypeTo != SR_SceneManager.E_TYPE.SR_Game )
        {
            ApplySleepMode(_iSleepMode);
        }
    }

    private void ApplySleepMode( int mode )
    {
        Screen.sleepTimeout = mode;
    }


    /// <summary>
    /// This keeps the screen awake for gameplay without touching the stored _iSleepMode.
    /// </summary>
    public void OnInGameStart()
    {
        ApplySleepMode(SleepTimeout.NeverSleep);
    }

    /// <summary>
    /// This restores the stored mode, including any change made during the match.
    /// </summary>
    public void OnInGameFinished()
    {
        ApplySleepMode(_iSleepMode);
    }
    #region 사운드 옵션
    /// <summary>
    /// It starts from defaults, then overwrites Main, BGM and UI from the WithKey prefs when
    /// c_Sound exists. FX keeps its default 0.7 here. A missing volume key reads 0.0, which leaves
    /// that channel inaudible by IsOn.
    /// </summary>
    private void InitSoundVolume()
    {
        _sound.SetDefaultValues();

        if(Info_User.PlayerPrefs_HasKeyWithKey(c_Sound))
        {            
            _sound.Main.isOn = GetConvertValue( Info_User.PlayerPrefs_GetIntWithKey(c_Sound, 0) );
            _sound.Main.volume = Info_User.PlayerPrefs_GetFloatWithKey(c_SoundVolume, 0.0f);

            _sound.BGM.isOn = GetConvertValue(Info_User.PlayerPrefs_GetIntWithKey(c_SoundBGM, 0));            
            _sound.BGM.volume = Info_User.PlayerPrefs_GetFloatWithKey(c_SoundBGMVolume, 0.0f);

            _sound.UI.isOn = GetConvertValue(Info_User.PlayerPrefs_GetIntWithKey(c_SoundUI, 0));            
            _sound.UI.volume = Info_User.PlayerPrefs_GetFloatWithKey(c_SoundUIVolume, 0.0f);            
        }
    }

    /// <summary>
    /// This writes the same six keys InitSoundVolume reads, through the same WithKey accessors, so
    /// the next Preload_Init can find them. FX is not part of this set.
    /// </summary>
    private void saveLastSoundOption()
    {
        Info_User.PlayerPrefs_SetIntWithKey(c_Sound, GetConvertValue(_sound.Main.isOn));
        Info_User.PlayerPrefs_SetFloatWithKey(c_SoundVolume, _sound.Main.volume);
        Info_User.PlayerPrefs_SetIntWithKey(c_SoundBGM, GetConvertValue(_sound.BGM.isOn));
        Info_User.PlayerPrefs_SetFloatWithKey(c_SoundBGMVolume, _sound.BGM.volume);
        Info_User.PlayerPrefs_SetIntWithKey(c_SoundUI, GetConvertValue(_sound.UI.isOn));
        Info_User.PlayerPrefs_SetFloatWithKey(c_SoundUIVolume, _sound.UI.volume);
    }

    #endregion

    private void saveUseCineBattleCry()
    {
        Info_User.PlayerPrefs_SetInt(c_CineBattleCry, GetConvertValue(_useCineBattleCry));        
    }


    /// <summary>
    /// Sound is written twice: through SetInt/SetFloat here for LoadAccountOptionPrefs, and through
    /// the WithKey accessors in saveLastSoundOption for InitSoundVolume. PlayerPrefs_Save comes
    /// last, after all the writes.
    /// </summary>
    private void SaveAccountOptionPrefs()
    {
        // FrameRate reports HIGH if no rate has been set yet.
        Info_User.PlayerPrefs_SetInt(c_FrameRate, GetConvertValue(FrameRate));
        Info_User.PlayerPrefs_SetInt(c_SleepMode, _iSleepMode);

        Info_User.PlayerPrefs_SetInt(c_Sound, GetConvertValue(_sound.Main.isOn));
        Info_User.PlayerPrefs_SetFloat(c_SoundVolume, _sound.Main.volume);
        Info_User.PlayerPrefs_SetInt(c_SoundBGM, GetConvertValue(_sound.BGM.isOn));
        Info_User.PlayerPrefs_SetFloat(c_SoundBGMVolume, _sound.BGM.volume);
        Info_User.PlayerPrefs_SetInt(c_SoundFX, GetConvertValue(_sound.FX.isOn));
        Info_User.PlayerPrefs_SetFloat(c_SoundFXVolume, _sound.FX.volume);
        Info_User.PlayerPrefs_SetInt(c_SoundUI, GetConvertValue(_sound.UI.isOn));
        Info_User.PlayerPrefs_SetFloat(c_SoundUIVolume, _sound.UI.volume);

        saveLastSoundOption();
                              
        Info_User.PlayerPrefs_SetInt(c_CameraShake, GetConvertValue(_useCameraShake));
        saveUseCineBattleCry();
        Info_User.PlayerPrefs_SetInt(c_StageEffect, GetConvertValue(_useStageEffect));
		Info_User.PlayerPrefs_SetInt(c_NaverCafe, GetConvertValue(_useNaverCafe));
		
		saveEnablePushOption();

        Info_User.PlayerPrefs_Save();
    }

    /// <summary>
    /// Frame rate goes through the FrameRate setter, so Application.targetFrameRate follows. Sleep
    /// mode defaults to 0 when missing and is applied only if it differs from the current value.
    /// Sound is loaded as a full set or reset to defaults, then mirrored into the WithKey keys.
    /// </summary>
    private void LoadAccountOptionPrefs()
    {        
        int iFrameRate = Info_User.PlayerPrefs_GetInt(c_FrameRate, (int)E_GRAPHIC_FRAMERATE.HIGH);
        // For example, a stored 45 gives MID and a stored 30 gives HIGH.
        FrameRate = GetConvertFrameTypeValue(iFrameRate);
        int iSleepMode = Info_User.PlayerPrefs_GetInt(c_SleepMode, 0 );
        if( _iSleepMode != iSleepMode )
        {
            SetSleepMode(iSleepMode);
        }

        //SoundOptionLoad
        if (Info_User.PlayerPrefs_HasKey(c_Sound))
        {				
            _sound.Main.isOn =    GetConvertValue( Info_User.PlayerPrefs_GetInt(c_Sound, 0) );
            _sound.Main.volume = Info_User.PlayerPrefs_GetFloat(c_SoundVolume, 0.0f);
            _sound.BGM.isOn =    GetConvertValue( Info_User.PlayerPrefs_GetInt(c_SoundBGM, 0) );
            _sound.BGM.volume =  Info_User.PlayerPrefs_GetFloat(c_SoundBGMVolume, 0.0f);
            _sound.FX.isOn =     GetConvertValue( Info_User.PlayerPrefs_GetInt(c_SoundFX, 0) );
            _sound.FX.volume = Info_User.PlayerPrefs_GetFloat(c_SoundFXVolume, 0.0f);
            _sound.UI.isOn =     GetConvertValue( Info_User.PlayerPrefs_GetInt(c_SoundUI, 0) );
            _sound.UI.volume = Info_User.PlayerPrefs_GetFloat(c_SoundUIVolume, 0.0f);
        }            
        else
        {            
            _sound.SetDefaultValues();
        }

        saveLastSoundOption();

        // With the key absent this reads 0, so camera shake turns off. The next three options
        // instead keep their current values when their keys are missing.
        _useCameraShake = GetConvertValue( Info_User.PlayerPrefs_GetInt(c_CameraShake, 0) );
        if(Info_User.PlayerPrefs_HasKey(c_CineBattleCry))
        {
            _useCineBattleCry = GetConvertValue( Info_User.PlayerPrefs_GetInt(c_CineBattleCry, 0) );
        }
        if(Info_User.PlayerPrefs_HasKey(c_StageEffect))
        {
            _useStageEffect = GetConvertValue( Info_User.PlayerPrefs_GetInt(c_StageEffect, 0) );
        }
		if (Info_User.PlayerPrefs_HasKey(c_NaverCafe))
		{
			_useNaverCafe = GetConvertValue(Info_User.PlayerPrefs_GetInt(c_NaverCafe, 0));
        }
    }

    private int GetConvertValue(bool bConvert)
    {
        return bConvert ? 1 : 0;
    }

    private bool GetConvertValue(int iConvert)
    {
        return (iConvert != 0);
    }

    private int GetConvertValue(E_GRAPHIC_FRAMERATE eConvert)
    {
        return (int)eConvert;
    }

    /// <summary>
    /// Only the three enum values map through. Anything else, including 0, falls to HIGH.
    /// </summary>
    private E_GRAPHIC_FRAMERATE GetConvertFrameTypeValue(int iConvert)
    {
        switch (iConvert)
        {
            case (int)E_GRAPHIC_FRAMERATE.LOW     : return E_GRAPHIC_FRAMERATE.LOW;
            case (int)E_GRAPHIC_FRAMERATE.MID     : return E_GRAPHIC_FRAMERATE.MID;
            case (int)E_GRAPHIC_FRAMERATE.HIGH    : return E_GRAPHIC_FRAMERATE.HIGH;
            default: break;
        }

        return E_GRAPHIC_FRAMERATE.HIGH;
    }
    #endregion

    #region 인게임 플레이 옵션
    /// <summary>
    /// The key carries the mode as an int; for example, mode 2 gives "AutoPlay_2".
    /// </summary>
    private string makeInGameAutoSkillPlayKey(int iGameMode)
    {
        return string.Format("AutoPlay_{0}", iGameMode);
    }

    private string makeInGameFastPlayTypeKey(int iGameMode)
    {
        return string.Format("FastPlayType_{0}", iGameMode);
    }

    /// <summary>
    /// A missing fast-play key reads 0 and is clamped up to 1, and a stored 5 comes back as 3. A
    /// missing auto key gives false.
    /// </summary>
    public void LoadInGamePlayOption(Def.EGAME_MODE_TYPE gameMode, out bool bAutoPlay, out int iFastPlayType)
    {
        int iGameMode = (int) gameMode;
        string keyAuto = makeInGameAutoSkillPlayKey(iGameMode);
        string keyFast = makeInGameFastPlayTypeKey(iGameMode);

        bAutoPlay = (Info_User.PlayerPrefs_GetInt(keyAuto, 0) != 0);
        iFastPlayType = Mathf.Clamp(Info_User.PlayerPrefs_GetInt(keyFast, 0), 1, 3);
    }

    /// <summary>
    /// The mode comes from Info_Manager's last game mode rather than a parameter, so it must match
    /// the mode LoadInGamePlayOption used. iFastPlayType is stored unclamped; clamping happens on
    /// the next load.
    /// </summary>
    public void SaveInGamePlayOption(bool bAutoPlay, int iFastPlayType)
    {
        int iGameMode = (int) MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
        string keyAuto = makeInGameAutoSkillPlayKey(iGameMode);
        string keyFast = makeInGameFastPlayTypeKey(iGameMode);

        Info_User.PlayerPrefs_SetInt(keyAuto, bAutoPlay ? 1 : 0);
        Info_User.PlayerPrefs_SetInt(keyFast, iFastPlayType);
        Info_User.PlayerPrefs_Save();
    }

    #endregion
}
