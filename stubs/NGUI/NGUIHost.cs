// Input delivery for the host, in place of NGUI's UICamera raycasts: a tap on an object (press, release, click
// messages to its behaviours, as NGUI sends them), a hold and its release, typing into an input, and what an
// observer reads on an object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class NGUIHost
{
	static int sHandled;

	// Stand-ins that report through MarkHandled only when a message made them act.
	static readonly Type[] sReporting = {
		typeof(UIButtonColor), typeof(UIButton), typeof(UIButtonScale), typeof(UIButtonMessage), typeof(UIToggle),
		typeof(UIInput), typeof(UIEventListener), typeof(UIEventTrigger), typeof(UIScrollView), typeof(UIDragScrollView),
		typeof(UIDragObject), typeof(UIDragDropItem) };

	// Called by the NGUI stand-ins when a delivered message made them act.
	internal static void MarkHandled()
	{
		++sHandled;
	}

	// What a tap on go does: OnPress(true), OnPress(false) and OnClick to its behaviours, with UICamera's current
	// touch and camera set. True when one of the game's behaviours has OnClick or an NGUI component acted (an
	// enabled button ran onClick, a toggle flipped, a listener or trigger had a handler); false when go is not
	// active, its collider is off, or nothing acted.
	public static bool Click(GameObject go)
	{
		return Touch(go, touch =>
		{
			touch.pressed = go;
			Send(go, "OnPress", true);
			touch.pressed = null;
			Send(go, "OnPress", false);
			return go != null && go.activeInHierarchy ? Send(go, "OnClick", null) : 0;
		});
	}

	// What holding go (pressed true) or letting it go (false) does: OnPress(pressed) to its behaviours. True when
	// one of the game's behaviours has OnPress or an NGUI component acted; false as for Click.
	public static bool Press(GameObject go, bool pressed)
	{
		return Touch(go, touch =>
		{
			touch.pressed = pressed ? go : null;
			return Send(go, "OnPress", pressed);
		});
	}

	// Runs deliver (which returns how many of the game's behaviours got the message) with UICamera's current touch
	// on go and its camera set; true when there were receivers or an NGUI component acted.
	static bool Touch(GameObject go, Func<UICamera.MouseOrTouch, int> deliver)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled)
			return false;

		Camera cam = UICamera.mainCamera;
		UICamera.MouseOrTouch touch = new UICamera.MouseOrTouch();
		touch.current = go;
		touch.pos = cam != null ? (Vector2)cam.WorldToScreenPoint(go.transform.position) : Vector2.zero;

		UICamera.MouseOrTouch prevTouch = UICamera.currentTouch;
		Camera prevCamera = UICamera.currentCamera;
		UICamera.currentTouch = touch;
		UICamera.currentCamera = cam;
		int before = sHandled;
		int receivers;
		try
		{
			receivers = deliver(touch);
		}
		finally
		{
			UICamera.currentTouch = prevTouch;
			UICamera.currentCamera = prevCamera;
		}
		return receivers > 0 || sHandled != before;
	}

	// Types text into the UIInput on go (or below it): sets its value, which runs onChange, then submits it,
	// which runs onSubmit. False when there is no active input.
	public static bool Type(GameObject go, string text)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		UIInput input = go.GetComponent<UIInput>();
		if (input == null)
			input = go.GetComponentInChildren<UIInput>();
		if (input == null || !input.enabled)
			return false;
		UIInput.selection = input;
		input.value = text;
		input.Submit();
		return true;
	}

	// What an observer reads on go: label text, input value, toggle state, button state, sprite or texture
	// name, progress value; null when go shows none of these.
	public static string Describe(GameObject go)
	{
		if (go == null)
			return null;
		List<string> parts = new List<string>();
		UIInput input = go.GetComponent<UIInput>();
		UILabel label = go.GetComponent<UILabel>();
		if (input != null)
			parts.Add("input=\"" + input.value + "\"");
		else if (label != null)
			parts.Add("\"" + label.text + "\"");
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null)
			parts.Add(toggle.value ? "[x]" : "[ ]");
		UIButton button = go.GetComponent<UIButton>();
		if (button != null)
			parts.Add(button.isEnabled ? "button" : "button(disabled)");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
			parts.Add("sprite=" + sprite.spriteName);
		UITexture tex = go.GetComponent<UITexture>();
		if (tex != null && tex.mainTexture != null)
			parts.Add("texture=" + tex.mainTexture.name);
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null)
			parts.Add("value=" + bar.value.ToString("0.##"));
		// What a sound player holds: its clip and whether it plays.
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null && audio.clip != null)
			parts.Add("audio=" + audio.clip.name + (audio.isPlaying ? " playing" : ""));
		return parts.Count > 0 ? string.Join(" ", parts.ToArray()) : null;
	}

	// Sends a message like Unity's SendMessage (no receiver needed); returns how many receivers outside the NGUI
	// stand-ins got it.
	static int Send(GameObject go, string name, object arg)
	{
		int count = 0;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			if (mb == null)
				continue;
			MethodInfo m = FindMessage(mb.GetType(), name, arg != null);
			if (m == null)
				continue;
			if (Array.IndexOf(sReporting, m.DeclaringType) < 0)
				++count;
			object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
			try
			{
				IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
				if (routine != null)
					mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogError(ex.InnerException ?? ex);
			}
		}
		return count;
	}

	static MethodInfo FindMessage(Type type, string name, bool hasArg)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo best = null;
			foreach (MethodInfo m in t.GetMethods(flags))
			{
				if (m.Name != name || m.IsGenericMethodDefinition)
					continue;
				int n = m.GetParameters().Length;
				if (n == 0 || (n == 1 && hasArg))
				{
					if (best == null || n > best.GetParameters().Length)
						best = m;
				}
			}
			if (best != null)
				return best;
		}
		return null;
	}
}
