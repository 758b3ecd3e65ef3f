/*
 * Lists the guild members recorded for a guild dungeon's give-up list: a heading with the guild
 * member total and the entry count, then one scroll row per entry. The list given to
 * OpenDonationList is kept by reference, and SetCellData reads it for each visible row.
 */
using SRNet;
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Journey_DonationList : CachingMonoBehaviour, IScrollCellDataLinker
{
	[SerializeField]
	private UILabel _label_CurText;

	[SerializeField]
	private UIScrollPanel _scroll_DonationList;

	private List<TGuildDungeon_GiveUp> _lstDonation;

	private void Awake()
	{
		_scroll_DonationList.InitScrollPanel(this);
	}

	public void OpenDonationList(int iAllGuildMember, List<TGuildDungeon_GiveUp> lstDonation)
	{
		SetActive(true);
		_lstDonation = lstDonation;
		// The Guild_Dungeon19 text receives the member total as {0} and the entry count as {1}.
		_label_CurText.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Guild_Dungeon19"), iAllGuildMember, _lstDonation.Count);
		_scroll_DonationList.SetData(_lstDonation.Count, 0, false);
	}

	public void CloseUI()
	{
		SetActive(false);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_Guild_Journey_DonationUser donationUser = uiCell as UI_Guild_Journey_DonationUser;
		// Cells whose index falls outside the list are left untouched.
		if (donationUser != null && _lstDonation.Count > idxItem)
		{
			donationUser.SetDonationUser(_lstDonation[idxItem]);
		}
	}
}
