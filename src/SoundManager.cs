/*
 * Fronts all game audio as a singleton component that owns at most one background-music player
 * (SoundMgrBgm) and one effect/UI player (SoundMgrEfx). It creates each player lazily from the
 * stored sound options and destroys it again when it is muted. Sound IDs are resolved through
 * Info_Manager's Sound tables, and IDs to preload are tracked in two lists. The global list is
 * filled at init and survives scene changes. The local list is cleared by OnChangeScene and
 * refilled by PostChangeScene, by sprite animation events and by on-demand loads, and
 * enqueueFxLoading dedups against both lists before handing an ID to the effect player. Exclusive
 * sounds duck the BGM through two callbacks this class passes to the effect player, which lower
 * the BGM by _exclusiveVolumeRate and restore it.
 */
using System.Collections.Generic;
using UnityEngine;



public class SoundManager : MonoSingleton<SoundManager>
{
	/// <summary>
	/// ID of the most recently requested BGM, written through the out argument of the lobby and
	/// stage lookups. Because it is an out argument, a failed lookup still overwrites it with
	/// whatever the callee assigned. loadAndPlayBGM always plays this value, which lets
	/// ApplyChangeVolumeBGM restart the last track after the player was destroyed.
	/// </summary>
	int						_currBgmPID			= 0;
	/// <summary>
	/// Cache for the scene's AudioListener and its transform, filled on first use by the two
	/// properties below.
	/// </summary>
	AudioListener			_audioListener		= null;
	Transform				_trAudioListener	= null;
	/// <summary>
	/// Either player is null when its option is off, when it was destroyed for being muted, or
	/// before first use, so every use of them checks for null first.
	/// </summary>
	SoundMgrBgm				_playBGM			= null;
	SoundMgrEfx				_playEfx			= null;

	/// <summary>
	/// Fade speeds and the ducking rate are handed to both players and to the ducking callbacks, so
	/// changing them in the inspector affects BGM and effects alike.
	/// </summary>
	[SerializeField] float	_fadeInSpeed		= 0.5f;
	[SerializeField] float	_fadeOutSpeed		= 0.5f;
	[SerializeField] float	_exclusiveVolumeRate= 0.3f;

	/// <summary>
	/// Set to true on every lobby or stage BGM request; while it is false,
	/// RestoreBgmFromExclusiveSound leaves the BGM at its ducked volume.
	/// </summary>
	bool					_restoreBgmVolumeWhenExclusiveSoundPlayDone	= true;


	/// <summary>
	/// IDs of UI sounds of type DontUnload, collected by initSoundMgr; only OnPatchCompleted clears
	/// this list.
	/// </summary>
	List<int>				_lstGlobalPID		= new List<int>();
	/// <summary>
	/// Per-scene preload IDs; OnChangeScene clears this list, then PostChangeScene and
	/// enqueueFxLoading add to it.
	/// </summary>
	List<int>				_lstLocalPID		= new List<int>();


	//==============================================================================
	AudioListener	audioListener
	{
		// Unity's overloaded null check also treats a destroyed listener as null, so a listener
		// lost with its scene triggers a fresh FindObjectOfType search; the property returns null
		// when none exists.
		get
		{
			if ( null == _audioListener )
			{
				_audioListener = Object.FindObjectOfType< AudioListener>();
			}

			return _audioListener;
		}
	}

	//==============================================================================
	Vector3			audioListenerPos
	{
		get
		{
			if ( null == _trAudioListener )
			{
				AudioListener	audioLis = audioListener;
				if ( null != audioLis )
				{
					_trAudioListener = audioLis.transform;
				}
			}

			// Falls back to Vector3.zero when no listener exists; this is the default position
			// used by the three-argument PlayFx* overloads.
			return ( null == _trAudioListener ) ? Vector3.zero : _trAudioListener.position;
		}
	}

	//==============================================================================
	protected override void		OnDestroy()
	{
		// The lists and cached references are dropped before the players are destroyed. destroyBGM
		// runs before destroyEfx, so the restore call inside destroyEfx finds _playBGM null and
		// does nothing.
		_lstGlobalPID.Clear();
		_lstLocalPID.Clear();
		_audioListener		= null;
		_trAudioListener	= null;
		destroyBGM();
		destroyEfx();

		base.OnDestroy();
	}

	//==============================================================================
	public override void		Init()
	{
		base.Init();
		// Runs after the base singleton setup. Only the effect player is created here; the BGM
		// player waits for the first BGM request in loadAndPlayBGM.
		initSoundMgr();
	}

	//==============================================================================
	void						initSoundMgr()
	{
		Info_Manager	im					= MonoSingleton< Info_Manager>.instance;

		// Fills the global list, passed by ref, with the UI sounds that stay loaded across scenes.
		if ( im.Sound.GetUISounds( Info_Sound.E_UI_LOCAL_TYPE.DontUnload, ref _lstGlobalPID ) )
		{
		}

		// The listener volume is set before the effect player is created, and a stored main volume
		// of 0 also pauses the listener.
		setMainVolume( im.Option.volume );
		initPlayEfx();
	}

	//==============================================================================
	bool						initPlayBgm()
	{
		// Creates the BGM player only once, and only when the BGM option is on. The return value
		// tells loadAndPlayBGM whether a player exists, so with BGM switched off every play
		// request silently ends here.
		if ( null == _playBGM )
		{
			Info_Option		infOpt	= MonoSingleton< Info_Manager>.instance.Option;
			if ( true == infOpt.isSoundBGM )
			{
				_playBGM = SoundMgrBgm.Create( infOpt.volumeBGM );
			}
		}

		return ( null != _playBGM );
	}

	//==============================================================================
	void						initPlayEfx()
	{
		// Guards against creating a second player on repeated calls from Init, OnPatchCompleted or
		// ApplyChangeVolumeFX/UI.
		if ( null != _playEfx )
			return;

		Info_Option		infOpt	= MonoSingleton< Info_Manager>.instance.Option;
		// Volumes come from Info_Option, not from the caller. For this reason ApplyChangeVolumeFX
		// cannot force creation while isLocalSound is false.
		if ( true == infOpt.isLocalSound )
		{
			// Both PID lists go in so the player can load them. The two ducking callbacks let the
			// player lower and restore the BGM owned by this class around exclusive sounds.
			_playEfx = SoundMgrEfx.Create
						(
							_lstGlobalPID,
							_lstLocalPID,
							infOpt.volumeFX,
							infOpt.volumeUI,
							_fadeInSpeed,
							_fadeOutSpeed,
							_exclusiveVolumeRate,
							VolumeDownBgmFromExclusiveSound,
							RestoreBgmFromExclusiveSound
						);
		}
	}

	//==============================================================================
	void						destroyBGM()
	{
		// Drops the reference after ForceDestroy so the next BGM request builds a fresh player
		// through initPlayBgm.
		if ( null != _playBGM )
		{
			_playBGM.ForceDestroy();
			_playBGM = null;
		}
	}

	//==============================================================================
	void						destroyEfx()
	{
		if ( null != _playEfx )
		{
			// The effect player is what calls the restore callback, so when it is torn down while
			// an exclusive sound is active, the BGM volume is restored here first.
			if ( null != _playEfx.exclusiveSound )
			{
				RestoreBgmFromExclusiveSound();
			}

			_playEfx.ForceDestroy();
			_playEfx = null;
		}
	}

	//==============================================================================
	public void					OnPatchCompleted()
	{
		// Rebuilds the effect player and the global list from current Info_Manager data, in the
		// order destroy, clear, re-init. The list is cleared before re-init so the rebuilt list
		// starts empty however GetUISounds fills it; the local list is kept.
		destroyEfx();

		_lstGlobalPID.Clear();
		initSoundMgr();
	}

	//==============================================================================
	public void					OnChangeScene( SR_SceneManager.E_TYPE currScene, SR_SceneManager.E_TYPE nextScene )
	{
		// 첫 시작 하자마자는 예외
		if ( SR_SceneManager.E_TYPE.None == currScene || currScene == nextScene )
			return;

		// Only reached on a real transition; a same-scene reload keeps the local list and any
		// coroutines running on this component.
		StopAllCoroutines();

		_lstLocalPID.Clear();
	}

	//==============================================================================
	public void					PostChangeScene( SR_SceneManager.E_TYPE currScene )
	{
		// The scene decides both the BGM and the scene-only sounds. For example, SR_Lobby starts
		// LobbyMain BGM and adds LobbyOnly UI sounds, while SR_Game adds IngameOnly UI and
		// battle-hit sounds but starts no BGM; stage BGM comes from LoandAndPlayStageBGM. Any
		// other scene changes nothing here except refreshing the effect player.
		Info_Manager	im			= MonoSingleton< Info_Manager>.instance;

		switch ( currScene )
		{
			case SR_SceneManager.E_TYPE.SR_Title:
			case SR_SceneManager.E_TYPE.SR_Login:
			{
				LoadAndPlayLobbyBGM( Info_Sound.E_BGM_LOBBY.Login );
			}
			break;

			case SR_SceneManager.E_TYPE.SR_Prologue:
			{
				LoadAndPlayLobbyBGM( Info_Sound.E_BGM_LOBBY.Prologue );
			}
			break;

			case SR_SceneManager.E_TYPE.SR_SummonerSelect:
			case SR_SceneManager.E_TYPE.SR_Lobby:
			{
				LoadAndPlayLobbyBGM( Info_Sound.E_BGM_LOBBY.LobbyMain );

				im.Sound.GetUISounds( Info_Sound.E_UI_LOCAL_TYPE.LobbyOnly, ref _lstLocalPID );
			}
			break;

			case SR_SceneManager.E_TYPE.SR_Game:
			{
				im.Sound.GetUISounds( Info_Sound.E_UI_LOCAL_TYPE.IngameOnly, ref _lstLocalPID );
				// _playEfx is passed as is and may be null when local sound is off.
				im.Sound.GetFxBattleHitSounds( ref _lstLocalPID, _playEfx );
			}
			break;
		}

		// The local list is still filled when no effect player exists, so it is ready for a player
		// created later.
		if ( null != _playEfx )
		{
			Info_Option		infOpt	= im.Option;
			_playEfx.OnChangeScene( _lstLocalPID, infOpt.volumeFX, infOpt.volumeUI, _fadeInSpeed, _fadeOutSpeed, _exclusiveVolumeRate, VolumeDownBgmFromExclusiveSound, RestoreBgmFromExclusiveSound );
		}
	}

	//==============================================================================
	public void					LoadAndPlayLobbyBGM( Info_Sound.E_BGM_LOBBY eType, bool isFade = true )
	{
		_restoreBgmVolumeWhenExclusiveSoundPlayDone = true;

		// The lookup writes straight into _currBgmPID, so the shared loadAndPlayBGM needs no
		// argument.
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetBgmLobbySoundPID( eType, out _currBgmPID ) )
		{
			loadAndPlayBGM( isFade );
		}
	}

	public void					LoandAndPlayStageBGM()
	{
		// Every branch of the switch below reassigns this, so the initial value never reaches the
		// lookup.
		Info_Sound.E_BGM_BATTLE	bgmType			= Info_Sound.E_BGM_BATTLE.Ingame01;
		_restoreBgmVolumeWhenExclusiveSoundPlayDone = true;

		// Mode mapping: ARENA plays Arena, SUMMON_TRAINING plays SummonersWar, and every other
		// mode plays the stage's own MapStageInfoMgr.StageBGM. Stage BGM is always started with a
		// fade.
		Def.EGAME_MODE_TYPE eModeType	= MonoSingleton< Info_Manager>.instance.Map.GetLastGameMode();
		switch ( eModeType )
		{
			case Def.EGAME_MODE_TYPE.ARENA :				bgmType = Info_Sound.E_BGM_BATTLE.Arena;			break;
			case Def.EGAME_MODE_TYPE.SUMMON_TRAINING :		bgmType = Info_Sound.E_BGM_BATTLE.SummonersWar;		break;
			default :										bgmType = MapStageInfoMgr.StageBGM;					break;
		}

		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetBgmBattleSoundPID( bgmType, out _currBgmPID ) )
		{
			loadAndPlayBGM( true );
		}
	}

	//==============================================================================
	void						loadAndPlayBGM( bool isFade )
	{
		// When the BGM option is off, initPlayBgm returns false and no player is created.
		if ( false == initPlayBgm() )
			return;

		_playBGM.LoadAndPlay( _currBgmPID, isFade, _fadeInSpeed, _fadeOutSpeed );
	}

	//==============================================================================
	public void					StopPlayBGM()
	{
		// Only stops playback; the player stays alive, so volume changes still reach it through
		// ApplyChangeVolumeBGM.
		if ( null != _playBGM )
		{
			_playBGM.StopPlay();
		}
	}

	//==============================================================================
	public void					LoadSpriteFx( SpriteDataPack sdp )
	{
		SpriteInfo		sInfo	= sdp.spriteInfo;

		SpriteAniEventClip[]	sAec	= sInfo.aniEventClips;
		// Preloads the sounds referenced by the animation events of every clip; a sprite with no
		// clips is a no-op.
		if ( ( null == sAec ) || ( sAec.Length < 1 ) )
			return;

		foreach ( SpriteAniEventClip eClip in sAec )
		{
			loadSpriteFx( eClip );
		}
	}

	//==============================================================================
	public void					LoadSpriteFx( SpriteDataPack sdp, SpriteAniName.E_TYPE eMotion )
	{
		SpriteInfo		sInfo	= sdp.spriteInfo;

		SpriteAniEventClip[]	sAec	= sInfo.aniEventClips;
		if ( ( null == sAec ) || ( sAec.Length < 1 ) )
			return;

		// Compares the motion's enum name with each clip name using a case-sensitive ordinal
		// match, and loads only the first matching clip.
		string			strMotion		= eMotion.ToString();
		foreach ( SpriteAniEventClip eClip in sAec )
		{
			if ( true == strMotion.Equals( eClip.clipName ) )
			{
				loadSpriteFx( eClip );
				break;
			}
		}
	}

	//==============================================================================
	void						loadSpriteFx( SpriteAniEventClip saec )
	{
		// Walks clips, then frames, then event data, skipping entries that are not sound codes.
		// codeType picks the sound family and valueInt carries the typed ID; unknown families fall
		// to the default branch and are ignored.
		SpriteAniEventFrame[]	saef	= saec.eventFrames;
		if ( ( null == saef ) || ( saef.Length < 1 ) )
			return;

		foreach ( SpriteAniEventFrame frame in saef )
		{
			SpriteAniEventData[]	saed	= frame.eventData;
			if ( ( null == saed ) || ( saed.Length < 1 ) )
				continue;	// skip this frame

			foreach ( SpriteAniEventData eData in saed )
			{
				if ( false == eData.IsSoundCode() )
					continue;	// skip this data

				switch ( ( SpriteAniEventData.E_TYPE_SOUND)eData.codeType )
				{
					case SpriteAniEventData.E_TYPE_SOUND.Unit :
					{
						LoadFxUnit( ( Info_Sound.E_FX_UNIT)eData.valueInt );
					}
					break;

					case SpriteAniEventData.E_TYPE_SOUND.BattleAtk :
					{
						LoadFxBattleAtk( ( Info_Sound.E_FX_BATTLE_ATTACK)eData.valueInt );
					}
					break;

					case SpriteAniEventData.E_TYPE_SOUND.BattleSkill :
					{
						int		pidUnit,	skillNo,	eSubType;
						// A skill sound packs unit PID, skill number and sub-type into one int,
						// which SplitFxSkillType unpacks before the lookup.
						SpriteAniEventData.SplitFxSkillType( eData.valueInt, out pidUnit, out skillNo, out eSubType );

						LoadFxBattleSkill( pidUnit, skillNo, ( Info_Sound.E_FX_BATTLE_SKILL_SUB)eSubType );
					}
					break;

					case SpriteAniEventData.E_TYPE_SOUND.BattleHit :
					{
						LoadFxBattleHit( ( Info_Sound.E_FX_BATTLE_HIT)eData.valueInt );
					}
					break;

					case SpriteAniEventData.E_TYPE_SOUND.FxEtc :
					{
						LoadFxEtc( ( Info_Sound.E_FX_ETC)eData.valueInt );
					}
					break;

					default :
					break;
				}
			}
		}
	}



	//==============================================================================
	public void					LoadFxUnit( Info_Sound.E_FX_UNIT eType )
	{
		int		pidMale, pidFemale;
		// Both lookup results are enqueued; a non-positive PID for either variant is dropped
		// inside enqueueFxLoading.
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxUnitSoundPID( eType, out pidMale, out pidFemale ) )
		{
			enqueueFxLoading( pidMale );
			enqueueFxLoading( pidFemale );
		}
	}

	//==============================================================================
	public void					LoadFxBattleHit( Info_Sound.E_FX_BATTLE_HIT eType )
	{
		int		pidAtk, pidHit;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleHitSoundPID( eType, out pidAtk, out pidHit ) )
		{
			enqueueFxLoading( pidAtk );
			enqueueFxLoading( pidHit );
		}
	}

	//==============================================================================
	public void					LoadFxBattleAtk( Info_Sound.E_FX_BATTLE_ATTACK eType )
	{
		int		pidAtk, pidHit;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleAtkSoundPID( eType, out pidAtk, out pidHit ) )
		{
			enqueueFxLoading( pidAtk );
			enqueueFxLoading( pidHit );
		}
	}

	//==============================================================================
	public void					LoadFxBattleSkill( int pidUnit, int skillNo )
	{
		// Queues all three skill PIDs; the animation-event path uses the sub-type overload below
		// instead, which queues one.
		int		pidSK, pidOmni, pidTarget;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleSkillSoundPID( pidUnit, skillNo, out pidSK, out pidOmni, out pidTarget ) )
		{
			enqueueFxLoading( pidSK );
			enqueueFxLoading( pidOmni );
			enqueueFxLoading( pidTarget );
		}
	}

	//==============================================================================
	public void					LoadFxBattleSkill( int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB skillSubType )
	{
		int		pidSK;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleSkillSoundPID( pidUnit, skillNo, skillSubType, out pidSK ) )
		{
			enqueueFxLoading( pidSK );
		}
	}

	//==============================================================================
	public void					LoadFxEtc( Info_Sound.E_FX_ETC eType )
	{
		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxEtcPID( eType, out pid ) )
		{
			bool	bIgnoreTimeScale	= Info_Sound.IsFxEtcIgnoreTimeScale( eType );
			enqueueFxLoading( pid, bIgnoreTimeScale );
		}
	}

	//==============================================================================
	void						enqueueFxLoading( int pid, bool bIgnoreTimeScale = false )
	{
		// A PID already present in either list returns early. With the effect player absent, the
		// PID is still recorded, so later calls stop here and the player learns of it only through
		// the list handed to Create or OnChangeScene.
		if ( pid <= 0 )				// 유효하지 않은 사운드 ID
			return;

		if ( true == _lstGlobalPID.Contains( pid ) )		// 이미 로딩됨
			return;

		if ( true == _lstLocalPID.Contains( pid ) )			// 이미 로딩됨
			return;

		// Recorded before the hand-off, so a repeated request for this PID returns early even if
		// loading has not finished.
		_lstLocalPID.Add( pid );

		if ( null != _playEfx )
		{
			_playEfx.EnqueueLocalLoading( pid );
		}
	}

	//==============================================================================
	void						setMainVolume( float vol )
	{
		// AudioListener.volume and pause are static and apply to the whole audio system. For
		// example, 0.4 sets the volume to 0.4 and unpauses, while 0 or below pauses it.
		AudioListener.volume = vol;
		AudioListener.pause = ( vol <= 0.0f );
	}

	//==============================================================================
	public void					ApplyChangeVolumeMain( ref Info_Option.SOUND_OPTION soundOption )
	{
		// A main volume of 0 forces the BGM, FX and UI volumes to 0 as well. With 0 passed, the
		// Apply* methods below only set volumes on existing players and never create or start one.
		float	main	= soundOption.Main.GetVolume();
		setMainVolume( main );

		float	volBGM	= 0.0f,		volFX	= 0.0f,		volUI	= 0.0f;
		if ( main > 0.0f )
		{
			volBGM	= soundOption.BGM.GetVolume();
			volFX	= soundOption.FX.GetVolume();
			volUI	= soundOption.UI.GetVolume();
		}

		ApplyChangeVolumeBGM( volBGM );
		ApplyChangeVolumeFX( volFX );
		ApplyChangeVolumeUI( volUI );
	}

	//==============================================================================
	public void					ApplyChangeVolumeBGM( float volume )
	{
		// A playing BGM only gets the new volume. Otherwise a positive volume restarts _currBgmPID
		// without fade, and that restart still does nothing while the BGM option is off.
		if ( ( null != _playBGM ) && ( true == _playBGM.isPlaying ) )
		{
			_playBGM.SetVolume( volume );
		}
		else
		{
			if ( volume > 0.0f )
			{
				loadAndPlayBGM( false );
			}
		}
	}

	//==============================================================================
	public void					ApplyChangeVolumeFX( float volume )
	{
		// The FX and UI setters share one player, so a positive FX or UI volume may create it.
		// Creation reads volumes from Info_Option rather than the argument.
		if ( null != _playEfx )
		{
			_playEfx.SetVolumeFX( volume );
		}
		else
		{
			if ( volume > 0.0f )
			{
				initPlayEfx();
			}
		}
	}

	//==============================================================================
	public void					ApplyChangeVolumeUI( float volume )
	{
		if ( null != _playEfx )
		{
			_playEfx.SetVolumeUI( volume );
		}
		else
		{
			if ( volume > 0.0f )
			{
				initPlayEfx();
			}
		}
	}

	//==============================================================================
	public void					OnSoundOptionLoaded( ref Info_Option.SOUND_OPTION soundOption )
	{
		// Applies the volumes first, then destroys any player that ended up muted.
		ApplyChangeVolumeMain( ref soundOption );
		OnOptionPopupClosed();
	}

	//==============================================================================
	public void					OnOptionPopupClosed()
	{
		// Muted players are destroyed, not kept silent. They come back through the Apply* methods
		// when a volume rises, or on the next BGM request.
		if ( ( null != _playBGM ) && ( true == _playBGM.IsMute() ) )
		{
			destroyBGM();
		}

		if ( ( null != _playEfx ) && ( true == _playEfx.IsMute() ) )
		{
			destroyEfx();
		}
	}

	//==============================================================================
	public void					NotifyTimeScaleChanged( float fTimeScale )
	{
		// Only forwarded; nothing happens without an effect player.
		if ( null != _playEfx )
		{
			_playEfx.NotifyTimeScaleChanged( fTimeScale );
		}
	}

	//==============================================================================
	public void					PlayNcFX(GameObject goNc, AudioClip clip, int priority, bool bLoop, float fVolume, float fPitch)
	{
		if(null != _playEfx)
		{
			_playEfx.PlayNcFX(goNc, clip, priority, bLoop, fVolume, fPitch);
		}
	}

	//==============================================================================
	public void					PlayFxUnit( Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound )
	{
		// Three-argument overloads play at the listener position, or Vector3.zero without one;
		// Transform overloads read tr.position once, at call time.
		PlayFxUnit( eType, efxFixedPID, bExclusiveSound, audioListenerPos );
	}

	//==============================================================================
	public void					PlayFxUnit( Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound, Transform tr )
	{
		PlayFxUnit( eType, efxFixedPID, bExclusiveSound, tr.position );
	}

	//==============================================================================
	public void					PlayFxUnit( Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound, Vector3 pos )
	{
		// The lookup chooses a PID from eType and efxFixedPID and skips the lookup entirely when
		// effects are off.
		if ( null == _playEfx )
			return;

		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxUnitSoundRandomPID( eType, efxFixedPID, out pid ) )
		{
			playFX( pid, bExclusiveSound, ref pos );
		}
	}

	//==============================================================================
	public void					PlayFxBattleHit( Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound )
	{
		PlayFxBattleHit( eType, efxFixedPID, bExclusiveSound, audioListenerPos );
	}

	//==============================================================================
	public void					PlayFxBattleHit( Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound, Transform tr )
	{
		PlayFxBattleHit( eType, efxFixedPID, bExclusiveSound, tr.position );
	}

	//==============================================================================
	public void					PlayFxBattleHit( Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound, Vector3 pos )
	{
		// Same pattern as PlayFxUnit, using the battle-hit table.
		if ( null == _playEfx )
			return;

		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleHitSoundRandomPID( eType, efxFixedPID, out pid ) )
		{
			playFX( pid, bExclusiveSound, ref pos );
		}
	}

	//==============================================================================
	public void					PlayFxBattleAtk( Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound )
	{
		PlayFxBattleAtk( eType, efxFixedPID, bExclusiveSound, audioListenerPos );
	}

	//==============================================================================
	public void					PlayFxBattleAtk( Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound, Transform tr )
	{
		PlayFxBattleAtk( eType, efxFixedPID, bExclusiveSound, tr.position );
	}

	//==============================================================================
	public void					PlayFxBattleAtk( Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound, Vector3 pos )
	{
		// Same pattern as PlayFxUnit, using the battle-attack table.
		if ( null == _playEfx )
			return;

		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleAtkSoundRandomPID( eType, efxFixedPID, out pid ) )
		{
			playFX( pid, bExclusiveSound, ref pos );
		}
	}

	//==============================================================================
	public void					PlayFxBattleSkill( int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound )
	{
		PlayFxBattleSkill( pidUnit, skillNo, eSubType, bExclusiveSound, audioListenerPos );
	}

	//==============================================================================
	public void					PlayFxBattleSkill( int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound, Transform tr )
	{
		PlayFxBattleSkill( pidUnit, skillNo, eSubType, bExclusiveSound, tr.position );
	}

	//==============================================================================
	public void					PlayFxBattleSkill( int pidUnit, int skillNo, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound, Vector3 pos )
	{
		// Uses the sub-type lookup directly, so this family has no random choice.
		if ( null == _playEfx )
			return;

		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleSkillSoundPID( pidUnit, skillNo, eSubType, out pid ) )
		{
			playFX( pid, bExclusiveSound, ref pos );
		}
	}

	//==============================================================================
	public void					PlayFxBattleEffect( GameObject goEfx, int pidEffectSound, bool bStopPlayWhenEfxDisabled )
	{
		// The switch component is attached only when the sound actually started, a GameObject was
		// given and stopping was requested; an existing component is reused. It receives
		// pidEffectSound, the ID before lookup, which is the same form StopFxBattleEffect takes.
		if ( true == PlayFxBattleEffect( pidEffectSound ) )
		{
			if ( ( null != goEfx ) && ( bStopPlayWhenEfxDisabled ) )
			{
				EffectSoundSwitch	esSw	= goEfx.GetComponent< EffectSoundSwitch>();
				if ( null == esSw )
				{
					esSw = goEfx.AddComponent< EffectSoundSwitch>();
				}

				esSw.LinkEffectSound( pidEffectSound );
			}
		}
	}

	//==============================================================================
	public bool					PlayFxBattleEffect( int pidEffectSound )
	{
		// Returns true only when an effect player exists and the lookup succeeds; the sound is
		// non-exclusive and played at Vector3.zero.
		bool	ret				= false;

		int		pid;
		if ( null != _playEfx )
		{
			if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleEffectSoundPID( pidEffectSound, out pid ) )
			{
				ret = true;

				Vector3	pos		= Vector3.zero;
				playFX( pid, false, ref pos );
			}
		}

		return ret;
	}

	//==============================================================================
	public void					StopFxBattleEffect( int pidEffectSound )
	{
		if ( null == _playEfx )
			return;

		int		pidCheck;
		// Resolves the same mapping PlayFxBattleEffect used, so the stop targets the PID that was
		// played.
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleEffectSoundPID( pidEffectSound, out pidCheck ) )
		{
			_playEfx.StopPlayFX( pidCheck );
		}
	}

	//==============================================================================
	public void					PlayUI( Info_Sound.E_UI eType )
	{
		if ( null == _playEfx )
			return;

		int		pid;
		// UI sounds bypass positioning and go through the player's separate UI path.
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetUISoundPID( eType, out pid ) )
		{
			_playEfx.PlayUI( pid );
		}
	}

	//==============================================================================
	void						loadAndPlayFx( int pid, bool bAllowDupPlay, bool bExclusiveSound = false, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = false, bool bIgnoreTimeScale = false )
	{
		if ( null == _playEfx )
			return;

		// When duplicates are not allowed, a PID already playing ends the call. IsPlayingFX is
		// also handed the exclusive and restore flags.
		if ( ( false == bAllowDupPlay ) && ( true == _playEfx.IsPlayingFX( pid, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, true ) ) )
		{
			return;
		}

		// Queues the PID if it is not already known, then asks the player to play it once loading
		// is done, so a sound not yet loaded can still be requested.
		enqueueFxLoading( pid );
		_playEfx.PlayFXAfterLoadingDone( pid, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, bIgnoreTimeScale );
	}

	//==============================================================================
	public void					LoadAndPlayFxUnit( Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bAllowDupPlay )
	{
		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxUnitSoundRandomPID( eType, efxFixedPID, out pid ) )
		{
			// Uses the defaults: not exclusive, no BGM restore, and time scale respected.
			loadAndPlayFx( pid, bAllowDupPlay );
		}
	}

	//==============================================================================
	public void					LoadAndPlayFxEtc( Info_Sound.E_FX_ETC eType, bool bAllowDupPlay, bool bExclusiveSound, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound )
	{
		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxEtcPID( eType, out pid ) )
		{
			// Only the etc family passes ducking and time-scale flags through this path.
			bool	bIgnoreTimeScale	= Info_Sound.IsFxEtcIgnoreTimeScale( eType );
			loadAndPlayFx( pid, bAllowDupPlay, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, bIgnoreTimeScale );
		}
	}

	//==============================================================================
	public void					LoadAndPlayFxBattleHit( Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bAllowDupPlay )
	{
		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleHitSoundRandomPID( eType, efxFixedPID, out pid ) )
		{
			loadAndPlayFx( pid, bAllowDupPlay );
		}
	}

	//==============================================================================
	public void					LoadAndPlayFxBattleAtk( Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bAllowDupPlay )
	{
		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxBattleAtkSoundRandomPID( eType, efxFixedPID, out pid ) )
		{
			loadAndPlayFx( pid, bAllowDupPlay );
		}
	}

	//==============================================================================
	public void					PlayFxEtc( Info_Sound.E_FX_ETC eType, bool bExclusiveSound )
	{
		// Unlike the other families, the etc default plays at Vector3.zero rather than the
		// listener position.
		Vector3		pos		= Vector3.zero;
		PlayFxEtc( eType, bExclusiveSound, ref pos );
	}

	//==============================================================================
	public void					PlayFxEtc( Info_Sound.E_FX_ETC eType, bool bExclusiveSound, Transform tr )
	{
		Vector3		pos		= tr.position;
		PlayFxEtc( eType, bExclusiveSound, ref pos );
	}

	//==============================================================================
	public void					PlayFxEtc( Info_Sound.E_FX_ETC eType, bool bExclusiveSound, ref Vector3 pos )
	{
		if ( null == _playEfx )
			return;

		int		pid;
		if ( true == MonoSingleton< Info_Manager>.instance.Sound.GetFxEtcPID( eType, out pid ) )
		{
			bool	bIgnoreTimeScale	= Info_Sound.IsFxEtcIgnoreTimeScale( eType );
			playFX( pid, bExclusiveSound, ref pos, bIgnoreTimeScale );
		}
	}

	//==============================================================================
	void						playFX( int pid, bool bExclusiveSound, ref Vector3 pos, bool bIgnoreTimeScale = false )
	{
		// Has no null check of its own; every caller checks _playEfx first.
		_playEfx.PlayFX( pid, bExclusiveSound, ref pos, bIgnoreTimeScale );
	}

	//==============================================================================
	public void					VolumeDownBgmFromExclusiveSound()
	{
		if ( null != _playBGM )
		{
			// Passed to the effect player as its ducking callback; it fades the BGM using
			// _exclusiveVolumeRate (0.3 by default) at _fadeOutSpeed.
			_playBGM.SetVolumeFadeDown( _exclusiveVolumeRate, _fadeOutSpeed );
		}
	}

	//==============================================================================
	public void					RestoreBgmFromExclusiveSound()
	{
		// The restore callback fades back at _fadeInSpeed, gated by
		// _restoreBgmVolumeWhenExclusiveSoundPlayDone.
		if ( ( null != _playBGM ) && ( true == _restoreBgmVolumeWhenExclusiveSoundPlayDone ) )
		{
			_playBGM.SetVolumeRestore( _fadeInSpeed );
		}
	}

	//==============================================================================
	public void					OnCineBattleCryEfxForceQuit()
	{
		if ( null != _playEfx )
		{
			// Forwarded only; without an effect player the call does nothing.
			_playEfx.OnCineBattleCryEfxForceQuit();
		}
	}
}
