// Stand-in for NGUI's helper classes: NGUITools (child creation, activity, parent lookups), NGUIText (markup
// stripping), NGUIMath (spring interpolation, widget bounds) and RealTime (time that ignores the time scale).
using System.Text;
using UnityEngine;

static public class NGUITools
{
	static public Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

	// An empty child object with an identity local transform on the parent's layer.
	static public GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	// A copy of the prefab placed under the parent with an identity local transform on the parent's layer.
	static public GameObject AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab == null)
			return AddChild(parent);
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		Attach(parent, go);
		return go;
	}

	// As AddChild(parent, prefab), placed at the given local position.
	static public GameObject AddChild(GameObject parent, GameObject prefab, float x, float y, float z)
	{
		GameObject go = AddChild(parent, prefab);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null)
			return;
		Transform t = go.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	static public bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	static public void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	// Tells the widgets below go that they have a new parent. Widgets here look up their panel on each use, so
	// nothing they keep goes stale and there is nothing to redo.
	static public void MarkParentAsChanged(GameObject go)
	{
	}

	// The first T on go or on one of its parents.
	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
			return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null)
				return comp;
		}
		return null;
	}
}

static public class NGUIText
{
	// The text without NGUI markup: [rrggbb], [rrggbbaa], [-], [b] [i] [u] [s] [c] [sub] [sup], [url=...] and their
	// closing tags.
	static public string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text))
			return text;
		StringBuilder sb = new StringBuilder(text.Length);
		int i = 0;
		while (i < text.Length)
		{
			if (text[i] == '[')
			{
				int len = SymbolLength(text, i);
				if (len > 0)
				{
					i += len;
					continue;
				}
			}
			sb.Append(text[i]);
			++i;
		}
		return sb.ToString();
	}

	static int SymbolLength(string text, int index)
	{
		int close = text.IndexOf(']', index + 1);
		if (close < 0)
			return 0;
		string tag = text.Substring(index + 1, close - index - 1);
		int len = close - index + 1;
		switch (tag)
		{
		case "-":
		case "b": case "/b":
		case "i": case "/i":
		case "u": case "/u":
		case "s": case "/s":
		case "c": case "/c":
		case "sub": case "/sub":
		case "sup": case "/sup":
		case "/url":
			return len;
		}
		if (tag.StartsWith("url="))
			return len;
		if ((tag.Length == 6 || tag.Length == 8) && IsHex(tag))
			return len;
		return 0;
	}

	static bool IsHex(string s)
	{
		foreach (char c in s)
		{
			if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F')))
				return false;
		}
		return true;
	}
}

static public class NGUIMath
{
	// The fraction of the remaining distance a spring of this strength covers in deltaTime.
	static public float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f)
			deltaTime = 1f;
		return 1f - (float)System.Math.Exp(-strength * deltaTime);
	}

	static public Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
	}

	// Bounds of the enabled widgets under content, in the local space of relativeTo; false when there are none.
	static internal bool CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, out Vector3 min, out Vector3 max)
	{
		bool found = false;
		min = Vector3.zero;
		max = Vector3.zero;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled)
				continue;
			float cx = w.pivotOffsetX;
			float hw = w.width * 0.5f;
			float hh = w.height * 0.5f;
			Vector3[] corners = {
				new Vector3(cx - hw, -hh), new Vector3(cx - hw, hh), new Vector3(cx + hw, hh), new Vector3(cx + hw, -hh) };
			for (int i = 0; i < 4; ++i)
			{
				Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corners[i]));
				if (!found)
				{
					min = max = p;
					found = true;
				}
				else
				{
					min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
					max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
				}
			}
		}
		return found;
	}
}

static public class RealTime
{
	static public float time { get { return Time.realtimeSinceStartup; } }
	static public float deltaTime { get { return Time.unscaledDeltaTime; } }
}
