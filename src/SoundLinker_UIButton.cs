/*
 * Plays the configured UI sound through SoundManager when the button is pressed down, not on
 * release. Play is public so other code can trigger it, and it does nothing when no SoundManager
 * exists.
 */
using UnityEngine;

/// <summary>
/// UI button press sound
/// </summary>
public class SoundLinker_UIButton : SoundLinker_Base
{
	[SerializeField] private Info_Sound.E_UI _soundType;
	private void OnPress(bool bPress) {
		if (bPress) {
			Play();
		}
    }

	//=====================================================================
    // Public
    //=====================================================================
	public void Play() {		// UIPanelTween 에서도 호출됨
		if (MonoSingleton<SoundManager>.instance != null) {
			MonoSingleton<SoundManager>.instance.PlayUI(_soundType);
		}
	}
}
