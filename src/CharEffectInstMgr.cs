/*
 * Keeps a single effect manager object that owns a CharEffectLinker instantiated from the
 * CharEffects prefab, and forwards each effect request to it. The static play and use calls build
 * the manager on demand. The unuse and return calls act only if the manager already exists, so a
 * release after UnLoad is ignored, except that debuff effects are then left as they are.
 * OnLoadStageObject also preloads the death fade-out prefab. UnLoad destroys the manager object,
 * and its OnDestroy cleans up the linker.
 */
using UnityEngine;


public class CharEffectInstMgr : CachingMonoBehaviour {

	CharEffectLinker _charEffectLinker;		
	
	// singleton 
	static CharEffectInstMgr This = null;
	
	static bool CheckThis() {
		// A manager already in the scene is reused and initialized as well, but only a newly
		// created one is marked to survive scene loads.
		if( This == null ) {
			This = FindObjectOfType<CharEffectInstMgr>();
			if( This == null ) {
				GameObject go = new GameObject( "CharEffectInstMgr" );
				This = go.AddComponent< CharEffectInstMgr >();
				This.cachingTR.localPosition = Vector3.zero;

				GameObject.DontDestroyOnLoad( go ); 
			}
			
			This.Init();
		}
		
		return This != null;
	}
	
	public static void OnLoadStageObject() {
		CheckThis();
		CharDeadOutEfx.Preload();
	}
	
	public static void UnLoad() {
		if( This != null ) {
			// This is cleared at once so that later calls build a fresh manager; the linker
			// cleanup runs from OnDestroy.
			GameObject.Destroy( This.cachingGO );
			This = null;
		}

		CharDeadOutEfx.Unload();
	}
		
	void Init() {		
		// Without the prefab or its CharEffectLinker the field stays null. Every play, use and
		// return below then does nothing or yields null.
		GameObject prefab = SR_Global.Resource_Load_Prefab( "Prefab/Effect/Char/CharEffects" , true ) as GameObject;		
		if( prefab != null ) {
			GameObject go = GameObject.Instantiate(prefab) as GameObject;
			go.transform.parent = cachingTR;		
			_charEffectLinker = go.GetComponent< CharEffectLinker >();
		}
		
		if( _charEffectLinker != null ) {
			// The linker receives the manager's transform, the same transform later passed to
			// SheepTransEffect_Play and SheepReturn.
			_charEffectLinker.Init( cachingTR );
		}
	}
	
	protected override void OnDestroy() {
		if( _charEffectLinker != null ) {
			_charEffectLinker.CleanUp();
			_charEffectLinker = null;
		}
		
		base.OnDestroy ();
	}
	
	public static void CreateSheepTransEffect( ICharObj charObj ) {
		if( CheckThis() ) {
			This.SheepTransEffect_Play( charObj );
		}
	}

	public static void CreateLieDownDustEffect( ICharObj charObj ) {
		if( CheckThis() ) {
			This.LieDownDustEffect_Play( charObj );
		}
	}

	public static void CreateWaitSpawnEffect( ICharObj charObj ) {
		if( CheckThis() ) {
			This.WaitSpawnEffect_Play( charObj );
		}
	}

	void SheepTransEffect_Play( ICharObj charObj ) {
		if( _charEffectLinker != null ) {
			_charEffectLinker.SheepTransEffect_Play( cachingTR , charObj );
		}
	}

	void LieDownDustEffect_Play( ICharObj charObj ) {
		if( _charEffectLinker != null ) {
			_charEffectLinker.PlayLieDownDustEffect( charObj );
		}
	}

	public void WaitSpawnEffect_Play( ICharObj charObj ) {
		if( _charEffectLinker != null ) {
			_charEffectLinker.PlayWaitSpawnEffect( charObj );
		}
	}
	
	// BSS_Once or simple
	public static CharEffectInstPlayOnce UseEffect_Base( CharEffectLinker.E_BASE_EFFECT eType , ICharObj charObj ) {
		// Returns the played instance, or null when there is no linker. Pass the same eType and
		// instance to UnuseEffect_Base.
		return CheckThis() ? This.BaseEffect_Use( eType , charObj ) : null;
	}

	public static void UseEffect_CardDead( ICharObj charObj ) {
		if( CheckThis() ) {
			This.BaseEffect_CardDead_Use( charObj );
		}
	}

	public static void UnuseEffect_Base( CharEffectLinker.E_BASE_EFFECT eType , CharEffectInstPlayOnce ck ) {
		if( This != null ) {
			This.BaseEffect_Unuse( eType , ck );
		}
	}
	
	CharEffectInstPlayOnce BaseEffect_Use( CharEffectLinker.E_BASE_EFFECT eType , ICharObj charObj ) {
		return ( _charEffectLinker == null ) ? null : _charEffectLinker.PlayBaseEffect( eType , charObj );
	}

	void BaseEffect_CardDead_Use( ICharObj charObj ) {		
		Def.E_ATTRIBUTE eAttribute = charObj.GetAttribute();
		// NONE and MAX are excluded, so attribute 1 maps to Dead_CharObject_Light, 2 to
		// Dead_CharObject_Light + 1, and so on. This relies on the card-death entries sitting in
		// attribute order.
		if( eAttribute > Def.E_ATTRIBUTE.NONE && eAttribute < Def.E_ATTRIBUTE.MAX ) {
			int iBaseIndex = (int)eAttribute - 1;
			CharEffectLinker.E_BASE_EFFECT eType = (CharEffectLinker.E_BASE_EFFECT)( (int)CharEffectLinker.E_BASE_EFFECT.Dead_CharObject_Light + iBaseIndex );
			this.BaseEffect_Use( eType , charObj );
		}
	}
	
	void BaseEffect_Unuse( CharEffectLinker.E_BASE_EFFECT eType , CharEffectInstPlayOnce ck ) {
		if( _charEffectLinker != null ) {
			_charEffectLinker.UnplayBaseEffect( eType , ck );
		}
	}
	
	// Debuff Only :일시적에 따른 Aura Efx connect
	public static CharEffectInst UseEffect_Debuff( Info_Skill.eSTATE_TYPE eType , ICharObj charObj ) {
		return CheckThis() ? This.DebuffEffect_Use( eType , charObj ) : null;
	}
	
	public static void UnuseEffect_Debuff( Info_Skill.eSTATE_TYPE eType , CharEffectInst ckEffect ) {
		if( This != null ) {
			This.DebuffEffect_Unuse( eType , ckEffect );
		}
	}
	
	CharEffectInst DebuffEffect_Use( Info_Skill.eSTATE_TYPE eType , ICharObj charObj ) {
		CharEffectInst ck = null;
		if( _charEffectLinker != null ) {
			ck = _charEffectLinker.UseDebuffEffect( eType , charObj );
		}
		
		return ck;
	}
	
	void DebuffEffect_Unuse( Info_Skill.eSTATE_TYPE eType , CharEffectInst ckEffect ) {
		if( _charEffectLinker != null ) {
			_charEffectLinker.UnuseDebuffEffect( eType , ckEffect );
		} else if( ckEffect != null ) {
			GameObject.Destroy( ckEffect.gameObject );
		}
	}
	
	// Sheep Variation 
	public static SpriteDataPackVariation GetVariation( SpriteChar ownerCharSprite , Transform trParent , int type ) {
		// type is passed through unchanged to the linker, and the returned pack goes back through
		// Sheep_Return.
		return CheckThis() ? This.GetVariationPack( ownerCharSprite , trParent , type ) : null;
	}
	
	public static void Sheep_Return( SpriteDataPackVariation sheepDataPack ) {
		if( This != null ) {
			This.SheepReturn( sheepDataPack );
		}
	}
	
	SpriteDataPackVariation GetVariationPack( SpriteChar ownerCharSprite , Transform trParent , int type ) {
		return ( _charEffectLinker == null ) ? null : _charEffectLinker.GetVariationInst( ownerCharSprite , trParent , type );
	}
	
	void SheepReturn( SpriteDataPackVariation sheepInst ) {
		if( _charEffectLinker != null ) {
			_charEffectLinker.SheepReturn( sheepInst , cachingTR );
		}
	}
}
