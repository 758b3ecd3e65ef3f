/*
 * Loads the non-target skill table from a file into a dictionary keyed by int. It also defines the
 * per-skill record, which can be filled from a table row. The record's axis checks test whether a
 * position lies within the goal range around its goal point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Info_NonTargetSkill : InfoType
{
	/// <summary>
	/// Excluded from serialization; Load_NonTargetSkill_Table replaces this instance with the
	/// loaded one.
	/// </summary>
	[NonSerialized]
	public Dictionary<int, cNonTargetSkillInfo> dicNonTargetSkill_Base = new Dictionary<int, cNonTargetSkillInfo>();

	public enum eNonTarget_DirectionType
	{
		NONE = 0,
		CASTCHAR,
		CASTCHAR_NEW,
	}

	[Serializable]
	public class cNonTargetSkillInfo
	{
		public int iSkill_Index;
		public int iNonTarget_DirectionType;
		public Vector2ex vecEffectDirection;			// 방사형 방향일 경우 방사형 방향
		public float fEffectAngleMin;
		public float fEffectAngleMax;			// 방사형 각도일 경우 방사형 각도
		public Vector2ex vecGoalPosition;				// X축 방향일 경우 타겟인덱스, 방사형은 폭발 지점
		public float fSustainmentTime;		// 지속시간
		public float fGoalRangeWidth;		// 넒이
		public float fGoalRangeHeight;      // 높이
		public float fExplosionDelayRandomTime;
		public bool bSideCharDamage;

		/// <summary>
		/// Copies a table row, storing the direction enum as an int and building the goal point
		/// from the row's width and height positions; iSkill_Index is not set here.
		/// </summary>
		public void CopyNonTargetData(NonTargetTableData tableData)
		{
			iNonTarget_DirectionType = (int)tableData.eDirectionType;
			vecEffectDirection = tableData.vecEffectDirection;
			fEffectAngleMin = tableData.fEffectAngleMin;
			fEffectAngleMax = tableData.fEffectAngleMax;
			vecGoalPosition = new Vector2(tableData.fGoalWidthPos, tableData.fGoalHeightPos);
			fSustainmentTime = tableData.fEffectSustainmentTime;
			fGoalRangeWidth = tableData.fScopeWidthRange;
			fGoalRangeHeight = tableData.fScopeHeightRange;
			fExplosionDelayRandomTime = tableData.fExplosionDelayRandomTime;
            bSideCharDamage = tableData.bSideCharDamage;
		}

		/// <summary>
		/// A goal X that SR_Global.bIsEqualFloat treats as 0 puts no limit on X. Otherwise the
		/// range is inclusive on both sides, with fGoalRangeWidth as the half-width: goal 5 and
		/// width 2 accept 3 through 7.
		/// </summary>
		public bool IsIn_XLine(float fPosX)
		{
			if (SR_Global.bIsEqualFloat(vecGoalPosition.x, 0f))
			{
				return true;
			}

			if (vecGoalPosition.x - fGoalRangeWidth <= fPosX && fPosX <= vecGoalPosition.x + fGoalRangeWidth)
				return true;

			return false;
		}

        /// <summary>
        /// Same rule on Y with fGoalRangeHeight: goal 4 and height 1 accept 3 through 5.
        /// </summary>
        public bool IsIn_YLine(float fPosY)
        {
            if (SR_Global.bIsEqualFloat(vecGoalPosition.y, 0f))
            {
                return true;
            }

            if (vecGoalPosition.y - fGoalRangeHeight <= fPosY && fPosY <= vecGoalPosition.y + fGoalRangeHeight)
                return true;

            return false;
        }
    };

	#region Load Table
	//============================
	public override void Data_Init()
	{
		Load_NonTargetSkill_Table();
	}
    //============================

    public override void Data_Release()
    {
        Util.DicDeleteAll(ref dicNonTargetSkill_Base);
	}

    void Load_NonTargetSkill_Table()
    {
        string fileName = "Skill/NonTargetSkill_Table";
        dicNonTargetSkill_Base = LoadFile<Dictionary<int, cNonTargetSkillInfo>>(fileName);
    }
	#endregion
};
