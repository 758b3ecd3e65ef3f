/*
 * The user profile panel. Each time it opens, it fills the icon, nickname, level, experience,
 * highest character level, VIP progress and mileage from Info_Manager. Buttons lead to the shop or
 * to the icon and frame selection popups. An icon change reply closes the matching selection popup
 * and refreshes the whole panel. Escape closes an open selection popup before it closes the panel
 * itself.
 */
using UnityEngine;
using SRNet;

public class UI_UserInfoPopup : PanelBase
{
	/// <summary>
	/// Icon type codes used by the change request and its reply: 0 for the character icon, 1 for
	/// the frame, the same value UI_User_FrameSelect sends.
	/// </summary>
	private const byte ICON_CHANGE_CHAR		= 0;
	private const byte ICON_CHANGE_FRAME	= 1;

	[SerializeField]
	private UITexture			Tex_Icon				= null;
	[SerializeField]
	private UITexture			Tex_Frame				= null;

	[SerializeField]
	private UILabel				Label_ID				= null;

	[SerializeField]
	private UILabel				Label_Level				= null;
	[SerializeField]
	private UILabel				Label_Exp				= null;
	[SerializeField]
	private UIProgressBar		Progress_Exp			= null;
	[SerializeField]
	private UILabel				Label_MaxCharLevel		= null;
	[SerializeField]
	private UILabel				Label_Mileage			= null;
	
	[SerializeField]
	private UI_VIP				_uiVIP					= new UI_VIP();

	[SerializeField]
	private UI_User_IconSelectPopup		_uiIconSelectPop	= null;
	[SerializeField]
	private UI_User_FrameSelectPopup	_uiFrameSelectPop	= null;

	protected override void OnDestroy()
	{
		Tex_Icon = null;
		Tex_Frame = null;
		Label_ID = null;
		
		Label_Level = null;
		Label_Exp = null;
		Progress_Exp = null;
		Label_MaxCharLevel = null ;
		
		_uiVIP.Release();

		_uiIconSelectPop = null ;
		_uiFrameSelectPop = null;
		Label_Mileage = null;
		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnRetrun = false)
	{
		// Data is filled before base.OpenPanel runs, so the labels are current when the panel
		// opens.
		SetUserInfoPopup() ;

		base.OpenPanel(_bOnRetrun);
	}

	public override void ESCCloseEvent()
	{
		// One escape press closes at most one selection popup, and the icon popup is checked
		// first.
		if(_uiIconSelectPop.activeSelf)
		{
			_uiIconSelectPop.ClosePopup() ;
		}
		else if( _uiFrameSelectPop.activeSelf)
		{
			_uiFrameSelectPop.ClosePopup() ;
		}
		else
			base.ESCCloseEvent();
	}

	//-------------------
	private void SetUserInfoPopup()
	{
		Info_User infoUser = MonoSingleton<Info_Manager>.instance.User ;

		//아이콘 조각
		IconUtil.SetCharIconWithFrame(Tex_Icon, infoUser.sUser.iCharIcon_PID, Tex_Frame, infoUser.sUser.iFrameIcon_PID);

		//ID 
		Label_ID.text = MonoSingleton<Info_Manager>.instance.User.GetNickName();

		//Level
		int iLv = infoUser.GetLevel();
		Label_Level.text = iLv.ToString();

		//Exp
		UserLevelData currLevelinfo = infoUser.sUser.CurrLevelData;
		// When there is no current level data, the exp text is cleared and the bar is set to
		// empty.
		if( currLevelinfo != null )
		{
			int iExp = infoUser.GetExp();
			Label_Exp.text = currLevelinfo.FormatExpString( iExp );
			Progress_Exp.value = currLevelinfo.GetExpRatio( iExp );
		}
		else
		{
			Label_Exp.text = string.Empty;
			Progress_Exp.value = 0.0f;
		}
		//최고 MaxLv
		Label_MaxCharLevel.text = infoUser.GetMaxCharLevel().ToString(); ;

		//VIP
		_uiVIP.SetData();

		//마일리지
		Label_Mileage.text = Util.ConvNumberToStringWithComma(infoUser.sUser.Mileage);
	}

	//------------------
	public void OnButtonClickVIPBenefit()
	{
		// This panel is closed before the shop opens at the VIP benefit page.
		ClosePanel();

		UI_BMShop.OpenBMShop_AtVIPBenefit();
	}
	public void OnButtonClickMileageShop()
	{
		ClosePanel();

		UI_BMShop.OpenBMShop(ESHOP_TYPE.MILEAGE);
	}

	public void OnButtonClickIconChange()
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
			MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMyIcon_ChangeChar);

		_uiIconSelectPop.OpenPopup() ;
	}

	public void OnButtonClickFrameChange()
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(
			MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PopupMyIcon_ChangeFrame);

		_uiFrameSelectPop.OpenPopup() ;
	}

	//------------------
	public void Recv_Rpy_Icon_Change(byte byIconType)
	{
		// Any other type code closes nothing but still refreshes the panel.
		switch( byIconType )
		{
		case ICON_CHANGE_CHAR	:	_uiIconSelectPop.ClosePopup() ;	break;
		case ICON_CHANGE_FRAME	:	_uiFrameSelectPop.ClosePopup() ;	break;
		}

		SetUserInfoPopup() ;
	}
	//---------------------
	[System.Serializable]
	private struct UI_VIP
	{
		[SerializeField]
		private UILabel				Label_VIP_Level			;
		[SerializeField]
		private UILabel				Label_VIP_From		;
		[SerializeField]
		private UIProgressBar		Progress_VIP_Exp	;
		[SerializeField]
		private UILabel				Label_VIP_Exp		;
		[SerializeField]
		private UILabel				Label_VIP_To		;
		[SerializeField]
		private GameObject benefitBtnGO;

		public void Release()
		{
			Label_VIP_Level = null ;
			Label_VIP_From	= null ;
			Label_VIP_Exp	= null ;
			Progress_VIP_Exp = null ;
			Label_VIP_To	= null ;
			benefitBtnGO = null;
		}

		public void SetData()
		{
			Info_Manager	infoMgr = MonoSingleton<Info_Manager>.instance;
			Info_VIP		infoVip = infoMgr.VIP ;

			//vip info
			int iCurrentVIP = infoMgr.User.sUser.byVIPGrade ;
			Info_VIP.Master_VIP masterVipCurr = infoVip.GetVIPInfo(iCurrentVIP) ;
			Label_VIP_Level.text = iCurrentVIP.ToString();

			//소환 몇 레벨부터 혜택
			Label_VIP_From.text = infoMgr.VIP.ConvShortSummonLevelToString( iCurrentVIP );
			// The From and To labels show the summon-level text for the current grade and for the
			// next grade.
			Label_VIP_To.text	= infoMgr.VIP.ConvShortSummonLevelToString( iCurrentVIP + 1 );

			Info_VIP.Master_VIP masterVipNext = null;
			float		fRaito = 0.0f;
			string		strProgress = string.Empty ;
			//다음 vip등급이 있다면
			if(MonoSingleton<Info_Manager>.instance.VIP.TryGetVIPInfo(iCurrentVIP + 1, out masterVipNext))
			{
				int iMyDia = MonoSingleton<Info_Manager>.instance.User.sUser.iPurchaseDia ;
				fRaito = (float)iMyDia / (float)masterVipNext.iNeed_Dia;
				strProgress = string.Format("{0}/{1}",  Util.ConvNumberToStringWithComma(iMyDia), Util.ConvNumberToStringWithComma(masterVipNext.iNeed_Dia)) ;
			}
			else
			{
				fRaito = 1.0f;
				strProgress = "MAX";
			}

			Progress_VIP_Exp.value = fRaito;
			Label_VIP_Exp.text = strProgress;

			// The benefit button is hidden when the user is flagged as CBT.
			benefitBtnGO.SetActive( !MonoSingleton<Info_Manager>.instance.User.bIsCBT );
		}
	}
}
