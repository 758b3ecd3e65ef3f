/*
 * Fills one line of the spent-cost tier list: a row of stars, one fewer on each lower line, and a
 * localized text showing a cost threshold taken from the tiers.
 */
using UnityEngine;
using System.Collections.Generic;
using SRDefine;

public class UI_UsedCostDescLine : CachingMonoBehaviour
{
	[SerializeField] private FlexibleList2D _uiStarList;
	[SerializeField] private UILabel Label_Desc;
	[SerializeField] private Color _firstDescColor = new Color32(251, 229, 46, 255);

	protected override void OnDestroy()
	{
		_uiStarList = null;
		Label_Desc = null;
		
		base.OnDestroy();
	}

	public void Init(Info_SummonTraining.Master_RewardCostList masterCostList, int idxLine)
	{
		SetActive(true);

		List<Info_SummonTraining.Master_RewardCost> listDataCost = masterCostList.data;
		int iReward = listDataCost.Count;
		
		int iStarCount = iReward - idxLine;
		_uiStarList.Create(iStarCount);

		if (idxLine == 0)
			Label_Desc.color = _firstDescColor;

		int iCostByReward = 0;
		int iReward_i = 0;
		foreach (var v in listDataCost)
		{
			iCostByReward = v.iBeginCost;

			if (idxLine < iReward_i)
				break;

			++iReward_i;
		}

		string localKey = iReward_i < iReward ? "SummonTraining9" : "SummonTraining10";
		Label_Desc.text = string.Format(Info_Manager.instance.String.GetString(localKey), iCostByReward);
	}
}
