/*
 * Tooltip for a guild buff: it is placed at the anchor's world position, shows the buff
 * description, then hands over to the base class to watch for any input.
 */
using UnityEngine;

public class UI_Guild_Buff_Tooltip : UI_TooltipBase
{
	[SerializeField]
	private UILabel Label_Desc;

	protected override void OnDestroy()
	{
		Label_Desc = null;
		base.OnDestroy();
	}

	public void OpenTooltip(Info_Guild.PlayerGuildBuff myGuildBuff,Transform trAnchor)
	{
		SetActive(true);

		cachingTR.position = trAnchor.position;

		Label_Desc.text = myGuildBuff.GetDesc();

		startCheckAnyInput();
	}

}
