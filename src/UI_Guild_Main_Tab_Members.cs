/*
 * Lists guild members sorted by rank and level, and shows the guild notice and the member count
 * against the lobby level's maximum. RefreshGuildInfo rebuilds lstGuildMemeber from the guild's
 * full member list, and the scroll cells read that list by index through setSlotData. Closing the
 * tab empties the list, so it is filled again on each open or refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Main_Tab_Members : UI_Guild_Main_Tab
{
    [SerializeField] UILabel Label_Notice;
    [SerializeField] UILabel Label_GuildMember;

    List<SGuildMemberItem> lstGuildMemeber = new List<SGuildMemberItem>();

    protected override void OnDestroy()
    {
        Label_Notice = null;
        Label_GuildMember = null;

        Util.ListDeleteAll<SGuildMemberItem>(lstGuildMemeber);
        lstGuildMemeber = null;

        base.OnDestroy();
    }

    protected override int getScrollDataCount()
    {
        // The list is null after destroy, so the count falls back to zero.
        return lstGuildMemeber == null ? 0 : lstGuildMemeber.Count;
    }

    protected override void onOpenTab()
    {
        RefreshGuildInfo();
        _uiScrollPanel.SetData(lstGuildMemeber.Count);
    }

    protected override void onCloseTab()
    {
        lstGuildMemeber.Clear();
    }

    protected override void setSlotData(UIScrollCell uiCell, int idxItem)
    {
        UI_Guild_Main_Slot_Member scrollSlot = uiCell as UI_Guild_Main_Slot_Member;
        if(scrollSlot == null)
            return;

        if(idxItem >= 0 && idxItem < lstGuildMemeber.Count)
        {
            scrollSlot.SetMemberInfo(lstGuildMemeber[idxItem]);
        }
    }    

    public struct SGuildMemberItem
    {
        public SRNet.SGuildMember sMemberInfo;
    }

    public override void Refresh()
    {
        // The list is rebuilt before the base compares its count with the panel's. When the tab is
        // inactive the base opens it, which gathers the members a second time through onOpenTab.
        RefreshGuildInfo();

        base.Refresh();
    }

    public override void RefreshNotice()
    {
        Label_Notice.text = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildNotice();
    }

    void RefreshGuildInfo()
    {
        SRNet.SMyGuild _myGuildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
        Info_Guild.Master_GuildLevel _guildLevel = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(_myGuildInfo.sGuild.byLobby_Level);

        RefreshNotice();

        GatherGuildMembers();

        // The count shown is the gathered list's size, so it follows the same data as the scroll.
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_GuildMember, string.Format("Guild19+ : {0}/{1}", lstGuildMemeber.Count, _guildLevel.iMaxMember));
    }

    void GatherGuildMembers()
    {
        lstGuildMemeber.Clear();

        List<SRNet.SGuildMember> lstIn = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberListAll();

        // With no member list the previous entries are already cleared, so the tab shows zero
        // rows.
        if(lstIn == null)
            return;

        for(int i = 0; i < lstIn.Count; ++i)
        {
			SGuildMemberItem memberEntry = new SGuildMemberItem();
			memberEntry.sMemberInfo = lstIn[i];

            lstGuildMemeber.Add(memberEntry);
        }

        // 길드원 리스트 정렬
        // - 멤버 타입으로 우선 정렬
        // - 멤버 타입이 같으면 레벨로 한번 정렬
        lstGuildMemeber.Sort((SGuildMemberItem a, SGuildMemberItem b) =>
        {
            // Members of the same rank are ordered by level, descending; otherwise the master goes
            // first, then the sub-master. For example, master level 30, sub-master 50 and members
            // 60 and 40 sort as master, sub-master, 60, 40.
            if (a.sMemberInfo.byMemberType == b.sMemberInfo.byMemberType)
            {
                if (a.sMemberInfo.byUserLevel > b.sMemberInfo.byUserLevel)
                    return -1;
                else if (a.sMemberInfo.byUserLevel < b.sMemberInfo.byUserLevel)
                    return 1;
                else
                    return 0;
            }

            byte byGuildMaster = (byte)SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_MASTER;
            byte byGuildSubMaster = (byte)SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_SUBMASTER;
            if (a.sMemberInfo.byMemberType == byGuildMaster)
                return -1;

            if (b.sMemberInfo.byMemberType == byGuildMaster)
                return 1;

            if (a.sMemberInfo.byMemberType == byGuildSubMaster)
                return -1;

            if (b.sMemberInfo.byMemberType == byGuildSubMaster)
                return 1;

            // Two different ranks that are neither master nor sub-master compare equal.
            return 0;
        });
    }

}
