/*
 * Shows the cost and effect of raising the guild lobby level by one, and sends the level-up
 * request after local checks. The display and the checks both read the level table at current
 * level + 1.
 */
using UnityEngine;

public class UI_Guild_LevelUp : CachingMonoBehaviour {
    
#pragma warning disable 649
    [SerializeField]
    private UILabel Label_PrevLevel;
    [SerializeField]
    private UILabel Label_NowLevel;
    [SerializeField]
    private UILabel Label_NeedGuildPoint;
    [SerializeField]
    private UILabel Label_BuildingEffect;
    [SerializeField]
    private UILabel Label_NextLevel;
#pragma warning restore 649

    protected override void OnDestroy()
    {
        Label_PrevLevel = null;
        Label_NowLevel = null;
        Label_NeedGuildPoint = null;
        Label_BuildingEffect = null;
        Label_NextLevel = null;

        base.OnDestroy();
    }

    public void OpenGuildLevelUp()
    {
        SetLevelUpInfo();
        SetActive(true);
    }

    public void CloseGuildLevelUp()
    {
        SetActive(false);
    }

    public void SetLevelUpInfo()
    {
        SRNet.SMyGuild sInfoGuild = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
        // At lobby level 3 this reads row 4, whose point cost and member cap are displayed.
        Info_Guild.Master_GuildLevel sInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(sInfoGuild.sGuild.byLobby_Level + 1);
        string strNextLevel = Info_String.FormatLevelString(sInfoGuild.sGuild.byLobby_Level + 1);

        // The Prev label shows the current level, and the Now label shows the next one.
        Label_PrevLevel.text = Info_String.FormatLevelString(sInfoGuild.sGuild.byLobby_Level);
        Label_NowLevel.text = strNextLevel;
        Label_NeedGuildPoint.text = sInfo.iNeedPoint.ToString();
        Label_NextLevel.text = string.Format("{0} {1}", strNextLevel, MonoSingleton<Info_Manager>.instance.String.GetString("Guild50"));
        // The Toast66 text is used as a format string, filled with the next level's member cap.
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_BuildingEffect, string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Toast66"), sInfo.iMaxMember));
    }

    public void OnClickLevelUp()
    {
        SRNet.SMyGuild sInfoGuild = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
        Info_Guild.Master_GuildLevel sLevelInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(sInfoGuild.sGuild.byLobby_Level + 1);

        // Checks run in order, max level first and then points. Either failure shows a 0.5-second
        // toast and sends nothing.
        if (MonoSingleton<Info_Manager>.instance.Guild.GetGuildMaxLevel() <= sInfoGuild.sGuild.byLobby_Level)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast65", 0.5f, null);
            return;
        }

        // Compares the guild's donation total with the next level's need: 800 against 1000 blocks,
        // while an equal total passes.
        if (sInfoGuild.lGuildDonate < sLevelInfo.iNeedPoint)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast62", 0.5f, null);
            return;
        }

        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Levelup();
    }
}
