/*
 * Fills a UILabel with the string looked up by keyvalue each time the component is enabled. It
 * also holds a shared static font pack, and CheckLanguagePack reports whether that pack is
 * present.
 */
using UnityEngine;

public class UILocalization : MonoBehaviour
{
	UILabel label;

	[SerializeField, HideInInspector]
	public string keyvalue = string.Empty;

	public class languagePack {
		public UIFont		ImageFont = null;
		public Font			SystemFont = null;
	}

	static languagePack LanguagePack = new languagePack ();


	void OnEnable()
	{
		if(label == null)
			label = GetComponent<UILabel>();

		Setlanguage ();
	}

	public void Setlanguage()
	{
		if (label != null && !string.IsNullOrEmpty(keyvalue)) {
			Info_String.SetLabelString(label, keyvalue);
		}
	}

	/// <summary>
	/// Returns false unless the pack exists and has at least one of its two fonts set.
	/// </summary>
	public static bool CheckLanguagePack() {
		if (null == LanguagePack) {
			return false;
		}

		if(LanguagePack.ImageFont == null && LanguagePack.SystemFont == null) {
			return false;
		}

		return true;
	}

	public static languagePack GetLanguagePack() {
		return LanguagePack;
	}
}
