// Stand-in for NGUI's buttons: UIButtonColor (state colours applied to a target widget), UIButton (runs its
// onClick delegates when clicked while enabled), UIButtonScale (scales a target while hovered/pressed) and
// UIButtonMessage (sends a method call to a target object on click).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	// The object whose widget is coloured; null turns the colouring off.
	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	[System.NonSerialized] protected State mState = State.Normal;
	[System.NonSerialized] protected Color mDefaultColor;
	[System.NonSerialized] protected bool mInitDone = false;

	public Transform cachedTransform { get { return transform; } }

	public State state
	{
		get { return mState; }
		set { SetState(value, false); }
	}

	// The colour of the normal state, taken from the target widget when the button starts.
	public Color defaultColor
	{
		get
		{
			if (!mInitDone)
				OnInit();
			return mDefaultColor;
		}
		set
		{
			if (!mInitDone)
				OnInit();
			mDefaultColor = value;
			if (mState == State.Normal)
				ApplyColor(value);
		}
	}

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null)
			tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		mDefaultColor = w != null ? w.color : Color.white;
	}

	protected virtual void Awake()
	{
		if (!mInitDone)
			OnInit();
	}

	protected virtual void OnDisable()
	{
		if (mInitDone && mState != State.Disabled)
			SetState(State.Normal, true);
	}

	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone)
			OnInit();
		mState = state;
		ApplyColor(ColorOf(state));
	}

	Color ColorOf(State s)
	{
		switch (s)
		{
		case State.Hover:
			return hover;
		case State.Pressed:
			return pressed;
		case State.Disabled:
			return disabledColor;
		}
		return mDefaultColor;
	}

	void ApplyColor(Color c)
	{
		if (tweenTarget == null)
			return;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null)
			w.color = c;
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (!enabled || mState == State.Disabled)
			return;
		SetState(isPressed ? State.Pressed : State.Normal, false);
	}
}

public class UIButton : UIButtonColor
{
	// The button being clicked while its onClick delegates run.
	static public UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[System.NonSerialized] bool mDisabledByCode = false;

	// Clickable: the component is enabled and its collider, if any, is on. Setting it switches the collider
	// and shows the normal or disabled colour.
	public bool isEnabled
	{
		get
		{
			if (!enabled)
				return false;
			Collider col = GetComponent<Collider>();
			if (col != null)
				return col.enabled;
			return !mDisabledByCode;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null)
				col.enabled = value;
			mDisabledByCode = !value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	protected override void OnPress(bool isPressed)
	{
		if (isEnabled)
			base.OnPress(isPressed);
	}

	protected virtual void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			NGUIHost.MarkHandled();
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

	[System.NonSerialized] Vector3 mScale;
	[System.NonSerialized] bool mStarted = false;

	void Start()
	{
		Init();
	}

	void Init()
	{
		if (mStarted)
			return;
		mStarted = true;
		if (tweenTarget == null)
			tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void OnPress(bool isPressed)
	{
		if (!enabled)
			return;
		Init();
		tweenTarget.localScale = isPressed ? Scaled(pressed) : mScale;
	}

	void OnHover(bool isOver)
	{
		if (!enabled)
			return;
		Init();
		tweenTarget.localScale = isOver ? Scaled(hover) : mScale;
	}

	Vector3 Scaled(Vector3 factor)
	{
		return new Vector3(mScale.x * factor.x, mScale.y * factor.y, mScale.z * factor.z);
	}

	void OnDisable()
	{
		if (mStarted && tweenTarget != null)
			tweenTarget.localScale = mScale;
	}
}

public class UIButtonMessage : MonoBehaviour
{
	// Receives functionName with this object as the argument; null sends to this object.
	public GameObject target;
	public string functionName;
	public bool includeChildren = false;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName))
			return;
		GameObject go = target != null ? target : gameObject;
		NGUIHost.MarkHandled();
		if (includeChildren)
			go.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else
			go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
