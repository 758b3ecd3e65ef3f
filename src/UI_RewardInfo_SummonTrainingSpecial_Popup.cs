/*
 * A reward popup for summon training. It adds the used cost, the star rating and a rank
 * description to the base reward list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_RewardInfo_SummonTrainingSpecial_Popup : UI_RewardInfo_Popup
{
    [SerializeField]
    private UI_RewardInfo_ST_UsedCost Label_UsedCost;

    [SerializeField]
    private UILabel Label_RankDesc;

    [SerializeField]
    private UI_RewardInfo_ST_StarList _uiStarList;

    protected override void OnDestroy()
    {
        Label_UsedCost = null;
        Label_RankDesc = null;
        _uiStarList = null;

        base.OnDestroy();
    }

    public void OpenRewardPopup(int idxStage, int iUsedCost, int cntStar, int rewardQty, List<SRewardInfo> lstReward, Event_GetReward funcEvent = null)
    {
        // The cost and stars are set before the base open activates the popup, so their OnEnable
        // handlers already have the values they need.
        Label_UsedCost.SetCost(iUsedCost);
        _uiStarList.SetStarCount(cntStar);

        // The final reward stage uses a different description template. Both templates take
        // rewardQty as {0}.
        string strDesc = (false == Info_SummonTraining.IsFinalRewardStage(idxStage) ? "SummonTraining13" : "SummonTraining14");

        string strTemplate = MonoSingleton<Info_Manager>.instance.String.GetString(strDesc);
        Label_RankDesc.text = string.Format(strTemplate, rewardQty);

        // Calls the base overload, so the default description, the lobby navigation check and the
        // close callback still apply.
        OpenRewardPopup(lstReward, funcEvent);
    }
}
