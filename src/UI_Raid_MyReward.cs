/*
 * Side popup that shows the player's current raid rank and its reward, looked up in the personal
 * or the guild reward table depending on bIsGuild.
 */
using SimpleJSON;
using UnityEngine;

public class UI_Raid_MyReward : UI_Raid_Reward
{
    [SerializeField]
    private UILabel Label_CurRank = null;
    
    protected override void OnDestroy()
    {
        Label_CurRank = null;
        base.OnDestroy();
    }

    //===================================================================================
    // 옆에 따라붙는 팝업창
    //===================================================================================
    public void SetMyRewardData(long iCurRank, bool bIsGuild)
    {
        Info_Raid.RaidReward cReward = null;
        bool bCalcCheck = false;
        
        // If the lookup fails, cReward stays null and is still passed to SetRewardData.
        if (!bIsGuild)
            bCalcCheck = MonoSingleton<Info_Manager>.instance.Raid.TryGetRaidReward(iCurRank, out cReward);
        else
            bCalcCheck = MonoSingleton<Info_Manager>.instance.Raid.TryGetRaidGuildReward(iCurRank, out cReward);

        Label_CurRank.text  = iCurRank.ToString();

        SetRewardData(ref cReward);
    }
}
