/*
 * Shows the popup that follows a completed mission. It fills a title chosen by mission type, the
 * mission name, up to four reward slots, and the linked next mission. Child widgets are looked up
 * lazily by InitObject, guarded by trans_This, so each public entry point calls it first. A
 * background tap closes the popup only after a short delay, set by Invoke.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class UI_Mission_Reward_Popup : CachingMonoBehaviour
{
	private Transform trans_This = null;
	[SerializeField] private UISprite Sprite_Background;
	[SerializeField] private UILabel Label_Title;				// 보상과 임무명을 포함한 타이틀
	[SerializeField] private UILabel Label_MissionName;			// 임무명
	private CNextMission_Info cNextMission;						// 연계 임무의 정보
	private List<CReward_Icon> lstRewardObject = new List<CReward_Icon>();
    private bool _isEnableButtonBackground = false;

	private void InitObject()
	{
		// A non-null trans_This means the lookup is done, so the slots are built only once.
		if (trans_This != null)	return;

		trans_This = cachingTR;				

		cNextMission = new CNextMission_Info(trans_This.FindChild("Next_Mission"));

		string strRewardObject = "RewardList/Reward_";
		// Slots are named Reward_0 to Reward_3. OnPressItem reads the slot index back from the
		// last character of that name.
		for(int i=0; i<4; ++i)
		{
			CReward_Icon obj_Reward = new CReward_Icon(trans_This.FindChild(string.Format("{0}{1}", strRewardObject, i)));

			lstRewardObject.Add(obj_Reward);
		}
	}
	
	protected override void OnDestroy()
	{
		trans_This = null;
		Sprite_Background = null;
		Label_Title = null;
		Label_MissionName = null;
		if (cNextMission != null)
		{
			cNextMission.Release();
		}
		foreach (CReward_Icon reward in lstRewardObject)
		{
			reward.Dispose();
		}
		lstRewardObject.Clear();

		base.OnDestroy();
	}

	public void OpenMissionReward(Int32 iCompletePID, List<Info.SReward_Item> lst_Reward)
	{
		InitObject();

		Info_Mission.Master_Mission data = null;
		if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(iCompletePID, out data))
		{
			return;
		}
		// The title key depends on whether the mission is daily or not.
		if (data.byMissionType == (byte)Info_Mission.EMISSION_TYPE.DAY_MISSION)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Mission2+Mission4");
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Mission1+Mission4");
		}
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MissionName, data.strName);
		cNextMission.SetNextMission(iCompletePID);

        Sprite_Background.SetDimensions(614, 312);

		// A slot beyond the reward count gets index -1, which hides it. With two rewards, slots 0
		// and 1 are filled and slots 2 and 3 are hidden.
		for (byte j = 0; j < lstRewardObject.Count; ++j)
		{
			if (lst_Reward.Count > j)
			{
				lstRewardObject[j].SetRewardSlot(j, lst_Reward[j], data);
			}
			else
			{
				lstRewardObject[j].SetRewardSlot(-1, new Info.SReward_Item(), data);
			}
		}
		SetActive(true);
        // The flag is reset, then set again after 0.5 seconds by a method-name Invoke. A tap right
        // after opening therefore cannot close the popup.
        _isEnableButtonBackground = false;
        Invoke("ivk_SetEnableButtonBackground", 0.5f);

    }
    private void ivk_SetEnableButtonBackground()
    {
        _isEnableButtonBackground = true;
    }

    public void OnClickButtonBackground()
    {
        if(_isEnableButtonBackground)
        {
            CloseMissionReward();
        }
    }

	public void CloseMissionReward()
	{
		InitObject();

		SetActive(false);
	}

	public bool CheckMissionRewardActive()
	{
		InitObject();

		return activeSelf;
	}

	public void OnPressItem(GameObject go)
	{
		// Only a one-digit name suffix is read. "Reward_2" gives slot 2, and that slot's item PID
		// fills the info popup.
		int iIndex = int.Parse(go.name.Substring(go.name.Length - 1));

		UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		popup.SetItemInfo(lstRewardObject[iIndex].iItem_PID, false);
		// The info popup is placed at the pressed item's world position, with an offset of (-200,
		// 150).
		popup.SetPosition_World(go.transform.position, new Vector3(-200f, 150f));
	}

	public void OnReleaseItem()
	{
		UI_ItemInfoPopup popup = MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo;
		// Closes the item info popup only if it is showing.
		if (popup.activeSelf)
		{
			popup.ClosePopup();
		}
	}
}
