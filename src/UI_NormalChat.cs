/*
 * Normal chat tab that also handles channels. On panel open it reads the channel maximum and the
 * current channel, then writes the range tip and the channel label. When the player submits a
 * valid new number, a change request is sent. The label is updated once the reply comes back
 * through Recv_Rpy_CS_Change_Channel.
 */
using SRNet;
using System;
using System.Text;
using UnityEngine;

public class UI_NormalChat : UI_ChatTabButton
{
	private const int MIN_CHANNELNO = 1;

	[SerializeField]
	private UILabel Label_ChannelTip;

	[SerializeField]
	private UILabel Label_Channel;

	[SerializeField]
	private UIInput Input_ChannelNo;

	/// <summary>
	/// Upper bound of valid channels, refreshed from the network manager on each panel open; it is
	/// 999 until then.
	/// </summary>
	private int _iChannelMax = 999;

	private int _iCurrChannelNo = 1;

	protected override void OnDestroy()
	{
		Label_ChannelTip = null;
		Label_Channel = null;
		Input_ChannelNo = null;
		base.OnDestroy();
	}

	protected override Info_Chat.ChattingData getChattingData()
	{
		return MonoSingleton<Info_Manager>.instance.Chatting.NormalChat;
	}

	public override void OnPanelOpened()
	{
		_iChannelMax = Singleton<NetManager_CS>.instance.GetChatChannelMax();
		setChannelTip();
		setChannelNo(Singleton<NetManager_GS>.instance.m_iChannel);
	}

	/// <summary>
	/// Empties and unfocuses the channel field. When no request was sent, it reapplies the label,
	/// which OnChangeInputChannelNo had overwritten with the raw input.
	/// </summary>
	private void moveFocusChannelInputToChatInput(bool bRestoreChannelNo)
	{
		Input_ChannelNo.value = string.Empty;
		Input_ChannelNo.RemoveFocus();
		if (bRestoreChannelNo)
		{
			applyChannelNo();
		}
	}

	private void setChannelTip()
	{
		if ((bool)Label_ChannelTip)
		{
			// The tip shows the fixed minimum 1 and the current maximum; a maximum of 50 gives
			// "(1~50)" after the label text.
			Label_ChannelTip.text = $"{MonoSingleton<Info_Manager>.instance.String.GetString("Login12")} ({1}~{_iChannelMax})";
		}
	}

	private void setChannelNo(int iChannel)
	{
		_iCurrChannelNo = iChannel;
		applyChannelNo();
	}

	private void applyChannelNo()
	{
		if ((bool)Label_Channel)
		{
			Label_Channel.text = $"{MonoSingleton<Info_Manager>.instance.String.GetString("Login12")} {_iCurrChannelNo}";
		}
	}

	/// <summary>
	/// Keeps only digit characters, so "a1b2" becomes 12. With no digits, or with the same channel
	/// number, nothing is sent and the label is restored.
	/// </summary>
	public void OnSubmitInputChannelNo()
	{
		int num = _iCurrChannelNo;
		StringBuilder stringBuilder = new StringBuilder();
		char[] array = Input_ChannelNo.value.ToCharArray();
		Debug.Log($"Input value : {Input_ChannelNo.value}");
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] >= '0' && array[i] <= '9')
			{
				stringBuilder.Insert(stringBuilder.Length, array[i]);
			}
		}
		Debug.Log($"fixed value : {stringBuilder.ToString()}");
		bool flag = true;
		if (stringBuilder.Length > 0)
		{
			num = Convert.ToInt32(stringBuilder.ToString());
			if (num != _iCurrChannelNo)
			{
				// An out-of-range number shows a toast with the valid range and keeps the current
				// channel.
				if (num >= 1 && num <= _iChannelMax)
				{
					// With the request sent, the label is not restored here;
					// Recv_Rpy_CS_Change_Channel sets it when the reply arrives.
					flag = false;
					Singleton<NetManager_CS>.instance.Send_Req_CS_Change_Channel(num);
				}
				else
				{
					string strMsg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Toast22"), 1, _iChannelMax);
					MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(strMsg, 0.5f, null);
				}
			}
		}
		moveFocusChannelInputToChatInput(flag);
	}

	/// <summary>
	/// Mirrors the raw typed text into the channel label while the player edits.
	/// </summary>
	public void OnChangeInputChannelNo()
	{
		Label_Channel.text = Input_ChannelNo.value;
	}

	public void Recv_Rpy_CS_Change_Channel(int iChannelNo)
	{
		setChannelNo(iChannelNo);
	}
}
