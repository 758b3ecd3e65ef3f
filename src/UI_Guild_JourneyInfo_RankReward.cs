/*
 * Shows the rank reward table for a guild dungeon stage, together with the guild's current rank
 * and damage total on that stage. SetRankRewardUI caches the stage data, and the scroll panel
 * reads it back through SetCellData, one row per RewardsByRank entry.
 */
using SRNet;
using UnityEngine;

public class UI_Guild_JourneyInfo_RankReward : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UIScrollPanel _scroll_RankReward;

	[SerializeField]
	private UILabel _label_CurRank;

	[SerializeField]
	private UILabel _label_CurPoint;

	private Info_GuildJourney.GuildDungeon_Stage _stageData;

	private void Awake()
	{
		_scroll_RankReward.InitScrollPanel(this);
	}

	protected override void OnDestroy()
	{
		// The panel is closed before its reference is dropped.
		_scroll_RankReward.OnClosePanel();
		_scroll_RankReward = null;
		_label_CurRank = null;
		_label_CurPoint = null;
		base.OnDestroy();
	}

	public void SetRankRewardUI(Info_GuildJourney.GuildDungeon_Stage stageData)
	{
		SetActive(true);
		_stageData = stageData;
		Info_GuildJourney.RunTime_GuildDungeonStageData data = null;
		// Rank and point labels are cleared when no runtime data exists for this
		// stage.
		if (MonoSingleton<Info_Manager>.instance.GuildJourney.TryGetRunTimeGuildStageData(_stageData.iPID, out data))
		{
			// Rank and summed damage come from the runtime stage data and show as plain numbers.
			_label_CurRank.text = data.netStageData.byRank.ToString();
			_label_CurPoint.text = data.netStageData.iSumDamage.ToString();
		}
		else
		{
			_label_CurRank.text = string.Empty;
			_label_CurPoint.text = string.Empty;
		}
		// One row per rank bracket. Each row's index is passed to the slot, which turns it into a
		// rank label.
		_scroll_RankReward.SetData(_stageData.RewardsByRank.Length, 0, false);
	}

	public void CloseUI()
	{
		SetActive(false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Guild_JourneyInfo_RankReward_Slot rewardSlot = uiCell as UI_Guild_JourneyInfo_RankReward_Slot;
		// Cells whose index falls outside the reward array are left untouched.
		if (rewardSlot != null && _stageData.RewardsByRank.Length > idxItem)
		{
			rewardSlot.SetRankRewardSlot(idxItem, _stageData.RewardsByRank[idxItem]);
		}
	}
}
