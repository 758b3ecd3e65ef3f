// Stand-in for NGUI's UIEventListener (code delegates for the input messages an object gets: click, press, drag,
// drag-out) and UIEventTrigger (EventDelegates run on click, press and release).
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;
	public VoidDelegate onDragOut;

	void OnClick()
	{
		if (onClick != null)
		{
			NGUIHost.MarkHandled();
			onClick(gameObject);
		}
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null)
		{
			NGUIHost.MarkHandled();
			onPress(gameObject, isPressed);
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null)
			onDrag(gameObject, delta);
	}

	void OnDragOut(GameObject draggedObject)
	{
		if (onDragOut != null)
			onDragOut(gameObject);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	// The trigger whose delegates are running.
	static public UIEventTrigger current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnClick()
	{
		Run(onClick);
	}

	void OnPress(bool pressed)
	{
		Run(pressed ? onPress : onRelease);
	}

	void Run(List<EventDelegate> list)
	{
		if (current != null || !enabled || !EventDelegate.IsValid(list))
			return;
		NGUIHost.MarkHandled();
		current = this;
		EventDelegate.Execute(list);
		current = null;
	}
}
