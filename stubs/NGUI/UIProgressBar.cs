// Stand-in for NGUI's UIProgressBar and its kinds UISlider and UIScrollBar: a 0..1 value with onChange delegates,
// the widgets that show it, and an alpha for those widgets.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection
	{
		LeftToRight,
	}

	// The bar whose onChange delegates are running.
	static public UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v)
				return;
			mValue = v;
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}

	public FillDirection fillDirection
	{
		get { return mFill; }
		set { mFill = value; }
	}

	public float alpha
	{
		get
		{
			if (foregroundWidget != null)
				return foregroundWidget.alpha;
			if (backgroundWidget != null)
				return backgroundWidget.alpha;
			return 1f;
		}
		set
		{
			if (foregroundWidget != null)
				foregroundWidget.alpha = value;
			if (backgroundWidget != null)
				backgroundWidget.alpha = value;
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
}
