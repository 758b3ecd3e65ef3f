/*
 * Creates HUD element instances from prefabs and returns their typed component after running its
 * init hook. The GameObject-parent overload attaches the copy through NGUI and activates it. The
 * Transform-parent overload instantiates it unparented and reparents it after init. Both overloads
 * return null for a null prefab.
 */
using UnityEngine;

public class HudInstBase : CachingMonoBehaviour
{
	public static T CreateInst<T>(GameObject goParent, GameObject prefab, bool ifNotExistAddComponent = true) where T : HudInstBase
	{
		T inst = null;
		if( prefab != null )
		{
			GameObject goInst = NGUITools.AddChild(goParent, prefab);
			goInst.SetActive(true);
			inst = GetComponentAndInit<T>(goInst, ifNotExistAddComponent);
		}
		return inst;
	}
	
	public static T CreateInst<T>(Transform trParent, GameObject prefab, bool ifNotExistAddComponent = true) where T : HudInstBase
	{
		T inst = null;
		if( prefab != null )
		{
			GameObject goInst = (GameObject)GameObject.Instantiate(prefab);
			inst = GetComponentAndInit<T>(goInst, ifNotExistAddComponent, trParent);
		}
		return inst;
	}
	
	/// <summary>
	/// If the component is absent and adding one is not allowed, the new object is destroyed and
	/// null is returned, so callers never get an uninitialized copy left in the scene.
	/// </summary>
	private static T GetComponentAndInit<T>(GameObject go, bool ifNotExistAddComponent, Transform trParent = null) where T : HudInstBase
	{
		T inst = go.GetComponent<T>();
		if( inst == null && ifNotExistAddComponent )
		{
			inst = go.AddComponent<T>();
		}
		
		if( inst != null )
		{
			inst.Init();
			if( trParent != null )
			{
				inst.SetParent(trParent);
			}
		}
		else
		{
			GameObject.Destroy(go);
		}
		
		return inst;
	}
	
	protected virtual void onInit() {}
	
	public void Init()
	{
		onInit();
	}
}
