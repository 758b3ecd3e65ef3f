/*
 * Scroll cell for one EXP item in the item use popup. It shows the held and picked counts. It
 * turns clicks, quick-use toggles and the base class's use and unuse requests into calls to the
 * UseItemEvent it was given, passing one of its own step functions that change the card's EXP and
 * this item's cntUse together. After an add, the done callback tells the popup which item was
 * used.
 */
using UnityEngine;

public class UI_Unit_ItemUse_ItemInfo : UI_ItemUseCellBase {
	public delegate bool UseItemEvent(UI_Unit_ItemUse_ItemInfo cellIfno, bool bClicked, UI_Unit_CardUseExpItemProgressBar.UseItemByCardEvent funcUse,
																							UI_Unit_CardUseExpItemProgressBar.UseItemDoneEvent funcUseDone);
	public delegate void UseAfterAddItemDoneEvent(UI_Inventory_ItemUse.CardInfo cardInfo, UI_Unit_ItemUse.ItemUseData useData);

	[SerializeField] UIToggle	_uiToggleQuickUse;
	[SerializeField] GameObject	gLabel_UseCount;
	[SerializeField] UITexture	Tex_Frame;
	[SerializeField] UITexture	Tex_Item;
	[SerializeField] UILabel	Label_HaveCount;
	[SerializeField] UILabel	Label_UseCount;
	[SerializeField] UILabel	Label_PID;
	
	/// <summary>
	/// Shared with the popup's list, so counts changed here are the ones SendUseOk sends.
	/// </summary>
	UI_Unit_ItemUse.ItemUseData	_useItemData;
	UseItemEvent				_eventUseItem;
	UseAfterAddItemDoneEvent	_eventAfterUseAddItemDone;

	int iCardMaxExpLimitedByUserLevel;

	/// <summary>
	/// Set just before the toggle is changed by code, so the resulting OnToggleQuickUse call is
	/// skipped once.
	/// </summary>
	bool _bToggleQuickUseByCode;

	protected override void		onInit() {
		base.onInit();
		if (Label_PID != null) {
			Label_PID.SetActive(false);
		}
	}
	
	protected override void OnDestroy() {
		_uiToggleQuickUse	= null;
		gLabel_UseCount		= null;
		Tex_Frame			= null;
		Tex_Item			= null;
		Label_HaveCount		= null;
		Label_UseCount		= null;
		Label_PID			= null;
		
		_useItemData				= null;
		_eventAfterUseAddItemDone	= null;
		_eventUseItem				= null;
		
		base.OnDestroy();
	}
	
	public void SetData
	(	UI_Unit_ItemUse.ItemUseData	useData
	,	UseItemEvent				funcUse
	,	UseAfterAddItemDoneEvent	funcUseAddItemDone
	) {
		_useItemData				= useData;
		_eventUseItem				= funcUse;
		_eventAfterUseAddItemDone	= funcUseAddItemDone;
		
		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _useItemData.haveItem);
		Label_HaveCount.text = _useItemData.Qty.ToString();

		refreshQtyUI();

		iCardMaxExpLimitedByUserLevel = MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();
	}

	// true 반환시, 차감 진행
	bool onItemUsedByCard(UI_Inventory_ItemUse.CardInfo cardInfo)
	{
		// 보유량 초과인 경우, 경험치 한계에 도달한경우, 업데이트 종료.
		if (_useItemData.Qty <= _useItemData.cntUse)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast24", 0.5f, null);
			return false;
		}

		// A false from AddExp means the card could not take this item's EXP, and the count is left
		// as it is.
		if (! cardInfo.AddExp(_useItemData.Consum_Value))
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast25", 0.5f, null);
			return false;
		}

		SetAccumQty(_useItemData.cntUse + 1);
		return true;
	}

	// true 반환시, 차감 진행
	bool onItemUnusedByCard(UI_Inventory_ItemUse.CardInfo cardInfo)
	{
		// 경험치가 있을 경우 차감 진행.
		if(_useItemData.cntUse <= 0) {
			return false;
		}

		// The count drops only when the card actually removed the EXP, which keeps the two in
		// step.
		bool	isSubtracted = cardInfo.DecExp(_useItemData.Consum_Value);
		if (isSubtracted) {
			SetAccumQty(_useItemData.cntUse - 1);
		}
		return isSubtracted;
	}
	
	bool SetItemUseAllByCard(UI_Inventory_ItemUse.CardInfo cardInfo)
	{
		// 만렙 이상 처리.
		if (! cardInfo.isEnableAccumExp) {
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast25", 0.5f, null);
			return false;
		}
		
		// Caps the add at what is still unpicked. With Qty 10 and cntUse 3 at most 7 can be added;
		// if the card can take only 5, cntUse becomes 8.
		int iCntCanUse = cardInfo.CalcEnableAddCount(_useItemData.Consum_Value, _useItemData.Qty - _useItemData.cntUse);
		cardInfo.AddExpMult(iCntCanUse, _useItemData.Consum_Value);

		SetAccumQty(_useItemData.cntUse + iCntCanUse);

		return true;
	}
	
	bool SetItemUnuseAllByCard(UI_Inventory_ItemUse.CardInfo cardInfo)
	{
		// 경험치가 있을 경우 차감 진행.
		if(_useItemData.cntUse <= 0) {
			return false;
		}

		bool	isSubtracted = cardInfo.DecExpMult(_useItemData.cntUse, _useItemData.Consum_Value);
		if (isSubtracted) {
			SetAccumQty(0);
		}
		return isSubtracted;
	}

	void SetAccumQty(int accumQty) {
		_useItemData.cntUse = accumQty;
		
		refreshQtyUI();
	}

	void refreshQtyUI() {
		if (0 < _useItemData.cntUse) {
			if (! gLabel_UseCount.activeSelf)	gLabel_UseCount.SetActive(true);
			// The use-count label and Button_Unuse are shown only while at least one item is
			// picked, and the label then reads e.g. "3/".
			if (! Button_Unuse.activeSelf)		Button_Unuse	.SetActive(true);
			Label_UseCount.text = string.Format("{0}/", _useItemData.cntUse);
		}
		else {
			if (gLabel_UseCount.activeSelf)		gLabel_UseCount	.SetActive(false);
			if (Button_Unuse.activeSelf)		Button_Unuse	.SetActive(false);
		}

		refreshToggleQuickUse();
	}

	// true: 유닛 설정셋팅완료, false: 유닛에 보너스 없음.
	protected override bool	doUseItem(bool bJustClicked) {
		// A one-step add; the done callback lets the popup rebalance lower-value picks afterwards.
		return _eventUseItem(this, bJustClicked, onItemUsedByCard, onItemUseDone);
	}
	
	protected override bool	doUnuseItem(bool bJustClicked) {
		// Removals pass no done callback, so rebalancing follows only adds.
		return _eventUseItem(this, bJustClicked, onItemUnusedByCard, null);
	}
	
	void refreshToggleQuickUse() {
		bool bToggleValue = _uiToggleQuickUse.value;
		// The toggle mirrors whether anything is picked.
		bool bTargetValue = (0 < _useItemData.cntUse);
		if (bToggleValue != bTargetValue) {
			setToggleQuickUseState(bTargetValue);
		}
	}

	void setToggleQuickUseState(bool bSet) {
		_bToggleQuickUseByCode = true;
		_uiToggleQuickUse.value = bSet;
	}

	#region 이벤트 처리.
	public void OnToggleQuickUse() {
		if (_bToggleQuickUseByCode) {
			_bToggleQuickUseByCode = false;
			return;
		}
		
		// 연타 중인 거 있으면 중단.
		CancelInvoke("ivk_CheckPriodicUse");
		// Stops any scheduled repeat use or unuse before the whole-stack action is applied.
		CancelInvoke("ivk_CheckPriodicUnUse");
		
		bool	isToggleOn	= _uiToggleQuickUse.value;
		UI_Unit_CardUseExpItemProgressBar.UseItemByCardEvent	onUseByCard		= null;
		UI_Unit_CardUseExpItemProgressBar.UseItemDoneEvent		onUseItemDone	= null;
		if (isToggleOn) {
			onUseByCard	= SetItemUseAllByCard;
			onUseItemDone	= onItemUseDone;
		}
		else {
			onUseByCard	= SetItemUnuseAllByCard;
		}
		
		// details: 'true' == 내부 강제 사용 터치 명령으로써 토글 갱신 안되므로
		// 토글 누른 상태와 반대로 강제 갱신시켜줌. (갱신 후 연동된 ON-OFF 이벤트는 무시해야 함)
		int	iQtyBeforeTouch	= _useItemData.cntUse;
		_eventUseItem(this, true, onUseByCard, onUseItemDone);
		// An unchanged count means the action did nothing, so the toggle is put back to its
		// earlier state.
		if (iQtyBeforeTouch == _useItemData.cntUse) {
			// details: 안되는 경우.. 토글 되돌림.
			setToggleQuickUseState(! isToggleOn);
		}
	}
	#endregion // 이벤트 처리.

	void onItemUseDone(UI_Inventory_ItemUse.CardInfo cardInfo) {
		if (_eventAfterUseAddItemDone != null) {
			// Passes this cell's data so the popup knows which item's value to compare the other
			// picks with.
			_eventAfterUseAddItemDone(cardInfo, _useItemData);
		}
	}
}
