// Stand-in for NGUI's layout containers: UIGrid (active children in fixed-size cells, row by row or column by
// column, wrapping at maxPerLine) and UITable (active children side by side by their widget sizes, wrapping at
// columns). Both lay out on Start, on Reposition and when repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow = false;

	public Transform cachedTransform { get { return transform; } }

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
			Reposition();
	}

	// Children in sibling order, inactive ones left out when hideInactive is set.
	List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform c = t.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf)
				list.Add(c);
		}
		return list;
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		int x = 0;
		int y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UITable : MonoBehaviour
{
	// Children per row; 0 puts them all in one row.
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public bool repositionNow = false;

	public Transform cachedTransform { get { return transform; } }

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
			Reposition();
	}

	public void Reposition()
	{
		repositionNow = false;
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform c = myTrans.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf)
				list.Add(c);
		}

		float x = 0f;
		float y = 0f;
		float rowHeight = 0f;
		int col = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			Vector3 bMin, bMax;
			NGUIMath.CalculateRelativeWidgetBounds(t, t, out bMin, out bMax);
			Vector3 pos = t.localPosition;
			pos.x = x - bMin.x + padding.x;
			pos.y = y - bMax.y - padding.y;
			t.localPosition = pos;

			x += bMax.x - bMin.x + padding.x * 2f;
			if (bMax.y - bMin.y + padding.y * 2f > rowHeight)
				rowHeight = bMax.y - bMin.y + padding.y * 2f;
			if (columns > 0 && ++col >= columns)
			{
				col = 0;
				x = 0f;
				y -= rowHeight;
				rowHeight = 0f;
			}
		}
	}
}
