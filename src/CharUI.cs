/*
 * Shows a character sprite in a UI slot, spins it when the player drags horizontally, and plays a
 * social motion when it is tapped. Create adds CharUI to a slot object. SetCharImmediately (same
 * frame) or SetChar (spread over frames) turns a character PID into a prefab and stores the loaded
 * sprite in the SPRITE_DATA value _data, which forwards motion, rotation and picking calls to
 * CharUISpriteData. PlayStart starts the first motion and a per-frame coroutine that turns drags
 * into Y rotation and a press-and-release without movement into a pick. Close or destruction
 * releases the sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Define;

public class CharUI : CachingMonoBehaviour, ICharAniCtrl
{
    const float c_depthForAdjustLayer = 50f; // UICamera가 sprite를 받아들이기 위.
    const SpriteAniName.E_TYPE c_defIdle = SpriteAniName.E_TYPE.Social_Idle;

    // unit data
    struct SPRITE_DATA
    {
        /// <summary>
        /// IsSameSprite compares against this name, so a repeated request for the same prefab keeps
        /// the current sprite instead of reloading it.
        /// </summary>
        string _prefabName;

        CharUISpriteData _spriteData;

        /// <summary>
        /// When true, PlayStart tries the social motion first and taps can start it. When false,
        /// taps never start a motion.
        /// </summary>
        bool _doPickingMotion;

        /// <summary>
        /// Builds the sprite data and records the name and picking flag. It returns true in every
        /// path.
        /// </summary>
        public bool Create(CharUI uiChar, int iPID, string prefabName, GameObject prefab, SpriteLinker spriteLinker
            , bool bSetPickingMotions, int renderSortingOrder, SpriteAniName.E_TYPE idleMotion, bool bSoundPlay)
        {
			_prefabName = prefabName;
            _spriteData = CharUISpriteData.Create(uiChar, iPID, prefab, spriteLinker, renderSortingOrder, idleMotion, bSoundPlay);
			_doPickingMotion = bSetPickingMotions;

            return true;
        }

        // Call On OnDstroy, Close
        public bool Release()
        {
            // Returns true only when a sprite existed and was destroyed. Clearing the name makes
            // the next SetChar load again, even for the same PID.
            bool bRet = false;

            _prefabName = null;

            if (_spriteData != null)
            {
                bRet = _spriteData.Destroy();
                _spriteData = null;
            }

            return bRet;
        }

        public void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
        {
            if (_spriteData != null)
                _spriteData.LoadMotionAudioClips(eAniName);
        }

        public bool IsSameSprite(string prefabName)
        {
            return _prefabName != null && _prefabName.Equals(prefabName);
        }

        public void PlayStart()
        {
            if (_spriteData != null)
                _spriteData.PlayStart(_doPickingMotion);
        }

        public void RotateSprite(float rotY)
        {
            if (_spriteData != null)
                _spriteData.RotateSprite(rotY);
        }

        public bool PickingTest(ref Vector2 posPick)
        {
			// A missing sprite returns true, which ends the Co_PickingTest loop. Otherwise it
			// returns false so the loop keeps polling, even after a successful pick.
			if (_spriteData == null)
				return true; // Force break.

			if (_doPickingMotion && _spriteData.PickingTest(ref posPick))
            	onCharPicked();

			return false;
        }

        void onCharPicked()
        {
            // The social motion starts only from idle, so taps while another motion plays are
            // ignored.
            if (_spriteData == null || _spriteData.isIdle == false)
                return;

            _spriteData.DoMotion(SpriteAniName.E_TYPE.Social);
        }

        public void SetMotion(SpriteAniName.E_TYPE eAniName)
        {
			if (_spriteData != null)
				_spriteData.SetMotion(eAniName);
		}

        public void SetIdle()
        {
			if (_spriteData != null)
				_spriteData.SetIdle();
		}

        public bool Is_PlayMotion(SpriteAniName.E_TYPE eAniName)
        {
            if (_spriteData != null)
                return _spriteData.IsPlayClip(eAniName);
            else
                return false;
        }
    }


	/// <summary>
	/// Converts the mouse position to world space for picking. Without it, PlayStart does not start
	/// the picking coroutine.
	/// </summary>
	UnityEngine.Camera _uiCamera;

	/// <summary>
	/// Sets the rotation speed and is the hit target for drags and taps. It is taken from this
	/// object or, failing that, from its parent.
	/// </summary>
	BoxCollider2D _boxCollider;

    Transform _trSpriteParent; // 회전, 상하 반전에 사용
    /// <summary>
    /// Falls back to this object's transform before Init creates the holder and after OnDestroy
    /// clears it.
    /// </summary>
    public Transform trSpriteParent
    {
        get { return _trSpriteParent == null ? cachingTR : _trSpriteParent; }
    }


    float rotAreaSizeX
    {
        // Sets degrees per drag pixel so that a drag across the whole collider width turns the
        // sprite 180 degrees. For a width of 300, 180 / 300 = 0.6, the same as the default. A zero
        // width gives zero speed instead of a division by zero.
        set { _rotSpeed = (value == 0f) ? 0f : (180f/* rotDegree per 1 boxcollider with */  / value); }
    }

    float _rotDegreeByDrag = 0f;

    float _rotSpeed = 0.6f; // rotDegree per 1 drag-pixel.

    /// <summary>
    /// _isPushed marks a press that began over the collider. _isRotate marks that this press has
    /// moved the mouse. _prevMousePosX holds last frame's screen x.
    /// </summary>
    bool _isPushed;
    bool _isRotate;
    float _prevMousePosX;

    // imageSprite data.
    SPRITE_DATA _data = new SPRITE_DATA();


	/// <summary>
	/// Init runs at once, so the camera, collider and sprite holder exist before any SetChar call.
	/// </summary>
	public static CharUI Create(GameObject goCharPos)
	{
        CharUI charUI = goCharPos.AddComponent<CharUI>();
		charUI.Init();
		return charUI;
	}

	void Init()
	{
		// An object tagged UICamera with a Camera component must exist when Init runs.
		_uiCamera = UnityEngine.GameObject.FindGameObjectWithTag("UICamera").GetComponent<UnityEngine.Camera>();
		_boxCollider = GetComponent<BoxCollider2D>();
		
		if(_boxCollider == null)
		{
			_boxCollider = cachingTR.parent.GetComponent<BoxCollider2D>();
		}
		if(_boxCollider != null)
		{
			rotAreaSizeX = _boxCollider.size.x;
		}

        GameObject _go = new GameObject("SpriteAdjustPosAndFlat");
        _go.layer = cachingGO.layer;

        _trSpriteParent = _go.transform;
		_trSpriteParent.parent = this.cachingTR;
		_trSpriteParent.localPosition = new Vector3(0f, 0f, c_depthForAdjustLayer); // local position way camera needs.
		_trSpriteParent.localRotation = Quaternion.identity;
		_trSpriteParent.localScale = new Vector3(1f, 1f, 0.1f); // local z-scale effects to all children and chindren's children.


        // The sign of the holder's world x scale picks the drag delta function, so a mirrored slot
        // still turns the same way on screen. The world scale includes parent scales because the
        // holder is already parented. The check runs only once.
        if (_trSpriteParent.lossyScale.x > 0)
            _funcCalcDX = calcDX_ScalePlusX;
        else
            _funcCalcDX = calcDX_ScaleMinusX;
    }

    public void Remove()
    {
        Destroy(this);
    }

	public void Close()
	{
        // Stopping coroutines cancels a pending Co_LoadChar and the picking loop before the sprite
        // is released.
        StopAllCoroutines();

        _data.Release(); // when make instances for many many characters, it must be called on OnDestroy().
	}

    protected override void OnDestroy()
    {
        _data.Release(); // when make instances for many many characters, it must be called on OnDestroy().

		if (_trSpriteParent != null)
		{
			Destroy(_trSpriteParent.gameObject);
			_trSpriteParent = null;
		}
		_uiCamera = null;
		_boxCollider = null;

		_funcCalcDX = null;

		base.OnDestroy();
    }

    public void SetMotion(SpriteAniName.E_TYPE eAniName, bool bForcePlay = false)
    {
        // Unless forced, a motion that is already playing is not restarted.
        if (bForcePlay || _data.Is_PlayMotion(eAniName) == false)
            _data.SetMotion(eAniName);
    }

    public void SetIdle()
    {
        _data.SetIdle();
    }

    /// <summary>
    /// Returns false and changes nothing when the PID maps to the current prefab. Otherwise it
    /// closes the current sprite and resets the rotation angle and all drag state. Rotation speed
    /// is rederived from the collider, or set to 0.6 degrees per pixel if there is none.
    /// </summary>
    bool clearPrevDataIfNotSameSprite(int iPID, out string prefabName)
    {
        prefabName = getPrefabName(iPID);

        if (_data.IsSameSprite(prefabName))
            return false; // 기존 스프라이트 재사용 하므로 clear하지 않음.

        Close();
        if (_boxCollider != null)
            rotAreaSizeX = _boxCollider.size.x;
        else
            _rotSpeed = 0.6f;
        _rotDegreeByDrag = 0f;
        _isPushed = false;
        _isRotate = false;
        _prevMousePosX = 0f;
        return true;
    }

    GameObject getSpritePrefab(string prefabName, out SpriteLinker spriteLinker)
    {
        return SpriteDataPackMgr.LoadCharSpritePrefab(prefabName, out spriteLinker);
    }

    string getPrefabName(int iPID)
    {
        Info_Char.Master_Char charMaster;

        if (Info_Manager.instance.Char.TryGetCharData(iPID, out charMaster))
            return charMaster.PrefabName;

        return string.Empty;
    }

    /// <summary>
    /// Loads the prefab in this frame. Unlike SetChar, it does not call PlayStart, so the caller
    /// must do so to start a motion and enable picking. If no prefab is found, no sprite is
    /// created.
    /// </summary>
    public void SetCharImmediately(int iPID, bool bSetPickingMotions = true, int renderSortingOrder = 0, SpriteAniName.E_TYPE idleMotion = c_defIdle, bool bSoundPlay = false)
    {
        string prefabName;

        if (clearPrevDataIfNotSameSprite(iPID, out prefabName) == false)
            return; // 기존 스프라이트 재사용.

        SpriteLinker spriteLinker;
        GameObject prefab = getSpritePrefab(prefabName, out spriteLinker);
        if (prefab != null)
            _data.Create(this, iPID, prefabName, prefab, spriteLinker, bSetPickingMotions, renderSortingOrder, idleMotion, bSoundPlay);
    }

    // prefab data. 
    public void SetChar(int iPID, bool bSetPickingMotions = true, int renderSortingOrder = 0, SpriteAniName.E_TYPE idleMotion = c_defIdle, bool bSoundPlay = false, OnCharLoadingDoneFunc func = null)
    {
        string prefabName;

        if (clearPrevDataIfNotSameSprite(iPID, out prefabName) == false)
            return; // 기존 스프라이트 재사용.

        // A later SetChar for a different prefab closes this one first, which also stops this
        // pending coroutine.
        StartCoroutine(Co_LoadChar(iPID, prefabName, bSetPickingMotions, renderSortingOrder, idleMotion, bSoundPlay, func));
    }

    public delegate void OnCharLoadingDoneFunc();

    public void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
    {
        _data.LoadMotionAudioClips(eAniName);
    }

    public void PlayStart()
    {
        _data.PlayStart();

        // Picking needs the camera to convert mouse positions, so without a camera only the motion
        // starts.
        if (_uiCamera != null)
            StartCoroutine(Co_PickingTest());
    }


	/// <summary>
	/// Places the load, the sprite creation and the callback in separate frames. If no prefab is
	/// found, the coroutine ends early and func is never called. Otherwise func runs one frame
	/// after PlayStart.
	/// </summary>
	IEnumerator Co_LoadChar(int iPID, string prefabName, bool bSetPickingMotions, int renderSortingOrder, SpriteAniName.E_TYPE idleMotion, bool bSoundPlay, OnCharLoadingDoneFunc func)
    {
        // wait one frame for smooth bubbling gauge in SetChar's call-time.
        yield return null;


        SpriteLinker spriteLinker;
        GameObject prefab = getSpritePrefab(prefabName, out spriteLinker);
        if (prefab == null)
            yield break;


        // wait one frame for smooth bubbling gauge.
        yield return null;



        if (_data.Create(this, iPID, prefabName, prefab, spriteLinker, bSetPickingMotions, renderSortingOrder, idleMotion, bSoundPlay) == false)
            yield break;

        PlayStart();


        if (func != null)
        {
            // wait one frame for smooth bubbling gauge.
            yield return null;

            func();
        }
    }

    IEnumerator Co_PickingTest()
    {
        // Runs until the camera is cleared, Close stops it, or a pick finds no sprite.
        while (true)
        {
            // wait one frame.
            yield return null;

            if (_uiCamera == null)
                yield break;

            bool bJustReleased;
            // While a drag is rotating the sprite, picking is skipped. The frame that ends such a
            // drag also returns true, so letting go after a spin never counts as a tap.
            if (checkRotatingByDrag(out bJustReleased))
                continue;


            // do picking test.
            Vector2 posPick = _uiCamera.ScreenToWorldPoint(Input.mousePosition);

            if (_boxCollider != null)
            {
                // A raycast with zero direction reports the collider at the point. Only a hit on
                // this slot's collider lets a press start a drag or a release count as a tap.
                RaycastHit2D hit = Physics2D.Raycast(posPick, Vector2.zero);
                if (hit.collider != _boxCollider)
                    continue;
                
                // A press over the collider in this frame arms drag tracking, and picking is
                // skipped until the release.
                if (checkStartRotateByDrag())
                    continue;
            }

            // A tap is a press and release over the collider with no horizontal movement. Example:
            // pressing at x 100 and releasing at x 100 gives dx 0, so _isRotate stays false,
            // bJustReleased reaches here and the pick runs.
            if (bJustReleased)
            {
			    if (_data.PickingTest(ref posPick))
				 break;
            }
        }
	}


    public bool checkStartRotateByDrag()
    {
        bool bChecked = false;

        if (Input.GetMouseButtonDown(0))
        {
            bChecked = true;
            _isPushed = true;
            _isRotate = false;
            _prevMousePosX = Input.mousePosition.x;
            
        }

        return bChecked;
    }

    delegate float FuncCalcDX(float currPosX);

    FuncCalcDX _funcCalcDX;

    /// <summary>
    /// With a positive world x scale, dragging right gives a negative delta. Previous 100 and
    /// current 130 give -30, which at 0.6 degrees per pixel lowers the angle by 18.
    /// </summary>
    float calcDX_ScalePlusX(float currPosX)
    {
        return _prevMousePosX - currPosX;
    }

    /// <summary>
    /// Mirror of calcDX_ScalePlusX for a flipped holder, so the on-screen turn direction matches.
    /// </summary>
    float calcDX_ScaleMinusX(float currPosX)
    {
        return currPosX - _prevMousePosX;
    }


    /// <summary>
    /// Returns the rotation flag as it was before this frame, so the frame that ends a drag still
    /// reports rotating. bJustReleased is set only on the frame the button goes up after a tracked
    /// press.
    /// </summary>
    bool checkRotatingByDrag(out bool bJustReleased)
    {
        bool bChecked = _isRotate;
        bJustReleased = false;

        if (_isPushed)
        {
            if (Input.GetMouseButton(0))
            {
                float currPosX = Input.mousePosition.x;
                float dx = _funcCalcDX(currPosX);

                if (dx != 0f)
                {
                    _isRotate = true;
                    _rotDegreeByDrag += dx * _rotSpeed;


                    // Wraps the angle into 0 to 360. For example, 10 degrees minus 18 gives -8,
                    // which becomes 352.
                    if (_rotDegreeByDrag < 0f)
                    {
                        while (_rotDegreeByDrag < 0f)
                            _rotDegreeByDrag += 360f;
                    }
                    else
                    {
                        while (_rotDegreeByDrag > 360f)
                            _rotDegreeByDrag -= 360f;
                    }

                    _data.RotateSprite(_rotDegreeByDrag);
                }

                // Updated on every held frame, so each delta covers only one frame of movement.
                _prevMousePosX = currPosX;
            }
            else
            {
                bJustReleased = true;
                _isPushed = false;
                _isRotate = false;
            }
        }

        return bChecked;
    }

    /// <summary>
    /// Any finished or canceled animation returns the character to idle.
    /// </summary>
    public void OnAnimationComplete(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
    {
        SetIdle();
    }

    public bool IsEnableAniEventProcess()
    {
        return true;
    }

    /// <summary>
    /// These attack and spawn animation events are accepted and ignored in this view.
    /// </summary>
    public void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY)
    {}

    public void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY)
    {}

    public void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY)
    {}

    public void OnAniEvent_SummonerSpawn()
    {}
}
