/*
 * Fills one row of the raid reward list: a rank label, an icon that depends on the rank, and up to
 * as many reward items as there are slots.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 레이드 보상 정보
/// </summary>
public class UI_Raid_Reward : UIScrollCell
{
	[SerializeField] private GameObject rankIconGO = null;
	[SerializeField] private UISprite Sprite_Rank = null;
	[SerializeField] private UILabel label_RankTear = null;
	[SerializeField] private List<UI_Arena_RewardItemSlot> lstItem = null;

	protected override void OnDestroy()
	{
		rankIconGO = null;
		Sprite_Rank = null;
		label_RankTear = null;
		lstItem = null;
		base.OnDestroy();
	}

	public void SetRewardData(ref Info_Raid.RaidReward data)
	{
		// With no data, the row shows a placeholder: the generic rank icon, the text "0", and
		// every item slot hidden.
		if (data == null)
		{
			//@테스트 기본값
			rankIconGO.SetActive(true);
			Sprite_Rank.SetActive(false);
			label_RankTear.text = "0";

			foreach (UI_Arena_RewardItemSlot item in lstItem)
				item.SetActive(false);
		}
		else
		{
			string strRewardRank = MonoSingleton<Info_Manager>.instance.String.GetString("Arena41");
			switch (data.iStart_Rank)
			{
				// Ranks 1 to 3 use their own sprite. For example, rank 2 uses "image_rank_02".
				case 1:
				case 2:
				case 3:
					rankIconGO.SetActive(false);
					Sprite_Rank.SetActive(true);
					Sprite_Rank.spriteName = string.Format("image_rank_0{0}", data.iStart_Rank);
					label_RankTear.text = string.Format(strRewardRank, data.iStart_Rank);
					break;

				// Ranks 4 and 5 show the generic icon with just the rank number.
				case 4:
				case 5:
					rankIconGO.SetActive(true);
					Sprite_Rank.SetActive(false);
					label_RankTear.text = string.Format(strRewardRank, data.iStart_Rank);
					break;

				// Any other start rank is shown as a range. For example, 11 and 50 become "11 -
				// 50", which is inserted into the "Arena41" format string.
				default:
					//1000위 등
					string strRankTear = string.Format("{0} - {1}", data.iStart_Rank, data.iEnd_Rank);
					rankIconGO.SetActive(true);
					Sprite_Rank.SetActive(false);
					label_RankTear.text = string.Format(strRewardRank, strRankTear);
					break;
			}

			List<SRNet.SReward_Value>.Enumerator Enumerator = data.rewardData;
			// Slots are filled in order from the reward enumerator. Once the rewards run out, the
			// remaining slots are hidden.
			foreach (UI_Arena_RewardItemSlot item in lstItem)
			{
				if (Enumerator.MoveNext())
				{
					item.SetRewardItemSlot(Enumerator.Current.iItemPID, Enumerator.Current.iQty);
					item.SetActive(true);
				}
				else
					item.SetActive(false);
			}

		}
	}
}
