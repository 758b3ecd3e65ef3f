/*
 * Keeps a running total of gold picked up during play and shows it on a label. Each time gold is
 * added, the label pulses with a scale tween. Init must run before AddGold, because Init fetches
 * the tween and wires its finish callback.
 */
using UnityEngine;

public class UI_InGameUI_DropItemManager : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel Label_Gold;
	[SerializeField]
	private UILabel Label_Item;
	[SerializeField]
	private Transform _posItemBox;
	[SerializeField]
	private UI_NeedItemCheck _uiNeedItemCheck;
	[SerializeField]
	private GameObject _dropItemBoxParent;
	private TweenScale tw_LabelGoldScale;
	private int _iDropGoldSum;
	public UI_InGameUI_DropItemManager()
	{
	}
	protected override void OnDestroy()
	{
		this._posItemBox = null;
		this.Label_Gold = null;
		this.Label_Item = null;
		this._uiNeedItemCheck = null;
		this._dropItemBoxParent = null;
		base.OnDestroy();
	}
	public void Init()
	{
		// The sum starts at zero, so a fresh component shows 0 here.
		this.Label_Gold.text = this._iDropGoldSum.ToString();
		this._posItemBox.gameObject.SetActive(false);
		this.Label_Item.text = "0";
		this.tw_LabelGoldScale = this.Label_Gold.GetComponent<TweenScale>();
		this.tw_LabelGoldScale.enabled = false;
		// When the pulse ends, the tween rewinds to its start, so the next enable replays it from
		// the beginning.
		this.tw_LabelGoldScale.SetOnFinished(new EventDelegate(new EventDelegate.Callback(this.EndGoldChagneAni)));
		this._uiNeedItemCheck.SetActive(false);
		// The whole panel is hidden when the current map does not allow in-game item drops.
		if (!MonoSingleton<Info_Manager>.instance.Map.Check_InGameItemDropEnable())
		{
			base.SetActive(false);
		}
	}
	public void AddGold(int addgold)
	{
		this._iDropGoldSum += addgold;
		Util.SetLabelTextAsSortOfMoney(this.Label_Gold, this._iDropGoldSum);
		this.PlayGoldChangeAni();
	}
	public void PlayGoldChangeAni()
	{
		this.tw_LabelGoldScale.enabled = true;
	}
	private void EndGoldChagneAni()
	{
		this.tw_LabelGoldScale.ResetToBeginning();
	}
}
