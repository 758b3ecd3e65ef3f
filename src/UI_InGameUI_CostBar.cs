/*
 * Fronts the cost display: a cur/max label, the row of cost pips, a remaining-card counter and a
 * card-open effect. Init must run before the cost calls, because it has the pip list build its
 * pips from the user's in-game cost. Each other call forwards to the list or sets a label.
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

public class UI_InGameUI_CostBar : CachingMonoBehaviour
{
	[SerializeField] UILabel _lblCost;
	[SerializeField] UI_InGameUI_CostList _uiCostList;
	
	[SerializeField] UILabel _lblRemainCardCount;
	[SerializeField] GameObject _efxCardOpenStart;
	
	///////////////////////////////////////////////////////////////////////
	public void Init()
	{
		_uiCostList.Init();
	}
	protected override void OnDestroy()
	{
		_uiCostList = null;
		_lblRemainCardCount = null;
		_efxCardOpenStart = null;
		
		base.OnDestroy();
	}
	public void SetVisibleEffect( bool bVisible )
	{
		_uiCostList.SetVisibleEffect( bVisible );
		if( bVisible == false )
		{
			_efxCardOpenStart.SetActive( false );
		}
	}
	public void SetCost( int iCurCost, int iMaxCost, bool bVisibleMainUI )
	{
		// SetCost(3, 10, ...) shows "3/10" and fills the first three pips.
		SetCostLabel( string.Format("{0}/{1}", iCurCost, iMaxCost) );
		_uiCostList.SetCost( iCurCost, iMaxCost, bVisibleMainUI );
	}
	public void SetCostLabel( string szLabel )
	{
		_lblCost.text = szLabel;
	}
	public void Show_CostUseEffect( int iSummonCost, int iUseCost )
	{
		// 이펙트가 재생중일수 있으니, 잠시 껐다켜서 재생시간을 리셋시킴. (얼마 안되니 Set/Clear 방식처리 안함)
		_uiCostList.ShowUseEffect( iSummonCost, iUseCost );
	}
	public void Clear_CostUseEffect()
	{
		// 스킬창 닫힘.
		_uiCostList.ClearUseEffect();
	}
	public void SetRemainCardCount( int cntRemainCard )
	{
		_lblRemainCardCount.text = cntRemainCard.ToString();
	}
	public void ShowCardOpenStartEffect( bool bShow )
	{
		// The effect is switched off first, so showing it again restarts it instead of letting it
		// carry on.
		_efxCardOpenStart.SetActive(false);
		if( bShow )
		{
			_efxCardOpenStart.SetActive(true);
		}
	}
}
