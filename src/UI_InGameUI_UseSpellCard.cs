/*
 * Displays the spell card just cast on the battlefield, placed on the caster's side.
 * ShowUseSpellCard restarts the object, loads the card data with the adjusted cost and moves the
 * root to the team's x position.
 */
using UnityEngine;

using SERVICE;
using ForceLib;
using InGame;
using UserInfo;
using static PlayerInfo;
using Info_Command;
using static Info_Spell;
using Info_SpellSticker;
using Info_ServerData;
using NGUI;

public class UI_InGameUI_UseSpellCard : CachingMonoBehaviour // 전장에 사용 마법카드.
{
	[SerializeField] SRCardObjectCreator _uiCard;
	[SerializeField] Transform _rootPos;
	
	[SerializeField] float _myTeamPosX = -300;
	[SerializeField] float _enemyPosX = 350;
	
	///////////////////////////////////////////////////////////////////////
	protected override void OnDestroy()
	{
		_uiCard = null;
		_rootPos = null;
		
		base.OnDestroy();
	}
	///////////////////////////////////////////////////////////////////////
	public void InitObject()
	{
		SetActive(false);
	}
	public void ShowUseSpellCard(bool bMyTeam, Info_Spell.Master_Spell spellInfo, byte byEvolution, int iAdjCost)
	{
		// Turning the object off before on restarts anything that plays on enable, even when the
		// card was already showing.
		SetActive(false);
		SetActive(true);
		_uiCard.SetSpellCardData(spellInfo, (byte)0, byEvolution, true, iAdjCost);
		
		Vector3 v = _rootPos.localPosition;
		v.x = bMyTeam ? _myTeamPosX : _enemyPosX;
		_rootPos.localPosition = v;
	}
}
