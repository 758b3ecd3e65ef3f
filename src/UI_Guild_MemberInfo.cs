/*
 * Fills one row of a guild member scroll in one of two layouts. The activity layout shows the
 * icon, level, weekly and total donation, donation count and hours since logout. The request
 * layout offers accept and refuse. The row keeps the last data it was given in sInfo, so the
 * button handlers can send that member's user number. Accept first compares the guild's member
 * count with the member cap for its level.
 */
using System;
using UnityEngine;

public class UI_Guild_MemberInfo : cUIScrollListBase
{
	[SerializeField]
	private UITexture Tex_Icon;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_Level;

	[SerializeField]
	private UILabel Label_Point_Weekly;

	[SerializeField]
	private UILabel Label_Point_Total;

	[SerializeField]
	private UILabel Label_LastTime;

	[SerializeField]
	private UILabel Label_Donation_Point;

	[SerializeField]
	private UILabel Label_RequestTime;

	[SerializeField]
	private UILabel Label_Type;

	[SerializeField]
	private GameObject gActivity;

	[SerializeField]
	private GameObject gRequest;

	[SerializeField]
	private GameObject gInvite;

	/// <summary>
	/// SetRequestInfo overwrites only sTotalInfo, so sActivityInfo keeps whatever the last
	/// SetMemberInfo call stored.
	/// </summary>
	private UI_Guild_Activity.SGUILD_MEMBERINFO sInfo;

	private void OnDestroy()
	{
		Tex_Icon = null;
		Tex_Frame = null;
		Label_Name = null;
		Label_Level = null;
		Label_Point_Weekly = null;
		Label_Point_Total = null;
		Label_LastTime = null;
		Label_Donation_Point = null;
		Label_RequestTime = null;
		Label_Type = null;
		gActivity = null;
		gRequest = null;
		gInvite = null;
	}

	public void SetMemberInfo(UI_Guild_Activity.SGUILD_MEMBERINFO _sActivityInfo)
	{
		sInfo = _sActivityInfo;
		gInvite.SetActive(false);
		gRequest.SetActive(false);
		gActivity.SetActive(true);
		IconUtil.SetCharIconWithFrame(Tex_Icon, sInfo.sTotalInfo.iPID_CharIcon, Tex_Frame, sInfo.sTotalInfo.iPID_FrameIcon);
		Label_Name.text = sInfo.sTotalInfo.strUserName;
		Label_Level.text = Info_String.FormatLevelString(sInfo.sTotalInfo.byUserLevel);
		Label_Point_Weekly.text = sInfo.sActivityInfo.lDonate.ToString();
		Label_Point_Total.text = sInfo.sTotalInfo.lSum_MyDonate.ToString();
		string @string = MonoSingleton<Info_Manager>.instance.String.GetString("Info25");
		// The try count is printed directly before the localized Info25 suffix.
		Label_Donation_Point.text = $"{sInfo.sTotalInfo.iTotal_Donate_TryCnt}{@string}";
		DateTime dateTime = TimeManager.UNIXtoDateTime(sInfo.sTotalInfo.lLogout_Time);
		string string2 = MonoSingleton<Info_Manager>.instance.String.GetString("Info20");
		// Hours since logout are server time minus logout time, truncated toward zero. A logout
		// 5.7 hours ago shows 5 followed by the Info20 string.
		Label_LastTime.text = $"{(int)(MonoSingleton<TimeManager>.instance.dtServerTime - dateTime).TotalHours}{string2}";
	}

	public void SetRequestInfo(SRNet.SGuildMember _sRequestInfo)
	{
		sInfo.sTotalInfo = _sRequestInfo;
		IconUtil.SetCharIconWithFrame(Tex_Icon, sInfo.sTotalInfo.iPID_CharIcon, Tex_Frame, sInfo.sTotalInfo.iPID_FrameIcon);
		Label_Name.text = sInfo.sTotalInfo.strUserName;
		Label_Level.text = Info_String.FormatLevelString(sInfo.sTotalInfo.byUserLevel);
		gRequest.SetActive(true);
		gActivity.SetActive(false);
		gInvite.SetActive(false);
	}

	public void OnClickAccept()
	{
		// The current count comes from member list 0 and the cap from the level table. With a cap
		// of 30, a count of 30 or more shows a toast and sends no request.
		int count = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberList(0).Count;
		SRNet.SMyGuild myGuildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
		int num = MonoSingleton<Info_Manager>.instance.Guild.GetGuildInfo_Level(myGuildInfo.sGuild.byLobby_Level).iMaxMember;
		if (count >= num)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast63", 0.5f, null);
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Accept(sInfo.sTotalInfo.lUserNo);
		}
	}

	public void OnClickRefuse()
	{
		MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Refuse(sInfo.sTotalInfo.lUserNo);
	}

	public void OnClickExplore()
	{
	}
}
