/*
 * Drives the chat panel through a static instance pointer, so network and info code can push
 * messages, channel replies and send confirmations into the live panel. When no panel exists,
 * those calls are dropped. Awake wires the two tabs, and their selection callbacks set the current
 * chat type and refill the text list from that tab's cached messages. An incoming message is shown
 * only when its type matches the selected tab. The scrollbar becomes visible once the total line
 * count exceeds the configured limit.
 */
using SRNet;
using UnityEngine;

public class UI_ChatManager : PanelBase
{
	[SerializeField]
	private UI_NormalChat _tabNormalChat;

	[SerializeField]
	private UI_GuildChat _tabGuildChat;

	[SerializeField]
	private UITextList _uiChatTextList;

	[SerializeField]
	private UIScrollBar Scrollbar;

	[SerializeField]
	private UIInput InputChatText;

	private ECHAT_TYPE _currChatType;

	private UI_ChatTabButton _currChatTab;

	[SerializeField]
	private int _maxShowTextLineCount = 21;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; every static entry point checks it, so calls that
	/// arrive with no panel do nothing.
	/// </summary>
	private static UI_ChatManager s_This = null;

	public static void PushMessage(ECHAT_TYPE chatType, string strMsg)
	{
		if ((bool)s_This)
		{
			s_This.addMessage(chatType, strMsg);
		}
	}

	public static ECHAT_TYPE GetCurrChatType()
	{
		// Without a panel, the normal chat type is reported.
		return (!s_This) ? ECHAT_TYPE.ECHAT_NORMAL : s_This._currChatType;
	}

	/// <summary>
	/// Clears the chat input on the live panel; OnSubmitInputChat itself leaves the typed text in
	/// place.
	/// </summary>
	public static void Recv_Ntf_CS_MyChat()
	{
		if ((bool)s_This)
		{
			s_This.onRecvMyChat();
		}
	}

	public static void Recv_Rpy_CS_Change_Channel(int iChannelNo)
	{
		if ((bool)s_This)
		{
			s_This.onRecvChangeChanged(iChannelNo);
		}
	}

	protected override void Awake()
	{
		s_This = this;
		// The scrollbar starts hidden and is shown only by checkScrollbarVisible once the content
		// overflows.
		Scrollbar.alpha = 0f;
		InputChatText.characterLimit = Info_Def.VAL.chatDef.maxInputChar;
		// The cached message limit is taken from the text list's paragraph history, so the cache
		// and the list use the same count.
		MonoSingleton<Info_Manager>.instance.Chatting.SetMaxCachedChatMsg(_uiChatTextList.paragraphHistory);
		// Each tab's Init turns its toggle off and binds its chat data; the callbacks passed here
		// later set _currChatType and _currChatTab.
		_tabNormalChat.Init(onNormalChatSelected);
		_tabGuildChat.Init(onGuildChatSelected);
		base.Awake();
	}

	protected override void OnDestroy()
	{
		s_This = null;
		_tabNormalChat = null;
		_tabGuildChat = null;
		_uiChatTextList = null;
		Scrollbar = null;
		InputChatText = null;
		_currChatTab = null;
		base.OnDestroy();
	}

	public override void OpenPanel(bool bOnReturn = false)
	{
		base.OpenPanel(bOnReturn);
		_tabNormalChat.OnPanelOpened();
		_tabGuildChat.OnPanelOpened();
		// The guild tab is picked when the guild panel is active, or when the guild journey panel
		// is active while the player is in a guild.
		if (isGuildTabActivePanel())
		{
			_currChatTab = _tabGuildChat;
		}
		else
		{
			_currChatTab = _tabNormalChat;
		}
		_currChatTab.SetSelected();
	}

	protected override void CloseEvent()
	{
		// Clears NGUI's global input selection, so no chat field keeps focus after the panel
		// closes.
		UIInput.selection = null;
	}

	private bool isGuildTabActivePanel()
	{
		PanelManager instance = MonoSingleton<PanelManager>.instance;
		return instance.CheckPanelActive(PanelManager.EPANEL.GUILD) || (MonoSingleton<Info_Manager>.instance.Guild.IsGuildJoined() && instance.CheckPanelActive(PanelManager.EPANEL.GUILD_JOURNEY));
	}

	private void onNormalChatSelected()
	{
		_currChatType = ECHAT_TYPE.ECHAT_NORMAL;
		_currChatTab = _tabNormalChat;
		initChatTextList();
	}

	private void onGuildChatSelected()
	{
		// Without a guild, a toast is shown for string-table key "Explore33" and the previous tab
		// is selected again, so the chat type and list stay unchanged.
		if (MonoSingleton<Info_Manager>.instance.Guild.IsGuildJoined())
		{
			_currChatType = ECHAT_TYPE.ECHAT_GUILD;
			_currChatTab = _tabGuildChat;
			initChatTextList();
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Explore33", 0.5f, null);
			_currChatTab.SetSelected();
		}
	}

	/// <summary>
	/// Clears the list, scrolls to the bottom (value 1) and hides the scrollbar, then refills it
	/// from the current tab. A tab with no messages leaves the list empty and the scrollbar hidden.
	/// </summary>
	private void initChatTextList()
	{
		_uiChatTextList.Clear();
		Scrollbar.value = 1f;
		Scrollbar.alpha = 0f;
		if (!_currChatTab)
		{
			return;
		}
		if (_currChatTab.InitChatTextList(_uiChatTextList))
		{
			checkScrollbarVisible();
		}
	}

	private void clearChatList()
	{
		_uiChatTextList.Clear();
		Scrollbar.alpha = 0f;
	}

	/// <summary>
	/// Only ever turns the scrollbar on. With the default limit of 21, the 22nd line makes it
	/// visible; hiding is left to the clear paths.
	/// </summary>
	private void checkScrollbarVisible()
	{
		if (_uiChatTextList.GetTotalLines() > _maxShowTextLineCount)
		{
			Scrollbar.alpha = 1f;
		}
	}

	private void addMessage(ECHAT_TYPE chatType, string strMessage)
	{
		// Messages whose type differs from the selected tab are not added to the view.
		if (chatType == _currChatType)
		{
			_uiChatTextList.Add(strMessage);
			checkScrollbarVisible();
		}
	}

	public void OnSubmitInputChat()
	{
		string value = InputChatText.value;
		// Empty input sends nothing; the field is cleared only when Recv_Ntf_CS_MyChat arrives.
		if (!string.IsNullOrEmpty(value))
		{
			_currChatTab.Send_Ntf_CS_Chat(value);
		}
	}

	private void onRecvChangeChanged(int iChannelNo)
	{
		// Only the normal tab tracks channels, so the reply goes to it alone.
		_tabNormalChat.Recv_Rpy_CS_Change_Channel(iChannelNo);
	}

	private void onRecvMyChat()
	{
		InputChatText.value = string.Empty;
	}
}
