/*
 * Holds the editable settings of an area-shaped skill effect: its size, start offset, how its
 * start and update positions are picked, and its lifetime. LoadAreaTableData copies these from the
 * AreaTableData on a referenced GameObject. When the skill editor's current range type is AREA, it
 * also hands this GameObject to the editor.
 */
using UnityEngine;

[System.Serializable]
public class AreaTableData : MonoBehaviour
{
    public string strSavePefabName;
    public GameObject goLoadAreaTableData;
    public bool bRealTimeEnemyCheck;
    public Info_Skill.eSkill_Area_StartPositionType eStartPositionType;
    public Info_Skill.eSkill_Area_UpdatePositionType eUpdatePositionType;
    public int iRelativePosX;
    public int iRelativePosY;
    public int iAreaWidth = 400;
    public int iAreaHeight = 400;
    public float fEffectLifeTime = 1f;

    public void LoadAreaTableData()
    {
        if (goLoadAreaTableData == null)
            return;

        // Reads the component from the referenced object, so that object needs an AreaTableData
        // for the copy to work.
        Clone(goLoadAreaTableData.GetComponent<AreaTableData>());

        if (MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit.bIsEqualRangeType(Info_Skill.eSKILL_RANGE_TYPE.AREA))
        {
            MonoSingleton<SkillTableInspectorProcess>.instance.EffectEdit._goAreaTableData_ = gameObject;
        }
    }

    private void Clone(AreaTableData destData)
    {
        strSavePefabName = destData.strSavePefabName;
        // The source reference is cleared, not copied, so the loaded copy does not point at
        // another object to load from.
        goLoadAreaTableData = null;
        bRealTimeEnemyCheck = destData.bRealTimeEnemyCheck;
        eStartPositionType = destData.eStartPositionType;
        eUpdatePositionType = destData.eUpdatePositionType;
        iAreaWidth = destData.iAreaWidth;
        iAreaHeight = destData.iAreaHeight;
        iRelativePosX = destData.iRelativePosX;
        iRelativePosY = destData.iRelativePosY;
        fEffectLifeTime = destData.fEffectLifeTime;
    }
}
