/*
 * Cell for one character card in an item-use list, showing its name, level and exp bar.
 * SetCharInfo binds a CardInfo plus use and unuse callbacks, and the base class press logic calls
 * doUseItem or doUnuseItem, which run the matching callback on the card. A successful call starts
 * _uiProgressiveUse, which redraws the bar through refreshProgressiveUse and, when finished, calls
 * onProgressiveUseDone to redraw from the card and repeat while a button is held.
 */
using UnityEngine;
using SRNet;

//=====================================================================================
public class UI_Inventory_UseToChar : UI_ItemUseCellBase {
	[SerializeField] private UILabel Label_Name;
	[SerializeField] private UILabel Label_Level;

	[SerializeField] private SRCardObjectCreator mCardObject;
	[SerializeField] private UIProgressBar Bar_Exp;
	[SerializeField] private UISprite Sprite_ExpForeground;
	[SerializeField] private GameObject _goLabelExpMax;

	// exp item progress
	[SerializeField] private UI_ExpItemProgressiveUse _uiProgressiveUse;
	private UI_Inventory_ItemUse.CardInfo _cardInfo;

	// event
	public delegate bool FuncOnItemUseOrUnusedByCard(UI_Inventory_ItemUse.CardInfo cardInfo);
	private FuncOnItemUseOrUnusedByCard _fnOnItemUsedByCard;
	private FuncOnItemUseOrUnusedByCard _fnOnItemUnusedByCard;
	/// <summary>
	/// Callback chosen by the last doUseItem or doUnuseItem; reset to null on each SetCharInfo so
	/// no earlier action carries over.
	/// </summary>
	private FuncOnItemUseOrUnusedByCard _funcCurrEvent;

	//-------------------------------------------------------------------------------------
	protected override void clearData() {
		StopIncreasingExpBar();
		_cardInfo	= null;

		_fnOnItemUsedByCard	 = null;
		_fnOnItemUnusedByCard= null;
		_funcCurrEvent = null;
	}

	protected override void OnDestroy() {
		Label_Name	= null;
		Label_Level = null;

		mCardObject = null;
		Bar_Exp		= null;
		Sprite_ExpForeground = null;
		_goLabelExpMax		= null;

		_uiProgressiveUse = null;
		_cardInfo = null;

		_fnOnItemUsedByCard   = null;
		_fnOnItemUnusedByCard = null;
		_funcCurrEvent		  = null;

		base.OnDestroy();
	}

	//-------------------------------------------------------------------------------------
	private void StopIncreasingExpBar() {
		if(_uiProgressiveUse != null) {
			_uiProgressiveUse.Stop();
		}
	}

	public void SetCharInfo(UI_Inventory_ItemUse.CardInfo cardInfo, FuncOnItemUseOrUnusedByCard fnUse, FuncOnItemUseOrUnusedByCard fnUnuse) {
		StopIncreasingExpBar();

		// Name and card image are rebuilt only when a different CardInfo object arrives; the same
		// object only gets its level and bar refreshed.
		if(_cardInfo != cardInfo) {
			_cardInfo		= cardInfo;

			Label_Name.text					= MonoSingleton<Info_Manager>.instance.Char.GetCharName(_cardInfo.iPID);
			mCardObject.SetCardData(SRCardObject.ECARD_TYPE.UNIT, _cardInfo.iPID, _cardInfo.nUID);

		}
		_cardInfo.SetPrevValues();

		SetCardLevelAndExpBar();

		_fnOnItemUsedByCard		= fnUse;
		_fnOnItemUnusedByCard	= fnUnuse;

		_funcCurrEvent			= null;
	}

	private void SetCardLevelAndExpBar() {
		Button_Unuse.SetActive(_cardInfo.iUsedQty > 0);

		SetCardLevelAndExpBar(_cardInfo.iLevel, _cardInfo.GetExpRate(), _cardInfo.isEnableAccumExp);
	}

	private void SetCardLevelAndExpBar(int iLevel, float expRate, bool isEnableAccumExp, int notuse1=0, int notuse2=0) {
		// level
		Label_Level.text = (iLevel).ToString();

		// exp bar
		if(isEnableAccumExp) {
			Sprite_ExpForeground.color = Color.green;
			_goLabelExpMax.SetActive(false);
		} else {
			Sprite_ExpForeground.color = new Color32(0, 160, 160, 255);
			_goLabelExpMax.SetActive(true);
		}

		Bar_Exp.value = expRate;
	}

	//-------------------------------------------------------------------------------------

	protected override bool doUseItem(bool bJustClicked) {
		_funcCurrEvent = _fnOnItemUsedByCard;

		return callUseOrUnuseFunc(true);
	}

	protected override bool doUnuseItem(bool bJustClicked) {
		_funcCurrEvent = _fnOnItemUnusedByCard;

		return callUseOrUnuseFunc(true);
	}

	private bool callUseOrUnuseFunc(bool bUseStart) {
		// func needs to be called ever time for checking can not use any more or same as before
		bool isIncreased = false;

		// The callback runs before _uiProgressiveUse is checked, so its change to the card stands
		// even when this method returns false.
		if(_funcCurrEvent != null && _funcCurrEvent(_cardInfo) && _uiProgressiveUse != null) {
			
			isIncreased = true;

			Button_Unuse.SetActive(_cardInfo.iUsedQty > 0);

			// False comes from onProgressiveUseDone, where the animation is already running, so
			// only the unuse button is updated.
			if(bUseStart) {
				_uiProgressiveUse.Play(_cardInfo, refreshProgressiveUse, onProgressiveUseDone); 
			}
		}

		return isIncreased;
	}

	void refreshProgressiveUse(int iLevel, float expRate, int iOffsetExp, int iNeedExp) {
		// Accumulation is passed as true during the animation, so the bar stays green until
		// onProgressiveUseDone redraws from the card.
		SetCardLevelAndExpBar(iLevel, expRate, true, iOffsetExp, iNeedExp);
	}
	
	bool onProgressiveUseDone() {
		// pause disabling Unused-Button when exp-progs is done
		SetCardLevelAndExpBar();
		_cardInfo.SetPrevValues();

		bool isStop = true;

		// While the use or unuse button is still held the callback is tried again; a success
		// returns false, so the animation is not stopped.
		if(isPressUseOrUnuse) {
			isStop = !callUseOrUnuseFunc(false);
		}

		return isStop;
	}
}
