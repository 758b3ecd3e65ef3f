/*
 * Shows one cost pip: a sprite that switches between a filled and an empty image, plus three
 * effect objects for on, added and used. Create instantiates the prefab, parents it at the given x
 * and hides it. The list then drives each pip through SetVisible, SetVisibleAsEmpty and SetActive,
 * and ShowUseEffect reports whether the pip counted.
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

public class UI_InGameUI_Cost : CachingMonoBehaviour
{
	const string c_spriteName_CostOn = "icon_ingame_cost";
	const string c_spriteName_CostOff = "icon_ingame_costbackground";
	
	[SerializeField] UISprite _uiCostSprite;
	[SerializeField] GameObject _goCostOnEfx;
	[SerializeField] GameObject _goCostAddEfx;
	[SerializeField] GameObject _goCostUseEfx;
		
	/// <summary>
	/// Falls back to 24 when no sprite is assigned, so the row spacing can still be computed.
	/// </summary>
	public int width { get {return _uiCostSprite == null ? 24 : _uiCostSprite.width;} }
	
	public static UI_InGameUI_Cost Create( UI_InGameUI_Cost prefab, Transform trParent, float posX )
	{
		UI_InGameUI_Cost ret = (UI_InGameUI_Cost)UI_InGameUI_Cost.Instantiate( prefab );
		ret.Init( trParent, posX );
		return ret;
	}
	public void Init( Transform trParent, float posX )
	{
		SetParent( trParent, posX, 0, 0 );
		SetActive( false );
	}
	public override void SetActive(bool bActive)
	{
		// Hiding also turns off every effect, so none is left playing when the pip is shown again.
		if( bActive == false )
		{
			_goCostOnEfx.SetActive( false );
			_goCostAddEfx.SetActive( false );
			_goCostUseEfx.SetActive( false );
		}
		base.SetActive(bActive);
	}
	public void SetVisible(bool bVisibleMainUI, bool bShowAddEfx)
	{
		SetActive(true);
		_uiCostSprite.spriteName = c_spriteName_CostOn;
		if( bVisibleMainUI )
		{
			_goCostOnEfx.SetActive( true );
			// The added effect needs both flags; when the main UI is hidden neither effect starts,
			// but the pip still shows as filled.
			if( bShowAddEfx )
			{
				_goCostAddEfx.SetActive( true );
			}
		}
	}
	public void SetVisibleAsEmpty()
	{
		// Only the sprite's object is switched on, and the effect objects are left as they are.
		_uiCostSprite.cachedGameObject.SetActive(true);
		_uiCostSprite.spriteName = c_spriteName_CostOff;
	}
	public bool ShowUseEffect()
	{
		// An inactive pip returns false, so the caller counts only visible pips toward the used
		// cost.
		bool bResult = this.activeSelf;
		if( bResult )
		{
			// 이펙트가 재생중일수 있으니, 잠시 껐다켜서 재생시간을 리셋시킴. (얼마 안되니 Set/Clear 방식처리 안함)
			_goCostOnEfx.SetActive( false );
			_goCostAddEfx.SetActive( false );
			_goCostUseEfx.SetActive( false );
			
			_goCostUseEfx.SetActive( true );
		}
		return bResult;
	}
	public void SetVisibleEffect( bool bVisible )
	{
		if( bVisible == false )
		{
			_goCostOnEfx.SetActive( false );
			_goCostAddEfx.SetActive( false );
			_goCostUseEfx.SetActive( false );
		}
	}
	public void ClearUseEffect()
	{
		// 스킬창 닫힘.
		_goCostUseEfx.SetActive( false );
	}
}
