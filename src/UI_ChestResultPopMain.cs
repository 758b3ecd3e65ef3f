/*
 * Hosts the result of a shop chest purchase. Recv_Rpy_MainShop_Buy receives the reward pack, picks
 * the single-card or ten-card view by reward count, moves the shared OK/more-buy button group into
 * that view and opens it. The views call NotifyAllRewardItemVisible once their reveal animation
 * ends, which re-enables the more-buy button. Buying again goes back through the UI_BMShop, whose
 * reply reaches Recv_Rpy_MainShop_Buy once more. The reward pack is owned here until ClosePopup or
 * OnDestroy releases it.
 */
using UnityEngine;

public class UI_ChestResultPopMain : CachingMonoBehaviour
{
	public enum ERESUlT_TYPE : byte
	{
		OPEN_1 = 0,
		OPEN_10,
	}

	[SerializeField] Transform		btnGroupTR;
	[SerializeField] GameObject		btnOkGO;
	[SerializeField] GameObject		btnMoreBuyGO;
	[SerializeField] UIButton		Button_MoreBuy;
	[SerializeField] UILabel		Label_MoreCost;
	[SerializeField] UISprite		Sprite_MoreCost;

	[SerializeField] UI_ChestResultPop_Chest1	_result_1;
	[SerializeField] UI_ChestResultPop_Chest10	_result_10;
	UI_BMShop							_uiMainShop;
	UI_ChestResultPop_ChestBase			_currResultPop;
	ERESUlT_TYPE						_curResultType;
	RewardItemDataPack					_rewardDataPack;

	/// <summary>
	/// A result counts as open while a result view is assigned. ClosePopup clears it.
	/// </summary>
	public bool isResultPopOpen	{
		get { return _currResultPop != null; }
	}

	public void Init()
	{
		_result_1.Init();
		_result_10.Init();

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		btnGroupTR = null;
		btnOkGO = null;
		btnMoreBuyGO = null;
		Button_MoreBuy = null;
		Label_MoreCost = null;
		Sprite_MoreCost = null;
		_result_1  = null;
		_result_10 = null;

		_uiMainShop = null;
		_currResultPop = null;

		releaseRewardDataPack();
		base.OnDestroy();
	}

	/// <summary>
	/// Closes the current view, drops the shop reference and releases the reward pack, so a later
	/// more-buy click does nothing until the next reply arrives.
	/// </summary>
	public void ClosePopup()
	{
		_uiMainShop = null;

		if (_currResultPop != null)
		{
			_currResultPop.OnClosePopup();
			_currResultPop = null;
		}

		releaseRewardDataPack();
		SetActive(false);
	}

	/// <summary>
	/// Returns true when the escape press was used to close this popup, so the caller can stop
	/// handling it.
	/// </summary>
	public bool ESCCloseEvent()
	{
		if (isResultPopOpen)
		{
			ClosePopup();

			return true;
		}
		return false;
	}

	public bool IsResultAniPlay()
	{
		return _currResultPop == null ? false : _currResultPop.IsPlayAni;
	}

	void releaseRewardDataPack()
	{
		if (_rewardDataPack != null)
		{
			_rewardDataPack.Release();
			_rewardDataPack = null;
		}
	}

	void SetMoreBuyEnable(bool bEnable)
	{
		Button_MoreBuy.isEnabled = bEnable;
	}

	public void NotifyAllRewardItemVisible()
	{
		// When the lobby navigation step is waiting for a free summon to complete, that condition
		// is reported once the rewards are shown.
		if(LobbyNaviSystem.current.CheckCurNaviCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.FREE_SUMMON_COMPLETE))
		{
			LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.FREE_SUMMON_COMPLETE, 0, true);
		}
		SetMoreBuyEnable(true);
	}

	void InitBtnGroup()
	{
		// The one button group is reparented into whichever view is active and centred on that
		// view's anchor.
		btnGroupTR.SetParent(_currResultPop.btnTR);
		btnGroupTR.localPosition = Vector3.zero;

		switch (_curResultType)
		{
		case ERESUlT_TYPE.OPEN_1:
			SetBtnGroupActive(true);
			break;
		case ERESUlT_TYPE.OPEN_10:
			// In the ten-card view the buttons stay hidden until every card is flipped, and
			// UI_ChestResultPop_Chest10.IsAllFlip shows them.
			SetBtnGroupActive(false);
			break;
		}
	}

	public void SetBtnGroupActive(bool bActive)
	{
		btnGroupTR.gameObject.SetActive(bActive);
	}

	// Button Event
	public void OnButtonClickMoreBuy()
	{	
		Send_MainShop_Buy();
	}

	public void OnButtonClickOK()
	{
		if(_uiMainShop != null)
			_uiMainShop.ESCCloseEvent();
	}

	//  Send Network
	void Send_MainShop_Buy()
	{
		// The more-buy button is disabled only when the shop reports that the request was sent,
		// which blocks repeat clicks until the reply arrives.
		if (_uiMainShop != null && _uiMainShop.Send_MainShop_MoreBuy())
		{
			SetMoreBuyEnable(false);
		}
	}

	// Recv Network
	public bool Recv_Rpy_MainShop_Buy(UI_BMShop uiMainShop, UI_BMShop.BMShop_ProductData shopData, RewardItemDataPack dataPack)
	{
		// An empty pack opens nothing and returns false. If a result is already on screen, a
		// message box is shown instead.
		if (dataPack.Count == 0)
		{
			if (isResultPopOpen)
			{
				UI_PopupManager.instance.OpenSimpleBoxMsg("NetworkMsg388", null);
			}
			return false;
		}

		if (isResultPopOpen)
		{
			this.SetActive(false);
		}

		this.SetActive(true);

		_uiMainShop = uiMainShop;
		_rewardDataPack = dataPack;

		// More-buy stays disabled until the view's reveal animation calls
		// NotifyAllRewardItemVisible.
		SetMoreBuyEnable(false);
		Def.ENONE_ITEM_PID ePayNoneItemPID = Def.ENONE_ITEM_PID.CASH;
		int iPayPrice = 0;

		// Without shop data, the more-buy cost falls back to the CASH icon and a price of 0.
		if (shopData != null)
		{
			ePayNoneItemPID = shopData.ePay_NoneItemPID;
			iPayPrice	= shopData.iPay_Price;
		}

		IconUtil.SetCoinIcon(ePayNoneItemPID, Sprite_MoreCost);
		Util.SetLabelTextAsSortOfMoney(Label_MoreCost, iPayPrice);



		// For example, a pack of 10 rewards uses the ten-card view, and a pack of 1 uses the
		// single view.
		if (_rewardDataPack.Count > 1)
		{
			_currResultPop = _result_10;
			_curResultType = ERESUlT_TYPE.OPEN_10;
		}
		else
		{
			_currResultPop = _result_1;
			_curResultType = ERESUlT_TYPE.OPEN_1;
		}

		InitBtnGroup();
		_currResultPop.OpenPopup(this, _rewardDataPack);

		return true;
	}
}
