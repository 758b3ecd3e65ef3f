/*
 * Plays a reward box opening. The caller stores the reward list and a completion callback, shows
 * the box, and then starts the open effect. When the effect finishes, the box resets to hidden and
 * the callback runs.
 */
using UnityEngine;
using System.Collections.Generic;
using SRNet;

public class UI_Explore_RewardBox : CachingMonoBehaviour 
{
	public delegate void EndEvent();
	
	
//===== Edit-in-Inspector =====//
	[SerializeField]	UISprite Sprite_RewardBox = null;
	[SerializeField]	GameObject Efx_Item_Open = null;
	[SerializeField] UI_RewardItem_Player RewardItemPlayer = null;
//===== Variables =====//
	EndEvent			_eventMethod;
	List<SItem>			_lstRewardItem	= new List<SItem>();

//===== Functions =====//
	void Awake()
	{
		InitRewardBox();
	}

	protected override void OnDestroy()
	{
		Sprite_RewardBox = null;
		Efx_Item_Open = null;
		RewardItemPlayer = null;
		Util.ListDeleteAll(_lstRewardItem);
		_lstRewardItem = null;
		_eventMethod = null;

		base.OnDestroy();
	}

	public void InitRewardBox()
	{
		SetActive(false);
		Efx_Item_Open.SetActive(false);
		Sprite_RewardBox.enabled = true;
	}
	
	public void OnRewardBox()
	{
		SetActive(true);
	}
	
	/// <summary>
	/// This must run before PlayRewardBox finishes, because the completion handler calls
	/// _eventMethod without a null check.
	/// </summary>
	public void SetRewardBox(List<SItem> lstItem, EndEvent func)
	{
		_eventMethod    = func;
		_lstRewardItem = lstItem;
	}
		
	public void PlayRewardBox()
	{
		Sprite_RewardBox.enabled = false;
		
		EffectAnimWatcher effPlayWatcher = EffectAnimWatcher.Create(Efx_Item_Open);
		effPlayWatcher.CheckStart(onRewardAniPlayeDone);
	}
	
	void onRewardAniPlayeDone(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		if (!bPlayCanceledByDisable)	// 비활성화에 의해 재생취소된 게 아니라면
		{
			// The reset comes before the callback, so the callback sees a hidden box with the
			// effect off and the sprite enabled again.
			InitRewardBox();
			_eventMethod();
		}
	}
}
