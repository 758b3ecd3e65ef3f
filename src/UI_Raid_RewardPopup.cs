/*
 * A popup listing raid rewards, switched by tabs between the personal rank rewards and the guild
 * rewards. Each tab has its own scroll panel, and both scroll panels feed their cells through
 * SetCellData using whichever list is loaded. A repeating TimeWork counts down to the server's
 * init time and shows it in a label. OpenRewardPopup must be the entry point: activating the
 * object runs OnEnable, which creates the countdown that OpenRewardPopup then displays right away.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 레이드 보상 팝업
/// </summary>
public class UI_Raid_RewardPopup : CachingMonoBehaviour, IScrollCellDataLinker
{
	private const string strServerInitTime = "ServerInitTime";

	[SerializeField] private GameObject rankRewardGO = null;
	[SerializeField] private GameObject guildRewardGO = null;
	[SerializeField] private UIScrollPanel rankRewardScroll = null;
	[SerializeField] private UIScrollPanel guildRewardScroll = null;

	[SerializeField] private UI_Raid_MyReward myReward = null;	//개인보상 정보

	[SerializeField] private UIToggle defaultToggle = null;
	[SerializeField] private UILabel Label_RewardTime = null;

	/// <summary>
	/// Reward rows for the active tab. It is replaced each time the tab changes.
	/// </summary>
	private List<Info_Raid.RaidReward> lstRewardData = null;
	private LocalRefeatingTimeWork localTimeWork = null;

	private TimeWork initTime = null;
	/// <summary>
	/// The player's current rank. The personal reward section uses it.
	/// </summary>
	private long iCurRank = 0;

	private void Awake()
	{
		localTimeWork = new LocalRefeatingTimeWork(this);

		rankRewardScroll.InitScrollPanel(this);
		guildRewardScroll.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		// lstRewardData is only set by SetRewardPanel, so it stays null if the popup was
		// never opened.
		lstRewardData?.Clear();
		lstRewardData = null;

		rankRewardGO = null;
		guildRewardGO = null;
		rankRewardScroll = null;
		guildRewardScroll = null;
		myReward = null;
		defaultToggle = null;
		Label_RewardTime = null;

		localTimeWork.ClearAllWork();
		localTimeWork = null;

		initTime.Dispose();
		initTime = null;

		base.OnDestroy();
	}

	private void OnEnable()
	{
		//서버 초기화 시간 갱신
		initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit());
		localTimeWork.InsertWork(strServerInitTime, SetServerInitTime, initTime);
	}

	public void OpenRewardPopup(long curRank)
	{
		iCurRank = curRank;

		SetActive(true);
		// Each opening resets to the default tab. The personal list is loaded directly, without
		// waiting for the toggle's callback.
		defaultToggle.value = true;

		// The label is filled right away, so it doesn't stay blank until the first repeat tick.
		SetServerInitTime(initTime);
		localTimeWork.OnRefeating();
		OnToggleReward();
	}

	public void CloseRewardPopup()
	{
		localTimeWork.OffRefeating();
		SetActive(false);
	}

	private void SetRewardPanel(bool bIsGuild)
	{
		UIScrollPanel curScroll = null;
		Info_Raid infoRaid = MonoSingleton<Info_Manager>.instance.Raid;

		// The tab decides both the data list and which scroll panel shows it. Only the matching
		// panel's root stays active.
		lstRewardData = bIsGuild ? infoRaid.GetRaidGuildRewardListData() : infoRaid.GetRaidRewardListData();
		curScroll = bIsGuild ? guildRewardScroll : rankRewardScroll;

		rankRewardGO.SetActive(!bIsGuild);
		guildRewardGO.SetActive(bIsGuild);

		//개인보상
		if (!bIsGuild)
			myReward.SetMyRewardData(iCurRank, bIsGuild);

		curScroll.SetData(lstRewardData.Count);
	}

	public void OnToggleReward()
	{
		SetRewardPanel(false);
	}

	public void OnToggleGuildReward()
	{
		SetRewardPanel(true);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Raid_Reward reward = uiCell != null ? uiCell as UI_Raid_Reward : null;
		// Cells beyond the loaded list are left unchanged.
		if (reward != null && lstRewardData.Count > idxItem)
		{
			Info_Raid.RaidReward data = lstRewardData[idxItem];
			reward.SetRewardData(ref data);
		}
	}

	private void SetServerInitTime(TimeWork work)
	{
		// When the countdown reaches zero, a new TimeWork for the next init time is stored in
		// initTime.
		if (work.IsEnd())
			initTime = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, TimeManager.GetRemainTimeToInit());

		string strTimeDesc = MonoSingleton<Info_Manager>.instance.String.GetString("Arena34");
		Label_RewardTime.text = string.Format(strTimeDesc, work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
	}

}
