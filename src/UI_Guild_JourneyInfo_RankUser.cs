/*
 * Fills one ranking row from an SRank entry: rank sprite or number, point heading and value,
 * icons, name and level. Guild rankings show the value as a duration, with guild icon and guild
 * frame, and hide the level. The two individual rankings show the value as a number, with the
 * player's character icon and frame.
 */
using System;
using SRNet;
using UnityEngine;

public class UI_Guild_JourneyInfo_RankUser : UIScrollCell
{
	[SerializeField]
	private UITexture _tex_CharIcon;

	[SerializeField]
	private UITexture _tex_FrameIcon;

	[SerializeField]
	private UITexture _tex_GuildFrameIcon;

	[SerializeField]
	private UILabel _label_Level;

	[SerializeField]
	private UILabel _label_Name;

	[SerializeField]
	private UILabel _label_PointType;

	[SerializeField]
	private UILabel _label_PointValue;

	[SerializeField]
	private UILabel _label_Rank;

	[SerializeField]
	private UISprite _sprite_Rank;

	protected override void OnDestroy()
	{
		_tex_CharIcon = null;
		_tex_FrameIcon = null;
		_tex_GuildFrameIcon = null;
		_label_Level = null;
		_label_Name = null;
		_label_PointType = null;
		_label_PointValue = null;
		_label_Rank = null;
		_sprite_Rank = null;
		base.OnDestroy();
	}

	public void SetRank(ERANK_TYPE rankType, SRank rankData)
	{
		// Ranks 1 to 3 use the sprites image_rank_01 to image_rank_03. Every other rank, zero
		// included, shows as text.
		bool isTopRank = rankData.iRank >= 1 && rankData.iRank <= 3;
		_sprite_Rank.SetActive(isTopRank);
		_label_Rank.SetActive(!isTopRank);
		if (isTopRank)
		{
			_sprite_Rank.spriteName = string.Format("image_rank_0{0}", rankData.iRank);
		}
		else
		{
			_label_Rank.text = rankData.iRank.ToString();
		}
		string pointType = string.Empty;
		string pointValue = string.Empty;
		switch (rankType)
		{
		case ERANK_TYPE.GUILDDUNGEON:
			pointType = MonoSingleton<Info_Manager>.instance.String.GetString("Guild_Dungeon24");
			// For guild rankings iCommonValue is read as seconds; for example, 3725 becomes a span
			// of 1 h 2 m 5 s, formatted as DD_HH_MM_STR.
			pointValue = TimeWork.MakeTimeString(new TimeSpan(0, 0, rankData.iCommonValue), TimeWork.ETIME_FORMAT.DD_HH_MM_STR);
			_label_PointValue.applyGradient = true;
			// Guild icon and guild frame are set with 0, and the player frame texture is disabled.
			IconUtil.SetGuildIcon(_tex_CharIcon, 0);
			IconUtil.SetGuildFrame(_tex_GuildFrameIcon, 0);
			_tex_FrameIcon.enabled = false;
			_tex_GuildFrameIcon.enabled = true;
			_label_Level.SetActive(false);
			break;
		case ERANK_TYPE.GUILDDUNGEON_GUILD_INDIVIDUAL:
		case ERANK_TYPE.GUILDDUNGEON_INDIVIDUAL:
			pointType = MonoSingleton<Info_Manager>.instance.String.GetString("Stat48");
			pointValue = Util.ConvNumberToStringWithComma(rankData.iCommonValue);
			_label_PointValue.applyGradient = true;
			_tex_FrameIcon.enabled = true;
			_tex_GuildFrameIcon.enabled = false;
			_label_Level.SetActive(true);
			// The individual types draw the player's chosen character icon and frame.
			IconUtil.SetCharIconWithFrame(_tex_CharIcon, rankData.iCharIcon_PID, _tex_FrameIcon, rankData.iFrameIcon_PID);
			break;
		}
		_label_PointType.text = pointType;
		_label_PointValue.text = pointValue;
		_label_Name.text = rankData.strName;
		// The level text is set even on guild rows, where its label is hidden.
		_label_Level.text = $"Lv.{rankData.iLevel}";
	}
}
