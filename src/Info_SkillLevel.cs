/*
 * Holds the gold cost for raising character skills, loaded as a list indexed by skill level, where
 * each entry carries one cost per skill slot. Data_Init fills the list from its table and
 * Data_Release empties it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Info_SkillLevel : InfoType
{
	public const int MAX_SKILL = 4;

	public List< sSkillNeedGold >	UnitSkillLevelData = new List<sSkillNeedGold>();

    [System.Serializable]
    public struct sSkillNeedGold
    {
        public int SkillLevel;
        public int[] NeedGold;
    }

	public Info_SkillLevel()
	{
	}

	public override void 	Data_Init(){		Load_Char_Skill_LevelUp_Table();									}
	public override	void	Data_Release(){		Util.ListDeleteAll( ref UnitSkillLevelData );						}

    void Load_Char_Skill_LevelUp_Table()
    {
        string lpzFileName = "Char_Skill_LevelUp_Table";
        UnitSkillLevelData = LoadFile<List<sSkillNeedGold>>(lpzFileName);
    }

	public int	Get_SkillLevel_NeedGold( int iSlotIndex, int iSkill_Level )
	{
		int iResultLevel = 0;

		// An out-of-range level or slot returns 0, the same value as a free upgrade. Slot indexes
		// 0 through MAX_SKILL get past this check.
		if( iSkill_Level < 0 || UnitSkillLevelData.Count <= iSkill_Level ) return 0;
		if( iSlotIndex < 0 || MAX_SKILL < iSlotIndex ) return 0;

		iResultLevel = UnitSkillLevelData[iSkill_Level].NeedGold[iSlotIndex];
		return iResultLevel;
	}
}
