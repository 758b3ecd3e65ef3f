using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the copies in a row in local space: copy i sits at i * _stride.
/// </summary>
public class FlexibleList3D : FlexibleList
{
	[SerializeField] private Vector3 _stride;

	protected override void doCreate(int cntTotal, FuncOnCreate func)
	{
		createRow(cntTotal, func, null);
	}

	protected override void doCreate(int cntTotal, ref List<GameObject> lstGo)
	{
		if (lstGo == null)
			lstGo = new List<GameObject>();
		createRow(cntTotal, null, lstGo);
	}

	private void createRow(int cntTotal, FuncOnCreate func, List<GameObject> lstGo)
	{
		for (int i = 0; i < cntTotal; ++i)
		{
			GameObject go = createItem(_stride * i);
			if (func != null)
				func(i, go);
			if (lstGo != null)
				lstGo.Add(go);
		}
	}
}
