/*
 * Holds on/off flags for a base skill and four active skills, all filled in one call by
 * SetSkillSetting.
 */
using UnityEngine;

public class cBattleSimulationSkillSetting
{
    public bool bBaseSkill;
    public bool[] bActiveSkill = new bool[4];

    public cBattleSimulationSkillSetting()
    { 
    }

    public void Remove()
    {
        bActiveSkill = null;
    }

    public void SetSkillSetting(bool bBaseSkill_, bool bSkill1_, bool bSkill2_, bool bSkill3_, bool bSkill4_)
    {
        bBaseSkill = bBaseSkill_;
        bActiveSkill[0] = bSkill1_;
        bActiveSkill[1] = bSkill2_;
        bActiveSkill[2] = bSkill3_;
        bActiveSkill[3] = bSkill4_;
    }
}
