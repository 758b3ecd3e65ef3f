/*
 * A singleton that makes itself inactive in Awake; the two public methods switch it on and off.
 */
using UnityEngine;

public class EffectScaleCamera : MonoSingleton<EffectScaleCamera> 
{
	protected override void Awake ()
	{
		base.Awake ();
		
		SetActive (false);
	}

	public void OnEffectScaleCamera()
	{
		SetActive (true);
	}

	public void OffEffectScaleCamera()
	{
		SetActive (false);
	}
}
