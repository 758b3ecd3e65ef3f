/*
 * A chapter reward box that adds a highlight object and a press-and-hold preview on top of
 * ItemBox. UI_ChapterReward hands it the entry's data through SetReward. While the box is closed
 * with no highlight, holding it shows the main reward in the adventure panel's RewardItemPopup,
 * and letting go hides it.
 */
using UnityEngine;

public class UI_ChapterReward_Item : ItemBox 
{
	[SerializeField] GameObject			gOnLabel;
	[SerializeField] UIEventListener 	eventListen;

	UI_ChapterReward.ChapterReward		_rewardData;
	



	protected override void OnDestroy()
	{
		gOnLabel = null;
		eventListen = null;

		base.OnDestroy();
	}

	protected override void onInit()
	{
		base.onInit();

		gOnLabel.SetActive(false);
	}

	/// <summary>
	/// The press handler is set again every time the box closes. The highlight object follows
	/// bPlayEfx, so it is on only for claimable steps.
	/// </summary>
	protected override void setClosedState(bool bPlayEfx, FuncOnOpenByTrigger funcOnOpenByTrigger, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick)
	{
		eventListen.onPress = OnPressDisableReward;
		base.setClosedState(bPlayEfx, funcOnOpenByTrigger, funcOnBoxOpened, allowOpenByClick);

		gOnLabel.SetActive(bPlayEfx);
	}

	public void SetReward(UI_ChapterReward.ChapterReward data)
	{
		_rewardData = data;
	}

	/// <summary>
	/// True while the highlight is showing, meaning the step can be claimed.
	/// </summary>
	public bool IsOnReward()
	{
		return gOnLabel.activeSelf;
	}

	void OnPressDisableReward(GameObject go, bool bPress)
	{
		// Only locked, closed boxes preview their reward. A highlighted box is left to its own
		// open handling.
		if(!gOnLabel.activeSelf && GetState() == E_STATE.Closed)
		{
			if(bPress)	MonoSingleton<PanelManager>.instance.Adventure.RewardItemPopup.OpenChapterRewardData(_rewardData.iMainRewardPID, _rewardData.iMainRewardQty, cachingTR.position);
			else		MonoSingleton<PanelManager>.instance.Adventure.RewardItemPopup.CloseChapterRewardData();
		}
	}
}
