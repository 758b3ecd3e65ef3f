/*
 * Colours an HP gauge and its decrease effect by whether the linked character carries the player
 * tag, and fills the gauge on link. LinkToChar stores the decrease-to-zero callback, applies the
 * player or monster colour pair, then sets the value to 1.
 */
using UnityEngine;

public class HPBarGaugeCtrl : UIGaugeDecEfxLinker 
{
	[SerializeField] Color 	_colorPlayer		= Color.green;
	[SerializeField] Color	_colorFriend		= new Color(0.4f, 0.9f, 0.1f);
	[SerializeField] Color 	_colorMonster		= new Color(1f, 0.1f, 0f);
	
	[SerializeField] Color	_colorPlayerDec		= new Color(1f, 0f, 0f, 0.5f);
	[SerializeField] Color	_colorFriendDec		= new Color(1f, 0f, 0f, 0.5f);
	[SerializeField] Color	_colorMonsterDec	= new Color(1f, 1f, 1f, 0.5f);
	
	public void LinkToChar(ICharObj ownerChar, UIGaugeDecEfx.OnDecToZeroDone func)
	{
		_funcDecToZeroDone = func;
		SetColor(ownerChar.IsPlayerTag());
		
		base.SetValue(1);
	}
	void SetColor(bool bPlayer)
	{
		Color col, colDec;
		
		if( bPlayer )
		{
			col = _colorPlayer;
			colDec = _colorPlayerDec;
		}
		else
		{
			col = _colorMonster;
			colDec = _colorMonsterDec;
		}
		
		base.SetColor(col);
		
		// The decrease effect is optional; without it only the main bar colour changes.
		if( _hpBarDecEfx != null )
		{
			_hpBarDecEfx.SetColor(colDec);
		}
	}
}
