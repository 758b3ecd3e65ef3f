/*
 * Forwards animation events to the in-rush banner, or ignores them when no banner is assigned. A
 * spawn event followed by the play-done event summons only once, because the banner clears its
 * stage after spawning.
 */
using UnityEngine;

public class UI_InGameUI_InRushEventTrigger : MonoBehaviour
{
	[SerializeField]
	private UI_InGameUI_InRushEvent _uiInRushEvent;
	public UI_InGameUI_InRushEventTrigger()
	{
	}
	private void OnDestroy()
	{
		this._uiInRushEvent = null;
	}
	public void AniEvent_SpawnMonster()
	{
		if (this._uiInRushEvent != null)
		{
			this._uiInRushEvent.SpawnInRushMonster();
		}
	}
	public void AniEvent_OnAnimPlayDone()
	{
		if (this._uiInRushEvent != null)
		{
			this._uiInRushEvent.OnPlayDone();
		}
	}
}
