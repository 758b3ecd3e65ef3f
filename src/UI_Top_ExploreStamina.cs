/*
 * Top-bar explore stamina icon that holds a refill-time label, exposes it through GetRefillLabel
 * for other code to fill, and drops it on destroy.
 */
using UnityEngine;
using SRNet;

public class UI_Top_ExploreStamina : UI_TopIconBase
{

	#region # 변수 - Variables

	[SerializeField] private UILabel Label_RefillTime;

	#endregion

	#region # Unity & Init - awake, destroy

    protected override void OnDestroy()
	{
		this.Label_RefillTime = null;

		base.OnDestroy();
	}

	#endregion
	#region # public mehtods - get / set value

	public UILabel GetRefillLabel(){ return Label_RefillTime; }

	#endregion
}
