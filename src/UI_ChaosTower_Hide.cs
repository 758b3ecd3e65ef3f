/*
 * Base view for the boss and minion displays. It holds the hidden placeholder object and the
 * level, enhance and evolution star widgets, which subclasses fill through SetHideData and toggle
 * through SetHideObjectActive.
 */
using UnityEngine;

public class UI_ChaosTower_Hide : CachingMonoBehaviour
{
	[SerializeField]
	private GameObject hideGO;
	[SerializeField]
	private UILabel Label_Level;
	[SerializeField]
	private UILabel Label_Enhance;
	[SerializeField]
	private UIEvolutionStars Evolution;
	
	protected override void OnDestroy()
	{
		hideGO = null;
		Label_Level = null;
		Label_Enhance = null;
		Evolution = null;

		base.OnDestroy();
	}

	protected void SetHideData(int iLevel, byte byEnhnace, byte byEvolution)
	{
		IconUtil.SetCardEnhanceLabel(Label_Enhance, byEnhnace);
		Evolution.SetEvolution(byEvolution);
		Label_Level.text = iLevel.ToString();
	}
	
	protected void SetHideObjectActive(bool active)
	{
		hideGO.SetActive(active);
	}
}
