/*
 * Fills one give-up list row from a TGuildDungeon_GiveUp entry: character icon with frame, level
 * and user name.
 */
using SRNet;
using UnityEngine;

public class UI_Guild_Journey_DonationUser : UIScrollCell
{
	[SerializeField]
	private UITexture _tex_Icon;

	[SerializeField]
	private UITexture _tex_Frame;

	[SerializeField]
	private UILabel _label_Level;

	[SerializeField]
	private UILabel _label_Name;

	protected override void OnDestroy()
	{
		_tex_Icon = null;
		_tex_Frame = null;
		_label_Level = null;
		_label_Name = null;
		base.OnDestroy();
	}

	public void SetDonationUser(TGuildDungeon_GiveUp userData)
	{
		IconUtil.SetCharIconWithFrame(_tex_Icon, userData.iCharIcon, _tex_Frame, userData.iFrameIcon);
		// For example, level 45 shows as "Lv.45".
		_label_Level.text = $"Lv.{userData.iUserLevel}";
		_label_Name.text = userData.strUserName;
	}
}
