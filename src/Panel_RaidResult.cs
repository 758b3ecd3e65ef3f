/*
 * Fills the raid result labels and the dialog line from the finish reply. The gain is measured
 * against the previous best damage, not the previous score.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SRNet;

/// <summary>
/// 레이드 결과에 사용
/// </summary>
public class Panel_RaidResult : Panel_Result_WithTotalDamage
{
    [SerializeField] private UnityEngine.Color _colorArrowUp = UnityEngine.Color.green;
    [SerializeField] private UnityEngine.Color _colorArrowDown = UnityEngine.Color.red;

    [SerializeField] private UILabel Label_Dialog;
    [SerializeField] private UILabel Label_PrevScore;
    [SerializeField] private UILabel Label_CurrScore;
    [SerializeField] private UILabel Label_DeltaScore;
    [SerializeField] private UISprite Sprite_ArrowUpDown;
    [SerializeField] private UILabel Label_PrevRank;
    [SerializeField] private UILabel Label_CurrRank;



    protected override void OnDestroy()
    {
        Label_Dialog = null;
        Label_PrevScore = null;
        Label_CurrScore = null;
        Label_DeltaScore = null;
        Sprite_ArrowUpDown = null;
        Label_PrevRank = null;
        Label_CurrRank = null;

        base.OnDestroy();
    }

    public override void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy)
    {
        // 대사 설정
        string key;
        // A previous rank of 0 or less selects the first line. A smaller current rank number, such
        // as 10 before and 7 now, selects the second line. Any other change selects the third.
        if (rpy.lBefore_Rank <= 0)
            key = "Raid_Aka_Result1";
        else if (rpy.lCur_Rank < rpy.lBefore_Rank)
            key = "Raid_Aka_Result2";
        else
            key = "Raid_Aka_Result3";

        Label_Dialog.text = MonoSingleton<Info_Manager>.instance.String.GetString(key);

        Label_PrevScore.text = Util.ConvNumberToStringWithComma(rpy.iBefore_BestDamage);
        Label_CurrScore.text = Util.ConvNumberToStringWithComma(rpy.iCur_Damage);

        // Unlike the dungeon panel, a drop is shown: a positive gain gets an upright arrow in the
        // up colour, a negative one is flipped vertically in the down colour, and zero shows "-".
        int deltaDamage = rpy.iCur_Damage - rpy.iBefore_BestDamage;
        if (deltaDamage == 0)
        {
            Label_DeltaScore.text = "-";
            Sprite_ArrowUpDown.SetActive(false);
        }
        else
        {
            Label_DeltaScore.text = Util.ConvNumberToStringWithSignAndComma(deltaDamage);
            Sprite_ArrowUpDown.SetActive(true);

            if (deltaDamage > 0)
            {
                Sprite_ArrowUpDown.flip = UIBasicSprite.Flip.Nothing;
                Sprite_ArrowUpDown.color = _colorArrowUp;
            }
            else
            {
                Sprite_ArrowUpDown.flip = UIBasicSprite.Flip.Vertically;
                Sprite_ArrowUpDown.color = _colorArrowDown;
            }
        }
        
        
        Label_PrevRank.text = Util.ConvNumberToStringWithComma (rpy.lBefore_Rank);
        Label_CurrRank.text = Util.ConvNumberToStringWithComma( rpy.lCur_Rank);
    }


}

/// <summary>
/// Base panel for all results. The virtual methods give harmless defaults: three stars, an empty
/// reward list, no total damage popup and empty reply handlers.
/// </summary>
public class Panel_Result : CachingMonoBehaviour
{
    public virtual void Open()
    {
        SetActive(true);

        // The open event is cleared after it runs, so each SetOpenEvent fires at most once; a
        // second SetOpenEvent before Open replaces the first.
        if(openEvent != null)
        {
            openEvent();
            openEvent = null;
        }
    }
    public void Close()
    {
        SetActive(false);
    }

    public delegate void OnOpenEvent();
    private OnOpenEvent openEvent;

    public void SetOpenEvent(OnOpenEvent method)
    {
        openEvent = method;
    }

    public virtual UI_InGameUI_TotalDamage GetTotalDamagePopup()
    {
        return null;
    }

    virtual public void CalcStarCount(int stagePID)
    { }
    virtual public byte GetStarCount()
    {
        return 3;
    }
    virtual public List<SRNet.SReward_Item> GetRewardItemList()
    {
        return new List<SRNet.SReward_Item>();
    }
    virtual public void AddRewardItem(int pid, int qty)
    { }

    virtual public void Recv_Rpy_Game_Success(int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
    { }
    virtual public void Recv_Rpy_Arena_Finish(Def.EGAME_MODE_RESULT resultType, SRNet.Rpy_Arena_Finish rpy)
    { }
    virtual public void Recv_Rpy_Raid_Finish(SRNet.Rpy_Raid_Finish rpy)
    { }
    virtual public void Recv_Rpy_GuildDungeon_Finish(SRNet.Rpy_GuildDungeon_Finish rpy)
    { }
    virtual public void Recv_UserLevelUp()
    { }

    /// <summary>
    /// Overridable so subclasses can change the home action while OnClickHome stays the fixed click
    /// target.
    /// </summary>
    protected virtual void doOnClickHome()
    {
        MonoSingleton<ResultManager>.instance.OnClickResultOK(Info_Map.EINGAME_TO_LOBBY_TYPE.HOME);
    }

    public void OnClickHome()
    {
        doOnClickHome();
    }
}
