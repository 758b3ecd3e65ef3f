/*
 * Wraps one loaded UI character sprite and tracks whether it is idle. At creation it picks a muted
 * or a sound-playing variant. The static Create builds the subclass, whose constructor sets
 * _sprite, and then Init applies the sort order and validates the idle clip. Motion calls switch
 * between the idle clip and other motions, and Destroy removes the sprite object.
 */
using UnityEngine;

public class CharUISpriteData
{
    SpriteCharUI _sprite;
    

    SpriteAniName.E_TYPE _eIdleAniName;

    bool _isIdle = false;
    public bool isIdle { get { return _isIdle; } }


    public static CharUISpriteData Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker, int renderSortingOrder, SpriteAniName.E_TYPE eIdleAniName, bool bSoundPlay)
    {
        CharUISpriteData charData = null;

        if (bSoundPlay)
            charData = CharUISpriteDataWithSound.Create(uiChar, iPID, prefab, spriteLinker);
        else
            charData = CharUISpriteDataMute.Create(uiChar, iPID, prefab, spriteLinker);

        charData.Init(renderSortingOrder, eIdleAniName);

        return charData;
    }

    void Init(int renderSortingOrder, SpriteAniName.E_TYPE eIdleAniName)
    {
        _eIdleAniName = eIdleAniName;
        _isIdle = true;

        _sprite.SetSortOrder(renderSortingOrder);

        // If the requested idle clip does not exist on this sprite, plain Idle is used instead.
        if (_sprite.Ani_IsValidClip(_eIdleAniName) == false)
            _eIdleAniName = SpriteAniName.E_TYPE.Idle;
    }

    protected void setSrite(SpriteCharUI sp)
    {
        _sprite = sp;
    }

    /// <summary>
    /// Returns whether a sprite existed. Only then is its object destroyed and a memory release
    /// requested.
    /// </summary>
    public virtual bool Destroy()
    {
        bool bRet = _sprite != null;

        if (bRet)
        {
            GameObject.Destroy(_sprite.cachingGO);
            _sprite = null;

            GameManager.MemoryRelease();
        }
        
        return bRet;
    }


    public virtual void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
    { }


    public bool IsValidClip(SpriteAniName.E_TYPE eAniName)
    {
        return (_sprite == null) ? false : _sprite.Ani_IsValidClip(eAniName);
    }

    public bool IsPlayClip(SpriteAniName.E_TYPE eAniName)
    {
        return (_sprite == null) ? false : _sprite.Ani_IsPlaying(eAniName);
    }


    public void PlayStart(bool bStartWithSocialMotion)
    {
        if (_sprite == null)
            return;

        // The social motion is tried first when requested. If it cannot play, the idle clip loops
        // instead.
        if (bStartWithSocialMotion && _sprite.Ani_PlaySocial())
        {
            _isIdle = false;
        }
        else
        {
            _sprite.Ani_Play(_eIdleAniName, true, false, false);
            _isIdle = true;
        }
    }

    public void RotateSprite(float rotY)
    {
        if (_sprite != null)
            _sprite.RotateSprite(rotY);
    }

    public bool PickingTest(ref Vector2 posPick)
    {
        if (_sprite == null)
            return true;

        return _sprite.PickingTest(ref posPick);
    }

    public void DoMotion(SpriteAniName.E_TYPE eAniName)
    {
        // Callers check _sprite before calling. The idle flag clears only if the clip actually
        // started.
        if (_sprite.Ani_Play(eAniName, true, false, false) == true)
            _isIdle = false;
    }

    public void SetMotion(SpriteAniName.E_TYPE eAniName)
    {
        // A request for the idle clip goes through SetIdle. Repeating the current non-idle motion
        // calls stop-and-reset instead of playing it again.
        if (eAniName == _eIdleAniName)
            SetIdle();
        else if (_sprite != null)
        {
            if (!_isIdle && _sprite.Ani_IsCurrentName(eAniName))
                _sprite.Ani_StopAndResetFrame();
            else
                DoMotion(eAniName);
        }
    }

    public void SetIdle()
    {
        // Idle is replayed only when coming from another motion, so repeated calls do not restart
        // it.
        if (_sprite != null && !_isIdle)
        {
            _sprite.Ani_Play(_eIdleAniName, true, false, false);
            _isIdle = true;
        }
    }

}


public class CharUISpriteDataMute : CharUISpriteData
{
    CharUISpriteDataMute(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        SpriteCharUIMute sprite = SpriteCharUIMute.Create(uiChar, iPID, prefab, spriteLinker);
        base.setSrite(sprite);
    }

    public static CharUISpriteDataMute Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        CharUISpriteDataMute cdata = new CharUISpriteDataMute(uiChar, iPID, prefab, spriteLinker);

        return cdata;
    }
}


public class CharUISpriteDataWithSound : CharUISpriteData
{
    /// <summary>
    /// Typed reference to the same sprite as the base _sprite, kept for loading audio. It is
    /// cleared before the base destroys the object.
    /// </summary>
    SpriteCharUIWithSound _spriteWithSound;
    
    CharUISpriteDataWithSound(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        _spriteWithSound = SpriteCharUIWithSound.Create(uiChar, iPID, prefab, spriteLinker);
        base.setSrite(_spriteWithSound);
    }

    public static CharUISpriteDataWithSound Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        CharUISpriteDataWithSound cdata = new CharUISpriteDataWithSound(uiChar, iPID, prefab, spriteLinker);

        return cdata;
    }

    public override bool Destroy()
    {
        _spriteWithSound = null;

        return base.Destroy();
    }


    public override void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
    {
        if (_spriteWithSound == null)
            return;

        _spriteWithSound.LoadMotionAudioClips(eAniName);
    }
    
}
