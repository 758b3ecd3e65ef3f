using UnityEngine;

/// <summary>
/// A sound linker that plays its sound by itself each time its object is shown.
/// </summary>
public abstract class SoundLinker_AutoPlayBase : SoundLinker_Base
{
	protected virtual void OnEnable()
	{
		PlaySound();
	}

	protected abstract void PlaySound();
}
