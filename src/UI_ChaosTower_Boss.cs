/*
 * Shows a floor's boss. PID 0 shows the inherited hidden placeholder with level, enhance and
 * evolution; any other PID shows the full unit card.
 */
using UnityEngine;

public class UI_ChaosTower_Boss : UI_ChaosTower_Hide
{
	[SerializeField]
	private SRCardObjectCreator unitData;

	[SerializeField]
	private GameObject cardObject;	
	
	protected override void OnDestroy()
	{
		cardObject = null;
		unitData = null;
		
		base.OnDestroy();
	}
	
	public void SetBossData(int iPID, int iLevel, byte byEnhnace, byte byEvolution)
	{
		bool bIsUnknown = iPID == 0;
		
		SetHideObjectActive(bIsUnknown);
		cardObject.SetActive(!bIsUnknown);
		
		if(bIsUnknown)
		{
			SetHideData(iLevel, byEnhnace, byEvolution);
		}
		else
		{
			unitData.SetUnitCardData( iPID,  true,  iLevel, byEnhnace, byEvolution, true);
		}
	}
}
