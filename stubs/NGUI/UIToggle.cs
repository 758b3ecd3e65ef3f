// Stand-in for NGUI's UIToggle: a checkbox or radio button. A click flips its value (radio groups keep one on),
// the change runs the onChange delegates and shows or hides the active sprite; startsActive is applied on Start.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	// The toggle whose onChange delegates are running.
	static public UIToggle current;

	// Toggles of the same non-zero group form a radio group.
	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive = false;
	[System.NonSerialized] bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted)
				startsActive = value;
			else if (group == 0 || value || !mIsActive)
				Set(value, true);
		}
	}

	void OnEnable()
	{
		if (!list.Contains(this))
			list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		if (mStarted)
			return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive, true);
	}

	void OnClick()
	{
		if (!enabled)
			return;
		if (!mStarted)
			Start();
		bool before = mIsActive;
		value = !mIsActive;
		if (before != mIsActive)
			NGUIHost.MarkHandled();
	}

	void Set(bool state, bool notify)
	{
		if (mIsActive == state)
			return;

		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other.group == group && other.mStarted && other.mIsActive)
					other.Set(false, true);
			}
		}

		mIsActive = state;
		if (activeSprite != null)
			activeSprite.alpha = state ? 1f : 0f;

		if (notify && current == null)
		{
			UIToggle prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}
}
