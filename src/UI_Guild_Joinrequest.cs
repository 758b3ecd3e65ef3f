/*
 * Shows pending join requests for the player's guild, with the member count against the maximum
 * for the guild's lobby level. The requests sit in a scroll list that is built once and only
 * refreshed after that.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Joinrequest : CachingMonoBehaviour {
      
    private List<SRNet.SGuildMember> lstJoinRequest = new List<SRNet.SGuildMember>();

#pragma warning disable 649
    [SerializeField]
    private UILabel Label_GuildMember;
    [SerializeField]
    private UILabel Label_RequestCount;
    [SerializeField]
    private UIDraggablePanel2 Scroll_Request;
    [SerializeField]
    private GameObject gGuild_Request_Prefab;
#pragma warning restore 649

    protected override void OnDestroy()
    {
        Label_GuildMember = null;
        Label_RequestCount = null;
        Scroll_Request = null;
        gGuild_Request_Prefab = null;
        Util.ListDeleteAll<SRNet.SGuildMember>(lstJoinRequest);

        base.OnDestroy();
    }

    public void OpenJoinRequestTab()
    {
        SetActive(true);
        // The list reference is replaced on each open. The scroll callback reads the field, so it
        // always sees the newest list.
        lstJoinRequest = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberList((byte)SRNet.GUILD_MEMBER_LIST_TYPE.REQUEST_LIST);
        int iCurMember = MonoSingleton<Info_Manager>.instance.Guild.GetAllGuildMemberCount();
        // The member cap comes from the level table row for the guild's current lobby level.
        int iMaxMember = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().sGuild.byLobby_Level).iMaxMember;

        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_GuildMember, string.Format("Guild19+ : {0}/{1}", iCurMember, iMaxMember));
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_RequestCount, string.Format("Guild45+ : {0}", lstJoinRequest.Count));
        SetRequestScroll();
    }

    public void CloseThisTab()
    {
        SetActive(false);
    }

    private void SetRequestScroll()
    {
        // An empty scroll means Init has not run yet. With no requests it stays unbuilt, so a
        // later open that has requests still runs Init.
        if (Scroll_Request.GetListCount() == 0)
        {
            if (lstJoinRequest.Count == 0)
                return;

            Scroll_Request.Init(gGuild_Request_Prefab, lstJoinRequest.Count, (_item, _iIndex) =>
                {
                    // Skips any index past the current list length.
                    if (_iIndex < lstJoinRequest.Count)
                    {
                        UI_Guild_MemberInfo ui = _item.Target.GetComponent<UI_Guild_MemberInfo>();
                        ui.SetRequestInfo(lstJoinRequest[_iIndex]);
                    }
                });

            return;
        }
        // Once the scroll is built, only its item count is updated.
        Scroll_Request.RefreshItem(lstJoinRequest.Count);
    }
}
