/*
 * Holds the add-object table as a dictionary of cAddObject_Base entries. Data_Init reads it from
 * "Tables/Skill/AddObject_Table" through InfoType.LoadFile, Data_Release empties it through
 * Util.DicDeleteAll, and Get_CheckSum adds up a per-entry checksum over the whole table. An entry
 * can also be built from an ObjectTableData row, copying its character, patterns, up to three
 * skill ids, timings and move positions.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

public class Info_AddObject : InfoType
{
    public enum eSKILL_USE_PATTERN
    {
        ORDER,
        RANDOM,
    }

    public enum eACTION_PATTERN
    {
        MOVE_PATTERN,
        PIXED_POSITION,
        FOLLOW_CREATOR,
        MOVE_PATTERN_FROM_CREATOR,
    }
    [System.Serializable]
    public class cAddObject_Base
    {
        public cAddObject_Base() { }

        /// <summary>
        /// Only the first three skill ids are kept; later ones are ignored and missing ones stay 0,
        /// so a row listing [101, 202] gives 101, 202 and 0. The id comes from the row object's
        /// GetHashCode, the loop flag becomes 1 or 0, and alpha is always 1.
        /// </summary>
        public cAddObject_Base(ObjectTableData tableData)
        {
            iID = tableData.GetHashCode();

            iChar_PID = tableData.CharacterID;
            eActionPattern = tableData.eActionPattern;
            eSkillUsePattern = tableData.eSkillUsePattern;

            for (int i = 0; i < tableData.listSkillID.Count; i++)
            {
                if (i == 0)
                    iSkill_ID1 = tableData.listSkillID[i];
                else if (i == 1)
                    iSkill_ID2 = tableData.listSkillID[i];
                else if (i == 2)
                    iSkill_ID3 = tableData.listSkillID[i];
            }

            fSkill_CoolTime = tableData.fSkillCoolTime;
            fObject_DeleteTime = tableData.fObjectDeleteTime;
            iMovePatternLoop = (tableData.bLoopPattern == true) ? 1 : 0;
            fObjectAlphaValue = 1f;
            fMoveSpeed = tableData.fMoveSpeed;
            iMovePatternPosition_Count = tableData.listMovePosition.Count;

            for (int i = 0; i < tableData.listMovePosition.Count; i++)
            {
                movePatternList.Add(new Vector3ex(tableData.listMovePosition[i]));
            }
        }

        /// <summary>
        /// Sums the fields as ints, truncating floats toward zero, so a cool time of 2.1 or 2.9
        /// both add 2. Only x and y of each position count. Alpha, the position count and z are
        /// left out. The sum wraps on overflow in the default unchecked context.
        /// </summary>
        public int GetCheckSum()
        {
            int iSum = 0;
            iSum += iID;
            iSum += iChar_PID;
            iSum += (int)eActionPattern;
            iSum += (int)eSkillUsePattern;
            iSum += iSkill_ID1;
            iSum += iSkill_ID2;
            iSum += iSkill_ID3;
            iSum += (int)fSkill_CoolTime;
            iSum += (int)fObject_DeleteTime;
            iSum += iMovePatternLoop;
            iSum += (int)fMoveSpeed;
            for (int i = 0 ; i < movePatternList.Count ; ++i)
            {
                iSum += (int)movePatternList[i].x;
                iSum += (int)movePatternList[i].y;
            }

            return iSum;
        }

        public int iID;

        public int iChar_PID;
        public eACTION_PATTERN eActionPattern;
        public eSKILL_USE_PATTERN eSkillUsePattern;

        public int iSkill_ID1;
        public int iSkill_ID2;
        public int iSkill_ID3;

        public float fSkill_CoolTime;
        public float fObject_DeleteTime;

        public int iMovePatternLoop;

        public float fObjectAlphaValue;

        public float fMoveSpeed;

        public int iMovePatternPosition_Count;

        //********** 위치 정보는 마지막에 나온다
        public List<Vector3ex> movePatternList = new List<Vector3ex>();
    }

    public Dictionary<int, cAddObject_Base> dicAddObject_Base = new Dictionary<int, cAddObject_Base>();

    
    /// <summary>
    /// Casts without a range check, so any int is accepted, even one matching no named member.
    /// </summary>
    eACTION_PATTERN GetActionPattern (int iPattern)
    {
        return (eACTION_PATTERN)iPattern;
    }

    eSKILL_USE_PATTERN GetSkillUsePattern(int pattern )
    {
        return (eSKILL_USE_PATTERN)pattern;
    }

    public override void Data_Init()
    {
        Load_AddObject_Table();
    }

    public override void Data_Release()
    {
        Util.DicDeleteAll<int, cAddObject_Base>(ref dicAddObject_Base);
    }

    void Load_AddObject_Table()
    {
        string filePath = "Skill/AddObject_Table";
        // If the asset is missing, LoadFile returns null and the dictionary field becomes null.
        dicAddObject_Base = LoadFile<Dictionary<int, cAddObject_Base>>(filePath);
    }

    /// <summary>
    /// Because the result is a plain sum, the order in which the dictionary is enumerated does not
    /// change it.
    /// </summary>
    public int Get_CheckSum()
    {
        int iSum = 0;
        int i = 0;

        // Any exception while enumerating, including one from a null dictionary, ends the loop and
        // returns the sum gathered so far, which is 0 for a null dictionary.
        try
        {
            
            Dictionary<int, cAddObject_Base>.Enumerator addObjEnumerator = dicAddObject_Base.GetEnumerator();
            while (addObjEnumerator.MoveNext())
            {
                cAddObject_Base pair = addObjEnumerator.Current.Value;

                iSum += pair.GetCheckSum();

                i += 1;
            }            
        }
        catch (System.Exception e)
        {

        }


        
        return iSum;
    }
}
