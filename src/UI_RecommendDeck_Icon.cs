/*
 * Draws one recommended-deck entry as a character or spell icon, at full alpha when the player
 * owns it and at 0.3 when not.
 */
using UnityEngine;

public class UI_RecommendDeck_Icon : UIScrollCell
{
	[SerializeField]	private UIWidget		iconWdg		= null;
	[SerializeField]	private UITexture		charTex		= null;
	

	protected override void OnDestroy()
	{
		iconWdg = null;
		charTex = null;

		base.OnDestroy();
	}

	public void SetDeckIcon(SRNet.DeckSlot deck)
	{
		bool bOwner = false;
		
		// The slot UID is used as the card or spell PID; other slot types leave the texture as it
		// is and are drawn at 0.3.
		int iPID = (int)deck.lUID;
		switch( (Def.EDECKSLOT_TYPE)deck.byDeckSlotType )
		{			
			case Def.EDECKSLOT_TYPE.CARD:
				IconUtil.SetCharIcon(charTex, iPID, false);
				bOwner = MonoSingleton<Info_Manager>.instance.Card.IsHaveCard( iPID );
				break;
			
			case Def.EDECKSLOT_TYPE.SPELL:
					IconUtil.SetSpellIcon(charTex, iPID);
					bOwner = MonoSingleton<Info_Manager>.instance.Spell.IsHaveSpell(iPID);
					break;
		}
		
		if(bOwner == true)
		{			
			iconWdg.alpha = 1f;
		}
		else
		{			
			iconWdg.alpha = 0.3f;
		}
	}	
}
