// Stand-in for NGUI's UICamera (the camera that sends input to UI objects, with the touch being handled and the
// layer mask of objects it reaches), UIRoot (the root's height settings) and UIAnchor (marks the screen anchor
// that UI is built under).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// A finger or the mouse: where it is and which objects it is on.
	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
	}

	static List<UICamera> list = new List<UICamera>();

	// The touch and camera of the event being handled.
	static public MouseOrTouch currentTouch = null;
	static public Camera currentCamera = null;

	// Layers whose objects get events from this camera.
	public LayerMask eventReceiverMask = -1;

	Camera cachedCamera { get { return GetComponent<Camera>(); } }

	// The first enabled UI camera.
	static public UICamera eventHandler
	{
		get
		{
			for (int i = 0; i < list.Count; ++i)
			{
				if (list[i] != null && list[i].enabled && list[i].gameObject.activeInHierarchy)
					return list[i];
			}
			return null;
		}
	}

	static public Camera mainCamera
	{
		get
		{
			UICamera handler = eventHandler;
			return handler != null ? handler.cachedCamera : null;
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
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
}

public class UIAnchor : MonoBehaviour
{
}
