/*
 * Shows arena rank-up rewards: the grade point of the new rank, the point needed for the next one,
 * and the diamond and arena coin amounts, then opens the shared level-up popup in RANK mode.
 */
using UnityEngine;

public class UI_LevelUp_Rank_Popup : UI_LevelUp_Base
{
    [SerializeField]
    private UILabel Label_Point;
    [SerializeField]
    private UILabel Label_NextPoint;

    [SerializeField]
    private UILabel Label_Dia;
    [SerializeField]
    private UILabel Label_ArenaCoin;

    protected override void OnDestroy()
    {
        Label_Point = null;
        Label_NextPoint = null;
        Label_Dia = null;
        Label_ArenaCoin = null;

        base.OnDestroy();
    }

    public void SetRankupInfo(Info_Reward.SArenaReward reward, Info_Reward.SArenaReward nextreward)
    {
        // 승급 전 보상정보 세팅
        Label_Point.text = reward.GradeMin.ToString();
        // A next-grade minimum of 0 or less is shown as "-".
        if (nextreward.GradeMin > 0)
            Label_NextPoint.text = nextreward.GradeMin.ToString();
        else
            Label_NextPoint.text = "-";

        // FirstReward needs at least two entries; entry 0 fills the diamond label and entry 1 the
        // arena coin label.
        Label_Dia.text = reward.FirstReward[0].ItemQuantity.ToString();
        Label_ArenaCoin.text = reward.FirstReward[1].ItemQuantity.ToString();

        SetActive(true);
        MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenLevelUpPopup(UI_LevelUp_Popup.ELEVELUP_TYPE.RANK);
    }
}
