using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List add-on for a scroll view: one item per index is made from the prefab under this object, stacked
/// downwards by the row height, linked as UIListItems and filled by the caller's delegate.
/// </summary>
public class UIDraggablePanel2 : MonoBehaviour
{
	public delegate void InitItemDelegate(UIListItem item, int index);

	private List<UIListItem> _lstItem = new List<UIListItem>();
	private GameObject _goPrefab = null;
	private InitItemDelegate _initItem = null;

	/// <summary>
	/// Builds count items from the prefab and fills each through initItem.
	/// </summary>
	public void Init(GameObject prefab, int count, InitItemDelegate initItem)
	{
		_goPrefab = prefab;
		_initItem = initItem;
		RefreshItem(count);
	}

	public int GetListCount()
	{
		return _lstItem.Count;
	}

	/// <summary>
	/// Makes or removes items until there are count, then fills every item again with the delegate given to Init.
	/// </summary>
	public void RefreshItem(int count)
	{
		if (count < 0)
			count = 0;

		while (_lstItem.Count > count)
		{
			UIListItem last = _lstItem[_lstItem.Count - 1];
			_lstItem.RemoveAt(_lstItem.Count - 1);
			if (last.Target != null)
				Destroy(last.Target);
		}

		while (_lstItem.Count < count && _goPrefab != null)
		{
			UIListItem item = new UIListItem();
			item.Target = NGUITools.AddChild(gameObject, _goPrefab);
			item.Target.SetActive(true);
			_lstItem.Add(item);
		}

		// The row height is that of the tallest widget of an item, normally its background.
		float itemHeight = 0f;
		if (_lstItem.Count > 0)
		{
			foreach (UIWidget widget in _lstItem[0].Target.GetComponentsInChildren<UIWidget>())
				itemHeight = Mathf.Max(itemHeight, widget.height);
		}

		for (int i = 0; i < _lstItem.Count; ++i)
		{
			UIListItem item = _lstItem[i];
			item.Prev = (i > 0) ? _lstItem[i - 1] : null;
			item.Next = (i + 1 < _lstItem.Count) ? _lstItem[i + 1] : null;
			item.Target.transform.localPosition = new Vector3(0f, -itemHeight * i, 0f);
			// SetIndex binds the item to the list component on its object; an item without one only takes the index.
			if (item.Target.GetComponent<cUIScrollListBase>() != null || item.Target.GetComponent<cUIScrollListDragDrop>() != null)
				item.SetIndex(i);
			else
				item.Index = i;
			if (_initItem != null)
				_initItem(item, i);
		}
	}

	public void RemoveAll()
	{
		for (int i = 0; i < _lstItem.Count; ++i)
		{
			if (_lstItem[i].Target != null)
				Destroy(_lstItem[i].Target);
		}
		_lstItem.Clear();
	}

	/// <summary>
	/// Scrolls back to the first item.
	/// </summary>
	public void ResetPosition()
	{
		UIScrollView scrollView = GetComponent<UIScrollView>();
		if (scrollView != null)
			scrollView.ResetPosition();
	}

	private void OnDestroy()
	{
		_lstItem.Clear();
		_goPrefab = null;
		_initItem = null;
	}
}
