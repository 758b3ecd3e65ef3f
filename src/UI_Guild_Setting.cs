/*
 * Guild settings tab where the notice, join type and required level are edited locally and sent
 * only on save. Opening copies the stored guild values into paired original and edit fields. The
 * arrow buttons change only the edit fields, and SetMoveButton hides each arrow at its end of the
 * range. Saving compares each pair, sends a separate manage request for every value that differs,
 * and then returns to the main tab. The master and sub-master flags decide whether the disperse
 * and leave buttons are shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Setting : CachingMonoBehaviour
{
	/// <summary>
	/// The values also index gButton_Left and gButton_Right, so GUILDTYPE uses slot 0 and
	/// REQUIRE_LEVEL uses slot 1.
	/// </summary>
	private enum eSETTING_TYPE : byte
	{
		GUILDTYPE,
		REQUIRE_LEVEL,
		END
	}

	[SerializeField]
	private UI_Guild_Joined script_Joined;

	[SerializeField]
	private UILabel Label_Notice;

	[SerializeField]
	private UILabel Label_Type;

	[SerializeField]
	private UILabel Label_RequireLevel;

	[SerializeField]
	private UIInput Input_Notice;

	[SerializeField]
	private UILabel Label_NoticeTextCount;

	[SerializeField]
	private GameObject gButton_Disperse;

	[SerializeField]
	private GameObject gButton_GuildOut;

	[SerializeField]
	private GameObject[] gButton_Left = new GameObject[2];

	[SerializeField]
	private GameObject[] gButton_Right = new GameObject[2];

	[SerializeField]
	private GameObject gPopup_Disperse;

	/// <summary>
	/// Replaced in Awake by the input's character limit, so the counter matches what the input
	/// accepts.
	/// </summary>
	private int _noticeTextLimit = 50;

	private string _orgNotice = string.Empty;

	private byte _orgJoinType;

	private byte _orgJoinLevelLimit;

	private byte _editJoinType;

	private byte _editJoinLevelLimit;

	private void Awake()
	{
		_noticeTextLimit = Input_Notice.characterLimit;
	}

	protected override void OnDestroy()
	{
		script_Joined = null;
		Label_Notice = null;
		Label_Type = null;
		Label_RequireLevel = null;
		Input_Notice = null;
		Label_NoticeTextCount = null;
		gButton_Disperse = null;
		gButton_GuildOut = null;
		gButton_Left = null;
		gButton_Right = null;
		gPopup_Disperse = null;
		base.OnDestroy();
	}

	public void OpenGuildSetting()
	{
		SetActive(true);
		gPopup_Disperse.SetActive(false);
		SRNet.SMyGuild myGuildInfo = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo();
		SRNet.SGuild sGuild = myGuildInfo.sGuild;
		_orgNotice = sGuild.strGuildNotice;
		// The edit values start equal to the originals, so an untouched setting sends nothing on
		// save.
		_orgJoinType = (_editJoinType = sGuild.byJoinType);
		_orgJoinLevelLimit = (_editJoinLevelLimit = sGuild.byJoinLimit_Level);
		SetNoticeTextLabel(_orgNotice);
		Label_Type.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildRequire(_orgJoinType);
		Label_RequireLevel.text = _orgJoinLevelLimit.ToString();
		gButton_Disperse.SetActive(MonoSingleton<Info_Manager>.instance.Guild.IsGuildMaster());
		gButton_GuildOut.SetActive(MonoSingleton<Info_Manager>.instance.Guild.IsGuildSubMaster());
		SetMoveButton(eSETTING_TYPE.REQUIRE_LEVEL);
		SetMoveButton(eSETTING_TYPE.GUILDTYPE);
	}

	public void CloseThisTab()
	{
		SetActive(false);
	}

	/// <summary>
	/// Returns true only when it closed an open disperse popup, and false when there was nothing to
	/// close.
	/// </summary>
	public bool CloseEventCheck()
	{
		bool result = false;
		if (gPopup_Disperse.activeSelf)
		{
			CloseDisperse();
			result = true;
		}
		return result;
	}

	private void SetNoticeTextLabel(string strText)
	{
		Input_Notice.value = strText;
		Label_Notice.text = strText;
		ApplyNoticeTextCount(strText);
	}

	public void OnChangeNoticeText()
	{
		string strNotice = Input_Notice.value;
		ApplyNoticeTextCount(strNotice);
	}

	public void OnSummitNoticeText()
	{
		string text = Input_Notice.value;
		// The label is set again only when removing line feeds would change the text. The text
		// without line feeds is passed along.
		string text2 = Info_String.RemoveLineFeedCharIfExist(text);
		if (!text2.Equals(text))
		{
			SetNoticeTextLabel(text2);
		}
	}

	private void ApplyNoticeTextCount(string strNotice)
	{
		// With 12 characters and a limit of 50, the counter reads (12/50).
		Label_NoticeTextCount.text = $"({strNotice.Length}/{_noticeTextLimit})";
	}

	public void SetGuildType(GameObject _gButton)
	{
		// The arrow is identified by its GameObject name. Any other name changes nothing, but the
		// arrows and label are still refreshed.
		switch (((Object)_gButton).name)
		{
		case "Button_Right":
			// The join type stays between 0 and 2 and moves one step per click.
			if (_editJoinType < 2)
			{
				_editJoinType++;
			}
			break;
		case "Button_Left":
			if (_editJoinType > 0)
			{
				_editJoinType--;
			}
			break;
		}
		SetMoveButton(eSETTING_TYPE.GUILDTYPE);
		Label_Type.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildRequire(_editJoinType);
	}

	public void SetRequireLevel(GameObject _gButton)
	{
		switch (((Object)_gButton).name)
		{
		case "Button_Right":
			// The required level moves in steps of 5. From 75, Right gives 80, after which this
			// check and the hidden right arrow stop further increases, and Left stops at 25 in the
			// same way.
			if (_editJoinLevelLimit < 80)
			{
				_editJoinLevelLimit += 5;
			}
			break;
		case "Button_Left":
			if (_editJoinLevelLimit > 25)
			{
				_editJoinLevelLimit -= 5;
			}
			break;
		}
		SetMoveButton(eSETTING_TYPE.REQUIRE_LEVEL);
		Label_RequireLevel.text = _editJoinLevelLimit.ToString();
	}

	private void SetMoveButton(eSETTING_TYPE type)
	{
		bool flag = true;
		bool flag2 = true;
		switch (type)
		{
		case eSETTING_TYPE.GUILDTYPE:
			// Only the left arrow is hidden at the lower bound and only the right arrow at the
			// upper bound. Any value in between shows both arrows.
			if (_editJoinType == 0)
			{
				flag = false;
			}
			else if (_editJoinType == 2)
			{
				flag2 = false;
			}
			break;
		case eSETTING_TYPE.REQUIRE_LEVEL:
			if (_editJoinLevelLimit == 25)
			{
				flag = false;
			}
			else if (_editJoinLevelLimit == 80)
			{
				flag2 = false;
			}
			break;
		}
		int num = (int)type;
		gButton_Left[num].SetActive(flag);
		gButton_Right[num].SetActive(flag2);
	}

	public void OnClickSaveAndReturnToGuildMain()
	{
		// The notice to save comes from Label_Notice, which is set on open and when a submit
		// strips line feeds, not from the live input value.
		string text = Label_Notice.text;
		if (!_orgNotice.Equals(text))
		{
			bool flag = MonoSingleton<Info_Manager>.instance.String.IsContainedForbiddenWord_GuildNotice(text);
			// A forbidden word aborts the whole save, so neither the join type nor the level is
			// sent and the tab stays open.
			if (flag)
			{
				MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg334", null);
				return;
			}
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Notice(text);
		}
		if (_orgJoinType != _editJoinType)
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_JoinType(_editJoinType);
		}
		if (_orgJoinLevelLimit != _editJoinLevelLimit)
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_JoinLevelLimit(_editJoinLevelLimit);
		}
		script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.MAIN);
	}

	public void OpenJoinRequest()
	{
		script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.JOINREQUEST);
	}

	public void OpenGuildLog()
	{
		script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.LOGINFO);
	}

	public void OpenActivity()
	{
		script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.ACTIVITY);
	}

	public void OnDisperse()
	{
		gPopup_Disperse.SetActive(true);
	}

	public void CloseDisperse()
	{
		gPopup_Disperse.SetActive(false);
	}

	public void OnClickDisperse()
	{
		List<SRNet.SGuildMember> guildMemberListAll = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberListAll();
		// The player's own entry is found by comparing member names with the player's nickname,
		// and it is removed before counting.
		guildMemberListAll.RemoveAt(guildMemberListAll.FindIndex((SRNet.SGuildMember item) => item.strUserName == MonoSingleton<Info_Manager>.instance.User.sUser.strNickName));
		// If any other member remains, the destroy request is not sent and a message box is shown
		// instead.
		if (guildMemberListAll.Count > 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild39", null);
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_GuildDestroy();
			CloseDisperse();
		}
	}
}
