/*
 * Wraps one instantiated character effect in an empty holder object whose child is a copy of the
 * effect prefab. Create builds the holder, instantiates the prefab under it and hands the copy to
 * an onInit override. SetActive then places the holder relative to a character, applies the
 * character's sorting order and, when there is a transform to follow, starts a per-frame sync
 * coroutine. SetDisable clears the follow target and deactivates the holder so it can be used
 * again.
 */
using UnityEngine;
using System.Collections;

// goPrefab version.
// may no need goTaget to char
public class CharEffectInst : CachingMonoBehaviour {	

	CharEffectLinker.EffectData _effectData;
	public int debuffPriority;
	
	Transform _trSyncPos;
	
	Vector3 _offsetPosForSyncPos = Vector3.zero;
	int _renderSortingLayer = 0;// char's sortingOrder


	protected static GameObject CreateGameObject( string nameGO , Transform trParent ) {
		GameObject go = new GameObject( nameGO );
		Transform tr = go.transform;
		tr.parent = trParent;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
		return go;
	}
	
	// use class for base
	public static T Create< T >( Transform trEffectInstMgr , GameObject prefab ) where T : CharEffectInst {
		T inst = null;
		if( prefab != null ) {
			GameObject go = CreateGameObject( prefab.name , trEffectInstMgr );
			inst = go.AddComponent< T >();
			inst.Init( prefab );
		}
		
		return inst;
	}

	public static T Create< T >( CharEffectLinker.EffectData effectData ) where T : CharEffectInst {
		T inst = null;
		
		if( effectData.prefab != null ) {
			// The holder starts with no parent; AdjustTransform reparents it on activation.
			GameObject go = CreateGameObject( effectData.prefab.name , null );
			inst = go.AddComponent< T >();
			inst.Init( effectData );
		}

		return inst;
	}
	
	GameObject instantiateEfx( GameObject prefab ) {
		// prefab maybe inactive in Edit mode
		GameObject goEffect = GameObject.Instantiate( prefab ) as GameObject;
		goEffect.SetActive( true );
		
		Transform trEffect = goEffect.transform;
		trEffect.parent = cachingTR;
		
		trEffect.localPosition = Vector3.zero;
		trEffect.localScale = Vector3.one;
		
		return goEffect;
	}

	virtual protected void onInit( GameObject goEffect ) {
		
	}
	
	void Init( GameObject prefab ) {
		GameObject goEffect = instantiateEfx( prefab );
		onInit( goEffect );
	}

	virtual protected void onInit( GameObject goEffect , bool isLoopEfx ) {

	}
	
	void Init( CharEffectLinker.EffectData effectData ) {
		_effectData = effectData;

		GameObject goEffect = instantiateEfx( effectData.prefab );
		onInit( goEffect , effectData.isLoopEfx );
	}

	protected override void OnDestroy() {
		_effectData = null;
		_trSyncPos = null;

		base.OnDestroy ();
	}
	
	virtual protected bool onSetActive( ICharObj charObj ) {
		// This fails when an ancestor is still inactive, even though the holder itself was just
		// activated.
		if( cachingGO.activeInHierarchy == false ) {	
			Debug.LogWarning( "CharEffectInst.onSetActive(ICharOjb) : Invalid Call - parent is inactiveState" );
			return false;
		}
		
		// clamp char sorting Order to only 1 per character.
		SetRendererSortingOrder( charObj.sortingOrder ); 
		if( _trSyncPos != null ) {
			StartCoroutine( Co_SyncPosition() );
		}
		
		return true;
	}	

	public bool SetActive( ICharObj charObj ) {
		base.SetActive( true );
		cachingTR.localPosition = charObj.trCharObj.position;
		return onSetActive( charObj );
	}

	public bool SetActive( Transform trEffectInstMgr , ICharObj charObj ) {
		base.SetActive( true );
		
		AdjustTransform( trEffectInstMgr , charObj );
		return onSetActive( charObj );
	}
	
	public void AdjustTransform( Transform trEffectInstMgr , ICharObj charObj ) {
		Transform trEffect = cachingTR;
		Transform trParent = null;
		// Only the EffectData Create overload sets _effectData, so this needs an instance made
		// that way. GetAttachData supplies the parent, a position or offset, and an optional
		// transform to follow.
		Vector3 pos = _effectData.GetAttachData( trEffectInstMgr , charObj , out trParent , out _trSyncPos );
		
		trEffect.parent = trParent;
		
		// A detached effect that follows a transform keeps the offset and starts at the target's
		// position plus that offset. For example, offset (0,1,0) over a target at (5,0,0) gives
		// (5,1,0), and Co_SyncPosition keeps the same offset every frame.
		if( _effectData.isAttachToChar == false && _trSyncPos != null ) {
			_offsetPosForSyncPos = pos;
			pos += _trSyncPos.position;
		}
		
		trEffect.localPosition = pos;
		trEffect.localScale = new Vector3( _effectData.scale , _effectData.scale , _effectData.scale );
	}
	
	// GameObject마다 다르다면 같은 Renderer Script를 가지지 않는 예도 발생할 수 있기 때문에
	// make virtual function to use generic programming 
	virtual protected void onSetDisable() {
		_trSyncPos = null;
	}

	public void SetDisable() {
		onSetDisable();		
		// Setting -1 makes the next SetRendererSortingOrder apply the order even if it equals the
		// last one.
		_renderSortingLayer = -1;
		
		base.SetActive( false );
	}	
	
	public void SetRendererSortingOrder( int layer ) {
		if( _renderSortingLayer != layer ) {
			_renderSortingLayer = layer;			
			SortingOrderUtil.SetOrder( cachingGO , layer );
		}
	}
	
	IEnumerator Co_SyncPosition() {
		// The loop ends once onSetDisable clears _trSyncPos. Unity also stops the coroutine when
		// the holder is deactivated.
		while( _trSyncPos != null ) {
			cachingTR.localPosition = _trSyncPos.position + _offsetPosForSyncPos;
			yield return null;
		}
	}
}
