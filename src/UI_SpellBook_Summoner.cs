/*
 * A scroll-list cell that shows one summoner's full-body image and keeps that summoner's card PID.
 */
using UnityEngine;

public class UI_SpellBook_Summoner : UIScrollCell
{
	[SerializeField]
	private UITexture Tex_Char;
	private int iCard_PID;

	protected override void OnDestroy()
	{
		Tex_Char = null;
		base.OnDestroy();
	}

	public void SetSummonerIcon(PlayerCharInfo sCardInfo)
	{
		iCard_PID = sCardInfo.iCard_PID;
		IconUtil.SetCharFullBodyImage(Tex_Char, sCardInfo.iCard_PID);
	}
}
