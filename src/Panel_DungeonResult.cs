/*
 * Fills the guild dungeon result labels from the finish reply: previous and current damage, the
 * gain and the ranks. A gain of zero or less shows "-" and hides the arrow. A positive gain shows
 * a signed number plus the share of monster HP from CalcMonstersHpRatio, with up to two decimals,
 * so a ratio of 3.456 is shown as 3.46%.
 */
using UnityEngine;
using SRNet;

/// <summary>
/// 길드 던전 결과에 사용
/// </summary>
public class Panel_DungeonResult : Panel_Result_WithTotalDamage
{
    [SerializeField] private UILabel Label_PrevScore;
    [SerializeField] private UILabel Label_CurrScore;
    [SerializeField] private UILabel Label_DeltaScore;
    [SerializeField] private UISprite Sprite_ArrowUp;
    [SerializeField] private UILabel Label_PrevRank;
    [SerializeField] private UILabel Label_CurrRank;

    protected override void OnDestroy()
    {
        Label_PrevScore = null;
        Label_CurrScore = null;
        Label_DeltaScore = null;
        Sprite_ArrowUp = null;
        Label_PrevRank = null;
        Label_CurrRank = null;
        base.OnDestroy();
    }

    public override void Recv_Rpy_GuildDungeon_Finish(Rpy_GuildDungeon_Finish rpy)
    {
        Label_PrevScore.text = Util.ConvNumberToStringWithComma(rpy.iBeforeDamage);
        Label_CurrScore.text = Util.ConvNumberToStringWithComma(rpy.iCurDamage);

        int deltaDamage = rpy.iCurDamage - rpy.iBeforeDamage;
        if (deltaDamage <= 0)
        {
            Label_DeltaScore.text = "-";
            Sprite_ArrowUp.SetActive(false);
        }
        else
        {
            string strDelta = Util.ConvNumberToStringWithSignAndComma(deltaDamage);
            var ratio = MonoSingleton<Info_Manager>.instance.GuildJourney.CalcMonstersHpRatio(deltaDamage);
            Label_DeltaScore.text = System.String.Format("{0}({1:0.##}%)", strDelta, ratio);
            Sprite_ArrowUp.SetActive(true);
        }

        Label_PrevRank.text = rpy.byBeforeRank.ToString();
        Label_CurrRank.text = rpy.byCurRank.ToString();
    }
}
