/*
 * A scroll cell that shows one stage monster as a unit or spell card, with boss marking and
 * scaling.
 */
using UnityEngine;

public class UI_StageChar : UIScrollCell
{
    [SerializeField]
    private UITexture Tex_Boss;

    [SerializeField]
    private SRCardObjectCreator cardObject;

    protected override void OnDestroy()
    {
        Tex_Boss = null;
        cardObject = null;

        base.OnDestroy();
    }

    public void SetStageChar(Def.EDECKSLOT_TYPE type, int iIndex, int PID, Info_Map.Master_StageMonster stageMonData)
    {        
        int iLev = stageMonData.iLevel;
        byte _byEnhance = stageMonData.byEnhance;
        byte _byEvolution = stageMonData.byEvolution;


        // The cell at index 0 is treated as the boss and shows the boss texture.
        bool bBoss = (iIndex == 0);
        // Cells whose index falls within the stage's spawn-monster count are scaled to 1.1 on x
        // and y.
        bool bMultiSpawn = (iIndex < stageMonData.SpawnMonsters.Length);
        Tex_Boss.enabled = bBoss;
        cachingTR.localScale = bMultiSpawn ? new Vector3(1.1f, 1.1f, 1) : Vector3.one;

        if (type == Def.EDECKSLOT_TYPE.EUNIT_CARD)
        {
            cardObject.SetUnitCardData(PID, bBoss, iLev, _byEnhance, _byEvolution);
        }
        else
        {
            // Spell cards take only the PID, enhance and evolution, so the level and boss flag are
            // not used.
            cardObject.SetSpellCardData(PID, _byEnhance, _byEvolution);
        }
    }
}
