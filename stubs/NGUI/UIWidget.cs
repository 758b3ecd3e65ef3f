// Stand-in for NGUI's UIRect and UIWidget: the base of every NGUI element (cached transform, alpha) and of the
// drawable widgets (colour, size, depth, pivot, the panel that draws them and the draw call they land in).
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }

	protected virtual void Awake()
	{
		OnAwake();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		Left,
		Center,
		Right,
	}

	public delegate void OnDimensionsChanged();

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public bool autoResizeBoxCollider = false;

	// Called when the widget's dimensions change.
	public OnDimensionsChanged onChange;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	// The x offset of the widget's centre from its transform, given the pivot.
	internal float pivotOffsetX
	{
		get
		{
			if (mPivot == Pivot.Left)
				return mWidth * 0.5f;
			if (mPivot == Pivot.Right)
				return -mWidth * 0.5f;
			return 0f;
		}
	}

	public void SetDimensions(int w, int h)
	{
		if (w < 2)
			w = 2;
		if (h < 2)
			h = 2;
		if (mWidth == w && mHeight == h)
			return;
		mWidth = w;
		mHeight = h;
		if (autoResizeBoxCollider)
			ResizeCollider();
		if (onChange != null)
			onChange();
	}

	void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null)
		{
			box.size = new Vector3(mWidth, mHeight, box.size.z);
			box.center = new Vector3(pivotOffsetX, 0f, box.center.z);
		}
	}

	// The panel that draws this widget: the nearest UIPanel up the hierarchy.
	public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }

	// The batch this widget is drawn in, or null while it is not drawn (no panel, inactive or disabled).
	public UIDrawCall drawCall
	{
		get
		{
			if (!isActiveAndEnabled)
				return null;
			UIPanel p = panel;
			return p != null ? p.GetDrawCall(this) : null;
		}
	}

	public virtual Texture mainTexture
	{
		get { return null; }
		set { }
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		transform.localPosition = pos;
	}

	protected override void OnAwake()
	{
		if (autoResizeBoxCollider)
			ResizeCollider();
	}
}

// The batch a widget is drawn in; only its render queue is kept.
public class UIDrawCall
{
	int mRenderQueue;

	public UIDrawCall(int renderQueue)
	{
		mRenderQueue = renderQueue;
	}

	public int renderQueue { get { return mRenderQueue; } }
}
