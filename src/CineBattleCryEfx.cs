/*
 * Plays a full-screen "battle cry" cinematic for one character, and hides the normal in-game UI
 * while it runs. CineBattleCryEfxMgr is a singleton created on demand that survives scene loads.
 * It owns a CineBattleCryCard, which draws a unit card into its own RenderTexture with a dedicated
 * camera. It also keeps the children of the scene's first UIAnchor so it can hide and restore
 * them. Playing records the character and effect instance, calls SetReady to draw the card and
 * push that texture into every CineBattleCryCardTarget material, and then waits on an
 * EffectAnimWatcher. Both a natural end and a forced quit go through onCineBattleCryEfxFinished,
 * which undoes every step of the start.
 */
using UnityEngine;
using System.Collections.Generic;

// Battlecry 시네마틱.
public class CineBattleCryCard : CachingMonoBehaviour
{
	[SerializeField] private UIRoot				_uiRoot;
	[SerializeField] private Camera				_camera;
	[SerializeField] private SRCardObjectCreator	_uiCard;

	/// <summary>
	/// Passed as the third RenderTexture constructor argument, which is the depth-buffer bit count,
	/// so 0 requests no depth buffer.
	/// </summary>
	private const int kTargetTex_NumMipmap = 0;
	private RenderTexture	_texCineBattleCryCard;
	[SerializeField] private int	_texWidth = 115;
	/// <summary>
	/// Besides sizing the texture, the height also pins the UIRoot heights in init.
	/// </summary>
	[SerializeField] private int	_texHeight = 168;

	/// <summary>
	/// Returns null when the prefab is missing or init fails, and destroys the instance in the
	/// failure case, so callers must handle null.
	/// </summary>
	public static CineBattleCryCard Load(Transform trParent)
	{
		GameObject go			= SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/CineBattleCryCard") as GameObject;
		if (go == null)
			return null;
		go						= Instantiate(go) as GameObject;
		CineBattleCryCard cineBattleCryCard		= go.GetComponent<CineBattleCryCard>();
		if (cineBattleCryCard == null)
			cineBattleCryCard	= go.AddComponent<CineBattleCryCard>();

		if (!cineBattleCryCard.init(trParent))
		{
			Destroy(go);
			go						= null;
			cineBattleCryCard		= null;
		}
		return cineBattleCryCard;
	}
	/// <summary>
	/// Tries ARGB32, then ARGB4444, then ARGB1555. If none of them is supported, texFormat stays
	/// ARGB32.
	/// </summary>
	bool init(Transform trParent)
	{
		RenderTextureFormat texFormat	= RenderTextureFormat.ARGB32;
		if (!SystemInfo.SupportsRenderTextureFormat(texFormat))
		{
			RenderTextureFormat[] checkFormats	= { RenderTextureFormat.ARGB4444, RenderTextureFormat.ARGB1555 };
			foreach (RenderTextureFormat eRenderTexFormat in checkFormats)
			{
				if (SystemInfo.SupportsRenderTextureFormat(eRenderTexFormat))
				{
					texFormat		= eRenderTexFormat;
					break;
				}
			}
		}

		_texCineBattleCryCard	= new RenderTexture(_texWidth, _texHeight, kTargetTex_NumMipmap, texFormat);
		if (_texCineBattleCryCard == null)
			return false;
		// On a failed Create the texture is released and cleared, so DoRender later returns null
		// and the targets keep their old texture.
		if (!_texCineBattleCryCard.Create())
		{
			_texCineBattleCryCard.Release();
			_texCineBattleCryCard		= null;
			return false;
		}

		_camera.targetTexture	= _texCineBattleCryCard;
		// Setting manual, minimum and maximum height to the same value fixes the root's virtual
		// height at _texHeight, so the card layout fits the texture whatever the screen size.
		_uiRoot.manualHeight	= _texHeight;
		_uiRoot.minimumHeight	= _texHeight;
		_uiRoot.maximumHeight	= _texHeight;

		Transform tr	= cachingTR;
		tr.parent		= trParent;
		// Parked far from the origin, at the same offset the manager uses, so the card camera's
		// content stays apart from the playing field.
		tr.localPosition	= new Vector3(-99999f, -99999f, -99999f);

		// Stays inactive until DoRender, and the manager's finish handler deactivates it again.
		SetActive(false);
		return true;
	}
	protected override void OnDestroy ()
	{
		_uiRoot					= null;
		_camera					= null;
		_uiCard					= null;
		if (_texCineBattleCryCard != null)
		{
			_texCineBattleCryCard.Release();
			_texCineBattleCryCard	= null;
		}
		base.OnDestroy ();
	}

	/// <summary>
	/// Fills the card with the character's own data when PlayerCharInfo exists. Otherwise it builds
	/// a plain unit card from the PID with awake, evolution and grade all 0. In both cases the cost
	/// comes from the deck slot found by UID. The camera renders once, synchronously, so the
	/// returned texture already holds the card.
	/// </summary>
	public RenderTexture DoRender(ICharObj charObj)
	{
		if (_texCineBattleCryCard != null)
		{
			SetActive(true);
			int iPID		= charObj.GetPID();
			int iCost		= MonoSingleton<Info_Manager>.instance.InGame.GetMyDeckSlotCardCost(charObj.GetUID());
			PlayerCharInfo pCharInfo	= charObj.GetPlayerCharInfo();
			if (pCharInfo != null)
			{
				_uiCard.SetUnitCardData(pCharInfo, true, iCost);
			}
			else
			{
				int iAwake	= 0;
				byte btEvo	= 0;
				byte btGrade	= 0;
				_uiCard.SetCardData(SRCardObject.ECARD_TYPE.UNIT, iPID, iAwake, btEvo, btGrade, true, iCost);
			}
			_camera.Render();
		}
		return _texCineBattleCryCard;
	}
}

public class CineBattleCryCardTarget : MonoBehaviour
{
	private Material	_mtrlCard;

	/// <summary>
	/// Can be called more than once, because it returns early once a material is held. Without its
	/// own Renderer, the first child renderer's material is shared with every other child renderer,
	/// so one SetTexture updates them all. With no renderers at all, SetTexture does nothing.
	/// </summary>
	public void Init()
	{
		if (_mtrlCard != null)
			return;

		Renderer rendererObj	= GetComponent<Renderer>();
		if (rendererObj != null)
		{
			_mtrlCard		= rendererObj.material;
		}
		else
		{
			Renderer[] arrRenderers	= GetComponentsInChildren<Renderer>(true);
			if (arrRenderers != null)
			{
				foreach (object objRenderer in arrRenderers)
				{
					rendererObj		= objRenderer as Renderer;
					if (_mtrlCard == null)
						_mtrlCard		= rendererObj.material;
					else
						rendererObj.material	= _mtrlCard;
				}
			}
		}
	}

	public void SetTexture(Texture tex)
	{
		if (_mtrlCard != null)
		{
			_mtrlCard.mainTexture	= tex;
		}
	}

	void OnDestroy()
	{
		_mtrlCard		= null;
	}
}

public class CineBattleCryEfxInst : CachingMonoBehaviour
{
	private List<CineBattleCryCardTarget>	_lstTarget;

	/// <summary>
	/// A null prefab yields null. The component is added rather than looked up, so the prefab
	/// should not already carry one.
	/// </summary>
	public static CineBattleCryEfxInst Create(GameObject prefab)
	{
		CineBattleCryEfxInst	cineBattleCryEfxInst	= null;
		if (prefab != null)
		{
			GameObject go		= Instantiate(prefab) as GameObject;
			cineBattleCryEfxInst	= go.AddComponent<CineBattleCryEfxInst>();
			cineBattleCryEfxInst.init();
		}
		return cineBattleCryEfxInst;
	}
	protected override void OnDestroy ()
	{
		_lstTarget				= null;
		base.OnDestroy ();
	}
	
	/// <summary>
	/// Uses CineBattleCryCardTarget components already in the prefab. Only when there are none does
	/// it search by name and add them.
	/// </summary>
	void init()
	{
		Transform tr	= cachingTR;
		CineBattleCryCardTarget[] arrCardTargets	= tr.GetComponentsInChildren<CineBattleCryCardTarget>();
		if (arrCardTargets != null && arrCardTargets.Length > 0)
		{
			_lstTarget	= new List<CineBattleCryCardTarget>(arrCardTargets);
		}
		else
		{
			_lstTarget	= new List<CineBattleCryCardTarget>();
			fillTargets(tr);
		}
	}
	/// <summary>
	/// Depth-first search. A node named "Card_obj" gets the component, and its own children are not
	/// searched.
	/// </summary>
	void fillTargets(Transform tr)
	{
		int iNumChild	= tr.childCount;
		for (int i=0; i<iNumChild; ++i)
		{
			Transform child		= tr.GetChild(i);
			if ("Card_obj".Equals(child.name))
			{
				CineBattleCryCardTarget cardTarget	= child.gameObject.AddComponent<CineBattleCryCardTarget>();
				cardTarget.Init();
				_lstTarget.Add(cardTarget);
			}
			else
			{
				fillTargets(child);
			}
		}
	}

	/// <summary>
	/// Re-parents the effect under the manager at the origin, turned 180 degrees around Y, then
	/// draws the card once and applies the texture to every target.
	/// </summary>
	public void SetReady(Transform trParent, CineBattleCryCard cineCard, ICharObj charObj)
	{
		Transform tr	= cachingTR;
		tr.parent		= trParent;
		tr.localPosition	= Vector3.zero;
		tr.localRotation	= Quaternion.Euler(0, 180, 0);
		tr.localScale	= Vector3.one;

		// CineBattleEffCard 적용하면 됨.
		if (cineCard != null && _lstTarget != null)
		{
			RenderTexture texCineCard	= cineCard.DoRender(charObj);
			if (texCineCard != null)
			{
				foreach (var cardTarget in _lstTarget)
				{
					cardTarget.SetTexture(texCineCard);
				}
			}
		}
	}
}

public class CineBattleCryEfxMgr : CachingMonoBehaviour
{
	/// <summary>
	/// The single live manager. It is null before Preload or play, after UnLoad, and after
	/// destruction.
	/// </summary>
	private static CineBattleCryEfxMgr		This		= null;
	/// <summary>
	/// Creates the manager on first use and marks it DontDestroyOnLoad so it outlives scene
	/// changes.
	/// </summary>
	private static bool checkThis()
	{
		if (This == null)
		{
			GameObject go		= new GameObject("___CineBattleCryEfx__");
			DontDestroyOnLoad(go);
			This				= go.AddComponent<CineBattleCryEfxMgr>();
			This.init();
		}
		return This != null;
	}

	public static void Preload()
	{
		checkThis();
	}
	public static void UnLoad()
	{
		if (This != null)
		{
			Destroy(This.cachingGO);
			This				= null;
		}
	}

	/// <summary>
	/// Re-captures the UI after a scene load, because the anchor children kept earlier belong to
	/// the old scene. Unlike init, it does not check the scene type.
	/// </summary>
	public static void PostChangeScene()
	{
		if (This != null)
			This.initInGameUI();
	}

	public static void OnOptionPopupClosed(bool useCineBattleCry)
	{
		if (useCineBattleCry)
		{
			CineBattleCryEfxMgr.Preload();
		}
		else
		{
			CineBattleCryEfxMgr.UnLoad();
		}
	}
	public static bool IsCineBattleCryChar(ICharObj charObj)
	{
		return This == null ? false : This.isCineBattleCryChar(charObj);
	}
	public static bool IsCineBattleCryPlaying()
	{
		return This == null ? false : This.isCineBattleCryPlaying();
	}

	public static void PlayCineBattleCryEfx(ICharObj charObj, CineBattleCryEfxInst efxInst)
	{
		if (checkThis())
			This.playCineBattleCryEfx(charObj, efxInst);
	}
	/// <summary>
	/// Only reports whether this character owns the running cinematic, by reference comparison; it
	/// changes no state.
	/// </summary>
	public static bool OnAniEventAttackBattleCry(ICharObj charObj)
	{
		bool bBattleCry		= false;
		if (This != null && This.isCineBattleCryChar(charObj))
		{
			bBattleCry		= true;
		}
		return bBattleCry;
	}
	public static void ForceQuitCineBattleCryEfx(bool bQuitByUITouch)
	{
		if (This != null)
			This.forceQuitCineBattleCryEfx(bQuitByUITouch);
	}
	/// <summary>
	/// Returns true only when the given character was the one playing, after forcing the cinematic
	/// to quit.
	/// </summary>
	public static bool ForceQuitCineBattleCryEfxIfThisChar(ICharObj charObj)
	{
		bool bChanged		= false;
		if (This != null && This.isCineBattleCryChar(charObj))
		{
			This.forceQuitCineBattleCryEfx(false);
			bChanged			= true;
		}
		return bChanged;
	}

	private CineBattleCryCard					_cineCard;
	private GameObject[]					_goInGameUIs;
	private UI_InGameUI_CineBattleCry		_uiCineBattleCry;
	private CineBattleCryEfxInst			_instEfx;
	private ICharObj						_playCharObj;

	private Vector3			_posAdjust		= new Vector3(-99999, -99999, -99999);



	protected override void OnDestroy ()
	{
		This				= null;
		_cineCard			= null;
		_instEfx			= null;
		_playCharObj		= null;
		_goInGameUIs		= null;

		if (_uiCineBattleCry != null)
		{
			Destroy(_uiCineBattleCry.cachingGO);
			_uiCineBattleCry	= null;
		}

		base.OnDestroy();
	}

	void init()
	{
		Transform tr			= cachingTR;
		tr.localPosition		= _posAdjust;
		tr.localRotation		= Quaternion.identity;
		tr.localScale			= Vector3.one;
		if (_cineCard == null)
			_cineCard				= CineBattleCryCard.Load(tr);

		// In any other scene the UI is captured later through PostChangeScene.
		if (MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
			initInGameUI();
	}

	/// <summary>
	/// Returns early in modes where the map reports the cinematic as not playable. When the anchor
	/// has no children, _goInGameUIs keeps its earlier value.
	/// </summary>
	void initInGameUI()
	{
		// 튜토일 경우는 무시.
		if (!MonoSingleton<Info_Manager>.instance.Map.IsCineBattleCryPlayableMode())
			return;

		UIAnchor uiAnchor		= GameObject.FindObjectOfType(typeof(UIAnchor)) as UIAnchor;
		if (uiAnchor == null)
			return;

		Transform trAnchor		= uiAnchor.transform;

		int iNumChild			= trAnchor.childCount;
		if (iNumChild > 0)
		{
			_goInGameUIs			= new GameObject[iNumChild];
			for (int i=0; i<iNumChild; ++i)
			{
				_goInGameUIs[i]			= trAnchor.GetChild(i).gameObject;
			}
		}

		// CineBattleCry UI.
		_uiCineBattleCry			= UI_InGameUI_CineBattleCry.Load(trAnchor);
	}

	bool isCineBattleCryChar(ICharObj charObj)
	{
		return _playCharObj == charObj;
	}
	bool isCineBattleCryPlaying()
	{
		return _instEfx != null;
	}

	void setActiveInGameUIs(bool bActive)
	{
		if (_goInGameUIs == null)
			return;
		foreach (object objGo in _goInGameUIs)
		{
			GameObject go		= objGo as GameObject;
			go.SetActive(bActive);
		}
	}

	/// <summary>
	/// Exits before touching any state when the character has no master info. The character and
	/// instance are stored first, so IsCineBattleCryChar is already true while the later start
	/// callbacks run. After that, the camera, UI, panel and character are told to start, and only
	/// then is the effect placed and watched.
	/// </summary>
	void playCineBattleCryEfx(ICharObj charObj, CineBattleCryEfxInst efxInst)
	{
		Info_Char.Master_Char	masterInfo	= charObj.GetMasterCharInfo();
		if (masterInfo == null)
			return;

		_playCharObj							= charObj;
		_instEfx								= efxInst;

		CameraEffector.OnCineBattleCryEfxStart();

		setActiveInGameUIs(false);

		if (_uiCineBattleCry != null)
			_uiCineBattleCry.OnCineBattleCryEfxStart(masterInfo.masterBattleCrySkill);

		Transform tr							= cachingTR;
		_playCharObj.OnCineBattleCryEfxStart(tr);

		_instEfx.SetReady(tr, _cineCard, charObj);

		EffectAnimWatcher effWatcher			= EffectAnimWatcher.Create(_instEfx.cachingGO, 0f);
		effWatcher.CheckStart(onCineBattleCryEfxFinished);
	}
	/// <summary>
	/// Runs on the watcher's callback and from forceQuitCineBattleCryEfx. Each step checks for
	/// null, so a second call is harmless.
	/// </summary>
	void onCineBattleCryEfxFinished(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		if (_cineCard != null)
			_cineCard.SetActive(false);


		if (_instEfx != null)
		{
			Destroy(_instEfx.cachingGO);
			_instEfx			= null;
		}

		setActiveInGameUIs(true);

		if (_uiCineBattleCry != null)
			_uiCineBattleCry.OnCineBattleCryEfxFinish();

		if (_playCharObj != null)
			_playCharObj.OnCineBattleCryEfxFinish();

		// Receives the character before the field is cleared on the next line.
		CameraEffector.OnCineBattleCryEfxFinish(_playCharObj);

		_playCharObj							= null;
	}

	/// <summary>
	/// A quit by UI touch with a playing character is handed to the character, and _instEfx stays
	/// set until the finish callback runs. Otherwise any live effect is hidden and finished at
	/// once. In both branches the playing character is cleared.
	/// </summary>
	void forceQuitCineBattleCryEfx(bool bQuitByUITouch)
	{
		// 사운드 클로징.
		MonoSingleton<SoundManager>.instance.OnCineBattleCryEfxForceQuit();

		// UI Touching 일 경우 캐릭터에게 부탁.
		if (bQuitByUITouch && _playCharObj != null)
		{
			_playCharObj.OnCineBattleCryEfxForceQuitByUI();
		}
		else
		// 이펙트가 있는 경우 이펙트 클로징
		if (_instEfx != null)
		{
			_instEfx.SetActive(false);
			onCineBattleCryEfxFinished(null, false);
		}
		
		_playCharObj										= null;
	}
}
