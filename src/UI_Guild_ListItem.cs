/*
 * A reusable scroll cell showing one guild: rank, master and member count, level, name, notice,
 * join requirement and buff icons, plus a join request button. The buff icon objects are created
 * once per cell from the global buff count and then reused. Because of that, each SetGuildListItem
 * call must overwrite or hide every icon left over from the guild shown before.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UI_Guild_ListItem : UIScrollCell
{
#pragma warning disable 649
    [SerializeField]
    private UITexture Tex_Icon;
    [SerializeField]
    private UITexture Tex_Frame;
    [SerializeField]
    private UILabel Label_Rank;
    [SerializeField]
    private UILabel Label_GuildInfo;
    [SerializeField]
    private UILabel Label_GuildLevel;
    [SerializeField]
    private UILabel Label_GuildName;
    [SerializeField]
    private UILabel Label_GuildNotice;
    [SerializeField]
    private UILabel Label_Require;
    [SerializeField]
    private UILabel Label_RequireValue;
    [SerializeField]
    private FlexibleList2D _uiGuildBuffList;
#pragma warning restore 649

    private SRNet.SGuild sGuildInfo;
    private Info_Guild.Master_GuildLevel sGuildLevelInfo;
    private List<UI_Guild_ListItem_BuffIcon> _lstBuffIcon = new List<UI_Guild_ListItem_BuffIcon>();

    protected override void OnDestroy()
    {
        Tex_Icon = null;
        Tex_Frame = null;
        Label_GuildLevel = null;
        Label_GuildName = null;
        Label_GuildNotice = null;
        Label_Require = null;
        Label_RequireValue = null;
        _uiGuildBuffList = null;
        _lstBuffIcon.Clear();
        _lstBuffIcon = null;

        base.OnDestroy();
    }

    void InitBuffIconList()
    {
        // A non-empty list means this cell's icons already exist; returning here prevents
        // duplicates.
        if (_lstBuffIcon.Count > 0)
            return;

        int iGuildBuffCount = MonoSingleton<Info_Manager>.instance.Guild.GetGuildBuffCount();
        // With no buffs configured nothing is created, and this check repeats on the next call.
        if (iGuildBuffCount <= 0)
            return;

        // Create calls onCreateBuffIcon for each object it makes, and that callback fills
        // _lstBuffIcon.
        _uiGuildBuffList.Create(iGuildBuffCount, this.onCreateBuffIcon);
    }

    void onCreateBuffIcon(int i, GameObject go)
    {
        UI_Guild_ListItem_BuffIcon component = go.GetComponent<UI_Guild_ListItem_BuffIcon>();
        _lstBuffIcon.Add(component);
    }

    public void SetGuildListItem(SRNet.SGuild info)
    {
        sGuildInfo = info;
        // The member cap comes from the level table at the guild's lobby level, not from the guild
        // data itself.
        sGuildLevelInfo = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(sGuildInfo.byLobby_Level);
        Label_Rank.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Arena41"), sGuildInfo.lRank);
        SetGuildInfoLabel(sGuildInfo.strGuildMasterName, sGuildInfo.byCurMemberCnt, sGuildLevelInfo.iMaxMember);
        // Icon and frame always use index 0.
        IconUtil.SetGuildIcon(Tex_Icon, 0);
        IconUtil.SetGuildFrame(Tex_Frame, 0);
        Label_GuildLevel.text = Info_String.FormatLevelString(sGuildInfo.byLobby_Level);
        Label_GuildName.text = sGuildInfo.strGuildName;
        Label_GuildNotice.text = sGuildInfo.strGuildNotice;
        Label_Require.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildRequire(sGuildInfo.byJoinType);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_RequireValue, string.Format("{0}+{1}", "Unit16", sGuildInfo.byJoinLimit_Level));

        InitBuffIconList();

        List<SRNet.SGuild_Buff> lstGuildBuff = info.lst_GuildBuff;
        int iCount = _lstBuffIcon.Count;
        int iBuffCount = lstGuildBuff.Count;
        // With 4 icons and 2 buffs, icons 0 and 1 show the buffs and icons 2 and 3 are hidden.
        // Buffs beyond the icon count are not shown.
        int iMax = Mathf.Min(iCount, iBuffCount);
        for (int i = 0; i < iMax; i++)
        {
            _lstBuffIcon[i].SetBuffIcon(lstGuildBuff[i]);
        }
        for (int j = iMax; j < iCount; j++)
        {
            // Hiding clears icons left from the guild this reused cell showed before; SetBuffIcon
            // reactivates an icon when it is used again.
            _lstBuffIcon[j].SetActive(false);
        }
    }

    private void SetGuildInfoLabel(string strMasterName, int iCurCount, int iMaxCount)
    {
        StringBuilder sb = new StringBuilder();
        // Produces "<Guild56 text>:<master>   <Guild57 text>:12/30" for 12 of 30 members.
        sb.AppendFormat("{0}:{1}   {2}:{3}/{4}", MonoSingleton<Info_Manager>.instance.String.GetString("Guild56"), strMasterName,
            MonoSingleton<Info_Manager>.instance.String.GetString("Guild57"), iCurCount, iMaxCount);
        Label_GuildInfo.text = sb.ToString();
    }

    public void OnClickRequest()
    {
        // The join is blocked only when the required level is above the player's level; an equal
        // level is allowed.
        if (sGuildInfo.byJoinLimit_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel())
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 0.5f, null);
            return;
        }

        Singleton<SRNet.NetManager_GS>.instance.Send_Req_Guild_Join(sGuildInfo.lGuildNo);
    }
}
