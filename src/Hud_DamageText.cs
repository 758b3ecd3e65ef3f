/*
 * Spawns floating text through an HUDText component at a character's HUD target position. Player
 * or enemy colors come from an optional HUDTextColorSet, and both components are looked up once in
 * onInit.
 */
using UnityEngine;

public class Hud_DamageText : HudInstT<Hud_DamageText>
{
	private HUDText _hudText;
	private HUDTextColorSet _colorSet;

	protected override void onInit()
	{
		_hudText = GetComponent<HUDText>();
		_colorSet = GetComponent<HUDTextColorSet>();
	}
	
	protected override void OnDestroy() 
	{
		_hudText = null;
		_colorSet = null;
		base.OnDestroy();
	}
	
	public void AddText(ICharObj charObj, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		// Without a color set the text is white; otherwise bPlayer picks the player or enemy color
		// from the set.
		Color color = _colorSet == null ? Color.white : bPlayer ? _colorSet.player : _colorSet.enemy;
		addText(charObj, text, ref color, useBackgroundEffect);
	}
	
	public void AddText(ICharObj charObj, string text, ref Color color, bool useBackgroundEffect = false)
	{
		addText(charObj, text, ref color, useBackgroundEffect);
	}
	
	private void addText(ICharObj charObj, string text, ref Color color, bool useBackgroundEffect)
	{
		// Does nothing when the HUDText component or the character is missing.
		if( _hudText == null || charObj == null )
			return;
			
		Camera gameCamera, uiCamera;
		CameraEffector.GetGameCameras(out gameCamera, out uiCamera);
		Vector3 posWorld = charObj.trHudTarget.position;
		_hudText.AddText( text, color, 0f, useBackgroundEffect, gameCamera, uiCamera, ref posWorld );
	}
}
