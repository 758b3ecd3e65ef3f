using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A timed list of motions and skills that a character plays as one skill action.
/// </summary>
[System.Serializable]
public class SkillActionTableData : MonoBehaviour
{
	[System.Serializable]
	public class SkillAction
	{
		public float fStartTime;				// 액션 시작부터의 초.
		public SpriteAniName.E_TYPE eMotion = SpriteAniName.E_TYPE.Unknown;
		public int iSkillPID;					// 0: 모션만.
	}

	public List<SkillAction> listSkillAction = new List<SkillAction>();

	/// <summary>
	/// Every skill PID the actions call, each once, in action order.
	/// </summary>
	public List<int> GetSkillPIDAllList()
	{
		List<int> lstPID = new List<int>();
		foreach (SkillAction action in listSkillAction)
		{
			if (action.iSkillPID > 0 && !lstPID.Contains(action.iSkillPID))
				lstPID.Add(action.iSkillPID);
		}
		return lstPID;
	}
}
