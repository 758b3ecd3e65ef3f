/*
 * Drives the market tab buttons. Every tab registers itself in a static dictionary keyed by its
 * inspector-set mode, keeping one tab per market type within a mode. Clicking a tab first checks
 * the level limit, then checks whether the black or hidden market is open. It then refreshes all
 * registered tabs and asks the market panel to show that market. A refresh shows only the tabs of
 * the clicked mode and hides the rest. Each shown tab marks itself selected or greyed by comparing
 * its own type with the current one. SelectMarketTab lets other code pick a tab by market type
 * alone.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 시장 탭 UI.
/// </summary>
public class UI_Market_Tab : CachingMonoBehaviour 
{
	/// <summary>
	/// Groups tabs so one group is visible at a time; RefreshMarketTab activates the tabs whose
	/// mode matches and deactivates the others.
	/// </summary>
	private enum EMARKET_MODE : byte
	{
		DEFAULT_MODE = 0,
		CONTENTS_MODE = 1,
	};
	//------------------------------------------------------------------------------//
	[SerializeField]		private UISprite Sprite_Check;
	[SerializeField]		private UISprite Sprite_Icon;
	[SerializeField]		private UILabel Label_Name;
	[SerializeField]		private UIAdviceTooltip Sprite_Check_Advice;

	/// <summary>
	/// Both are set in the inspector: _mode picks the group this tab registers under, and _type is
	/// the market it opens and is compared against the current market.
	/// </summary>
	[SerializeField]		private EMARKET_MODE _mode;
	[SerializeField]		private Info_Market.EMARKET_TYPE _type;

	//------------------------------------------------------------------------------//
	[SerializeField]		private Color disableNameColor = new Color32(182, 150, 123, 255);
	[SerializeField]		private Color disableIconColor = new Color(0.6f,0.6f,0.6f,1f);
	//------------------------------------------------------------------------------//
	static Dictionary<EMARKET_MODE, List<UI_Market_Tab>> dicMarketTab = new Dictionary<EMARKET_MODE, List<UI_Market_Tab>>();
	//------------------------------------------------------------------------------//

	void Awake()
	{
		// The check mark starts hidden until a refresh marks this tab as current.
		AddMarketTab(this);
		Sprite_Check.SetActive(false);
	}

	protected override void OnDestroy()
	{
		Sprite_Check = null;
		Sprite_Icon = null;
		Label_Name = null;
		Sprite_Check_Advice = null;
		// RemoveMarketTab takes no tab argument and passes the whole shared dictionary to
		// Util.DicDeleteAllList, so destroying one tab acts on the registry all tabs use.
		RemoveMarketTab();

		base.OnDestroy();
	}

	/// <summary>
	/// 시장 탭.
	/// </summary>
	public void SetMarketTab(Info_Market.EMARKET_TYPE curMarketType)
	{	
		// Example: with current HIDDEN, the HIDDEN tab shows its check mark in white while the
		// NORMAL tab hides its check and takes the disabled colors.
		if(curMarketType != _type)
		{
			Sprite_Check.gameObject.SetActive(false);

			// 잠긴 아이콘 처리.
			if(_type == Info_Market.EMARKET_TYPE.HIDDEN)
			{
				if(MonoSingleton<Info_Manager>.instance.VIP.CheckVIPOpen(Info_VIP.EVIP_OPENCONTENTS.DEF_VIP_OPEN_MARKET_HIDDEN) == false
				   || MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_HIDDEN))
				{
					Label_Name.color = disableNameColor;
					Sprite_Icon.color = disableIconColor;
				}
				else
				{
					Label_Name.color = disableNameColor;
					Sprite_Icon.color = disableIconColor;
				}
			}
			else if(_type == Info_Market.EMARKET_TYPE.BLACK)
			{
				if(MonoSingleton<Info_Manager>.instance.VIP.CheckVIPOpen(Info_VIP.EVIP_OPENCONTENTS.DEF_VIP_OPEN_MARKET_BLACK) == false
				   || MonoSingleton<TimeManager>.instance.IsEndWork(TimeWork.ETIME_KEY.MARKET_BLACK))
				{
					Label_Name.color = disableNameColor;
					Sprite_Icon.color = disableIconColor;
				}
				else
				{
					Label_Name.color = disableNameColor;
					Sprite_Icon.color = disableIconColor;
				}
			}
			else
			{
				Label_Name.color = disableNameColor;
				Sprite_Icon.color = disableIconColor;
			}
		}
		else
		{
			Sprite_Check.gameObject.SetActive(true);
			Sprite_Icon.color = Color.white;
			Label_Name.color = Color.white;
		}
	}

	/// <summary>
	/// 시장 탭 클릭.
	/// </summary>
	public void OnClickMarketTab()
	{
		// The check mark is visible only on the current market's tab, so clicking the already
		// selected tab opens its advice tooltip instead of reloading the market.
		if (Sprite_Check.gameObject.activeSelf)
		{
			Sprite_Check_Advice.OpenAdviceTooltip();
			return;
		}
		// This default is kept for a market type with no case below, so such a type is
		// level-checked as MODE_CAMPAIGN_NORMAL.
		Def.ECONTENTS_NEEDLEVEL eContents = Def.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_NORMAL;
		switch (_type)
		{
		case Info_Market.EMARKET_TYPE.NORMAL:			eContents = Def.ECONTENTS_NEEDLEVEL.MARKET_NORMAL;		break;
		case Info_Market.EMARKET_TYPE.HIDDEN:			eContents = Def.ECONTENTS_NEEDLEVEL.MARKET_HIDDEN;		break;
		case Info_Market.EMARKET_TYPE.BLACK:			eContents = Def.ECONTENTS_NEEDLEVEL.MARKET_BALCK;		break;
		case Info_Market.EMARKET_TYPE.ARENA:			eContents = Def.ECONTENTS_NEEDLEVEL.MODE_ARENA;			break;
		case Info_Market.EMARKET_TYPE.SUMMON_TRAINING:	eContents = Def.ECONTENTS_NEEDLEVEL.MODE_SUMMONTRAINING;break;
		case Info_Market.EMARKET_TYPE.GUILD:			eContents = Def.ECONTENTS_NEEDLEVEL.GUILD;				break;
		case Info_Market.EMARKET_TYPE.RAID:				eContents = Def.ECONTENTS_NEEDLEVEL.ITEM_ENHANCE;		break;
		}
		// A true result means the content is still level-locked; the popup manager shows the toast
		// and the click stops here.
		bool isLock = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(eContents);
		if (isLock)
		{
			return;
		}
		// A closed black or hidden market makes CheckOtherMarket show its popup and return false,
		// so the market does not switch.
		if (!CheckOtherMarket(_type))
		{
			return;
		}
		// Tab visuals are refreshed before the panel is told to show the new market.
		RefreshMarketTab(_mode, _type);
		MonoSingleton<PanelManager>.instance.Market.SetMarketPanel(_type, false);
	}

	/// <summary>
	/// 다른 시장 체크.
	/// </summary>
	bool CheckOtherMarket(Info_Market.EMARKET_TYPE typeMarket)
	{
		// Returns true for every type except a closed black or hidden market. For a closed one it
		// shows the need-VIP popup if the user's grade is too low, otherwise a yes/no buy box
		// whose confirmation sends a VIP request. It returns false in both cases.
		switch(typeMarket)
		{
		case Info_Market.EMARKET_TYPE.BLACK:
			{
				if(MonoSingleton<Info_Manager>.instance.Market.IsOpenBlackMarket() == false)
				{
					int needVipGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_BLACK);
					
					// Example: a needed grade of 5 with user grade 3 opens the need-VIP popup,
					// while user grade 5 or higher gets the buy box.
					if (needVipGrade > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
					{
						MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(needVipGrade);
					}
					else // VIP 등급은 충분할 경우.
					{
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BUY_YESNO, "Toast30", delegate()
						{
							Singleton<SRNet.NetManager_GS>.instance.Send_Req_VIP(8, -1);
						});
					}
					return false;
				}
				else
				{
					return true;
				}
			}
		case Info_Market.EMARKET_TYPE.HIDDEN:
			{
				if(MonoSingleton<Info_Manager>.instance.Market.IsOpenHiddenMarket() == false)
				{
					int needVipGrade = MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.OPEN_MARKET_HIDDEN);
					
					if(needVipGrade > MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade)
					{
						MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(needVipGrade);
					}
					else // VIP 등급은 충분할 경우.
					{
						MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BUY_YESNO, "Toast29", delegate()
						{
							Singleton<SRNet.NetManager_GS>.instance.Send_Req_VIP(7, -1);
						});
					}
					return false;
				}
				else
				{
					return true;
				}
			}
		}
		
		return true;
	}

	/// <summary>
	/// 시장 정보 컨테이너 추가.
	/// </summary>
	static void AddMarketTab(UI_Market_Tab tab)
	{ 
		// Recreates the dictionary if it was set to null, so registration still works afterwards.
		if (dicMarketTab == null)
		{
			dicMarketTab = new Dictionary<EMARKET_MODE, List<UI_Market_Tab>>();
		}

		if (!dicMarketTab.ContainsKey(tab._mode))
		{
			dicMarketTab.Add(tab._mode, new List<UI_Market_Tab>());
		}

		// A tab with the same mode and type replaces the earlier entry at its index, keeping one
		// entry per type within a mode; a new type is appended.
		int existCheck = dicMarketTab[tab._mode].FindIndex((UI_Market_Tab item) => { return (item._type == tab._type); });
		if (existCheck != -1)
		{   // 있다.
			dicMarketTab[tab._mode][existCheck] = tab;
		}
		else
		{   // 없다.
			dicMarketTab[tab._mode].Add(tab);
		}
	}

	/// <summary>
	/// 시장 정보 컨테이너 초기화.
	/// </summary>
	static void RemoveMarketTab()
	{
		if (dicMarketTab != null)
		{
			Util.DicDeleteAllList<EMARKET_MODE, UI_Market_Tab>(ref dicMarketTab);
		}
	}

	/// <summary>
	/// 시장 정보 컨테이너 갱신.
	/// </summary>
	static void RefreshMarketTab(EMARKET_MODE curMode, Info_Market.EMARKET_TYPE curMarketType)
	{
		// Resets the market panel's refresh time before the tab visuals change.
		MonoSingleton<PanelManager>.instance.Market.ResetMaretRefreshTime();
		//------------------------------------------------------------------------------//
		foreach (KeyValuePair<EMARKET_MODE, List<UI_Market_Tab>> container in dicMarketTab)
		{
			// Example: with curMode DEFAULT_MODE, every DEFAULT_MODE tab is activated and updated
			// with curMarketType, while every CONTENTS_MODE tab is deactivated and left unchanged.
			bool existFlag = (container.Key == curMode);
			//------------------------------------------------------------------------------//
			foreach (UI_Market_Tab marketTab in container.Value)
			{
				marketTab.SetActive(existFlag);
				if (existFlag)
				{
					marketTab.SetMarketTab(curMarketType);					
				}
			}
		}
	}

	public static void SelectMarketTab(Info_Market.EMARKET_TYPE marketType)
	{
		// Uses the first mode, in dictionary enumeration order, whose list holds a tab of the
		// requested type; if no tab has that type, nothing changes.
		foreach (KeyValuePair<EMARKET_MODE, List<UI_Market_Tab>> container in dicMarketTab)
		{
			int findIndex = container.Value.FindIndex((UI_Market_Tab item) => {return (item._type == marketType); });
			if (findIndex != -1)
			{   // 메인 시장 모드. 그 중 상점 타입.
				// Unlike OnClickMarketTab, this skips the level and open checks and does not call
				// SetMarketPanel.
				RefreshMarketTab(container.Value[findIndex]._mode, marketType);
				return;
			}
		}
	}
}
