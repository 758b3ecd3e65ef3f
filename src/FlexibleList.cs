using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the list builders: makes a number of copies of _prefab under this object and hands
/// each new copy to a callback or collects it in a list. Subclasses decide the layout.
/// </summary>
public abstract class FlexibleList : CachingMonoBehaviour
{
	public delegate void FuncOnCreate(int idx, GameObject go);

	[SerializeField] protected GameObject _prefab;

	public void Create(int cntTotal, FuncOnCreate func)
	{
		doCreate(cntTotal, func);
	}

	public void Create(int cntTotal, ref List<GameObject> lstGo)
	{
		doCreate(cntTotal, ref lstGo);
	}

	protected abstract void doCreate(int cntTotal, FuncOnCreate func);
	protected abstract void doCreate(int cntTotal, ref List<GameObject> lstGo);

	/// <summary>
	/// A copy of the prefab under this object at the given local position, shown.
	/// </summary>
	protected GameObject createItem(Vector3 localPos)
	{
		GameObject go = NGUITools.AddChild(cachingGO, _prefab);
		go.transform.localPosition = localPos;
		go.SetActive(true);
		return go;
	}

	protected override void OnDestroy()
	{
		_prefab = null;
		base.OnDestroy();
	}
}
