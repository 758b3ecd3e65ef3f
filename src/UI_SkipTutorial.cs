/*
 * MonoBehaviour exposing one parameterless click handler for UI event binding.
 */
using UnityEngine;

public class UI_SkipTutorial : MonoBehaviour {

	#region EVENT_FUNC
	public void OnClick_ClearSaveData () {
	}
	#endregion
}
