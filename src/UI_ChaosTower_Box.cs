/*
 * Monthly reward box on the chaos tower panel. SetRewardBox stores the item PID and a flag, and
 * dims the box when disabled. Pressing the box shows the info popup for one of UI_ChaosTower's two
 * reward item constants, picked by that flag. Pressing the item shows the stored PID. Releasing
 * either closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ChaosTower_Box : CachingMonoBehaviour
{
	[SerializeField]
	private UIEventListener eventListen;
	[SerializeField]
	private UIEventListener	itemEvent;
	[SerializeField]
	private GameObject spellBookGO;
	[SerializeField]
	private UITexture Tex_ItemIcon;
	[SerializeField]
	private UITexture Tex_RewardBox;
	[SerializeField]
	private UIWidget  rewardWG;
	[SerializeField]
	private UILabel Label_disable;
	[SerializeField]
	private Vector3 vecSpellBookIcon;

	private UITextureColorScaled rewardBox_img;

	private int RewardPID;
	bool bIsOpenSpellBook = false;
	
	private void Awake()
	{
		// The color wrapper is built in Awake, so SetRewardBox must not run before Awake.
		rewardBox_img = new UITextureColorScaled(Tex_RewardBox);
		eventListen.onPress = OnPressBox;
		itemEvent.onPress = OnPressItem;
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		spellBookGO = null;
		Tex_ItemIcon = null;
		Tex_RewardBox = null;
		rewardWG = null;
		rewardBox_img = null;
		Label_disable = null;
		eventListen = null;
		itemEvent = null;
	}
	
	public override void SetActive(bool bActive)
	{
		base.SetActive(bActive);
	}	
	
	public void SetRewardBox( int itemPID, bool enable, bool spellBook)
	{
		RewardPID = itemPID;
		// The caller passes !IsOnSpellBookContents here. OnPressBox reads the flag to pick which
		// item to show.
		bIsOpenSpellBook = spellBook;
		
		SetSpellBookState(spellBook);
		SetRewardState(enable);
		Tex_ItemIcon.SetActive(false);
	}
	
	void SetSpellBookState( bool spellBook)
	{
		spellBookGO.SetActive(false);
	}	
	
	void SetRewardState( bool enable)
	{	
		Label_disable.cachedGameObject.SetActive(!enable);
		// When disabled, the box shows the disabled label, drops to 0.7 alpha and loses its color.
		rewardWG.alpha = enable ? 1f : 0.7f;
		rewardBox_img.SetActiveColored(enable);
	}

	private void OnPressBox(GameObject go, bool bPressed)
	{
		int iPID = bIsOpenSpellBook ? UI_ChaosTower.FIRST_REWARD_ITEM : UI_ChaosTower.NORMAL_REWARD_ITEM;
		if (iPID == 0) return;

		UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		if (bPressed)
		{
			popup.SetItemInfo(iPID, false);
			// The popup is placed at the box's world position with a fixed offset.
			popup.SetPosition_World(cachingTR.position, new Vector3(-294f, 184f));
		}
		else
			popup.ClosePopup();
	}

	private void OnPressItem(GameObject go, bool bPressed)
	{
		UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		if (bPressed)
		{
			popup.SetItemInfo(RewardPID, false);
			popup.SetPosition_World(cachingTR.position, new Vector3(-294f, 184f));
		}
		else
			popup.ClosePopup();
	}
}
