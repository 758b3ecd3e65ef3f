using System.Collections.Generic;

/// <summary>
/// Sits on an effect object and stops the battle effect sounds linked to it when the effect is
/// switched off.
/// </summary>
public class EffectSoundSwitch : CachingMonoBehaviour
{
	private List<int>	_lstEffectSoundPID	= new List<int>();

	public void LinkEffectSound(int pidEffectSound)
	{
		if (!_lstEffectSoundPID.Contains(pidEffectSound))
			_lstEffectSoundPID.Add(pidEffectSound);
	}

	void OnDisable()
	{
		SoundManager soundMgr = MonoSingleton<SoundManager>.instance;
		for (int i = 0; i < _lstEffectSoundPID.Count; ++i)
			soundMgr.StopFxBattleEffect(_lstEffectSoundPID[i]);
		_lstEffectSoundPID.Clear();
	}
}
