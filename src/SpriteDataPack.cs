/*
 * Wraps one sprite character instance built under a root transform, holding its SpriteInfo, a
 * SpriteAnimator, the renderers under the Animation object and the part instances, and drives
 * their scale, sorting order, shader properties, picking and damage circles. CreateSpriteDataPack
 * is the entry point and runs the constructor only after SpriteInfo, Animation and the animator
 * are all found. SetUse and SetUnuse reparent and toggle the instance so it can be reused, and
 * SetUnuse also resets the shader colors and ground cull value. Destroy cleans up the parts and
 * animator and nulls the references, so members that dereference them must not be called
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteDataPack
{
    public const string		SPRITECHAR_SHADER					= "SR/SpriteCharUnlit";
    /// <summary>
    /// Shader property names; setShaderVariable writes them only to materials that report the
    /// property, so materials using another shader are left alone.
    /// </summary>
    public const string		SPRITECHAR_SHADERVAR_ZOMBIE_TEX		= "_Zombie_Tex";
    public const string		SPRITECHAR_SHADERVAR_ZOMBIE_MODE		= "_Zombie_Mode";
    public const string		SPRITECHAR_SHADERVAR_SPRITE_COLOR	= "_SpriteColor";
    public const string		SPRITECHAR_SHADERVAR_ADDITIVE_COLOR	= "_AdditiveColor";
    public const string		SPRITECHAR_SHADERVAR_GROUND_CULL_NORMALIZED_Y = "_GroundCullNormalizedY";
    public const string		SPRITECHAR_ZOMBIE_TEX_PATH			= "Prefab/Effect/Char/Zombie";

    private SpriteInfo							_spriteInfo;
    private SpriteAnimator						_spriteAnim;
    private Transform							_trAnim;
    private GameObject							_goInstRoot;
    private Transform							_trInstRoot;
    private Renderer[]							_renderers;
    /// <summary>
    /// Part instances keyed by part type, filled by SpritePart.InitParts in the constructor;
    /// sorting order, effect scale and Destroy all iterate it.
    /// </summary>
    private Dictionary<SpritePart.E_PART_TYPE, SpritePart.PART_INFO>	_dicPartInst;

	protected
    SpriteDataPack(	SpriteInfo			si,
					SpriteAnimator		sa,
					Animation			anim,
					SpriteLinker		spriteLinker,
					Shader				shader4Sprite,
					Texture2D			texZombie,
					bool				bLobbyChar	)
    {
        _spriteInfo		= si;
        _spriteAnim		= sa;
        // anim is dereferenced without a check; CreateSpriteDataPack only reaches here with a
        // non-null Animation.
        _trAnim			= anim.transform;
        _goInstRoot		= si.cachingGO;
        _trInstRoot		= si.cachingTR;
        _renderers		= _trAnim.GetComponentsInChildren<Renderer>();
        
        // Materials are replaced before the shader loop below, so the shader swap applies to the
        // replaced materials.
        if(spriteLinker != null && _renderers != null) {
            spriteLinker.ReplaceMaterials(_renderers);
        }
        
        _trAnim.localPosition	= Vector3.zero;
        // The animation transform is moved to the root's origin and turned about Y only, by
        // adjustDirRotY degrees.
        _trAnim.localRotation	= Quaternion.Euler(0, _spriteInfo.adjustDirRotY, 0);
        
        // Scale is applied to the animation transform before the parts are initialized on it.
        ApplyInitScale();
        
        SpritePart.InitParts(_spriteInfo, spriteLinker, _trAnim, out _dicPartInst);
        
        // shader 설정.
        if(shader4Sprite != null) {
            foreach(Renderer renderer in _renderers) {
                // Renderer.materials hands back per-renderer material instances, so the shader and
                // properties set here stay on this character.
                foreach(Material material in renderer.materials) {
                    material.shader = shader4Sprite;
                    // The zombie texture is bound only when both zombie properties exist, and the
                    // mode starts at 0 so the effect is off until SetZombieMode(true).
                    if(texZombie != null && material.HasProperty(SPRITECHAR_SHADERVAR_ZOMBIE_TEX) && material.HasProperty(SPRITECHAR_SHADERVAR_ZOMBIE_MODE)) {
                        material.SetTexture(SPRITECHAR_SHADERVAR_ZOMBIE_TEX, texZombie);
                        material.SetFloat(SPRITECHAR_SHADERVAR_ZOMBIE_MODE, 0f);
                    }
                }
            }
        }
    }

    public Transform			trInstRoot			{	get{ return _trInstRoot; 					}	}
    public SpriteInfo			spriteInfo			{	get{ return _spriteInfo; 					}	}
	public Transform			trAnimator			{	get{ return _trAnim; 						}	}
    public Renderer[]			renderers			{	get{ return _renderers; 					}	}

    public float				spriteRadius		{	get{ return _spriteInfo.GetSpriteRadius(); 	}	}
    public bool					isFixedInTheGround	{	get{ return _spriteInfo.isFixedInTheGround;	}	}

    public bool					isAniPlaying		{	get{ return _spriteAnim.isAniPlaying;		}	}
    public bool					isAniPaused			{	get{ return _spriteAnim.isAniPaused;		}	}

	/// <summary>
	/// Returns false with sdp null when no SpriteInfo is found on the root or its children, no
	/// Animation is in the children, or the animator cannot be created. Sound effects are loaded
	/// only for non-lobby characters, after construction.
	/// </summary>
	public static bool
    CreateSpriteDataPack(	Transform		trInstRoot,
							SpriteLinker	spriteLinker,
							Shader			shader4Sprite,
							Texture2D		texZombie,
							bool			bLobbyChar,
							out SpriteDataPack sdp)
    {
        bool bRet				= false;
        sdp						= null;
        SpriteInfo si			= trInstRoot.GetComponent<SpriteInfo>();
        if(si == null)
			si				= trInstRoot.GetComponentInChildren<SpriteInfo>();
        
        if(si != null)
        {
            Animation anim		= trInstRoot.GetComponentInChildren<Animation>();
            if(anim != null)
            {
                SpriteAnimator sa = SpriteAnimator.CreateSpriteAnimator(si, spriteLinker, anim);
                if(sa != null)
                {
                    sdp			= new SpriteDataPack(si, sa, anim, spriteLinker, shader4Sprite, texZombie, bLobbyChar);
                    if(bLobbyChar == false)
						MonoSingleton<SoundManager>.instance.LoadSpriteFx(sdp);
                    bRet		= true;
                }
            }
        }
        
        return bRet;
    }

    /// <summary>
    /// Order matters: the animator is destroyed and each part cleaned up before the dictionary is
    /// cleared and dropped.
    /// </summary>
    public virtual void
    Destroy()
    {
        _spriteInfo				= null;
        if(_spriteAnim != null)
        {
            _spriteAnim.Destroy();
            _spriteAnim			= null;
        }
        
        _trAnim					= null;
        _goInstRoot				= null;
        _trInstRoot				= null;
        _renderers				= null;
        
        if(_dicPartInst != null)
        {
            foreach(KeyValuePair<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> pair in _dicPartInst)
            {
                SpritePart.PART_INFO pi = pair.Value;
                pi.CleanUp();
            }
            _dicPartInst.Clear();
			_dicPartInst		= null;
        }
    }
    
    /// <summary>
    /// Toggles the cached root GameObject; after Destroy this reference is null.
    /// </summary>
    public virtual void
    SetActive(	bool	bActive	)
    {
        _goInstRoot.SetActive(bActive);
    }

    /// <summary>
    /// Reparenting also resets the root's local position, rotation and scale, so any earlier
    /// SetScale on the root is overwritten with one.
    /// </summary>
    public void
    SetParent(	Transform	trParent	)
    {
        _trInstRoot.parent			= trParent;
        _trInstRoot.localPosition	= Vector3.zero;
        _trInstRoot.localRotation	= Quaternion.identity;
        _trInstRoot.localScale		= Vector3.one;
    }
    
    /// <summary>
    /// Direction factor applies to X only, for example adjustDirScaleX -1 and init scale 1.5 give
    /// (-1.5, 1.5, 1.5); a negative X mirrors the sprite.
    /// </summary>
    private void
    ApplyInitScale()
    {
        float initScale				= _spriteInfo.GetInitScale();
        _trAnim.localScale			= new Vector3(_spriteInfo.adjustDirScaleX * initScale, initScale, initScale);
    }
    
    /// <summary>
    /// Keeps only the direction factor and drops the init scale, for example (-1, 1, 1).
    /// </summary>
    public void
    ApplyRawScale()
    {
        _trAnim.localScale			= new Vector3(_spriteInfo.adjustDirScaleX, 1, 1);
    }
    
    /// <summary>
    /// UI scale multiplies the init scale, for example init 2 and UI factor 0.5 give 1, so the
    /// result is (adjustDirScaleX, 1, 1).
    /// </summary>
    public void
    ApplyAdjustScaleOnUI()
    {
        float uiScale				= _spriteInfo.GetInitScale() * _spriteInfo.GetAdjustScaleOnUI();
        _trAnim.localScale			= new Vector3(_spriteInfo.adjustDirScaleX * uiScale, uiScale, uiScale);
    }
    
    /// <summary>
    /// Returns false with offsetY 0 when ground culling is off, so callers can tell "disabled" from
    /// a real zero offset.
    /// </summary>
    public bool
    GetGroundCullOffsetY(	out float offsetY	)
    {
        if(!_spriteInfo.useGroundCull) {
            offsetY					= 0;
            return false;
        }

        offsetY						= _spriteInfo.GetGroundCullOffsetY();
        return true;
    }
    
    /// <summary>
    /// The same order goes to every renderer and every part, keeping the parts at the same sorting
    /// layer position as the body.
    /// </summary>
    public void
    SetRendererSortingOrder(	int		nSortOrder	)
    {
        if(_renderers != null)
        {
            foreach(Renderer renderer in _renderers)
            {
                renderer.sortingOrder	= nSortOrder;
            }
        }
        
        if(_dicPartInst != null)
        {
            foreach(KeyValuePair<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> pair in _dicPartInst)
            {
                SpritePart.PART_INFO pi = pair.Value;
                pi.SetRenderSortingOrder(nSortOrder);
            }
        }
    }

    public float
    GetColliderRadius()
    {
        return _spriteInfo.GetColliderRadius();
    }
    
    public void
    AdjustPartsEffectScale(	float	scale	)
    {
        if(_dicPartInst != null)
        {
            foreach(KeyValuePair<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> pair in _dicPartInst)
            {
                SpritePart.PART_INFO pi = pair.Value;
                pi.AdjustPartsEffectScale(scale);
            }
        }
    }

    /// <summary>
    /// Fills five fields of localBound through SpriteInfo; UpdateDamageCircle reads centerX and
    /// bottomY from the same struct.
    /// </summary>
    public void
    CalcLocalBoundaryInfo(		float					charScale, 
								ref SpriteCharScene.LOCAL_BOUNDARY_INFO localBound	)
    {
        _spriteInfo.CalcLocalBoundaryInfo(charScale, out localBound.topX, out localBound.topY,
                                                    out localBound.centerX, out localBound.centerY,
                                                    out localBound.bottomY);
    }
    
    /// <summary>
    /// Scales the root uniformly, on top of the scale held by the animation transform below it.
    /// </summary>
    public void
    SetScale(	float scale		)
    {
        _trInstRoot.localScale	= new Vector3(scale, scale, scale);
    }

    /// <summary>
    /// Stops at the first destroyed renderer and nulls _renderers, so renderers before it keep the
    /// new value while later calls return at once and sorting order skips renderers too.
    /// </summary>
    private void
    setShaderVariable(	string	varName,
						ref Color	color	)
    {
        if(_renderers == null)
			return;

        foreach(Renderer renderer in _renderers) {
            if(renderer == null) {
                Debug.LogWarning("SpriteDataPack.setShaderVariable(Color) - renderer has been destroyed!!");
                _renderers = null;
                break;
            }
            foreach(Material material in renderer.materials) {
                if(material.HasProperty(varName)) {
                    material.SetColor(varName, color);
                }
            }
        }
    }

    /// <summary>
    /// Same rule as the Color overload, for float properties.
    /// </summary>
    private void
    setShaderVariable(	string	varName,
						float	value	)
    {
        if(_renderers == null)
			return;

        foreach(Renderer renderer in _renderers) {
            if(renderer == null) {
                Debug.LogWarning("SpriteDataPack.setShaderVariable(float) - renderer has been destroyed!!");
                _renderers = null;
                break;
            }
            foreach(Material material in renderer.materials) {
                if(material.HasProperty(varName)) {
                    material.SetFloat(varName, value);
                }
            }
        }
    }
    
    /// <summary>
    /// Activation comes before reparenting, then Idle plays with no cross-fade and not as a damage
    /// motion.
    /// </summary>
    public void
    SetUse(		Transform	trUseParent	)
    {
        SetActive(true);
        SetParent(trUseParent);
        Anim_Play(SpriteAniName.E_TYPE.Idle, false, false);
    }
    
    /// <summary>
    /// Shader state is reset after hiding: sprite color white, additive color clear (all zero),
    /// ground cull 0, so the next user starts from defaults.
    /// </summary>
    public void
    SetUnuse(	Transform	trUnuseParent	)
    {
        SetParent(trUnuseParent);
        SetActive(false);
        
        Color spriteColor			= Color.white;
        Color additiveColor			= Color.clear;
        SetSpriteColor(ref spriteColor);
        SetAdditiveColor(ref additiveColor);
        SetGroundCullNormalizedY(0);
    }

    /// <summary>
    /// The zombie mode property is written as 1 for on and 0 for off.
    /// </summary>
    public void
    SetZombieMode(	bool	bZombie	)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_ZOMBIE_MODE, bZombie ? 1.0f : 0.0f);
    }

    public void
    SetSpriteColor(		ref Color color	)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_SPRITE_COLOR, ref color);
    }
    
    public void
    SetAdditiveColor(	ref Color color	)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_ADDITIVE_COLOR, ref color);
    }
    
    public void
    SetGroundCullNormalizedY(	float	uiPosY	)
    {
        setShaderVariable(SPRITECHAR_SHADERVAR_GROUND_CULL_NORMALIZED_Y, uiPosY);
    }
    
    /// <summary>
    /// Tests picking circles in list order and stops at the first hit; circles whose CalcToRTC
    /// returns false are skipped. One RealtimeCircle2D is reused for all of them, and the world X
    /// scale is passed as the direction.
    /// </summary>
    private bool
    hitTestPickingCircles(		ref Vector2		vPickPos,
								float			charScale,
								Transform		trSprite	)
    {
        bool bRet				= false;
        int nCnt				= _spriteInfo.pickingCircles.Count;
        if(nCnt > 0)
        {
            RealtimeCircle2D rtc = new RealtimeCircle2D();
            float charDir		= trSprite.lossyScale.x;
            for(int i=0; i<nCnt; i++)
            {
                SpriteInfo.CIRCLE_INFO ci = _spriteInfo.pickingCircles[i];
                if(ci.CalcToRTC(ref rtc, charScale, charDir) == true)
                {
                    if(rtc.PickingTest(ref vPickPos) == true)
                    {
                        bRet	= true;
                        break;
                    }
                }
            }
        }
        
        return bRet;
    }
    
    /// <summary>
    /// The circle sits above the bottom point: center y = position + bottomY + offset + radius, so
    /// with bottomY -0.2, offset 0 and radius 0.5 the center is 0.3 above the position and its
    /// lowest point 0.2 below. Its radius comes from the bottom damage circle radius.
    /// </summary>
    private bool
    hitTestPickingBottomCircle(	ref Vector2		vPickPos,
								float			charScale,
								Transform		trSprite,
								float			localCenterX,
								float			localBottomY	)
    {
        bool bRet				= false;
        if(_spriteInfo.useBottomPickingCircle == true)
        {
            RealtimeCircle2D rtc= new RealtimeCircle2D();
            rtc.radius			= _spriteInfo.GetBottomDamageCircleRadius(charScale);
            rtc.center			= trSprite.position;
            rtc.center.x		+= localCenterX;
            rtc.center.y		+= localBottomY + _spriteInfo.GetBottomPickingCircleOffsetY(charScale) + rtc.radius;
            if(rtc.PickingTest(ref vPickPos) == true)
            {
                bRet			= true;
            }
        }
        
        return bRet;
    }

    /// <summary>
    /// The bottom circle is tried only when no picking circle hit, and its local center and bottom
    /// are computed only then.
    /// </summary>
    public bool
    HitTestPicking(	ref Vector2				vPickPos,
					float					charScale,
					Transform				trSprite	)
    {
        bool bRet				= hitTestPickingCircles(ref vPickPos, charScale, trSprite);
        
        if(bRet == false && _spriteInfo.useBottomPickingCircle == true)
        {
            float localCenterX	= _spriteInfo.CalcLocalSimpleCenterX();
            float localBottomY	= _spriteInfo.CalcLocalSimpleBottomY(charScale);
            bRet				= hitTestPickingBottomCircle(ref vPickPos, charScale, trSprite, localCenterX, localBottomY);
        }
        
        return bRet;
    }

    /// <summary>
    /// Adds nothing when the list is null or already holds circles, so callers must clear it to
    /// refresh. One circle is added per damage circle with a center node, whatever CalcToRTC
    /// returns, then the bottom circle if enabled.
    /// </summary>
    public void
    UpdateDamageCircle(			float						charScale, 
								Transform					trSprite, 
								ref SpriteCharScene.LOCAL_BOUNDARY_INFO	localBound, 
								ref List<RealtimeCircle2D>	out_dcList	)
    {
        if(_spriteInfo == null || out_dcList == null)
            return;
        if(out_dcList.Count > 0)
            return;

        int nCnt				= _spriteInfo.damageCircles.Count;
        if(nCnt > 0)
        {
            float charDir		= trSprite.lossyScale.x;
            for(int i=0; i<nCnt; i++)
            {
                SpriteInfo.CIRCLE_INFO ci = _spriteInfo.damageCircles[i];
                if(ci.center.node != null)
                {
                    RealtimeCircle2D rtc	= new RealtimeCircle2D();
                    ci.CalcToRTC(ref rtc, charScale, charDir);
                    out_dcList.Add(rtc);
                }
            }
        }
        
        if(_spriteInfo.useBottomDamageCircle)
        {
            RealtimeCircle2D rtc	= new RealtimeCircle2D();
            rtc.radius		= _spriteInfo.GetBottomDamageCircleRadius(charScale);
            // Unlike picking, the bottom damage circle uses localBound centerX and bottomY rather
            // than the simple center and bottom values.
            rtc.center		= trSprite.position;
            rtc.center.x	+= localBound.centerX;
            rtc.center.y	+= localBound.bottomY + _spriteInfo.GetBottomDamageCircleOffsetY(charScale) + rtc.radius;
            out_dcList.Add(rtc);
        }
    }

	/// <summary>
	/// Anim_ and Ani_ members forward to the SpriteAnimator, which is null after Destroy.
	/// </summary>
	public void
	Anim_SetListener(	SpriteChar	listener	)
	{
		_spriteAnim.SetAniEventListener(listener);
	}

	public bool
	Anim_IsValid(	SpriteAniName.E_TYPE	eAniName	)
	{
		return _spriteAnim.IsValid(eAniName);
	}

	public bool
	Anim_Play(	SpriteAniName.E_TYPE	eAniName	,
				bool					bCrossFade	,
				bool					isDamageOrHitPieceMotion)
	{
		return _spriteAnim.Play(eAniName, bCrossFade, isDamageOrHitPieceMotion);
	}
	
	public bool
	Ani_IsLinkedMotionPlaying(		)
	{
		return _spriteAnim.IsLinkedPlaying();
	}
	
	public float
	Ani_PlayLinkedMotionEnd(		)
	{
		return _spriteAnim.PlayLinkedMotionEnd();
	}

	public void
	Anim_UpdateEvent(	)
	{
		_spriteAnim.Update();
	}
	
	public void
	Anim_SetSpeed(	float	speed	)
	{
		_spriteAnim.SetSpeed(speed);
	}
	
	public void
	Anim_ResetSpeed(		)
	{
		_spriteAnim.ResetSpeed();
	}

	public void
	Anim_Pause(		)
	{
		_spriteAnim.Pause();
	}

	public void
	Anim_Resume(		)
	{
		_spriteAnim.Resume();
	}

	public void
	Anim_Stop(		)
	{
		_spriteAnim.Stop();
	}

	public void
	Anim_StopAndResetFrame(		)
	{
		_spriteAnim.StopAndResetFrame();
	}

	public void
	Anim_SetTimedPause(	float	timePaused	)
	{
		_spriteAnim.SetTimedPause(timePaused);
	}

	public void
	Anim_CancelTimedPause(		)
	{
		_spriteAnim.CancelTimedPause();
	}
	
	public float
	Anim_GetSkillFadeOutEndTime(	bool			bAddLoopTime	)
	{
		return _spriteAnim.GetSkillFadeOutEndTime(bAddLoopTime);
	}

	public float
	Anim_GetTotalTime(			)
	{
		return _spriteAnim.GetTotalTime();
	}

	public float
	Anim_GetTotalTime(			SpriteAniName.E_TYPE eAniName	)
	{
		return _spriteAnim.GetTotalTime(eAniName);
	}

	public float
	Anim_GetRemainTime(			)
	{
		return _spriteAnim.GetRemainTime();
	}

	/// <summary>
	/// SetParent resets the root scale to one before X is set to dirScaleX, and the animation keeps
	/// only its direction factor, so the init scale is dropped during the effect.
	/// </summary>
	public void
	OnCineBattleCryEfxStart(	Transform	trParent	,
								float		dirScaleX	)
	{
		SetParent(trParent);
		trInstRoot.localScale	= new Vector3(dirScaleX, 1, 1);
		ApplyRawScale();
	}
	
	/// <summary>
	/// Reparenting resets the root scale to one, and the init scale is restored on the animation
	/// transform.
	/// </summary>
	public void
	OnCineBattleCryEfxFinish(	Transform	trParent	)
	{
		SetParent(trParent);
		ApplyInitScale();
	}

	/// <summary>
	/// The force quit is forwarded only while an animation is playing.
	/// </summary>
	public void
	OnCineBattleCryEfxForceQuitByUI()
	{
		if(_spriteAnim.isAniPlaying == true)	{
			_spriteAnim.OnCineBattleCryEfxForceQuitByUI();
		}
	}
}
