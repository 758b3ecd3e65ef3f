/*
 * Runs two battle-cry tooltips: the serialized one for the player's team and a clone under the
 * same parent for the enemy, placed at opposite x positions. InitObject must run before the show
 * and close calls, which pick the tooltip by the character's player tag.
 */
using UnityEngine;

public class UI_InGameUI_SkillTooltipMgr : CachingMonoBehaviour
{
	[SerializeField]
	private UI_InGameUI_BattleCryTip _uiTip;

	private UI_InGameUI_BattleCryTip _uiTipForMyTeam;

	private UI_InGameUI_BattleCryTip _uiTipForEnemy;

	[SerializeField]
	private float _myTeamPosX = -370f;

	[SerializeField]
	private float _enemyPosX = 370f;

	public void InitObject()
	{
		_uiTipForMyTeam = _uiTip;
		// Instantiate copies the tooltip, so both share the same serialized layout and visible
		// time.
		_uiTipForEnemy = Object.Instantiate(_uiTip);
		_uiTipForEnemy.SetParent(_uiTip.cachingTR.parent);
		_uiTipForMyTeam.SetPositionX(_myTeamPosX);
		_uiTipForEnemy.SetPositionX(_enemyPosX);
		_uiTipForMyTeam.SetActive(false);
		_uiTipForEnemy.SetActive(false);
		SetActive(true);
	}

	protected override void OnDestroy()
	{
		_uiTip = null;
		_uiTipForMyTeam = null;
		_uiTipForEnemy = null;
		base.OnDestroy();
	}

	public void ShowBattleCryTooltip(ICharObj charObj, Info_Skill.Master_Skill infoSkill)
	{
		UI_InGameUI_BattleCryTip uI_InGameUI_BattleCryTip = (!charObj.IsPlayerTag()) ? _uiTipForEnemy : _uiTipForMyTeam;
		uI_InGameUI_BattleCryTip.ShowTooltip(charObj, infoSkill);
	}

	public void CloseSkillTooltips()
	{
		_uiTipForMyTeam.CloseTooltip();
		_uiTipForEnemy.CloseTooltip();
	}
}
