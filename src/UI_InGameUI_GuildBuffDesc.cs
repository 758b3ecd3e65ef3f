/*
 * Shows one guild buff as an icon and a description line. Init blanks both, and SetBuffInfo
 * activates the row, fills the icon from the buff's master data and fills the text from its
 * GetDesc for a guild or non-guild user.
 */
using UnityEngine;
using SERVICE;
using ForceLib;
using InGame;
using UserInfo;
using static PlayerInfo;
using Info_Command;
using static Info_Spell;
using Info_SpellSticker;
using Info_ServerData;
using NGUI;

public class UI_InGameUI_GuildBuffDesc : CachingMonoBehaviour
{
	[SerializeField] UISprite Sprite_Icon;
	[SerializeField] UILabel	Label_Desc;
	protected override void OnDestroy ()
	{
		Sprite_Icon = null;
		Label_Desc = null;
		
		base.OnDestroy ();
	}
	public void Init()
	{
		Sprite_Icon.spriteName = string.Empty;
		Label_Desc.text		  = string.Empty;
	}
	public void SetBuffInfo(Info_Guild.PlayerGuildBuff myGuildBuff, bool bGuildUser)
	{
		SetActive(true);
		
		IconUtil.SetGuildBuffIcon(Sprite_Icon, myGuildBuff.masterBuff);
		
		Label_Desc.text = myGuildBuff.GetDesc(25,bGuildUser);
	}
}
