/*
 * Lets a derived HUD type create itself without naming itself twice. For example,
 * HudInstT<Hud_BossMark>.CreateInst forwards to the generic base factory with T = Hud_BossMark.
 */
using UnityEngine;

public class HudInstT<T> : HudInstBase where T : HudInstBase
{
	public static T CreateInst(GameObject goParent, GameObject prefab, bool ifNotExistAddComponent = true)
	{
		return CreateInst<T>(goParent, prefab, ifNotExistAddComponent);
	}

	public static T CreateInst(Transform trParent, GameObject prefab, bool ifNotExistAddComponent = true)
	{
		return CreateInst<T>(trParent, prefab, ifNotExistAddComponent);
	}
}
