/*
 * Runs a character effect once and reports when it ends. For non-loop effect data, onInit attaches
 * an EffectAnimWatcher, which calls onPlayeDone when playback finishes. Loop effects get no
 * watcher and end only through ForceStop. Two callbacks are kept: the character's
 * Notify_EffectPlayOnceDone, called only on natural completion, and the caller's, called however
 * the effect ends. Each is cleared after it fires, and the holder is then disabled.
 */
using UnityEngine;

public class CharEffectInstPlayOnce : CharEffectInst {
	public delegate void PlayDoneDelegate( CharEffectInstPlayOnce instPlayDone );
	
	PlayDoneDelegate _onPlayDoneForCharObj = null;
	PlayDoneDelegate _onPlayDoneForInstMgr = null;

	EffectAnimWatcher _animWatcher;

	protected override void OnDestroy ()
	{
		_animWatcher = null;

		base.OnDestroy ();
	}
	
	protected override void onInit (GameObject goEffect, bool isLoopEfx)
	{
		if( isLoopEfx == false ) {
			_animWatcher = EffectAnimWatcher.Create( goEffect );
		}
	}
	
	public bool SetActive( Transform trEffectInstMgr , ICharObj charObj , PlayDoneDelegate playDoneRecvFunc ) {
		_onPlayDoneForInstMgr = playDoneRecvFunc;
		
		return base.SetActive( trEffectInstMgr , charObj );
	}
	
	public bool SetActive( ICharObj charObj , PlayDoneDelegate playDoneRecvFunc ) {
		_onPlayDoneForInstMgr = playDoneRecvFunc;
		
		return SetActive( charObj );
	}
	
	protected override bool onSetActive( ICharObj charObj ) {
		if( base.onSetActive( charObj ) == false ) { return false; }
		
		_onPlayDoneForCharObj = charObj.Notify_EffectPlayOnceDone;
		if( _animWatcher != null ) {
			_animWatcher.CheckStart( onPlayeDone );
		}
		
		return true;
	}
	
	public bool Replay() {
		bool bReturnResult = false;
		// Replaying an inactive effect stops it instead, which still fires the caller's callback,
		// and returns false.
		if( cachingGO.activeInHierarchy == false ) {
			Debug.LogWarning( string.Format( "[{0}]Do Not Call EffectInst:Restart() at InactiveState!!" , name ) );
			ForceStop();
		} else {
			if( _animWatcher != null ) {
				_animWatcher.Restart();			
			}
			
			bReturnResult = true;
		}
		
		return bReturnResult;
	}
	
	public void ForceStop() {
		if( _animWatcher != null ) {
			_animWatcher.NotifyForceStop();
		}
		
		// A forced stop never notifies the character, only the caller.
		_onPlayDoneForCharObj = null;
		if( _onPlayDoneForInstMgr != null ) {
			_onPlayDoneForInstMgr( this );
			_onPlayDoneForInstMgr = null;
		}
		
		SetDisable();
	}
	
	void onPlayeDone( EffectAnimWatcher animWatcher , bool bPlayCanceledByDisable ) {
		if( bPlayCanceledByDisable == false
			&& _onPlayDoneForCharObj != null ) {
			_onPlayDoneForCharObj( this );
			_onPlayDoneForCharObj = null;
		}
		
		if( _onPlayDoneForInstMgr != null ) {
			_onPlayDoneForInstMgr( this );
			_onPlayDoneForInstMgr = null;
		}
		
		SetDisable();
	}
}
