/*
 * Base for a chat tab. Init stores the manager's selection callback, turns the toggle off and
 * binds the chat data chosen by the subclass. That data later fills the text list and carries
 * outgoing messages.
 */
using System.Collections.Generic;
using SRNet;

public abstract class UI_ChatTabButton : UI_TabButtonBase
{
	public delegate void FuncOnSelected();

	private FuncOnSelected _funcOnSelected;

	private Info_Chat.ChattingData _chatDataRef;

	protected abstract Info_Chat.ChattingData getChattingData();

	protected override void OnDestroy()
	{
		_funcOnSelected = null;
		base.OnDestroy();
	}

	public void Init(FuncOnSelected func)
	{
		_funcOnSelected = func;
		setToggleOff();
		_chatDataRef = getChattingData();
	}

	protected override void onSelectionChanged(bool bSelected)
	{
		// Only a selection notifies the manager; a deselection does nothing.
		if (bSelected && _funcOnSelected != null)
		{
			_funcOnSelected();
		}
	}

	public virtual void OnPanelOpened()
	{
	}

	/// <summary>
	/// Returns false for missing or empty data, so the caller skips its scrollbar check. Otherwise
	/// every cached line is added in order.
	/// </summary>
	public bool InitChatTextList(UITextList uiTextList)
	{
		if (_chatDataRef == null || _chatDataRef.Count == 0)
		{
			return false;
		}
		List<string>.Enumerator enumerator = _chatDataRef.GetEnumerator();
		while (enumerator.MoveNext())
		{
			uiTextList.Add(enumerator.Current);
		}
		return true;
	}

	public void Send_Ntf_CS_Chat(string strInput)
	{
		if (_chatDataRef != null)
		{
			_chatDataRef.Send_Ntf_CS_Chat(strInput);
		}
	}
}
