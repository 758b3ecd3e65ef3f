// Stand-in for NGUI's UIInput: a text field. It keeps its value (cut to characterLimit), shows it (or the default
// text when empty) on its label, runs onChange when the value changes and onSubmit when the text is submitted.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	// The input whose delegates are running.
	static public UIInput current;

	// The input that has the keyboard focus.
	static public UIInput selection;

	public UILabel label;
	public int characterLimit = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	public string value
	{
		get { return mValue; }
		set
		{
			if (value == null)
				value = "";
			if (characterLimit > 0 && value.Length > characterLimit)
				value = value.Substring(0, characterLimit);
			if (mValue == value)
				return;
			mValue = value;
			UpdateLabel();
			ExecuteOnChange();
		}
	}

	// Shown on the label while the value is empty.
	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	void Start()
	{
		UpdateLabel();
	}

	void OnClick()
	{
		if (!enabled)
			return;
		selection = this;
		NGUIHost.MarkHandled();
	}

	void OnDisable()
	{
		if (selection == this)
			selection = null;
	}

	public void RemoveFocus()
	{
		if (selection == this)
			selection = null;
	}

	public void UpdateLabel()
	{
		if (label != null)
			label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
	}

	// Runs the onSubmit delegates, as pressing Enter does.
	public void Submit()
	{
		if (current != null)
			return;
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}

	void ExecuteOnChange()
	{
		if (current != null)
			return;
		current = this;
		EventDelegate.Execute(onChange);
		current = null;
	}
}
