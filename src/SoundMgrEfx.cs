/*
 * Manages sound-effect and UI-sound playback from a persistent object. Clip data comes from two
 * sources: a global dictionary, filled at creation by a coroutine that loads one ID per fixed
 * update, and a SoundMgrEfxLocal child that is rebuilt on each scene change and loads that scene's
 * IDs. Lookups check the global set first, then the local one. Immediate play calls drop a request
 * whose clip isn't ready. PlayFXAfterLoadingDone instead queues requests, and a single coroutine
 * plays them in order as their clips become available.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BaseNetwork;

public class SoundMgrEfx : CachingMonoBehaviour
{
#region [struct/class]

    /// <summary>
    /// A class rather than a struct, so IsPlayingFX can change a queued request in place through
    /// the foreach variable.
    /// </summary>
    private class LOADING_AND_PLAY_DATA
    {
        public int soundPID;
        public bool isExclusiveSound;
        public bool isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound;
        public Vector3 pos;
        public bool bIgnoreTimeScale;

        public LOADING_AND_PLAY_DATA(int pid, bool bExclusive, bool bRestoreFromExclusive, ref Vector3 vPos, bool ignoreTimeScale)
        {
            soundPID = pid;
            isExclusiveSound = bExclusive;
            isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = bRestoreFromExclusive;
            pos = vPos;
            bIgnoreTimeScale = ignoreTimeScale;
        }
    }

#endregion


#region [member]

    /// <summary>
    /// Clips kept for the whole session, keyed by sound ID. An entry can hold null if its load
    /// returned null, and it still counts as found.
    /// </summary>
    Dictionary<int, Info_Sound.Runtime_Audio> _dicClipGlobal = new Dictionary<int, Info_Sound.Runtime_Audio>();

    SoundMgrEfxLocal _playLocal;

    /// <summary>
    /// Pending play requests in arrival order. The flag below keeps at most one draining coroutine
    /// started at a time.
    /// </summary>
    Queue<LOADING_AND_PLAY_DATA> _queWaitLoadingAndPlay = new Queue<LOADING_AND_PLAY_DATA>();
    bool _isWaitLoadingCoroutineRun = false;

#endregion


#region [get/set]

    public SoundPlayOnce exclusiveSound
    {
        get
        {
            if(null == _playLocal)
                return null;

            return _playLocal.exclusiveSound;
        }
    }

#endregion


#region [static fun]

    public static SoundMgrEfx Create
        (
        List<int> lstGlobalPID
        , List<int> lstLocalPID
        , float volFX
        , float volUI
        , float fadeInSpeed
        , float fadeOutSpeed
        , float excVolRate
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
        )
    {
        GameObject curObj = new GameObject("__SoundPlayEfx(DontDestroyOnLoad)__");
        GameObject.DontDestroyOnLoad(curObj);

        SoundMgrEfx inst = curObj.AddComponent<SoundMgrEfx>();
        inst.init(lstGlobalPID, lstLocalPID, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);

        return inst;
    }

#endregion


#region [fun]

    void init
        (
        List<int> lstGlobalPID
        , List<int> lstLocalPID
        , float volFX
        , float volUI
        , float fadeInSpeed
        , float fadeOutSpeed
        , float excVolRate
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
        )
    {
        // Global IDs are copied into a new queue so the coroutine can consume them without
        // emptying the caller's list.
        if(lstGlobalPID.Count > 0)
        {
            Queue<int> quePID = new Queue<int>();
            foreach(int pid in lstGlobalPID)
                quePID.Enqueue(pid);

            StartCoroutine(co_LoadGlobalClips(quePID));
        }
        
        initPlayLocal(lstLocalPID, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
    }

    public void ForceDestroy()
    {
        GameObject.Destroy(cachingGO);
    }

    /// <summary>
    /// Drops pending requests and resets the flag, so the next PlayFXAfterLoadingDone starts a
    /// draining coroutine again.
    /// </summary>
    void OnDisable()
    {
        _queWaitLoadingAndPlay.Clear();
        _isWaitLoadingCoroutineRun = false;
    }

    protected override void OnDestroy()
    {
        _dicClipGlobal.Clear();
        _dicClipGlobal = null;

        _queWaitLoadingAndPlay.Clear();
        _queWaitLoadingAndPlay = null;

        _playLocal = null;

        base.OnDestroy();
    }
    
    public void OnChangeScene
        (
        List<int> lstLocalPID
        , float volFX
        , float volUI
        , float fadeInSpeed
        , float fadeOutSpeed
        , float excVolRate
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
        )
    {
        // The previous scene's local player is discarded before a new one is created and given the
        // new scene's IDs.
        if(null != _playLocal)
            _playLocal.ForceDestroy();

        initPlayLocal(lstLocalPID, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
    }

    void initPlayLocal
        (
        List<int> lstLocalPID
        , float volFX
        , float volUI
        , float fadeInSpeed
        , float fadeOutSpeed
        , float excVolRate
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcStart
        , SoundMgrEfxLocal.OnExclusiveSoundPlay funcDone
        )
    {
        _playLocal = SoundMgrEfxLocal.Create(this.cachingTR, volFX, volUI, fadeInSpeed, fadeOutSpeed, excVolRate, funcStart, funcDone);
        EnqueueLocalLoading(lstLocalPID);
    }

    void destroyPlayLocal()
    {
        if(null != _playLocal)
        {
            _playLocal.ForceDestroy();
            _playLocal = null;
        }
    }

    IEnumerator co_LoadGlobalClips(Queue<int> quePID)
    {
        while(quePID.Count > 0)
        {
            int pid = quePID.Dequeue();
            // Duplicate IDs are loaded once. The result is stored even if it is null, so the ID is
            // then treated as found.
            if(!_dicClipGlobal.ContainsKey(pid))
            {
                var audio = MonoSingleton<Info_Manager>.instance.Sound.LoadAudioClip(pid);
                _dicClipGlobal.Add(pid, audio);
            }

            // Loads one ID per fixed update rather than all IDs at once.
            yield return new WaitForFixedUpdate();
        }
    }
    

    
#region [load&get soundClip]
    
    public void EnqueueLocalLoading(List<int> lstLocalPID)
    {
        if(null == _playLocal)
            return;

        foreach(int pid in lstLocalPID)
        {
            enqueueLocalLoading(pid);
        }
    }

    public void EnqueueLocalLoading(int pid)
    {
        if(null == _playLocal)
            return;

        enqueueLocalLoading(pid);
    }

    void enqueueLocalLoading(int pid)
    {
        // IDs already in the global dictionary are not loaded again locally. This check sees only
        // the global clips loaded so far.
        if( !_dicClipGlobal.ContainsKey(pid) )
        {
            _playLocal.EnqueueLocalLoading(pid);
        }
    }

    bool getRuntimeSound(int pid, out Info_Sound.Runtime_Audio audio)
    {
        bool isFind = false;
        audio = null;

        // Global clips take priority. A found entry may still carry null audio, and callers check
        // for that separately.
        isFind = _dicClipGlobal.TryGetValue(pid, out audio);

        if( !isFind && null != _playLocal)
        {
            isFind = _playLocal.GetRuntimeSound(pid, out audio);
        }

        return isFind;
    }

#endregion


#region [Play Sound]


public void PlayNcFX(GameObject goNc, AudioClip clip, int priority, bool bLoop, float fVolume, float fPitch)
{
    if( null != _playLocal)
    {
        _playLocal.PlayNcFX(goNc, clip, priority, bLoop, fVolume, fPitch);
    }
}

    public void PlayFX( int soundPID, bool isExclusiveSound, ref Vector3 pos, bool bIgnoreTimeScale)
    {
        Info_Sound.Runtime_Audio audio;
        // The found flag is ignored. An ID that is not loaded yet, or was loaded as null, makes
        // this call do nothing rather than wait.
        getRuntimeSound(soundPID, out audio);

        if(null != audio)
        {
            // Immediate plays always pass true for restoring the BGM volume after an exclusive
            // sound.
            _playLocal.PlayFX(soundPID, audio, isExclusiveSound, true, ref pos, bIgnoreTimeScale);

        }
    }

    public void PlayFXAfterLoadingDone(int soundPID, bool isExclusiveSound, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, bool bIgnoreTimeScale)
    {
        // With no position given, the sound plays at the origin.
        Vector3 pos = Vector3.zero;
        PlayFXAfterLoadingDone(soundPID, isExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref pos, bIgnoreTimeScale);
    }

    public void PlayFXAfterLoadingDone(int soundPID, bool isExclusiveSound, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref Vector3 pos, bool bIgnoreTimeScale)
    {
        _queWaitLoadingAndPlay.Enqueue(new LOADING_AND_PLAY_DATA(soundPID, isExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref pos, bIgnoreTimeScale));

        // Only the first request of a batch starts the coroutine; later ones join the queue it is
        // draining.
        if( !_isWaitLoadingCoroutineRun )
            StartCoroutine(Co_WaitFxLoadingDoneAndPlay());
    }

    IEnumerator Co_WaitFxLoadingDoneAndPlay()
    {
        _isWaitLoadingCoroutineRun = true;

        while(_queWaitLoadingAndPlay.Count > 0)
        {
            // Peek leaves the request in the queue while its clip loads, so IsPlayingFX still
            // counts it as waiting.
            LOADING_AND_PLAY_DATA data = _queWaitLoadingAndPlay.Peek();
            
            Info_Sound.Runtime_Audio audio;
            if(getRuntimeSound(data.soundPID, out audio))
            {
                // A request whose ID resolves to null audio is dropped without playing.
                if(null != audio)
                    _playLocal.PlayFX(data.soundPID, audio, data.isExclusiveSound, data.isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound, ref data.pos, data.bIgnoreTimeScale);

                _queWaitLoadingAndPlay.Dequeue();
                // After one sound plays, the loop goes on to serve any remaining requests.
                continue;
            }

            // The head request blocks those behind it: nothing later in the queue plays until this
            // ID is found.
            yield return new WaitForFixedUpdate();
        }

        _isWaitLoadingCoroutineRun = false;
    }

    public void StopPlayFX(int soundPID)
    {
        _playLocal.StopPlayFX(soundPID);
    }

    public bool IsPlayingFX(int soundPID, bool bExclusiveSound=false, bool bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound=false, bool bIncludeWaitToPlay=true)
    {
        if(bIncludeWaitToPlay)
        {
            // A request still waiting in the queue counts as playing.
            foreach(LOADING_AND_PLAY_DATA data in _queWaitLoadingAndPlay)
            {
                // Example: a query with bExclusiveSound true and the restore flag false clears the
                // restore flag on the matching queued request. A query that passes true leaves the
                // flag as it was.
                if(data.soundPID == soundPID)
                {
                    // 단순히, 플레이중에 bgm volume이 변경될 수 있는 옵션을 강제로 설정하려는 것을 막기 위함..
                    if(bExclusiveSound && !bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound)
                        data.isRestoreBgmVolumeAfterPlayDoneIfExclusiveSound = false;
                    
                    // Only the first queued request with this ID is examined and possibly changed.
                    return true;
                }
            }
        }

        // Without a queued match, the local player answers and receives the same flags.
        return _playLocal.IsPlayingFX(soundPID, bExclusiveSound, bRestoreBgmVolumeAfterPlayDoneIfExclusiveSound);
    }

    public void PlayUI(int soundPID)
    {
        Info_Sound.Runtime_Audio audio;
        getRuntimeSound(soundPID, out audio);

        if(null != audio)
        {
            _playLocal.PlayUI(soundPID, audio);
        }
    }

#endregion


#region [volume]

    public bool IsMute()
    {
        // With no local player nothing can be heard, so the manager reports itself as muted.
        if(null == _playLocal)
            return true;

        return _playLocal.IsMute();
    }

    public void SetVolumeFX(float vol)
    {
        if(null != _playLocal)
        {
            _playLocal.SetVolumeFX(vol);
        }
    }

    public void SetVolumeUI(float vol)
    {
        if(null != _playLocal)
        {
            _playLocal.SetVolumeUI(vol);
        }
    }

#endregion


#region network

    /// <summary>
    /// Forwarded to the local player; does nothing before one exists.
    /// </summary>
    public void NotifyTimeScaleChanged(float fTimeScale)
    {
        if (null != _playLocal)
        {
            _playLocal.NotifyTimeScaleChanged(fTimeScale);
        }
    }

#endregion

    public void OnCineBattleCryEfxForceQuit()
    {
        if (null != _playLocal)
        {
            _playLocal.OnCineBattleCryEfxForceQuit();
        }
    }

#endregion
}
