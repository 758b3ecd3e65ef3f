/*
 * Shows the joined guild's name, level and donation totals, enables the level-up button and the
 * master or member section according to manage permission, and routes button clicks to sibling
 * tabs, popups, the market panel or network requests. OpenGuildMain tells Refresh whether the tab
 * was just opened, and Refresh then either opens the contents section or only refreshes it.
 * InitObject must run before Refresh, because it captures the level-up button's tween target that
 * Refresh later restores.
 */
using UnityEngine;

public class UI_Guild_Main : CachingMonoBehaviour
{
	[SerializeField]
	private UI_Guild_Joined script_Joined;

	[SerializeField]
	private UILabel Label_GuildName;

	[SerializeField]
	private UILabel Label_GuildLevel;

	[SerializeField]
	private UILabel Label_TodayContribution;

	[SerializeField]
	private UILabel Label_Contribution;

	[SerializeField]
	private UIButton Button_GuildLevelUp;

	[SerializeField]
	private UI_Guild_Main_Contents _uiMainContents;

	[SerializeField]
	private UI_Guild_BuyPointPopup _uiBuyPointPopup;

	[SerializeField]
	private GameObject Guild_Master;

	[SerializeField]
	private GameObject Guild_Member;

	private GameObject btnLevelUptwGO;

	public void InitObject()
	{
		// Kept so that Refresh can put the original tween target back after clearing it for the
		// disabled state.
		btnLevelUptwGO = Button_GuildLevelUp.tweenTarget;
		_uiMainContents.InitContents();
	}

	protected override void OnDestroy()
	{
		Label_GuildName = null;
		Label_GuildLevel = null;
		Label_TodayContribution = null;
		Label_Contribution = null;
		_uiMainContents = null;
		_uiBuyPointPopup = null;
		script_Joined = null;
		btnLevelUptwGO = null;
		base.OnDestroy();
	}

	public void OpenGuildMain()
	{
		// A tab that is already active counts as a refresh, not an open.
		bool bCallFromOpen = true;
		if (IsActive())
		{
			bCallFromOpen = false;
		}
		else
		{
			SetActive(true);
		}
		Refresh(bCallFromOpen);
	}

	public void Refresh(bool bCallFromOpen = false)
	{
		bool flag = true;
		SRNet.SMyGuild myGuildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
		Label_GuildName.text = myGuildInfo.sGuild.strGuildName;
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_GuildLevel, $"Guild18+ : {myGuildInfo.sGuild.byLobby_Level}");
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_TodayContribution, $"Guild34+ : {Util.ConvNumberToStringWithComma(myGuildInfo.lGuildDonate_Today)}");
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Contribution, $"[9B927B]+Guild35+ : [FFF177]{Util.ConvNumberToStringWithComma(myGuildInfo.lGuildDonate)}");
		bool flag2 = MonoSingleton<Info_Manager>.instance.Guild.IsGuildManagePermission();
		Button_GuildLevelUp.SetState(flag2 ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
		// Without a tween target, NGUI has no object to recolor on hover or press, so the disabled
		// button shows no color feedback.
		Button_GuildLevelUp.tweenTarget = ((Button_GuildLevelUp.state == UIButtonColor.State.Normal) ? btnLevelUptwGO : null);
		Guild_Member.SetActive(!flag2);
		// flag is always true, so the master section is shown exactly when the member section is
		// hidden.
		Guild_Master.SetActive(flag2 == flag);
		if (bCallFromOpen)
		{
			_uiMainContents.OpenContents();
		}
		else
		{
			_uiMainContents.Refresh();
		}
	}

	public void RefreshNotice()
	{
		_uiMainContents.RefreshNotice();
	}

	public void CloseThisTab()
	{
		SetActive(false);
	}

	public bool IsOpenPopup()
	{
		return _uiBuyPointPopup.activeSelf;
	}

	public void ClosePopup()
	{
		_uiBuyPointPopup.OnClose();
	}

	public void OnClickDonation()
	{
		script_Joined.m_Donation.OpenDonation();
	}

	public void OnClickGuildMarket()
	{
		UI_Market_Manager.OpenMarketPanel(Info_Market.EMARKET_TYPE.GUILD, false);
	}

	public void OnClickGuildLevelUp()
	{
		// The disabled button still reaches this handler, so players without manage permission get
		// a toast instead of the level-up view.
		if (Button_GuildLevelUp.state == UIButtonColor.State.Disabled)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg269", 0.5f, null);
		}
		else
		{
			SRNet.SMyGuild myGuildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
			// At the maximum level a toast is shown and the level-up view is not opened.
			if (MonoSingleton<Info_Manager>.instance.Guild.GetGuildMaxLevel() == myGuildInfo.sGuild.byLobby_Level)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast65", 0.5f, null);
			}
			else
			{
				script_Joined.m_Levelup.OpenGuildLevelUp();
			}
		}
	}

	public void OnClickGuildSetting()
	{
		script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.SETTING);
	}

	public void OnClickGuildOut()
	{
		// The quit request is sent only if the player confirms the OK/Cancel box, and it carries
		// the player's own user number.
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OKCANCEL, "Toast77", delegate
		{
			long lUserNo = MonoSingleton<Info_Manager>.instance.User.sUser.lUserNo;
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Quit(lUserNo);
		}, null);
	}

	public void OpenBuyBuffPointPopup()
	{
		_uiBuyPointPopup.OpenBuyPointPopup();
	}
}
