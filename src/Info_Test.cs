/*
 * Holds debug switches. Preload_Init turns most of them off but leaves bMonsterCard_Undead and
 * bIgnoreChatFloodCheck as they were. The toggle methods flip a flag and return its new value, and
 * SetAllStageOpen only turns stage opening on.
 */
using UnityEngine;
using DG.Tweening;

public class Info_Test : InfoType {

    public bool bInput;
	public bool bCheatCommand;
	public bool bUse_Logfile;
	public bool bDevDisplay;
	public bool bDisplay_FPS;
	public bool bMyCard_Undead;
	public bool bMonsterCard_Undead;
	public bool bStage_All_Open;
	public bool bIgnoreChatFloodCheck;
	
	#region openDependency
	public override void Preload_Init()
	{
		//일단 디버깅편의
		bStage_All_Open = false;

		bMyCard_Undead = false;

        bInput = false;
		bCheatCommand = false;
		bUse_Logfile = false;
		bDevDisplay = false;
		bDisplay_FPS = false;
	}

	#endregion

	public override void Data_Release()
	{
	}
	
	public bool SetToggle_MyCardUndead()
	{
		bMyCard_Undead = !bMyCard_Undead;
		return bMyCard_Undead;
	}
	public bool SetToggle_MonsterCardUndead()
	{
		bMonsterCard_Undead = !bMonsterCard_Undead;
		return bMonsterCard_Undead;
	}

	public void SetAllStageOpen()
	{
		bStage_All_Open = true;
	}
}
