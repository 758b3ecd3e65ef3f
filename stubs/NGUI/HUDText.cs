// Stand-in for the HUDText add-on of NGUI: floating texts (damage numbers and the like) that appear as labels
// under this object, stay for a while, then rise and fade out and are removed; plus the helpers that place a
// world point on the UI.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
	public int fontSize = 20;
	// Seconds a text rises and fades after its stay, and how far it rises in that time.
	public float fadeDuration = 1f;
	public float riseDistance = 40f;

	class Entry
	{
		public UILabel label;
		public UISprite background;
		public float start;
		public float stay;
		public Vector3 origin;
	}

	[System.NonSerialized] List<Entry> mList = new List<Entry>();

	public void AddText(string text, Color color, float stayDuration)
	{
		Create(text, color, stayDuration, false);
	}

	// Shows the text over a world point seen by gameCamera; nothing is shown when the point is off screen.
	public void AddText(string text, Color color, float stayDuration, bool useBackgroundEffect, Camera gameCamera, Camera uiCamera, ref Vector3 posWorld)
	{
		Vector3 posUI;
		if (gameCamera == null || uiCamera == null || !CheckVisibility(gameCamera, posWorld, out posUI))
			return;
		Entry e = Create(text, color, stayDuration, useBackgroundEffect);
		AdjustPosUI(uiCamera, e.label.transform, ref posUI);
		e.origin = e.label.transform.localPosition;
	}

	Entry Create(string text, Color color, float stayDuration, bool useBackgroundEffect)
	{
		Entry e = new Entry();
		GameObject go = NGUITools.AddChild(gameObject);
		go.name = "HUDText";
		e.label = go.AddComponent<UILabel>();
		e.label.fontSize = fontSize;
		e.label.overflowMethod = UILabel.Overflow.ResizeFreely;
		e.label.text = text;
		e.label.color = color;
		e.label.effectStyle = UILabel.Effect.Outline;
		if (useBackgroundEffect)
		{
			GameObject bg = NGUITools.AddChild(go);
			bg.name = "Background";
			e.background = bg.AddComponent<UISprite>();
			e.background.depth = e.label.depth - 1;
			e.background.SetDimensions(e.label.width + fontSize, e.label.height + fontSize / 2);
		}
		e.start = RealTime.time;
		e.stay = stayDuration;
		e.origin = go.transform.localPosition;
		mList.Add(e);
		return e;
	}

	void Update()
	{
		float now = RealTime.time;
		for (int i = mList.Count - 1; i >= 0; --i)
		{
			Entry e = mList[i];
			if (e.label == null)
			{
				mList.RemoveAt(i);
				continue;
			}
			float t = now - e.start - e.stay;
			if (t <= 0f)
				continue;
			float f = fadeDuration > 0f ? Mathf.Clamp01(t / fadeDuration) : 1f;
			e.label.alpha = 1f - f;
			if (e.background != null)
				e.background.alpha = 1f - f;
			e.label.transform.localPosition = e.origin + new Vector3(0f, riseDistance * f, 0f);
			if (f >= 1f)
			{
				Destroy(e.label.gameObject);
				mList.RemoveAt(i);
			}
		}
	}

	void OnDisable()
	{
		for (int i = 0; i < mList.Count; ++i)
		{
			if (mList[i].label != null)
				Destroy(mList[i].label.gameObject);
		}
		mList.Clear();
	}

	// The viewport position of a world point, and whether it is in front of the camera and on screen.
	static public bool CheckVisibility(Camera gameCamera, Vector3 posWorld, out Vector3 posUI)
	{
		posUI = gameCamera.WorldToViewportPoint(posWorld);
		return CheckVisibility(gameCamera, ref posUI);
	}

	// Whether a viewport position is in front of the camera and on screen.
	static public bool CheckVisibility(Camera gameCamera, ref Vector3 posUI)
	{
		return posUI.z > 0f && posUI.x >= 0f && posUI.x <= 1f && posUI.y >= 0f && posUI.y <= 1f;
	}

	// Puts tr at a viewport position as seen by the UI camera, on whole UI units; posUI becomes its local position.
	static public void AdjustPosUI(Camera uiCamera, Transform tr, ref Vector3 posUI)
	{
		Vector3 world = uiCamera.ScreenToWorldPoint(new Vector3(posUI.x * uiCamera.pixelWidth, posUI.y * uiCamera.pixelHeight, posUI.z));
		world.z = tr.position.z;
		tr.position = world;
		Vector3 local = tr.localPosition;
		local.x = Mathf.Round(local.x);
		local.y = Mathf.Round(local.y);
		local.z = 0f;
		tr.localPosition = local;
		posUI = local;
	}
}
