// Stand-in for NGUI's scrolling: UIScrollView (moves a clipped panel's content by shifting the panel's transform
// against its clip offset, resets and restricts it to the clip region), UIDragScrollView (forwards drags to a
// scroll view), SpringPanel (springs a panel to a position over frames) and UIDragObject (moves a target by drags).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
	}

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.Left;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// Moves the content by a local offset; the clip region stays where it is on screen.
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
	}

	// Moves the content by a world-space offset.
	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	// Lines the content up with the start of the clip region: its top edge, and its left or right edge by the
	// content pivot.
	public void ResetPosition()
	{
		Vector3 offset = AlignOffset(true);
		if (offset != Vector3.zero)
			MoveRelative(offset);
	}

	// Moves content that was dragged past the clip region back inside it; true if it had to move.
	public bool RestrictWithinBounds(bool instant)
	{
		Vector3 offset = AlignOffset(false);
		if (offset.sqrMagnitude < 0.01f)
			return false;
		if (instant)
			MoveRelative(offset);
		else
			SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
		return true;
	}

	// Moves the content by a drag delta along the scroll direction.
	internal void Drag(Vector2 delta)
	{
		Vector3 move = movement == Movement.Horizontal ? new Vector3(delta.x, 0f) : new Vector3(0f, delta.y);
		MoveRelative(move);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled)
			Drag(delta);
	}

	void OnDragEnd()
	{
		if (enabled)
			RestrictWithinBounds(false);
	}

	// The offset that puts the content where it belongs: at the start (reset) or just inside the clip region.
	Vector3 AlignOffset(bool reset)
	{
		UIPanel p = panel;
		if (p == null)
			return Vector3.zero;
		Vector3 bMin, bMax;
		if (!NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out bMin, out bMax))
			return Vector3.zero;
		Vector4 clip = p.finalClipRegion;
		Vector2 soft = p.clipSoftness;
		float minX = clip.x - clip.z * 0.5f + soft.x;
		float maxX = clip.x + clip.z * 0.5f - soft.x;
		float minY = clip.y - clip.w * 0.5f + soft.y;
		float maxY = clip.y + clip.w * 0.5f - soft.y;

		Vector3 offset = Vector3.zero;
		if (movement == Movement.Horizontal)
		{
			float startX;
			if (contentPivot == UIWidget.Pivot.Right)
				startX = maxX - bMax.x;
			else if (contentPivot == UIWidget.Pivot.Center)
				startX = (minX + maxX) * 0.5f - (bMin.x + bMax.x) * 0.5f;
			else
				startX = minX - bMin.x;
			offset.x = reset || bMax.x - bMin.x <= maxX - minX ? startX : Inside(bMin.x, bMax.x, minX, maxX);
		}
		else
		{
			float startY = maxY - bMax.y;
			offset.y = reset || bMax.y - bMin.y <= maxY - minY ? startY : Inside(bMin.y, bMax.y, minY, maxY);
		}
		return offset;
	}

	static float Inside(float min, float max, float clipMin, float clipMax)
	{
		if (min > clipMin)
			return clipMin - min;
		if (max < clipMax)
			return clipMax - max;
		return 0f;
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		if (scrollView == null)
			scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && scrollView != null && scrollView.enabled)
			scrollView.Drag(delta);
	}

	void OnDragEnd()
	{
		if (enabled && scrollView != null && scrollView.enabled)
			scrollView.RestrictWithinBounds(false);
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		AdvanceTowardsPosition();
	}

	void AdvanceTowardsPosition()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, RealTime.deltaTime);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;

		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
		{
			Vector3 offset = after - before;
			Vector2 co = p.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			p.clipOffset = co;
		}
	}

	// Springs this panel to a local position.
	public void MoveSpring(Vector3 pos, float strength)
	{
		target = pos;
		this.strength = strength;
		enabled = true;
	}

	static public SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.MoveSpring(pos, strength);
		return sp;
	}
}

public class UIDragObject : MonoBehaviour
{
	public Transform target;
	// Scales the drag on each axis; 0 locks an axis.
	public Vector3 dragMovement = Vector3.one;

	void OnDrag(Vector2 delta)
	{
		if (!enabled)
			return;
		Transform t = target != null ? target : transform;
		t.localPosition += new Vector3(delta.x * dragMovement.x, delta.y * dragMovement.y, 0f);
	}
}
