/*
 * A popup showing the won roulette gift: its icon, its name with a quantity, and a message that
 * depends on how the gift is delivered. Init and Close hide it and reset its animator.
 */
using UnityEngine;

public class UI_RouletteResultPopup : CachingMonoBehaviour
{
	[SerializeField] UITexture Tex_Icon = null;
	[SerializeField] UILabel Label_Count = null;
	[SerializeField] UILabel Label_Desc = null;
	[SerializeField] Animator _popupAni = null; // "OnEnable"

	public void Init()
	{
		// Closing during Init means the popup starts hidden, with its animator reset.
		Close();
	}

	protected override void OnDestroy()
	{
		Tex_Icon = null;
		Label_Count = null;
		Label_Desc = null;
		_popupAni = null;
		base.OnDestroy();
	}

	public bool ESCCloseEvent()
	{
		bool bResult = false;

		// Returns true only when the popup was open and has just been closed. That lets callers
		// tell whether the ESC press was handled.
		if (activeSelf)
		{
			bResult = true;
			Close();
		}

		return bResult;
	}

	public void Open(Info_Roulette.RouletteGift_Master master)
	{
		SetActive(true);

		_popupAni.enabled = true;

		Tex_Icon.mainTexture = IconUtil.LoadItemTexture(master.strIconName);

		// Formats the quantity with commas. For example, 1000 becomes "1,000", giving "name x
		// 1,000".
		Label_Count.text = string.Format("{0} x {1}", master.GetItemName(), Util.ConvNumberToStringWithComma(master.iRewardQty));
		// Gifts delivered by mail use the "Popup42" message, and all others use "Popup107".
		string descStrTag = master.IsRecvTypeMail() ? "Popup42" : "Popup107";
		Label_Desc.text = MonoSingleton<Info_Manager>.instance.String.GetString(descStrTag);
	}

	public void Close()
	{
		// The animator is rebound and disabled, so the opening animation plays again from the
		// start on the next Open.
		_popupAni.Rebind();
		_popupAni.enabled = false;
		SetActive(false);
	}

	public void OnClickClose()
	{
		Close();
	}
}
