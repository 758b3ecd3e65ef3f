using UnityEngine;

/// <summary>
/// An effect as placed on a skill prefab: the effect prefab, its timing, anchor, offset, scale and
/// sound.
/// </summary>
[System.Serializable]
public class EffectPrefabBlock : MonoBehaviour
{
	public GameObject goEffectPrefab;
	public float fEffect_FadeIn_Time;
	public float fEffect_Loop_Time;
	public float fEffect_FadeOut_Time;
	public float fEffect_Destroy_Time;
	public EffectManager.ORDERTYPE eEffectPos = EffectManager.ORDERTYPE.LOW_CENTER;
	public float fEffect_RelativePosX;
	public float fEffect_RelativePosY;
	public float fEffect_EffectScale = 1f;
	public bool bApplyCharacterParticleDirection;
	public int iEffectSoundPID;
}
