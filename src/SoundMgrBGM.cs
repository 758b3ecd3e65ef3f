/*
 * Plays one looping background track at a time through two SoundPlay players on a persistent
 * object, and cross-fades by swapping which player is current. Create must be used so that init
 * builds both players. LoadAndPlay fetches a clip by ID from Info_Manager and hands it to play.
 * _volume is the user's level: SetVolume changes it, while fade-down and restore move only the
 * player's volume and keep _volume as the level to return to.
 */
using UnityEngine;
using BaseNetwork;

public class SoundMgrBgm : CachingMonoBehaviour
{
#region [member]

    /// <summary>
    /// Last requested track. Each LoadAndPlay replaces it even when the load yields nothing, and
    /// StopPlay clears it.
    /// </summary>
    Info_Sound.Runtime_Audio _currBGM;

    SoundPlay _soundPlay;
    /// <summary>
    /// Holds the outgoing track while it fades. It is exchanged with _soundPlay on each faded track
    /// change.
    /// </summary>
    SoundPlay _soundPlayFadeOut;

    float _volume;

#endregion


#region [get/set]

    public bool isPlaying
    {
        get
        {
            if(null == _soundPlay)
                return false;

            return _soundPlay.isPlaying;
        }
    }

#endregion


#region [static fun]

    public static SoundMgrBgm Create(float vol)
    {
        GameObject curObj = new GameObject("__SoundPlayBGM(DontDestroyOnLoad)__");
        // Keeps the object and both child players alive across scene loads.
        GameObject.DontDestroyOnLoad(curObj);

        SoundMgrBgm inst = curObj.AddComponent<SoundMgrBgm>();
        inst.init(vol);

        return inst;
    }

#endregion


#region [fun]

    void init(float vol)
    {
        Transform trans = this.cachingTR;

        _soundPlay = SoundPlay.Create(trans);
        _soundPlayFadeOut = SoundPlay.Create(trans);

        _volume = vol;
    }


    public void ForceDestroy()
    {
        GameObject.Destroy(cachingGO);
    }

    protected override void OnDestroy()
    {
        _currBGM = null;

        _soundPlay = null;
        _soundPlayFadeOut = null;

        base.OnDestroy();
    }


    public void LoadAndPlay(int soundPID, bool isFade, float fadeInSpeed, float fadeOutSpeed)
    {
        _currBGM = MonoSingleton<Info_Manager>.instance.Sound.LoadAudioClip(soundPID);
        if( null != _currBGM && null != _currBGM.clip )
            play(isFade, fadeInSpeed, fadeOutSpeed);
    }


    // stop sound by runtime
    public void StopPlay()
    {
        if ( null != _currBGM )
        {
            if( null != _soundPlay)   _soundPlay.ForceStop(false);
            if( null != _soundPlayFadeOut) _soundPlayFadeOut.ForceStop(false);

            _currBGM = null;
        }
    }


    void play(bool isFade, float fadeInSpeed, float fadeOutSpeed)
    {
        if(null == _currBGM || null == _soundPlay)
            return;

        // The same clip is already on the current player, so it is only restarted if stopped; a
        // running track is not restarted by a repeated request.
        if (_currBGM.clip == _soundPlay.audioClip)
        {
            if(!_soundPlay.isPlaying)
                _soundPlay.Play(_currBGM, _volume, true, isFade, fadeInSpeed);
        }
        else
        {
            // A fade needs a previous clip to fade from. With no fade or no prior clip, the
            // current player is simply given the new clip.
            if(null != _soundPlay.audioClip && isFade)
            {
                var temp = _soundPlayFadeOut;

                _soundPlayFadeOut = _soundPlay;
                _soundPlay = temp;
                
                // The old track keeps sounding on the swapped-out player while its volume drops to
                // 0 at fadeOutSpeed, as the other player starts the new clip.
                _soundPlayFadeOut.SetVolumeFadeOut(0f, fadeOutSpeed, true);
            }
        

            _soundPlay.Play(_currBGM, _volume, true, isFade, fadeInSpeed);
        }
    }


    public bool IsMute()
    {
        return (_volume <= 0f);
    }

    public void SetVolume(float vol)
    {
        _volume = vol;
        
        if(null == _soundPlay)
            return;

        if(_volume > 0f)
        {
            if(_soundPlay.isPlaying)
            {
                _soundPlay.ChangeVolume(_volume);
            }
            else
            {
                // Raising the volume above zero restarts _currBGM if it is not playing. play
                // returns early when StopPlay has cleared _currBGM.
                play(false, 0f, 0f);
            }
        }
        else if(_soundPlay.isPlaying)
        {
            _soundPlay.ChangeVolume(_volume);
        }
    }

    public void SetVolumeFadeOut(float vol, float fadeOutSpeed)
    {
        if(null != _soundPlay && _soundPlay.isPlaying)
        {
            _soundPlay.SetVolumeFadeOut(vol, fadeOutSpeed, false);
        }
    }

    public void SetVolumeFadeIn(float vol, float fadeInSpeed)
    {
        if(null != _soundPlay && _soundPlay.isPlaying)
        {
            _soundPlay.SetVolumeFadeIn(vol, fadeInSpeed);
        }
    }

    public void SetVolumeFadeDown(float exclusiveVolumeRate, float fadeOutSpeed)
    {
        // Example: with _volume 0.8 and a rate of 0.5, the player fades to 0.4. _volume stays 0.8,
        // so SetVolumeRestore fades back to 0.8.
        float vol = _volume * exclusiveVolumeRate;
        SetVolumeFadeOut(vol, fadeOutSpeed);
    }

    public void SetVolumeRestore(float fadeInSpeed)
    {
        SetVolumeFadeIn(_volume, fadeInSpeed);
    }


#endregion
}
