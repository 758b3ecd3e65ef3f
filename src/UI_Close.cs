/*
 * Clicking hides the parent GameObject, and this one with it.
 */
using UnityEngine;

public class UI_Close : MonoBehaviour {
	public void OnClick()
	{
		transform.parent.gameObject.SetActive( false );		
	}
}
