using UnityEngine;

/// <summary>
/// Non-target skill settings kept on a skill prefab: the direction, the spread angle, the goal
/// area and how long the effect lasts.
/// </summary>
[System.Serializable]
public class NonTargetTableData : MonoBehaviour
{
	public Info_NonTargetSkill.eNonTarget_DirectionType eDirectionType = Info_NonTargetSkill.eNonTarget_DirectionType.NONE;
	public Vector2ex vecEffectDirection;
	public float fEffectAngleMin;
	public float fEffectAngleMax;
	public float fGoalWidthPos;
	public float fGoalHeightPos;
	public float fEffectSustainmentTime;
	public float fScopeWidthRange;
	public float fScopeHeightRange;
	public float fExplosionDelayRandomTime;
	public bool bSideCharDamage;
}
