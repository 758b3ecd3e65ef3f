// Stand-in for NGUI's UIDragDropItem: an object that can be dragged (or a copy of it, with cloneOnDrag) and
// dropped on another object; subclasses hear the start, the copy and the release.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	public bool cloneOnDrag = false;

	[System.NonSerialized] protected bool mDragging = false;
	[System.NonSerialized] bool mIsClone = false;

	protected virtual void OnDragStart()
	{
		if (!enabled || mDragging)
			return;
		if (cloneOnDrag)
		{
			GameObject clone = NGUITools.AddChild(transform.parent != null ? transform.parent.gameObject : null, gameObject);
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			OnCopyEvent(clone);
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			if (item != null)
			{
				item.cloneOnDrag = false;
				item.mIsClone = true;
				item.mDragging = true;
				item.OnDragDropStart();
			}
			if (UICamera.currentTouch != null)
				UICamera.currentTouch.dragged = clone;
		}
		else
		{
			mDragging = true;
			OnDragDropStart();
		}
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		if (mDragging)
			transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	protected virtual void OnDragEnd()
	{
		if (!mDragging)
			return;
		mDragging = false;
		OnDragDropRelease(UICamera.currentTouch != null ? UICamera.currentTouch.current : null);
	}

	protected virtual void OnDragDropStart()
	{
	}

	// A dragged copy goes away when it is dropped.
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (mIsClone)
			Destroy(gameObject);
	}

	// Called on the original with the copy made for a drag.
	protected virtual void OnCopyEvent(GameObject clone)
	{
	}
}
