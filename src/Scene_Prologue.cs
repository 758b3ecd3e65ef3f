/*
 * Moves to the summoner-select scene when this object's animation ends or when skip is pressed.
 */
using UnityEngine;

public class Scene_Prologue : MonoBehaviour
{
	[SerializeField] UIButton _Skip_Button = null;
	bool _bSceneChangeRequested = false;

	void Awake()
	{
		EffectAnimWatcher introAnimWatcher = EffectAnimWatcher.Create(gameObject);
		introAnimWatcher.CheckStart(PrologueEnd);
	}

	void OnDestroy()
	{
		_Skip_Button = null;
	}

	void PrologueEnd(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		Debug.LogFormat("<Color=#FFFF00FF>프롤로그 끝!</Color>");
		changeSceneToSummonerSelect();
	}

	public void OnPrologueSkip()
	{
		Debug.LogFormat("<Color=#FFFF00FF>프롤로그 스킵!</Color>");
		changeSceneToSummonerSelect();
	}


	private void changeSceneToSummonerSelect()
	{
		// Both the animation-end callback and skip land here; the flag makes sure the button is
		// hidden, the new-user event is sent and the scene change is requested only once.
		if (_bSceneChangeRequested)
			return;
		_bSceneChangeRequested = true;
		_Skip_Button.SetActive(false);
		IGAW_Manager.instance.adbrixBase.NewUserSession(IGAW_Manager.instance.igaworksKey.newUserSessionKeys.PrologueComplete);
		SR_SceneManager.instance.ChangeSceneToSummonerSelect();
	}
}
