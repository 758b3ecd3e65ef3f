/*
 * Shows a floor's minions as "x<count>", plus the shared level, enhance and evolution fields.
 */
using UnityEngine;

public class UI_ChaosTower_Minion : UI_ChaosTower_Hide
{
	[SerializeField]
	private UILabel Label_cnt;
	
	protected override void OnDestroy()
	{
		Label_cnt = null;
		
		base.OnDestroy();
	}
	
	public void SetMinionData(int iCnt, int iLevel, byte byEnhnace, byte byEvolution)
	{
		SetHideData(iLevel, byEnhnace, byEvolution);
		Label_cnt.text = string.Format("x{0}", iCnt);
	}
}
