using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bezier-projectile settings kept on a skill prefab: speed, acceleration, angle handling and the
/// control points of each curve.
/// </summary>
[System.Serializable]
public class BezierTableData : MonoBehaviour
{
	[System.Serializable]
	public class BezierPointList
	{
		public List<Vector2ex> vecPoint = new List<Vector2ex>();
	}

	public float fBezierSpeed = 1f;
	public float fAcc;
	public Info_Skill.eBEZIER_ANGLE_TYPE eBezierAngleType = Info_Skill.eBEZIER_ANGLE_TYPE.NONE;
	public bool bTargetCharBezier;
	public bool bRandomBezierUpAndDown;
	public bool bPassedDamage;
	public bool bNewVersionBezier;
	public List<BezierPointList> listBezierList = new List<BezierPointList>();
}
