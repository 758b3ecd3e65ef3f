/*
 * Draws one row of the rank reward table. The row index picks a rank sprite or a rank text, and
 * the row's rewards fill a fixed set of item widgets. Each CRankRewardItem wraps one widget root
 * with its item card and quantity label. Widgets without a matching reward are hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_JourneyInfo_RankReward_Slot : UIScrollCell
{
	[Serializable]
	public class CRankRewardItem
	{
		[SerializeField]
		private GameObject gRoot;

		[SerializeField]
		private SRCardObjectCreator _itemUI;

		[SerializeField]
		private UILabel _label_Qty;

		public void Dispose()
		{
			gRoot = null;
			_itemUI = null;
			_label_Qty = null;
		}

		public void SetRewardItem(int iPID, int iQty)
		{
			// The card is drawn as an item from its PID, and the quantity shows with an "x"
			// prefix; for example, 5 shows as "x5".
			_itemUI.SetCardData(SRCardObject.ECARD_TYPE.ITEM, iPID, 0L, true, 0);
			_label_Qty.text = string.Format("x{0}", Util.ConvNumberToStringWithComma(iQty));
		}

		public void SetActive(bool active)
		{
			gRoot.SetActive(active);
		}
	}

	[SerializeField]
	private List<CRankRewardItem> lstRewardItemUI;

	[SerializeField]
	private UILabel _label_Rank;

	[SerializeField]
	private UISprite _sprite_Rank;

	protected override void OnDestroy()
	{
		List<CRankRewardItem>.Enumerator enumerator = lstRewardItemUI.GetEnumerator();
		while (enumerator.MoveNext())
		{
			enumerator.Current.Dispose();
		}
		lstRewardItemUI.Clear();
		lstRewardItemUI = null;
		_label_Rank = null;
		_sprite_Rank = null;
		base.OnDestroy();
	}

	public void SetRankRewardSlot(int iIndex, Info_GuildJourney.GuildDungeon_StageRankRewardItem data)
	{
		// Indices 0 to 2 use the sprites image_rank_01 to image_rank_03; for example, index 1 uses
		// image_rank_02.
		bool isTopRank = iIndex >= 0 && iIndex < 3;
		_sprite_Rank.SetActive(isTopRank);
		_label_Rank.SetActive(!isTopRank);
		if (isTopRank)
		{
			_sprite_Rank.spriteName = string.Format("image_rank_0{0}", iIndex + 1);
		}
		else
		{
			// The other rows map by row number: rows 4 and 5 show their own number, and rows 6 to
			// 9 show the brackets 6–10, 11–20, 21–30 and 31–50.
			switch (iIndex + 1)
			{
			case 3:
			case 4:
			case 5:
				_label_Rank.text = (iIndex + 1).ToString();
				break;
			case 6:
				_label_Rank.text = string.Format("{0} - {1}", 6, 10);
				break;
			case 7:
				_label_Rank.text = string.Format("{0} - {1}", 11, 20);
				break;
			case 8:
				_label_Rank.text = string.Format("{0} - {1}", 21, 30);
				break;
			case 9:
				_label_Rank.text = string.Format("{0} - {1}", 31, 50);
				break;
			}
		}
		// Widget i shows reward i. For example, two rewards with four widgets fill the first two
		// widgets and hide the last two.
		int rewardIndex = 0;
		List<CRankRewardItem>.Enumerator enumerator = lstRewardItemUI.GetEnumerator();
		while (enumerator.MoveNext())
		{
			bool hasReward = data.Rewards.Length > rewardIndex;
			enumerator.Current.SetActive(hasReward);
			if (hasReward)
			{
				enumerator.Current.SetRewardItem(data.Rewards[rewardIndex].iItemPID, data.Rewards[rewardIndex].iQty);
			}
			rewardIndex++;
		}
	}
}
