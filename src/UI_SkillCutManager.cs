/*
 * Plays a timed skill cut-in each time the object is enabled. OnEnable finds four named children,
 * hides them and starts a chain of Invoke calls. The fade layer fades in; after 0.5 s the backdrop
 * widens from 0.2 to full horizontal scale; 0.2 s later the character scales and fades in. A
 * fading, growing copy of the character starts 0.2 s after that, and at 0.5 s the character fades
 * out while scaling to 1.
 */
using UnityEngine;
using System.Linq;
using System.Collections;

public class UI_SkillCutManager : MonoSingleton<UI_SkillCutManager>
{
	
	private GameObject goFade;
	private GameObject goCutback;
	private GameObject goCutChar;
	private GameObject goCutCharFade;


	void OnEnable()
	{
        Debug.Log ("Start");
        // If a child of that exact name is missing, FindChild gives null and reading .gameObject
        // throws.
        goFade         = this.transform.FindChild ("Fade").gameObject;
        goCutback      = this.transform.FindChild ("CutBack").gameObject;
        goCutChar      = this.transform.FindChild ("CutChar").gameObject;
        goCutCharFade  = this.transform.FindChild ("CutCharFade").gameObject;


        goFade.SetActive( false );
        goCutback.SetActive( false );
        goCutChar.SetActive( false );
        goCutCharFade.SetActive( false );
		StartFade ();
	}

	protected override void OnDestroy()
	{
		goFade = null;
		goCutback = null;
		goCutChar = null;
		goCutCharFade = null;

		base.OnDestroy();
	}

	private void StartFade ( )
	{
		Debug.Log ("StartFade");
		goFade.GetComponent<TweenAlpha> ().from = 0f;
		goFade.GetComponent<TweenAlpha> ().to = 1f;
		TweenAlpha.Begin(goFade, 0.3f, 1f);

		// Invoke calls methods by name, so renaming a step method breaks the chain without a
		// compile error.
		Invoke ("StartCutBack", 0.5f);
	}

	private void EndFade ( )
	{
		Debug.Log ("EndFade");
		goFade.GetComponent<TweenAlpha> ().from = 1f;
		goFade.GetComponent<TweenAlpha> ().to = 0f;
		TweenAlpha.Begin(goFade, 0.3f, 0f);
	}

	private void StartCutBack ( )
	{
		Debug.Log ("StartCutBack");
		goCutback.transform.localScale = new Vector3(0.2f, 1.0f, 1.0f);
		
		goCutback.SetActive (true);
		
		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
		hash.Add("time", 0.3f);
		iTween.ScaleTo(goCutback, hash);

		Invoke ("StartCutChar", 0.2f);
	}

	private void EndCutBack ( )
	{
		Debug.Log ("EndCutBack");
		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(1.0f, 0.0f, 1.0f));
		hash.Add("time", 0.3f);
		iTween.ScaleTo(goCutback, hash);

		Invoke ("EndFade", 0.3f);
	}

	private void StartCutChar ( )
	{
		Debug.Log ("StartCutChar");
		goCutChar.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		goCutChar.SetActive (true);
		
		goCutChar.GetComponent<TweenAlpha> ().from = 0f;
		goCutChar.GetComponent<TweenAlpha> ().to = 1f;
		TweenAlpha.Begin(goCutChar, 0.5f, 1f);

		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(0.8f, 0.8f, 0.8f));
		hash.Add("time", 0.5f);
		iTween.ScaleTo(goCutChar, hash);

		// Measured from StartCutChar, the fading copy starts at 0.2 s and EndCutChar at 0.5 s,
		// when the 0.5 s scale to 0.8 ends.
		Invoke ("StartCutChatFade", 0.2f);
		Invoke ("EndCutChar", 0.5f);
	}

	private void EndCutChar ( )
	{
		Debug.Log ("EndCutChar");
		goCutChar.GetComponent<TweenAlpha> ().from = 1f;
		goCutChar.GetComponent<TweenAlpha> ().to = 0f;
		TweenAlpha.Begin(goCutChar, 0.5f, 0f);

		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
		hash.Add("time", 0.5f);
		iTween.ScaleTo(goCutChar, hash);
	}

	private void StartCutChatFade ( )
	{
		Debug.Log ("StartCutChatFade");
		goCutCharFade.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		
		goCutCharFade.GetComponent<TweenAlpha> ().from = 1f;
		goCutCharFade.GetComponent<TweenAlpha> ().to = 0f;
		TweenAlpha.Begin(goCutCharFade, 0.5f, 0f);

		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(1.5f, 1.5f, 1.5f));
		hash.Add("time", 0.5f);
		iTween.ScaleTo(goCutCharFade, hash);
	}
}
