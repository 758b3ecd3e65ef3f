/*
 * Top-bar gold display whose setup, teardown and refresh all defer to UI_TopIconBase. Its button
 * opens the shop on the gold tab.
 */
using UnityEngine;
using SRNet;

public class UI_Top_Gold : UI_TopIconBase 
{
	#region # Unity & Init - awake, destroy

	protected override void Awake()
	{
		base.Awake();
	}

    protected override void OnDestroy()
	{
		base.OnDestroy();
	}

    #endregion

	#region # public mehtods - get / set value

	public override void SetTopInfo()
	{		
		base.SetTopInfo();
	}

	#endregion

	#region # click methods - clickEvent

	public void OnClickButton()
	{
		UI_BMShop.OpenBMShop( ESHOP_TYPE.GOLD );
	}

	#endregion
}
