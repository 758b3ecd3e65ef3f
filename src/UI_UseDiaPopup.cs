/*
 * Popup for spending dia on a VIP purchase. OpenPopup pushes itself on the popup call stack, sets
 * up labels (only for stamina) and shows itself. OnExchange checks the remaining purchase count
 * and the dia balance, then sends the VIP request. Refresh_OtherData runs the optional callback
 * given to OpenPopup.
 */
using UnityEngine;

public class UI_UseDiaPopup : PopupBase 
{
	public delegate void REFRESH_METHOD();
	//------------------------------------------------------------------------------//
	[SerializeField]		private UILabel Label_Dia;
	[SerializeField]		private UILabel Label_Dest;
	[SerializeField]		private UILabel Label_Text;
	[SerializeField]		private UILabel Label_Count;
	[SerializeField]		private UISprite Sprite_Dest;
	//------------------------------------------------------------------------------//
	private int	iCost = 0;
	private Info_VIP.EVIP_TYPE eNowType;
	private REFRESH_METHOD refresh_Method = null;

	void Awake ()
	{
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_Dia = null;
		Label_Dest = null;
		Label_Text = null;
		Label_Count = null;
		Sprite_Dest = null;

		base.OnDestroy();
	}

	/// <summary>
	/// 팝업이 열릴 시 실행됨.
	/// </summary>
	public void OpenPopup(Info_VIP.EVIP_TYPE _eType, REFRESH_METHOD _Method = null)
	{
		// This type opens the gold shop instead, without pushing the popup or storing the type.
		if (_eType == Info_VIP.EVIP_TYPE.BUY_GOLD_NotUsed)
		{
			UI_BMShop.OpenBMShop(SRNet.ESHOP_TYPE.GOLD);
			return;
		}
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		eNowType = _eType;
		refresh_Method = _Method;

		switch(eNowType)
		{
		case Info_VIP.EVIP_TYPE.BUY_STAMINA:		//스테미나 
		{		
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			//
			strBuilder.AppendFormat("{0} ", MonoSingleton<Info_Manager>.instance.String.GetString("Cash9"));
			// The remaining count is max minus used, so max 10 with 3 used shows "7 / 10" after
			// the Cash9 text.
			strBuilder.Append(MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) - MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA));
			strBuilder.Append(" / ");
			strBuilder.Append(MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA));
			//
			Label_Count.text = strBuilder.ToString();
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, "Cash11");
			Sprite_Dest.spriteName = "icon_common_stamina";
			Sprite_Dest.GetComponent<UIWidget>().SetDimensions(31, 30);

			iCost = MonoSingleton<Info_Manager>.instance.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_STAMINA);
			Util.SetLabelTextAsSortOfMoney(Label_Dia, iCost);
			Label_Dest.text = "120";

			break;
		}
		}
		
		SetActive(true);
	}

	/// <summary>
	/// VIP 구매하기.
	/// </summary>
	public void OnExchange()
	{
		switch(eNowType)
		{
		case Info_VIP.EVIP_TYPE.BUY_GOLD_NotUsed:
			ClosePopup();
			return;
		case Info_VIP.EVIP_TYPE.BUY_STAMINA:				//스테미나
			// With no purchases left, the next VIP grade that allows more is shown, and that popup
			// closes this one through its callback.
			if(MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) - MonoSingleton<Info_Manager>.instance.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_STAMINA) <= 0)
			{
				int needVipGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.BUY_STAMINA);
				MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(needVipGrade, ClosePopup);
				return;
			}
			break;
		}

		if (MonoSingleton<Info_Manager>.instance.User.sUser.Dia < iCost)
		{
			// With too little dia, the dia purchase popup opens, and its callback closes this
			// popup and pops the entry pushed in OpenPopup.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(delegate()
			{
				ClosePopup();
				MonoSingleton<UI_PopupManager>.instance.PopCallStack();
			});
		}
		else
		{
			// The VIP type's byte value is sent as the request code.
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_VIP((byte)eNowType, 0);
		}
	}

	public void Refresh_OtherData()
	{
		if (refresh_Method != null)
		{
			refresh_Method();
		}
	}
}
