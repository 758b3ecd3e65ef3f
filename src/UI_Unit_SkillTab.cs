/*
 * Runs the skill-upgrade tab: the skill point count and its refill timer, a skill point purchase,
 * and a scrolling list of UI_Unit_SkillCard rows. The tab is the scroll panel's data linker:
 * RefreshSkillTab gives the panel the card's skill count, and the panel calls SetCellData for each
 * cell index. InitObject runs once and registers a repeating work item that redraws the points and
 * timer. OpenSkillTab switches that work on and CloseSkillTab switches it off. Server replies call
 * the Recv methods to redraw.
 */
using UnityEngine;
using System;

public class UI_Unit_SkillTab : CachingMonoBehaviour, IScrollCellDataLinker
{
	/// <summary>
	/// The key under which the repeating work item is registered with timeWorker.
	/// </summary>
	private const string				strSkillRefillTime	= "SkillRefill";

	[SerializeField] private UILabel				Label_RefillTime;

	[SerializeField] private UILabel				Label_SkillPoint;
	[SerializeField] private UILabel				Label_MaxSkillPoint;
	[SerializeField] private GameObject				Button_BuySkillPoint;

	[SerializeField] private UIScrollPanel			_uiSkillList;
	[SerializeField] private UI_Unit_SkillTooltipSimple	_uiSkillTooltip;
	[SerializeField] private UI_Unit_SkillTypeBalloonTip	_uiSkillTypeBalloonTip;

	/// <summary>
	/// Created in InitObject, so OpenSkillTab and CloseSkillTab need InitObject to have run first.
	/// </summary>
	private LocalRefeatingTimeWork			timeWorker;
	private bool	_isInitObject = false;
	
	private UI_Unit_CardInfoData			_cardDataRef = null;

	public bool		m_CheckInit { get { return _isInitObject; } }

	protected override void OnDestroy()
	{
		Label_RefillTime				= null;
		
		Label_SkillPoint				= null;
		Label_MaxSkillPoint				= null;
		Button_BuySkillPoint			= null;
		
		_uiSkillList					= null;
		_uiSkillTooltip					= null;
		_uiSkillTypeBalloonTip			= null;
		
		_cardDataRef					= null;

		if(timeWorker != null)
			timeWorker.Dispose();
		timeWorker						= null;

		base.OnDestroy();
	}

	public void InitObject()
	{
		if(_isInitObject)
			return;

		_isInitObject = true;

		if(_uiSkillList != null)
		{
			_uiSkillList.InitScrollPanel(this);
		}

		if(_uiSkillTooltip != null)
		{
			_uiSkillTooltip.Init();
		}		

		if(_uiSkillTypeBalloonTip != null)
		{
			_uiSkillTypeBalloonTip.Init();
		}	

		timeWorker = new LocalRefeatingTimeWork(this);
		timeWorker.InsertWork(strSkillRefillTime, RefreshSkillPointTime, null);
	}

	public void OpenSkillTab(UI_Unit_CardInfoData cardData)
	{
		SetActive(true);

		_cardDataRef				= cardData;

		// The card data is stored before the refresh, because both the skill point display and the
		// list read it.
		RefreshSkillTab();

		timeWorker.OnRefeating();
	}

	public void CloseSkillTab()
	{
		if(_uiSkillTooltip != null && _uiSkillTooltip.isOpen == true)
		{
			_uiSkillTooltip.CloseTooltip();
		}

		timeWorker.OffRefeating();
		SetActive(false);
	}

	public void RefreshSkillTab()
	{
		SetSkillPoint();
		// Lists one row per skill on the card. Rows are filled lazily through SetCellData.
		_uiSkillList.SetData(_cardDataRef.iSkillCount, -1);
	}

	public void SetSkillPoint()
	{
		// Returns early when the label is gone, for example after OnDestroy cleared it while the
		// timer still calls this method.
		if(Label_SkillPoint == null)
		{
			return;
		}
		Info_Manager info_mgr			= MonoSingleton<Info_Manager>.instance;
		int curVal						= info_mgr.User.sUser.SkillPoint;

		Label_SkillPoint.text			= curVal.ToString();
		Label_MaxSkillPoint.text		= string.Format("/ {0}", info_mgr.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT));
		// The buy button appears only when the user has no skill points left.
		Button_BuySkillPoint.SetActive(curVal == 0);
	}

	private void RefreshSkillPointTime(TimeWork work)
	{
		SetSkillPoint();

		int maxSkillPoint								= MonoSingleton<Info_Manager>.instance.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.MAX_SKILL_POINT);
		
		// The countdown shows only while the skill point timer is still running and the points are
		// below the VIP maximum. Otherwise the label is cleared.
		if(MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.SKILLPOINT) == false && 
		   MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint < maxSkillPoint)
			 Label_RefillTime.text = MonoSingleton<TimeManager>.instance.GetTimeString(TimeWork.ETIME_KEY.SKILLPOINT, TimeWork.ETIME_FORMAT.HH_MM_SS);
		else Label_RefillTime.text = string.Empty;
	}


	public void OnRechargeSkillPoint()
	{
		Info_Manager info_mgr	= MonoSingleton<Info_Manager>.instance;
		int iNeedDia			= info_mgr.VIP.GetVIPCost(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);
		
		// Checks the diamond cost first. Too few diamonds opens the diamond shop, before any limit
		// check.
		if(iNeedDia > info_mgr.User.sUser.Dia)
		{
			// 패키지 샵으로 이동
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
			return;
		}
		
		// 구매할 수 있는 최대 횟수
		int iMax				= info_mgr.VIP.GetVIPCostMaxCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);
		
		// 오늘 뽑은 횟수
		int iNowCnt				= (int)info_mgr.VIP.GetVIPUseCount(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);

		// A purchase limit of 0 means the current VIP grade allows no purchase, so the popup names
		// the next grade that does.
		if(iMax == 0)
		{
			int iNextVIP		= MonoSingleton<Info_Manager>.instance.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.BUY_SKILL_POINT);
			MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNextVIP);
		}
		else
		{
			string msg				= string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Toast59"), iNeedDia);
			// The second line shows the remaining purchases over the limit. For example, a limit
			// of 5 with 2 used shows 3/5.
			string msg2				= string.Format("\n\n{0} {1}/{2}",
													MonoSingleton<Info_Manager>.instance.String.GetString("Toast94"),
													(iMax - iNowCnt),
													iMax);    
			
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YESNO, msg + msg2, delegate(){
				// The limit is checked only when the user confirms, and it uses the counts read
				// when the box opened.
				if(iNowCnt >= iMax)
				{
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast13", 0.5f);
				}
				else
				{
					Singleton<SRNet.NetManager_GS>.instance.Send_Req_VIP(2);
				}
			}, null );
		}
	}

	public void Recv_Rpy_VIP_BuySkillPoint()
	{
		SetSkillPoint();
	}

	public void Recv_Rpy_Char_SkillUp()
	{
		RefreshSkillTab();
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Unit_SkillCard uiSkillcard		= uiCell as UI_Unit_SkillCard;
		if(uiSkillcard == null)
		{
			return;
		}

		// Indexes the card's skills by the cell index. A null cell cast or missing skill data
		// leaves the cell unchanged.
		UI_Unit_CardInfoData.SkillData skillData	= _cardDataRef[idxItem];
		if(skillData != null)
		{
			uiSkillcard.SetSkillCard(_cardDataRef, skillData, _uiSkillTooltip, _uiSkillTypeBalloonTip);
		}
	}
}
