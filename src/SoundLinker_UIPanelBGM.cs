/*
 * Implements PlaySound by loading and playing the lobby BGM chosen in the inspector, which
 * defaults to LobbyMain, through SoundManager.
 */
using UnityEngine;

/// <summary>
/// UIPanel BGM
/// </summary>
public class SoundLinker_UIPanelBGM : SoundLinker_AutoPlayBase
{
	[SerializeField] private Info_Sound.E_BGM_LOBBY _soundType = Info_Sound.E_BGM_LOBBY.LobbyMain;
	//=====================================================================
	// Override
	//=====================================================================
    protected override void PlaySound() {
        MonoSingleton<SoundManager>.instance.LoadAndPlayLobbyBGM(_soundType, true);
    }
}
