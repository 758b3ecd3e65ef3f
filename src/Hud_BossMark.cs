/*
 * Boss marker that follows a HudSet by becoming a child of its transform; a null set unparents it.
 */
using UnityEngine;

public class Hud_BossMark : HudInstT<Hud_BossMark>
{
	protected override void onInit()
	{
	}
	
	public void LinkToHudSet(HudSet set)
	{
		Transform tr =  set == null ? null : set.cachingTR;
		SetParent(tr, true);
	}
}
