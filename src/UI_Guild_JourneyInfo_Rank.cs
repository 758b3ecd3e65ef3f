/*
 * Guild dungeon ranking tab with three rank lists chosen by toggle. Each click handler sets
 * _curRankList and requests that list from the server, and the reply fills a recycling scroll
 * panel. The empty check, the list fetch and the per-cell callback all read _curRankList, so a
 * handler must set it before it sends its request. When a list has no data, or the user has no
 * guild and the in-guild list is selected, a message object replaces the scroll.
 */
using System;
using System.Collections.Generic;
using SRNet;
using UnityEngine;

public class UI_Guild_JourneyInfo_Rank : UI_Guild_JourneyInfo_ContentUI, IScrollCellDataLinker
{
	[SerializeField]
	private GameObject _emptyRankGO;

	[SerializeField]
	private UIScrollPanel _scroll_Rank;

	[SerializeField]
	private UILabel _label_Empty;

	[SerializeField]
	private UIToggle _toggle_InGuildRank;

	[SerializeField]
	private UIToggle _toggle_PersonalRank;

	[SerializeField]
	private UIToggle _toggle_GuildRank;

	private ERANK_TYPE _curRankList;

	private List<SRank> _lstRankData;

	/// <summary>
	/// Registers this object as the panel's data linker, so the panel calls SetCellData for each
	/// visible cell.
	/// </summary>
	private void Awake()
	{
		_scroll_Rank.InitScrollPanel(this);
	}

	/// <summary>
	/// Every time a stage is set, the in-guild tab is selected and loaded.
	/// </summary>
	public override void SetUI(int areaPID, int stagePID)
	{
		base.SetUI(areaPID, stagePID);
		_toggle_InGuildRank.value = true;
		OnClickInGuildRank();
	}

	protected override void RefreshUI()
	{
		// IsEmptyRankList also switches between the empty object and the scroll, so the list is
		// rebuilt only when data exists.
		if (!IsEmptyRankList())
		{
			SetRankList();
		}
	}

	protected override void OnDestroy()
	{
		_emptyRankGO = null;
		_scroll_Rank = null;
		_label_Empty = null;
		_toggle_InGuildRank = null;
		_toggle_PersonalRank = null;
		_toggle_GuildRank = null;
		base.OnDestroy();
	}

	private void SetRankList()
	{
		_lstRankData = MonoSingleton<Info_Manager>.instance.Rank.GetRankList(_curRankList);
		// A missing list becomes an empty one, so Count and SetCellData's bounds check still work.
		if (_lstRankData == null)
		{
			_lstRankData = new List<SRank>();
		}
		_scroll_Rank.SetData(_lstRankData.Count, -1, false);
	}

	private bool IsEmptyRankList()
	{
		bool isEmpty = false;
		Info_Rank rank = MonoSingleton<Info_Manager>.instance.Rank;
		bool hasData = rank.IsContainedData(_curRankList);
		// Each rank type shows its own empty message. The in-guild type checks guild membership
		// first, so a user without a guild gets the guild message even when cached data exists.
		switch (_curRankList)
		{
		case ERANK_TYPE.GUILDDUNGEON:
			if (!hasData)
			{
				_label_Empty.text = MonoSingleton<Info_Manager>.instance.String.GetString("Guild_Dungeon21");
				isEmpty = true;
			}
			break;
		case ERANK_TYPE.GUILDDUNGEON_INDIVIDUAL:
			if (!hasData)
			{
				_label_Empty.text = MonoSingleton<Info_Manager>.instance.String.GetString("Guild_Dungeon20");
				isEmpty = true;
			}
			break;
		case ERANK_TYPE.GUILDDUNGEON_GUILD_INDIVIDUAL:
		{
			bool isGuildJoined = MonoSingleton<Info_Manager>.instance.Guild.IsGuildJoined();
			if (!isGuildJoined)
			{
				_label_Empty.text = MonoSingleton<Info_Manager>.instance.String.GetString("Guild94");
				isEmpty = true;
			}
			else if (!hasData)
			{
				_label_Empty.text = MonoSingleton<Info_Manager>.instance.String.GetString("Guild_Dungeon20");
				isEmpty = true;
			}
			break;
		}
		}
		_emptyRankGO.SetActive(isEmpty);
		_scroll_Rank.SetActive(!isEmpty);
		return isEmpty;
	}

	/// <summary>
	/// Called by the scroll panel for each visible cell. The bounds check ignores indices past the
	/// current list.
	/// </summary>
	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Guild_JourneyInfo_RankUser rankUser = uiCell as UI_Guild_JourneyInfo_RankUser;
		if (rankUser != null && _lstRankData.Count > idxItem)
		{
			rankUser.SetRank(_curRankList, _lstRankData[idxItem]);
		}
	}

	public void OnClickPersonalRank()
	{
		_curRankList = ERANK_TYPE.GUILDDUNGEON_INDIVIDUAL;
		Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Rank_List(_masterStage.iPID, (byte)_curRankList);
	}

	public void OnClickInGuildRank()
	{
		_curRankList = ERANK_TYPE.GUILDDUNGEON_GUILD_INDIVIDUAL;
		// Without a guild no request is sent, and the empty state is drawn at once.
		if (!MonoSingleton<Info_Manager>.instance.Guild.IsGuildJoined())
		{
			RefreshUI();
		}
		else
		{
			Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Rank_List(_masterStage.iPID, (byte)_curRankList);
		}
	}

	public void OnClickGuildRank()
	{
		_curRankList = ERANK_TYPE.GUILDDUNGEON;
		Singleton<NetManager_GS>.instance.Send_Req_GuildDungeon_Rank_List(_masterStage.iPID, (byte)_curRankList);
	}

	/// <summary>
	/// The reply handler redraws whichever rank type was selected last.
	/// </summary>
	public void Recv_Rpy_GuildDungeon_Rank_List()
	{
		RefreshUI();
	}
}
