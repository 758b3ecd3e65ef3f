using UnityEngine;

/// <summary>
/// A menu character whose motions play their unit and effect sounds; the sounds of a motion load
/// when it is about to be used.
/// </summary>
public class SpriteCharUIWithSound : SpriteCharUI
{
	public static SpriteCharUIWithSound Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
	{
		return createUI<SpriteCharUIWithSound>(uiChar, iPID, prefab, spriteLinker);
	}

	public void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
	{
		if (_spriteDataPack != null)
			MonoSingleton<SoundManager>.instance.LoadSpriteFx(_spriteDataPack, eAniName);
	}

	public override void OnAniEvent_SoundUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound)
	{
		Sound_PlayFxUnit(eType, efxFixedPID, bExclusiveSound);
	}

	public override void OnAniEvent_SoundFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound)
	{
		Sound_PlayFxEtc(eType, bExclusiveSound);
	}
}
