// Stand-in for NGUI's UIPanel: the container that draws the widgets below it. It keeps alpha, depth, sorting order
// and render queue settings and the clip region (centre and size, moved by the clip offset), and hands each of
// its widgets a draw call whose queue follows the widgets' depth order.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
	}

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] int mSortingOrder = 0;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 0f, 0f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int sortingOrder
	{
		get { return mSortingOrder; }
		set { mSortingOrder = value; }
	}

	// True when the panel clips its content to a region.
	bool hasClipping { get { return mClipRange.z > 0f && mClipRange.w > 0f; } }

	// Clip region before the offset: centre x/y, size z/w.
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	// The visible region in local space: the clip region moved by the offset, or the screen when not clipping.
	public Vector4 finalClipRegion
	{
		get
		{
			if (hasClipping)
				return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
			Vector2 size = GetViewSize();
			return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
		}
	}

	// Corners of the visible region: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] localCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z * 0.5f;
			float y0 = r.y - r.w * 0.5f;
			float x1 = x0 + r.z;
			float y1 = y0 + r.w;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	public Vector2 GetViewSize()
	{
		if (hasClipping)
			return new Vector2(mClipRange.z, mClipRange.w);
		return NGUITools.screenSize;
	}

	// Sets the clip region from its bottom-left corner and size.
	public void SetRect(float x, float y, float width, float height)
	{
		mClipRange = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
	}

	// The draw call of a widget of this panel: queues start at startingRenderQueue and follow the depth order.
	internal UIDrawCall GetDrawCall(UIWidget w)
	{
		List<UIWidget> drawn = new List<UIWidget>();
		foreach (UIWidget cw in GetComponentsInChildren<UIWidget>())
		{
			if (cw.enabled && cw.panel == this)
				drawn.Add(cw);
		}
		drawn.Sort((a, b) => a.depth.CompareTo(b.depth));
		int index = drawn.IndexOf(w);
		if (index < 0)
			return null;
		return new UIDrawCall(startingRenderQueue + index);
	}
}
