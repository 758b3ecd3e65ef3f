/*
 * Gold-drop effect placed on screen at a character's effect center. Play shows it only when that
 * point is visible, then starts the animation watcher. When the animation finishes, the instance
 * is reported through the callback set by LinkPlayDoneRecvFunc. UpdateVisiblity re-projects the
 * stored world position on later frames.
 */
using UnityEngine;

public class Hud_GoldDrop : HudInstT<Hud_GoldDrop>
{
	private EffectAnimWatcher _animWatcher;
	private PlayDoneDelegate _onPlayDone;
	private Vector3 _posWorld = Vector3.zero;

	protected override void onInit()
	{
		_animWatcher = EffectAnimWatcher.Create(cachingGO, 0f);
	}

	protected override void OnDestroy() 
	{
		_animWatcher = null;

		base.OnDestroy();
	}
	
	public void LinkPlayDoneRecvFunc( PlayDoneDelegate playDoneRecvFunc )
	{
		_onPlayDone = playDoneRecvFunc;
	}
	
	public bool Play( ICharObj charObj )
	{
		// charObj must be non-null here.
		Vector3 posWorld = charObj.trEffectCenterRoot.position;
		Vector3 posUI;
		bool bVisible = CameraEffector.CheckVisibility( ref posWorld, out posUI );
		
		SetActive( bVisible );
		if( bVisible )
		{
			// Saved so UpdateVisiblity can re-project the same world point as the camera moves.
			_posWorld = posWorld;
			CameraEffector.AdjustPosUI(cachingTR, ref posUI );
			if( _animWatcher != null )
			{
				_animWatcher.CheckStart( onPlayDoneDelegate );
			}
		}
		
		return bVisible;
	}
	
	/// <summary>
	/// The cancel flag is ignored; the receiver is notified whether the animation ended or was cut
	/// off by disabling.
	/// </summary>
	private void onPlayDoneDelegate( EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable )
	{
		if( _onPlayDone != null )
		{
			_onPlayDone( this );
		}
	}

	public bool UpdateVisiblity( Camera gameCamera, Camera uiCamera )
	{
		Vector3 posUI;
		bool bVisible = HUDText.CheckVisibility( gameCamera, _posWorld, out posUI );
		if( bVisible )
		{
			HUDText.AdjustPosUI( uiCamera, cachingTR, ref posUI );
		}
		return bVisible;
	}
	
	public delegate void PlayDoneDelegate( Hud_GoldDrop inst );
}
