/*
 * Fills a guild buff tooltip label. Guild members see the text from the supplied function, and
 * non-members see a fixed string-table message. InitTooltip closes the tooltip first and returns
 * whether the player is a guild member.
 */
using UnityEngine;

public class UI_TooltipGuildBuffBase : UI_TooltipBase
{
    protected delegate string FuncGetGuildUserTipText();

    [SerializeField] private UILabel Label_Tip;

    protected override void OnDestroy()
    {
        Label_Tip = null;

        base.OnDestroy();
    }

    protected bool InitTooltip(FuncGetGuildUserTipText func)
    {
        CloseTooltip();

        string strTip = string.Empty;
        // A guild number above zero counts as membership.
        bool bIsGuildMember = MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() > 0;
        if (bIsGuildMember == true)
        {
            if (func != null)
                strTip = func();
        }
        else
        {
            strTip = MonoSingleton<Info_Manager>.instance.String.GetString("Guild94");
        }

        Label_Tip.text = strTip;

        return bIsGuildMember;
    }
}
