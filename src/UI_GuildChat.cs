/*
 * Guild chat tab: it binds the guild chat data and, on each panel open, refreshes the notice label
 * with the player's guild notice.
 */
using SRNet;
using UnityEngine;

public class UI_GuildChat : UI_ChatTabButton
{
	[SerializeField]
	private UILabel Label_GuildNotice;

	protected override void OnDestroy()
	{
		Label_GuildNotice = null;
		base.OnDestroy();
	}

	protected override Info_Chat.ChattingData getChattingData()
	{
		return MonoSingleton<Info_Manager>.instance.Chatting.GuildChat;
	}

	public override void OnPanelOpened()
	{
		Label_GuildNotice.text = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildNotice();
	}
}
