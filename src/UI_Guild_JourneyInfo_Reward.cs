/*
 * Reward tab of the guild dungeon info, which toggles between the clear reward panel and the rank
 * reward panel for the selected stage. For guild members, the clear tab first requests the give-up
 * list and draws its panel when the reply arrives; everyone else sees it at once. RefreshUI
 * redraws whichever panel is active.
 */
using SRNet;
using UnityEngine;

public class UI_Guild_JourneyInfo_Reward : UI_Guild_JourneyInfo_ContentUI
{
	[SerializeField]
	private UI_Guild_JourneyInfo_ClearReward _clearRewardUI;

	[SerializeField]
	private UI_Guild_JourneyInfo_RankReward _rankRewardUI;

	[SerializeField]
	private UIToggle _toggle_ClearReward;

	[SerializeField]
	private UIToggle _toggle_RankReward;

	protected override void OnDestroy()
	{
		_clearRewardUI = null;
		_rankRewardUI = null;
		base.OnDestroy();
	}

	/// <summary>
	/// Every time a stage is set, the clear reward tab is selected.
	/// </summary>
	public override void SetUI(int areaPID, int stagePID)
	{
		base.SetUI(areaPID, stagePID);
		_toggle_ClearReward.value = true;
		OnClickClearReward();
	}

	protected override void RefreshUI()
	{
		// The clear panel is checked first, so it wins if both panels are active.
		if (_clearRewardUI.activeSelf)
		{
			_clearRewardUI.SetClearRewardUI(_masterStage);
		}
		else if (_rankRewardUI.activeSelf)
		{
			_rankRewardUI.SetRankRewardUI(_masterStage);
		}
	}

	public void OnClickClearReward()
	{
		// Guild members wait for the give-up list. The return stops the panel from drawing before
		// Recv_Rpy_GuildDungeon_GiveupList delivers the data.
		if (MonoSingleton<Info_Manager>.instance.Guild.IsGuildJoined())
		{
			Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_GiveupList(_masterStage.iPID);
			return;
		}
		_clearRewardUI.SetClearRewardUI(_masterStage);
		_rankRewardUI.CloseUI();
	}

	public void OnClickRankReward()
	{
		_rankRewardUI.SetRankRewardUI(_masterStage);
		_clearRewardUI.CloseUI();
	}

	public void Recv_Rpy_GuildDungeon_GiveupList(Rpy_GuildDungeon_GiveupList rpy)
	{
		_clearRewardUI.SetClearRewardUI(_masterStage);
		_rankRewardUI.CloseUI();
	}

	/// <summary>
	/// After a give-up action only the clear panel redraws, and the rank panel keeps its state.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Giveup()
	{
		_clearRewardUI.SetClearRewardUI(_masterStage);
	}
}
