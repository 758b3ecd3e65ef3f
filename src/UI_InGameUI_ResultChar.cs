/*
 * Fills one result-screen cell for a character: the card image, the exp bar, the gained-exp label
 * and, on level-up, a level-up sprite that slides into place.
 */
using UnityEngine;

public class UI_InGameUI_ResultChar : UIScrollCell
{
	[SerializeField]
	private SRCardObjectCreator _uiCard;

	[SerializeField]
	private UISlider Slider_Exp;

	[SerializeField]
	private UILabel Label_AddExp;

	[SerializeField]
	private UISprite Sprite_LvUp;

	private long nUID;

	private int iPID;

	private byte byEnhance;

	private byte byEvolution;

	private int iLevel;

	protected override void OnDestroy()
	{
		_uiCard = null;
		Slider_Exp = null;
		Label_AddExp = null;
		Sprite_LvUp = null;
		base.OnDestroy();
	}

	public void Init(PlayerMyCharInfo sInfo, int exp, bool bLevelUp)
	{
		nUID = sInfo.nUID;
		iPID = sInfo.iPID;
		base.SetActive(true);
		byEnhance = sInfo.byEnhance;
		byEvolution = sInfo.byEvolution;
		iLevel = sInfo.iLevel;
		_uiCard.SetCardData(SRCardObject.ECARD_TYPE.NORMAL, iPID, iLevel, byEnhance, byEvolution, true, 0, true);
		// The bar value is the ratio toward the next level, computed by the card info from the
		// character's total exp.
		Slider_Exp.value = MonoSingleton<Info_Manager>.instance.Card.GetNextLevel_ExpRatio(sInfo.iExp);
		Label_AddExp.text = $"EXP +{exp}";
		Sprite_LvUp.SetActive(bLevelUp);
		if (bLevelUp)
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// Moves the sprite to local y -45 after a 1 second delay, over 1 second.
			hashtable.Add("y", -45);
			hashtable.Add("islocal", true);
			hashtable.Add("delay", 1f);
			hashtable.Add("time", 1f);
			iTween.MoveTo(Sprite_LvUp.gameObject, hashtable);
		}
	}
}
