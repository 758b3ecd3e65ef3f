/*
 * Displays a level package product in a popup. OpenBMLvPackage records the product and caches its
 * master data, and Refresh then redraws the popup from that data and from whether the user already
 * owns the package. Before purchase the popup shows the diamond grant, summon point bonus,
 * projected summon level and USD price with a buy button. After purchase it shows the tab strip
 * and the terms object instead. Every reward step in the product's item list gets a pooled slot,
 * and the server reply to a step claim runs Refresh again through the popup manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SRNet;
using UnityEngine;

public class UI_BMLvPackage_Popup : PopupBase
{
	[Serializable]
	private class LvPackPopupTab
	{
		[SerializeField]
		private UIToggle toggle;

		[SerializeField]
		private GameObject parentGO;

		[SerializeField]
		public int PackagePID;

		public bool bState => toggle.value;

		public void Dispose()
		{
			toggle = null;
			parentGO = null;
		}

		public void SetToggle(bool bOnOff)
		{
			toggle.value = bOnOff;
		}

		public bool SameToggle(UIToggle item)
		{
			return toggle == item;
		}

		/// <summary>
		/// Reads the parent's own active flag, so Refresh's tab lookup skips tabs whose parent is
		/// switched off in the scene.
		/// </summary>
		public bool bActive => parentGO.activeSelf;
	}

	[SerializeField]
	private List<LvPackPopupTab> lstToggle;

	[SerializeField]
	private GameObject goTab;

	[SerializeField]
	private UILabel Label_ProductName;

	[SerializeField]
	private UILabel Label_ProvideDiaDes;

	[SerializeField]
	private UILabel Label_Price;

	[SerializeField]
	private GameObject confirmGO;

	[SerializeField]
	private GameObject provideDiaGO;

	[SerializeField]
	private GameObject provideStateGO;

	[SerializeField]
	private GameObject productTermsGO;

	[SerializeField]
	private GameObject agreementGO;

	[SerializeField]
	private UIScrollView stepScroll;

	[SerializeField]
	private UIGrid stepGrid;

	[SerializeField]
	private GameObject stepPrefab;

	[SerializeField]
	private UILabel Label_SummonPoint;

	[SerializeField]
	private GameObject SummonLevelUpGO;

	[SerializeField]
	private UILabel Label_SummonLevel;

	/// <summary>
	/// PID of the product shown. OpenBMLvPackage and OnClickTab set it, and Refresh, OnClickBuy and
	/// the step claim request read it.
	/// </summary>
	private int iProductPID;

	/// <summary>
	/// Shop slot the popup was opened from. Zero makes OnClickBuy do nothing, and OnClickTab sets
	/// it to zero when it switches to an owned package.
	/// </summary>
	private byte byProductSlot;

	/// <summary>
	/// Refresh sets this before it calls the section setters, and each setter branches on it.
	/// </summary>
	private bool bIsBuyProduct;

	private Info_Market.CashProduct_MasterData productData;

	private UI_BMShop.BMShop_ProductData uiBMShop_ProductData;

	/// <summary>
	/// Pool of step slot instances. SetStepList grows it and reuses its entries on later refreshes.
	/// </summary>
	private List<UI_BMLvPakage_Slot> lstProductStep = new List<UI_BMLvPakage_Slot>();

	protected override void OnDestroy()
	{
		List<LvPackPopupTab>.Enumerator enumerator = lstToggle.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.Dispose();
		}
		Label_ProductName = null;
		Label_ProvideDiaDes = null;
		Label_Price = null;
		provideDiaGO = null;
		provideStateGO = null;
		productTermsGO = null;
		agreementGO = null;
		stepScroll = null;
		stepGrid = null;
		stepPrefab = null;
		Label_SummonPoint = null;
		SummonLevelUpGO = null;
		Label_SummonLevel = null;
		base.OnDestroy();
	}

	/// <summary>
	/// The call stack push lets the popup manager track this popup. productSlot defaults to 0,
	/// which leaves buying disabled, and data carries optional cash event info used only for bonus
	/// display.
	/// </summary>
	public void OpenBMLvPackage(int productPID, byte productSlot = 0, UI_BMShop.BMShop_ProductData data = null)
	{
		SetActive(true);
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		byProductSlot = productSlot;
		iProductPID = productPID;
		productData = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(iProductPID);
		uiBMShop_ProductData = data;
		Refresh();
	}

	public void Refresh()
	{
		// Purchase state is queried again on every refresh, so a refresh that follows a server
		// reply shows the new ownership.
		bIsBuyProduct = MonoSingleton<Info_Manager>.instance.Market.IsBuyCashProduct(iProductPID);
		goTab.SetActive(bIsBuyProduct);
		if (goTab.activeSelf)
		{
			// In the owned state, the tab whose parent is active and whose PID matches the shown
			// product is switched on.
			int index = lstToggle.FindIndex((LvPackPopupTab item) => item.bActive && item.PackagePID == iProductPID);
			lstToggle[index].SetToggle(true);
		}
		productTermsGO.SetActive(bIsBuyProduct);
		SetAgreement();
		SetProvideDiaState(ref productData);
		SetLabel(ref productData);
		SetPrice(ref productData);
		SetStepList(ref productData);
	}

	public override void ClosePopup()
	{
		base.ClosePopup();
	}

	public override bool CheckActive()
	{
		return base.CheckActive();
	}

	private void SetAgreement()
	{
		agreementGO.SetActive(false);
	}

	private void SetProvideDiaState(ref Info_Market.CashProduct_MasterData masterDef)
	{
		// The diamond row shows only when the master data's iProductPID is 1 and its quantity is
		// positive.
		provideDiaGO.SetActive(masterDef.iProductPID == 1 && masterDef.iProductQty > 0);
		string diaText = Util.ConvNumberToStringWithComma(masterDef.iProductQty);
		// During an add-diamond cash event, the bonus count follows a plus sign inside
		// [FFFF00]…[-] color tags, so the label shows it in yellow after the base quantity.
		if (uiBMShop_ProductData != null && uiBMShop_ProductData.IsOnCashEvent() && uiBMShop_ProductData.GetCashEventType() == EEVENT_SUBTYPE_CASH_PRODUCT.EADD_DIA)
		{
			diaText = diaText + " + [FFFF00]" + Util.ConvNumberToStringWithComma(uiBMShop_ProductData.GetAddDia()) + "[-]";
		}
		Label_ProvideDiaDes.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Shop29+Market_Cash_Desc2"), diaText);
		Label_ProvideDiaDes.SetActive(!bIsBuyProduct);
	}

	private void SetLabel(ref Info_Market.CashProduct_MasterData masterDef)
	{
		Label_ProductName.text = MonoSingleton<Info_Manager>.instance.String.GetString(masterDef.strName);
		Label_SummonPoint.SetActive(!bIsBuyProduct);
		SummonLevelUpGO.SetActive(!bIsBuyProduct);
		if (!bIsBuyProduct)
		{
			int summonPoint = masterDef.iVipBns;
			// A VIP point event raises only the displayed points. The level-up projection below
			// still adds the base iVipBns.
			if (uiBMShop_ProductData != null && uiBMShop_ProductData.IsOnCashEvent() && uiBMShop_ProductData.GetCashEventType() == EEVENT_SUBTYPE_CASH_PRODUCT.EADD_VIPPOINT)
			{
				summonPoint += uiBMShop_ProductData.GetAddSummonPoint();
			}
			Label_SummonPoint.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash36"), Util.ConvNumberToStringWithComma(summonPoint));
			Info_VIP.Master_VIP nextVIPInfo;
			if (MonoSingleton<Info_Manager>.instance.VIP.TryGetNextVIPInfo(out nextVIPInfo))
			{
				// Projects the user's purchased diamond total after this buy. For example, 900
				// purchased plus a bonus of 150 gives 1050; if the next tier needs 1000, the badge
				// shows the grade for 1050.
				int purchaseDia = MonoSingleton<Info_Manager>.instance.User.sUser.iPurchaseDia + masterDef.iVipBns;
				SummonLevelUpGO.SetActive(purchaseDia >= nextVIPInfo.iNeed_Dia);
				if (SummonLevelUpGO.activeSelf)
				{
					int grade = MonoSingleton<Info_Manager>.instance.VIP.GetVIPGrade(purchaseDia);
					Label_SummonLevel.text = MonoSingleton<Info_Manager>.instance.VIP.ConvShortSummonLevelToString(grade);
				}
			}
			else
			{
				// When there is no next VIP tier, the level-up badge stays hidden.
				SummonLevelUpGO.SetActive(false);
			}
		}
	}

	private void SetPrice(ref Info_Market.CashProduct_MasterData masterDef)
	{
		// The price shows only before purchase, as the USD amount followed by a dollar sign.
		confirmGO.SetActive(!bIsBuyProduct);
		if (confirmGO.activeSelf)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(Util.ConvNumberToStringWithComma(masterDef.fPrice_Cash_USD));
			stringBuilder.Append("$");
			Label_Price.text = stringBuilder.ToString();
		}
	}

	private void SetStepList(ref Info_Market.CashProduct_MasterData masterDef)
	{
		// The call fills userPackage by ref when the user has package data. Otherwise the fresh
		// default remains, and every step receives empty progress info.
		TUserCash_Package userPackage = new TUserCash_Package();
		MonoSingleton<Info_Manager>.instance.Market.TryGetUserPackageInfo(masterDef.iPID, ref userPackage);
		int stepIndex = 0;
		List<Info_Market.Cash_ProductItem>.Enumerator enumerator = masterDef.itr_ProductItem;
		while (enumerator.MoveNext())
		{
			UI_BMLvPakage_Slot stepSlot = null;
			// Slots are created only when the pool is shorter than the step list and reused
			// otherwise; slots past the last step are hidden after the loop.
			if (lstProductStep.Count <= stepIndex)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(stepPrefab);
				Transform transform = gameObject.transform;
				transform.SetParent(stepGrid.cachedTransform);
				transform.localScale = Vector3.one;
				stepSlot = gameObject.GetComponent<UI_BMLvPakage_Slot>();
				lstProductStep.Add(stepSlot);
			}
			else
			{
				stepSlot = lstProductStep[stepIndex];
			}
			stepSlot.SetActive(true);
			Info_Market.Cash_ProductItem current = enumerator.Current;
			TPackage_ProductInfo info = new TPackage_ProductInfo();
			// Step i takes the i-th entry of the user's product info. When the list is shorter,
			// the step gets a fresh default.
			if (userPackage.lst_ProductInfo != null && userPackage.lst_ProductInfo.Count > stepIndex)
			{
				info = userPackage.lst_ProductInfo[stepIndex];
			}
			stepSlot.SetLvPackageSlot(bIsBuyProduct, masterDef.ProvideType, ref current, ref info);
			stepIndex++;
		}
		// Pooled slots beyond the current step count are hidden.
		for (int i = stepIndex; i < lstProductStep.Count; i++)
		{
			lstProductStep[i].SetActive(false);
		}
		// The grid is laid out again after its active children change, and then the scroll view
		// returns to its start.
		stepGrid.Reposition();
		stepScroll.ResetPosition();
	}

	public void OnClickBuy()
	{
		// Buying needs a shop slot. The PID and slot are stored in Info_User's static fields
		// before the billing check is sent.
		if (byProductSlot != 0)
		{
			Info_User.BuyCashPID = iProductPID;
			Info_User.SlotIndex = byProductSlot;
			Singleton<NetManager_GS>.instance.Send_Req_Billing_Check(iProductPID, 0L);
		}
	}

	public void OnClickTab(GameObject go)
	{
		// The tab index comes from the last character of the tab object's name; for example,
		// "Tab2" gives index 2.
		int tabIndex = int.Parse(go.name.Substring(go.name.Length - 1));
		int packagePID = lstToggle[tabIndex].PackagePID;
		// An owned package is shown in place, with the slot reset. For a package the user doesn't
		// own, the popup closes and the package shop opens on that package.
		if (MonoSingleton<Info_Manager>.instance.Market.IsBuyCashProduct(packagePID))
		{
			byProductSlot = 0;
			iProductPID = packagePID;
			productData = MonoSingleton<Info_Manager>.instance.Market.FindCashProduct(iProductPID);
			Refresh();
		}
		else
		{
			ClosePopup();
			UI_BMShop.OpenBMShop_AtProduct(ESHOP_TYPE.PACKAGE, packagePID);
		}
	}

	public void OnMorePaymentAgreement()
	{
		Application.OpenURL("http://www.game-publisher.example/refundkr.html");
	}

	/// <summary>
	/// Asks the server to claim the given step slot of the current product.
	/// Recv_Rpy_UserCash_LevelUp_Package_Recv handles the reply.
	/// </summary>
	public void Send_Req_UserCash_LevelUp_Package_Recv(byte slot)
	{
		Singleton<NetManager_GS>.instance.Send_Req_UserCash_LevelUp_Package_Recv(iProductPID, slot);
	}

	/// <summary>
	/// Static reply handler that refreshes the popup instance held by the popup manager, so claimed
	/// steps redraw.
	/// </summary>
	public static void Recv_Rpy_UserCash_LevelUp_Package_Recv()
	{
		MonoSingleton<UI_PopupManager>.instance.BMLvPackage_Popup.Refresh();
	}
}
