/// <summary>
/// Sets the tooltip text from the player's guild buff of the given sub type, or an empty string
/// when there is none.
/// </summary>
public class UI_TooltipGuildEtcBuff : UI_TooltipGuildBuffBase
{
    public void SetTooltip(Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB etcSubType)
    {
        InitTooltip(() =>
        {
            Info_Guild.PlayerGuildBuff tmpInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildEtcBuff(etcSubType);

            return tmpInfo == null ? string.Empty : tmpInfo.GetDesc();
        });
    }
}
