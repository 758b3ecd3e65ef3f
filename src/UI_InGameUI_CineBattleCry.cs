/*
 * Runs the overlay panel for the battle cry cinematic. It is loaded inactive under the in-game
 * anchor and shown on start with the skill description, plus an option toggle that is reset to off
 * and hidden in tutorial stages. On finish, a checked toggle turns the cinematic option off and
 * tells SpriteDataPackMgr. Skip asks the manager to force quit as a UI touch.
 */
using UnityEngine;

public class UI_InGameUI_CineBattleCry : CachingMonoBehaviour
{
	public static UI_InGameUI_CineBattleCry Load(Transform trParent)
	{
		UI_InGameUI_CineBattleCry	uiCineBattleCry		= null;
		GameObject goPrefab	= SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/Panel/Panel_CineBattleCry") as GameObject;
		if (goPrefab != null)
		{
			GameObject go				= Instantiate(goPrefab) as GameObject;
			uiCineBattleCry				= go.GetComponent<UI_InGameUI_CineBattleCry>();

			uiCineBattleCry.init(trParent);
		}
		return uiCineBattleCry;
	}

	[SerializeField] private UILabel						_descBattleCry;
	[SerializeField] private GameObject						_option;
	[SerializeField] private UIToggle						_btnOption;

	void init(Transform trParent)
	{
		Transform tr		= cachingTR;
		tr.parent			= trParent;
		tr.localPosition	= Vector3.zero;
		tr.localScale		= Vector3.one;
		SetActive(false);
	}

	public void OnCineBattleCryEfxStart(Info_Skill.Master_Skill masterBattleCrySkill)
	{
		SetActive(true);

		if (_descBattleCry != null)
			_descBattleCry.text	= masterBattleCrySkill == null ? string.Empty : masterBattleCrySkill.GetBattleCryDesc();
		if (_option != null)
		{
			bool bTuto		= Info_NavigationData.IsTutorialStage;
			_option.SetActive(!bTuto);

			if (_btnOption != null)
				_btnOption.value		= false;
		}
	}
	public void OnCineBattleCryEfxFinish()
	{
		// A checked toggle means the player chose to stop the cinematic, so false is recorded and
		// propagated.
		if (_btnOption != null && _btnOption.value)
		{
			bool bUseCineBattle		= false;
			MonoSingleton<Info_Manager>.instance.Option.OnBattleCryCineClosed(bUseCineBattle);
			SpriteDataPackMgr.OnOptionPopupClosed(bUseCineBattle);
		}
		SetActive(false);
	}
	public void OnCineBattleCryEfxSkip()
	{
		CineBattleCryEfxMgr.ForceQuitCineBattleCryEfx(true);
	}
}
