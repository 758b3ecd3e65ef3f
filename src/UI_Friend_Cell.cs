/*
 * One row of the friend list scroll view. The owning panel calls SetData for each visible index.
 * SetData shows the button group for the current tab, stores the friend's user number and name,
 * and fills the name, the login time, the icon, the frame and, on the friend tab, the stamina
 * buttons. The button handlers then work from those stored values. They check the local friend
 * lists held by Info_Manager and, when the checks pass, send a friend management or stamina
 * request through NetManager_GS.
 */
using SRNet;
using UnityEngine;

public class UI_Friend_Cell : UIScrollCell
{
	[SerializeField] private UILabel _nameLabel;
	[SerializeField] private UILabel _timeLabel;
	[SerializeField] private UILabel _timeTextLabel;

	[SerializeField] private UITexture _userIconTexture;
	[SerializeField] private UITexture _userFrameTexture;

	[SerializeField] private UIButton _recvStaminaBtn;
	[SerializeField] private UIButton _sendStaminaBtn;


	[SerializeField] private GameObject _sendReqBtnGroup;
	[SerializeField] private GameObject _recvReqBtnGroup;
	[SerializeField] private GameObject _myFriendBtnGroup;
	[SerializeField] private GameObject _searchBtnGroup;

	/// <summary>
	/// User number of the friend shown. SetData sets it and every button handler reads it, so a
	/// handler always acts on the friend bound most recently to this reused cell.
	/// </summary>
	private long _lFriendNO;
	/// <summary>
	/// Bare user name set by SetNameLabel. The friend management requests identify the user by this
	/// name, while the stamina and match paths use the number.
	/// </summary>
	private string _strFriendName;

	protected override void onInit()
	{
		base.onInit();
	}

	protected override void OnDestroy()
	{
		_nameLabel = null;
		_timeLabel = null;
		_timeTextLabel = null;
		_userIconTexture = null;
		_userFrameTexture = null;
		_recvStaminaBtn = null;
		_sendStaminaBtn = null;
		_sendReqBtnGroup = null;
		_recvReqBtnGroup = null;
		_myFriendBtnGroup = null;
		_searchBtnGroup = null;

		base.OnDestroy();
	}

	/// <summary>
	/// Turns on exactly one of the four button groups, the one matching the tab. A value that
	/// matches none of the four hides all of them.
	/// </summary>
	public void InitState(Info_Friend.EFRIEND_DATA_TYPE state)
	{
		_sendReqBtnGroup.SetActive(state == Info_Friend.EFRIEND_DATA_TYPE.SEND_REQUEST);
		_recvReqBtnGroup.SetActive(state == Info_Friend.EFRIEND_DATA_TYPE.RECIEVE_REQUEST);
		_myFriendBtnGroup.SetActive(state == Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND);
		_searchBtnGroup.SetActive(state == Info_Friend.EFRIEND_DATA_TYPE.SERACH);
	}

	/// <summary>
	/// InitState runs first, so the right button group is visible before the content changes. The
	/// number is stored before any handler can use it. The stamina buttons are only updated on the
	/// friend tab; on other tabs they keep whatever state they already had.
	/// </summary>
	public void SetData(Info_Friend.EFRIEND_DATA_TYPE state, ref Info_Friend.FriendData_local friendData)
	{
		InitState(state);

		_lFriendNO = friendData.data.lUserNo;
		SetNameLabel(ref friendData);
		SetTimeLabel(friendData.data.lLastLogoutTime, friendData.data.byIsLogin == 1);

		IconUtil.SetCharIcon(_userIconTexture, friendData.data.iPID_CharIcon);
		IconUtil.SetItemIcon(_userFrameTexture, null, friendData.data.iPID_FrameIcon, null, null);

		SetActive(true);

		if(state == Info_Friend.EFRIEND_DATA_TYPE.MY_FRIEND)
		{
			SetStaminaBtnState(friendData.IsOnSendStamina(), friendData.IsOnRecvStamina(), friendData.IsOnSoldier());
		}

	}

	/// <summary>
	/// Each flag both enables its button and tints the button's tween target: white when on, the
	/// button's disabled color when off.
	/// </summary>
	private void SetStaminaBtnState(bool byLastSendTime, bool byLastRecvTime, bool byLastGameTime)
	{
		_sendStaminaBtn.enabled = byLastSendTime;
		// Tinting is skipped when the tween target has no UIWidget, but the enabled flag is still
		// applied.
		var sendWidget = _sendStaminaBtn.tweenTarget.GetComponent<UIWidget>();
		if( sendWidget != null)
			sendWidget.color = byLastSendTime ? Color.white : _sendStaminaBtn.disabledColor;

		_recvStaminaBtn.enabled = byLastRecvTime;
		var recvWidget = _recvStaminaBtn.tweenTarget.GetComponent<UIWidget>();
		if (recvWidget != null)
			recvWidget.color = byLastRecvTime ? Color.white : _recvStaminaBtn.disabledColor;
	}

	/// <summary>
	/// Players who are online get the Guild95 text and an empty time label. For anyone else the
	/// label shows the time since the last logout: for example, server time 12:00 and a logout at
	/// 10:30 give a 1 h 30 min span, which is handed to SetTimeString.
	/// </summary>
	private void SetTimeLabel(long lLastLoginTime, bool bOnLogin)
	{
		_timeTextLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString(bOnLogin ? "Guild95" : "Friend15");

		if (!bOnLogin)
		{
			// The logout time comes in as a UNIX timestamp, so it is converted to a DateTime
			// before being subtracted from the server clock held by TimeManager.
			System.TimeSpan lastLoginTime = MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(lLastLoginTime);

			MonoSingleton<Info_Manager>.instance.String.SetTimeString(_timeLabel, lastLoginTime);
		}
		else
			_timeLabel.text = string.Empty;

	}

	/// <summary>
	/// Keeps the bare name for requests, while the label shows the formatted level text followed by
	/// a space and the name.
	/// </summary>
	private void SetNameLabel(ref Info_Friend.FriendData_local friendData)
	{
		_strFriendName = friendData.data.strUserName;
		System.Text.StringBuilder nameStringBuilder = new System.Text.StringBuilder();
		nameStringBuilder.Append(Info_String.FormatLevelString(friendData.data.iUserLevel));
		nameStringBuilder.AppendFormat(" {0}", friendData.data.strUserName);

		_nameLabel.text =  nameStringBuilder.ToString();
	}

	/// <summary>
	/// Records the friend as the match opponent before opening deck setup in friend-match mode,
	/// with deck number 102 fixed here.
	/// </summary>
	public void OnFight()
	{
		MonoSingleton<Info_Manager>.instance.Friend.SetMatchFriendNO(_lFriendNO);
		Def.EGAME_MODE_TYPE gameMode = Def.EGAME_MODE_TYPE.FRIEND_MATCH;

		int deckNo = 102;
		MonoSingleton<PanelManager>.instance.OpenDeckSetting(gameMode, deckNo);
	}

	public void OnRecieveStamina()
	{
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Stamina_Recv(_lFriendNO);
	}

	public void OnSendStamina()
	{
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Stamina_Send(_lFriendNO);
	}

	/// <summary>
	/// Runs four checks in order and stops at the first one that fails, each with its own toast:
	/// own friend list already at the cap of 30, user already a friend, sent requests at the cap of
	/// 30, request to this user already pending. A propose request is sent only when all four pass.
	/// </summary>
	public void OnSendRequestFriend()
	{
		int cnt = MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendDataCnt();
		if(cnt >= 30)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast15");
			return;
		}

		bool byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriendData(_lFriendNO);
		if (byExist)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast16");
			return;
		}

		cnt = MonoSingleton<Info_Manager>.instance.Friend.GetSendFriendDataCnt();
		if (cnt >= 30)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast17");
			return;
		}

		byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainSendFriendData(_lFriendNO);
		if (byExist)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast18");
			return;
		}
		
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Management((byte)EFRIEND_ACTION_TYPE.EFRIEND_ACTION_TYPE_PROPOSE, _strFriendName);
	}

	/// <summary>
	/// Cancels only if the user is still in the local sent list; otherwise it shows Toast19 and
	/// sends nothing.
	/// </summary>
	public void OnRemoveRequestFriend()
	{
		bool byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainSendFriendData(_lFriendNO);
		if (byExist)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Management((byte)EFRIEND_ACTION_TYPE.EFRIEND_ACTION_TYPE_PROPOSE_CANCEL, _strFriendName);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast19");
		}

	}

	/// <summary>
	/// Applies the same cap and already-friend checks as sending a request, then accepts only if
	/// the user is still in the local received list.
	/// </summary>
	public void OnAcceptFriend()
	{
		int cnt = MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendDataCnt();
		if (cnt >= 30)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast15");
			return;
		}

		bool byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriendData(_lFriendNO);
		if (byExist)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast16");
			return;
		}

		byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainRecvFriendData(_lFriendNO);
		if (byExist)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Management((byte)EFRIEND_ACTION_TYPE.EFRIEND_ACTION_TYPE_ACCEPT, _strFriendName);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast19");
		}
	}

	/// <summary>
	/// Denies only a request that is still present in the local received list; otherwise it shows
	/// Toast20.
	/// </summary>
	public void OnRefuseFriend()
	{
		bool byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainRecvFriendData(_lFriendNO);
		if (byExist)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Management((byte)EFRIEND_ACTION_TYPE.EFRIEND_ACTION_TYPE_DENY, _strFriendName);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast20");
		}
	}
	
	/// <summary>
	/// Asks for confirmation first. The friend list is checked again inside the OK callback, so a
	/// user who is no longer a friend when OK is pressed gets no delete request. Cancel does
	/// nothing.
	/// </summary>
	public void OnRemoveFriend()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, "Popup110+\n\n+Friend22"
			, () =>
			{
				bool byExist = MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriendData(_lFriendNO);
				if (byExist)
				{
					Singleton<SRNet.NetManager_GS>.instance.Send_Req_Friend_Management((byte)EFRIEND_ACTION_TYPE.EFRIEND_ACTION_TYPE_DELETE, _strFriendName);
				}
			},
			null);
	}
}
