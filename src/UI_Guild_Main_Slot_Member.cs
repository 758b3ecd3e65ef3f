/*
 * Draws one guild member row in a scroll list and offers that member's management actions.
 * SetMemberInfo stores the row's data and fills the icon, level, name, grade and last-login text.
 * It enables the row toggle only when the viewer's rank allows acting on this member. Turning the
 * toggle on runs OnSelectionToggle, which picks the buttons for the viewer's rank and moves them
 * into the slotPos positions. Each action button asks for confirmation in a two-button box and
 * only then sends its request with the stored member's user number.
 */
using UnityEngine;

public class UI_Guild_Main_Slot_Member : UIScrollCell
{
    [SerializeField] UITexture Tex_Icon;
    [SerializeField] UITexture Tex_Frame;
    [SerializeField] UILabel Label_Level;
    [SerializeField] UILabel Label_Name;
    [SerializeField] UILabel Label_Grade;
    [SerializeField] UILabel Label_LoginTime;

    [SerializeField] UIToggle _uiToggle;
    [SerializeField] GameObject _rootSelectedMenu;

    [SerializeField] UIButton Button_AppointSub;        // 부길드장 임명
    [SerializeField] UIButton Button_SubEntrust;        // 부길드장에게 위임
    [SerializeField] UIButton Button_DisSubMaster;      // 부길드장 해임
    [SerializeField] UIButton Button_Entrust;           // 길드장 위임
    [SerializeField] UIButton Button_KickOut;           // 강퇴

    /// <summary>
    /// Kept from SetMemberInfo so the toggle menu and the click handlers act on the member this row
    /// shows.
    /// </summary>
    UI_Guild_Main_Tab_Members.SGuildMemberItem sGuildMember;

    /// <summary>
    /// Button positions indexed by slot; SetButtonSlotPos ignores slot numbers past the array's
    /// end.
    /// </summary>
    [SerializeField] Vector3[] slotPos = new Vector3[3];

    protected override void OnDestroy()
    {
        Tex_Icon = null;
        Tex_Frame = null;
        Label_Level = null;
        Label_Name = null;
        Label_Grade = null;
        Label_LoginTime = null;

        _uiToggle = null;
        _rootSelectedMenu = null;

        Button_AppointSub = null;
        Button_SubEntrust = null;
        Button_Entrust = null;
        Button_KickOut = null;
        Button_DisSubMaster = null;

        base.OnDestroy();
    }

    public void SetMemberInfo(UI_Guild_Main_Tab_Members.SGuildMemberItem gmb)
    {
        sGuildMember = gmb;

        // 캐릭터 아이콘 & 프레임
        IconUtil.SetCharIconWithFrame(Tex_Icon, sGuildMember.sMemberInfo.iPID_CharIcon, Tex_Frame, sGuildMember.sMemberInfo.iPID_FrameIcon);

        // 길드원 레벨
        Label_Level.text = Info_String.FormatLevelString(sGuildMember.sMemberInfo.byUserLevel);
        Label_Name.text = sGuildMember.sMemberInfo.strUserName;

        string strTime = MonoSingleton<Info_Manager>.instance.String.GetString("Login7");
        int iTimeValue = 0;

        // A value of 1 shows the online string; any other value shows the time since logout.
        if (gmb.sMemberInfo.byIsLogin == 1)
        {
            // 로긴
            Label_LoginTime.text = MonoSingleton<Info_Manager>.instance.String.GetString("Guild95");
        }
        else
        {
            string strTimeString = string.Empty;
            // Subtracting the logout time, converted from UNIX time, from dtServerTime gives how
            // long the member has been away.
            System.TimeSpan _span = MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(sGuildMember.sMemberInfo.lLogout_Time);

            // Only the largest nonzero unit is shown, because TimeSpan.Hours and Minutes are
            // components that wrap at 24 and 60. A span of 1 day 3 hours shows just 1 with the day
            // string, and 2 hours 40 minutes shows 2 with the hour string.
            if (0 < _span.Days)
            {
                iTimeValue = _span.Days;
                strTimeString = MonoSingleton<Info_Manager>.instance.String.GetString("Info19");
            }
            else if (0 < _span.Hours)
            {
                iTimeValue = _span.Hours;
                strTimeString = MonoSingleton<Info_Manager>.instance.String.GetString("Info20");
            }
            else if (0 < _span.Minutes)
            {
                iTimeValue = _span.Minutes;
                strTimeString = MonoSingleton<Info_Manager>.instance.String.GetString("Info21");
            }
            else
            {
                // Under one minute, or a negative span from a logout time later than server time,
                // leaves no positive unit, so the text drops the number.
                iTimeValue = 0;
                strTimeString = MonoSingleton<Info_Manager>.instance.String.GetString("Info18");
            }

            if (iTimeValue > 0)
            {
                Label_LoginTime.text = string.Format("{0}:{1}{2}", strTime, iTimeValue, strTimeString);
            }
            else
            {
                Label_LoginTime.text = string.Format("{0}:{1}", strTime, strTimeString);
            }
        }

        Label_Grade.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildGrade_ToString(sGuildMember.sMemberInfo.byMemberType);


        // 토글 설정
        bool bEnableToggle = true;
      
        // A sub-master may only open rows whose member type byte is 0, a master may open every
        // row, and any other rank gets no toggle.
        switch((SRNet.EGUILD_MEMBER_TYPE)MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().byMemberType)
        {
            case SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_SUBMASTER:
                if (sGuildMember.sMemberInfo.byMemberType != 0)
                    bEnableToggle = false;
                break;

            case SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_MASTER:
                break;

            default:
                bEnableToggle = false;
                break;
        }

        // 나 자신일 경우 토글 활성 X
        if (bEnableToggle && sGuildMember.sMemberInfo.strUserName == MonoSingleton<Info_Manager>.instance.User.sUser.strNickName)
            bEnableToggle = false;

        // Resetting the value makes each newly bound row start collapsed, and disabling the toggle
        // stops a click from opening the menu.
        _uiToggle.value = false;
        _uiToggle.enabled = bEnableToggle;
    }

    // Toggle이 선택되는 시점에 호출
    public void OnSelectionToggle()
    {
        // Turning the toggle off only hides the menu; button visibility is set again the next time
        // it opens.
        if(!_uiToggle.value)
        {
            _rootSelectedMenu.SetActive(false);
            return;
        }

        _rootSelectedMenu.SetActive(true);
        // Hidden first so that only the sub-master branch can show it.
        Button_SubEntrust.SetActive(false);

        switch((SRNet.EGUILD_MEMBER_TYPE)MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().byMemberType)
        {
            case SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_MASTER:
                {
                    bool bShowAppointSubMasterBtn = MonoSingleton<Info_Manager>.instance.Guild.IsAddSubMasterEnable();
                    bool bIsSubMaster             = sGuildMember.sMemberInfo.byMemberType == (byte)SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_SUBMASTER;

                    // For a sub-master row the master gets entrust and dismiss. For another
                    // member, the master gets entrust and appoint when IsAddSubMasterEnable allows
                    // a new sub-master, and otherwise entrust alone, moved to slot 1. Kick-out is
                    // not repositioned here.
                    if (bIsSubMaster)
                    {
                        SetButtonSlotPos(Button_Entrust.cachedTransform, 0);    // 위임 버튼
                        SetButtonSlotPos(Button_DisSubMaster.cachedTransform, 1);       // 부길드장 해임버튼
                    }
                    else if (bShowAppointSubMasterBtn)
                    {
                        SetButtonSlotPos(Button_Entrust.cachedTransform, 0);    // 위임 버튼
                        SetButtonSlotPos(Button_AppointSub.cachedTransform, 1); // 임명 버튼
                    }
                    else
                    {
                        SetButtonSlotPos(Button_Entrust.cachedTransform, 1);    // 위임 버튼
                    }

                    Button_AppointSub.SetActive(!bIsSubMaster && bShowAppointSubMasterBtn);
                    Button_DisSubMaster.SetActive(bIsSubMaster);
                    Button_Entrust.SetActive(true);
                    Button_KickOut.SetActive(true);
                    Button_SubEntrust.SetActive(false);
                }
                break;

            case SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_SUBMASTER:
                {
                    SRNet.EGUILD_MEMBER_TYPE eTargetMemberType = (SRNet.EGUILD_MEMBER_TYPE)sGuildMember.sMemberInfo.byMemberType;
                    // The sub-master sees entrust only for plain members and sees kick-out on
                    // every row it opens, with entrust placed in slot 1.
                    bool bShowSubmasterEntrustBtn = eTargetMemberType == SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_MEMBER;

                    Button_SubEntrust.SetActive(bShowSubmasterEntrustBtn);
                    SetButtonSlotPos(Button_SubEntrust.cachedTransform, 1);

                    Button_AppointSub.SetActive(false);
                    Button_DisSubMaster.SetActive(false);
                    Button_Entrust.SetActive(false);

                    Button_KickOut.SetActive(true);
                }
                break;

            case SRNet.EGUILD_MEMBER_TYPE.EGUILD_MEMBER_TYPE_GUILD_MEMBER:
                {
                    Button_AppointSub.SetActive(false);
                    Button_Entrust.SetActive(false);
                    Button_KickOut.SetActive(false);
                }
                break;
        }
    }

    void SetButtonSlotPos(Transform btnTR, int iSlot)
    {
        if (iSlot >= slotPos.Length)
            return;

        btnTR.localPosition = slotPos[iSlot];
    }

    /// <summary>
    /// Only shows a toast; no mail request is sent from this row.
    /// </summary>
    public void OnClickMail()
    {
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Info32", 0.5f);
    }

    // 길드장 위임
    public void OnClickEntrust()
    {
        string msg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild102"), sGuildMember.sMemberInfo.strUserName);
        // The member's name fills the confirmation text, and the entrust request is sent only if
        // the box's confirm callback runs.
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON, msg, () =>
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Entrust(sGuildMember.sMemberInfo.lUserNo);
        });
    }

    // 길드원 추방
    public void OnClickKickOut()
    {
        // The confirmation text names the member, and the kick-out request goes out only on
        // confirmation.
        string msg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild105"), sGuildMember.sMemberInfo.strUserName);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON, msg, () =>
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_KickOut(sGuildMember.sMemberInfo.lUserNo);
        });
    }

    // 부길드장에게 위임
    public void OnClickEntrustSubMaster()
    {
        string msg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild103"), sGuildMember.sMemberInfo.strUserName);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON, msg, () =>
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Entrust_SubMaster(sGuildMember.sMemberInfo.lUserNo);
        });
    }

    /// <summary>
    /// Sends the appointment request only after confirmation, using the stored member's user
    /// number.
    /// </summary>
    public void OnClickAppointSubMaster()
    {
        string msg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild103"), sGuildMember.sMemberInfo.strUserName);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON, msg, () =>
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Appoint_SubMaster(sGuildMember.sMemberInfo.lUserNo);
        });
    }

    /// <summary>
    /// Follows the same confirm-then-send flow to dismiss the sub-master.
    /// </summary>
    public void OnClickDismissSubMaster()
    {
        string msg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild104"), sGuildMember.sMemberInfo.strUserName);
        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX_TWO_BUTTON, msg, () =>
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Dismiss_SubMaster(sGuildMember.sMemberInfo.lUserNo);
        });
    }

    // 슬롯의 토글을 닫음
    public void OnClickClose()
    {
        _uiToggle.value = false;
    }
}
