/*
 * Lays out one pip per possible cost point in a row and updates the pips as cost changes. Init
 * asks Info_Manager for the in-game maximum and creates that many pips, spaced by pip width plus
 * gap. Later calls index into that fixed array, so Init must come first.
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

public class UI_InGameUI_CostList : CachingMonoBehaviour
{
	[SerializeField] UI_InGameUI_Cost _prefabCost;
	[SerializeField] int _gapCostX = 4;
	
	UI_InGameUI_Cost[] _uiCosts;
	int _costStrideX = 0;
	/// <summary>
	/// Holds the cost shown by the last SetCost call, used to find which pips were just filled.
	/// </summary>
	int _prevCost;
	
	///////////////////////////////////////////////////////////////////////
	public void Init()
	{
		_prevCost = 0;
		Transform trParent = cachingTR;
		_prefabCost.SetActive( false );
		
		int iStartMP, iMaxMP;
		MonoSingleton<Info_Manager>.instance.User.GetInGameCost( out iStartMP, out iMaxMP );
		
		_uiCosts = new UI_InGameUI_Cost[iMaxMP];
		// With a width of 24 and a gap of 4 the stride is 28, which puts pips at x = 0, 28, 56 and
		// so on.
		_costStrideX = _prefabCost.width + _gapCostX;
		float posX = 0;
		for( int i=0; i<iMaxMP; ++i )
		{
			UI_InGameUI_Cost instCost = UI_InGameUI_Cost.Create( _prefabCost, trParent, posX );
			_uiCosts[i] = instCost;
			
			posX += _costStrideX;
		}
	}
	protected override void OnDestroy()
	{
		_uiCosts = null;
		base.OnDestroy();
	}
	public void SetVisibleEffect( bool bVisible )
	{
		if( _uiCosts != null )
		{
			int cnt = _uiCosts.Length;
			for( int i=0; i<cnt; ++i )
			{
				_uiCosts[i].SetVisibleEffect( bVisible );
			}
		}
	}
	public void SetCost( int iCurCost, int iMaxCost, bool bVisibleMainUI )
	{
		int cnt = _uiCosts.Length;
		for( int i=0; i<cnt; ++i )
		{
			UI_InGameUI_Cost ui = _uiCosts[i];
			if( i < iCurCost )
			{
				// Only newly filled pips get the added effect: going from 2 to 4 flashes pips 2
				// and 3, while a drop or no change flashes none.
				bool bShowAddEfx = ( _prevCost < iCurCost && !(_prevCost > i) );
				ui.SetVisible( bVisibleMainUI, bShowAddEfx );
			}
			else if( ( i < iMaxCost ) && ( i >= iCurCost ) )
			{
				ui.SetVisibleAsEmpty();
			}
			else
			{
				ui.SetActive( false );
			}
		}
		_prevCost = iCurCost;
	}
	public void ShowUseEffect( int iSummonCost, int iUseCost )
	{
		// 연출 : 사용Cost만큼 우측남은Cost부터 좌측으로 효과.
		int iDecCost = 0;
		// iSummonCost must not exceed the pip count. Active pips are counted from the right: with
		// iSummonCost 5 and iUseCost 2, pips 4 and 3 play if active. An iUseCost of 0 is never
		// matched, so every active pip from the start index down plays.
		for( int i=(iSummonCost-1); i>=0; --i )
		{
			UI_InGameUI_Cost ui = _uiCosts[i];
			bool bResult = ui.ShowUseEffect();
			if( bResult )
			{
				++iDecCost;
				if( iDecCost == iUseCost )
				{
					break;
				}
			}
		}
	}
	public void ClearUseEffect()
	{
		// 스킬창 닫힘.
		int cnt = _uiCosts.Length;
		for( int i=cnt-1; i>=0; --i )
		{
			_uiCosts[i].ClearUseEffect();
		}
	}
}
