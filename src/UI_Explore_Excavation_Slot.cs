/*
 * Represents one excavation slot. It reads its farm record from Info_Manager.Explore by slot
 * number and greys out when the VIP cave count does not reach it. It shows a type icon with an
 * effect while the farm runs and a reward box once the end time has passed. A selected click shows
 * the info popup only if the slot was already selected, sends a reward request for a finished
 * farm, or opens type selection for an empty slot. InitSlot must run before RefreshExcavationSlot,
 * which needs UI_Explore_Excavation.Current when a farm exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Explore_Excavation_Slot : CachingMonoBehaviour
{
	enum E_RewardBoxState
	{
		  None
		, Rewardable
		, SendReward
	}



	[SerializeField]
	UISprite SlotGround;
	[SerializeField]
	GameObject SelectArrow;
	[SerializeField]
	UITexture SlotIcon;
	[SerializeField]
	UI_Explore_RewardBox RewardBox;
	[SerializeField]
	UI_Explore_Excavation_Slot_EffectIcon EffectIcon;
	
	byte m_bySlotNum;
	bool m_bUseAbleSlot;

	SRNet.SFarmUser m_ExcavationInfo;
	/// <summary>
	/// None for empty or running farms, Rewardable once the end time has passed, and SendReward
	/// from sending the request until the reply.
	/// </summary>
	E_RewardBoxState _rewardBoxState;


	/// <summary> 슬롯 인덱스(0 ~ / E) </summary>
	public byte slotIndex { get { return m_bySlotNum; } }

	/// <summary> 슬롯에 발굴중인 정보가 있음 </summary>
	public bool isExistFarmInfo { get { return m_ExcavationInfo.lExploreUID > 0; } }
	/// <summary>
	/// Empty when lExploreUID is zero or negative.
	/// </summary>
	public bool isEmptySlot { get { return m_ExcavationInfo.lExploreUID <= 0; } }
	public int iFarmEndTime { get { return m_ExcavationInfo.iFarmEndTime; } }


	protected override void OnDestroy()
	{
		SlotGround = null;
		SelectArrow = null;
		SlotIcon = null;
		RewardBox = null;
		EffectIcon = null;

		base.OnDestroy();
	}

	public void InitSlot(byte bySlotNum)
	{
		m_bySlotNum = bySlotNum;
	}

	public void RefreshExcavationSlot()
	{
		m_ExcavationInfo = MonoSingleton<Info_Manager>.instance.Explore.GetDiscoverInfo(m_bySlotNum);

		if(isExistFarmInfo)
		{
			// Registered with the farm end time, so the state is recomputed once when that time
			// passes. A later refresh of the same slot updates the end time, because the delegate
			// compares equal.
			UI_Explore_Excavation.Current.AddRefreshTimeInfoMethod(new UI_Explore_Excavation.RefreshMethod(SetExcavationSlotState), m_ExcavationInfo.iFarmEndTime);
		}

		SetExcavationSlotState();
	}

	public void SetExcavationSlotState()
	{
		SetUseAbleState();

		if (isEmptySlot)
		{
			SlotIcon.enabled = false;
			EffectIcon.SetActive(false);
			RewardBox.SetActive(false);

			_rewardBoxState = E_RewardBoxState.None;
		}
		else
		{
			DateTime dtEnd = TimeManager.UNIXtoDateTime(m_ExcavationInfo.iFarmEndTime);
			// Example: with the end at 12:00 and server time at 12:00 the farm counts as finished,
			// so the reward box shows and the effect icon hides.
			bool bEndFarm = dtEnd <= MonoSingleton<TimeManager>.instance.dtServerTime;

			SlotIcon.enabled = true;
			IconUtil.SetExploreTypeIcon(SlotIcon, m_ExcavationInfo.byExplore_FarmType, bEndFarm);
			// EffectIcon is activated before its icon is chosen, because SetExplore_TypeChar_Icon
			// does nothing on an inactive object.
			EffectIcon.SetActive(!bEndFarm);
			EffectIcon.SetExplore_TypeChar_Icon(m_ExcavationInfo.byExplore_FarmType);
			RewardBox.SetActive(bEndFarm);

			_rewardBoxState = bEndFarm ? E_RewardBoxState.Rewardable : E_RewardBoxState.None;
		}
	}

	void SetUseAbleState()
	{
		// Slot N is usable when the VIP max cave count is greater than N. For example, a count of
		// 3 enables slots 0, 1 and 2.
		m_bUseAbleSlot = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt > m_bySlotNum;

		if (m_bUseAbleSlot)
		{
			SlotGround.color = Color.white;
		}
		else
		{
			SlotGround.color = new Color32(100, 100, 100, 255);
		}
	}

	public void SetArrow(bool bActive)
	{
		SelectArrow.SetActive(bActive);
	}

	public void SetExcavationInfo(UITexture texType, UILabel lblTotalValue, UILabel lblSpeed)
	{
		IconUtil.SetExploreTimeTypeIcon(m_ExcavationInfo.byExplore_FarmType, m_ExcavationInfo.byExplore_FarmTime, texType);

		Util.SetLabelTextAsSortOfMoney(lblTotalValue, m_ExcavationInfo.iValue);
		if (m_ExcavationInfo.byExplore_FarmType == 0) // 골드일때만 천단위 콤마로
		{
			string str = Util.ConvNumberToStringWithComma(m_ExcavationInfo.iValuePerHour);
			lblSpeed.text = string.Format("{0}/{1}", str, MonoSingleton<Info_Manager>.instance.String.GetString("Info15"));
		}
		else
		{
			lblSpeed.text = string.Format("{0}/{1}", m_ExcavationInfo.iValuePerHour, MonoSingleton<Info_Manager>.instance.String.GetString("Info15"));
		}
	}

	void OnClick()
	{
		if (m_bUseAbleSlot)
		{
			UI_Explore_Excavation.Current.OnClickExcavationSlot(this);
		}
		else
		{
			// Slot numbers start at 0, so slot 2 asks for the VIP grade that allows 3 caves. No
			// popup opens if the grade returned is 0 or less.
			int		iCaveCount	= m_bySlotNum + 1;
			int		iNeedVIP	= MonoSingleton<Info_Manager>.instance.VIP.GetNeedVIPGrade(Info_VIP.EVIP_TYPE.USE_CAVE_COUNT, iCaveCount);
			if(0 < iNeedVIP)	MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iNeedVIP, null);
		}
	}

	public void OnSelected(bool bSelChanged)
	{
		if (!m_bUseAbleSlot) return;

		if (isExistFarmInfo)
		{
			 // SendReward has no case here, so further clicks while waiting for the reply send
			 // nothing.
			 switch(_rewardBoxState)
			{
			case	E_RewardBoxState.None:
				if (!bSelChanged)
				{
					// 정보창
					MonoSingleton<UI_PopupManager>.instance.Popup_MatchUser.SetPopup(ref m_ExcavationInfo, Def.EGAME_MODE_TYPE.EXPOLE);
				}
				break;

			case	E_RewardBoxState.Rewardable:
				{
					// RPC 쏴주고(RewardBox State를 변경) / 보상연출이 끝나면 UI 새로고침
					_rewardBoxState = E_RewardBoxState.SendReward;
					Singleton<SRNet.NetManager_GS>.instance.Send_Req_Explore_Farm_Reward(m_bySlotNum);
				}
				break;
			}
		}
		else
		{
			// 발굴정보창
			MonoSingleton<PanelManager>.instance.Explore.OpenSelectTypePop();
		}
	}

	public void Recv_Rpy_Explore_Farm_Reward(List<SRNet.SItem> lstReward)
	{
		// The record is replaced with a new SFarmUser and the box state is reset before the
		// animation plays. onRewardBoxPlayDone later reloads the record from Info_Manager.
		m_ExcavationInfo = new SRNet.SFarmUser();
		_rewardBoxState = E_RewardBoxState.None;

		RewardBox.SetRewardBox(lstReward, () => this.onRewardBoxPlayDone());
		RewardBox.PlayRewardBox();


		List<UI_RewardInfo_Popup.SRewardInfo> lstRewardInfo = new List<UI_RewardInfo_Popup.SRewardInfo>();
		var enumerator = lstReward.GetEnumerator();
		while(enumerator.MoveNext())
		{
			// Each reward item becomes a non-card entry with its ID and quantity for the reward
			// info popup.
			lstRewardInfo.Add(new UI_RewardInfo_Popup.SRewardInfo()
			{
				bIsCard = false,
				iPID	= enumerator.Current.iPID,
				iQty	= enumerator.Current.iQty,
			});
		}

		MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(lstRewardInfo);
	}

	private void onRewardBoxPlayDone()
	{
		_rewardBoxState = E_RewardBoxState.None;
		RefreshExcavationSlot();
	}
}
