/*
 * Holds the nested helpers of the mission reward popup. CReward_Icon wraps one reward slot and
 * resolves its child widgets by name when constructed. It fills them with the value the mission's
 * GetRewardValue returns, and keeps the item PID that OnPressItem reads. CNextMission_Info wraps
 * the next-mission section and owns four more CReward_Icon slots. It fills name, description,
 * progress and rewards from the mission linked through Next_Mission1_PID. Both are built in the
 * popup's InitObject and released in its OnDestroy.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class UI_Mission_Reward_Popup : CachingMonoBehaviour
{
	/// <summary>
	/// 보상 아이템 슬롯(좌우 4개)
	/// </summary>
	private class CReward_Icon
	{
		private Transform trans_Slot;
		public int iItem_PID;
		public UITexture Tex_Item;
		public UITexture Tex_Frame;
		public UILabel Label_Qty;
		public UISprite Sprite_Piece;
		public GameObject gObject;
		private Info_Mission.Master_Mission cMissionInfo;

		/// <summary>
		/// The slot transform must have children named Tex_Item, Tex_Frame, Label_Qty and
		/// Sprite_Piece. A missing child makes FindChild return null, and the GetComponent call
		/// then throws.
		/// </summary>
		public CReward_Icon(Transform _trans)
		{
			trans_Slot = _trans;
			Tex_Item = trans_Slot.FindChild("Tex_Item").GetComponent<UITexture>();
			Tex_Frame = trans_Slot.FindChild("Tex_Frame").GetComponent<UITexture>();
			Label_Qty = trans_Slot.FindChild("Label_Qty").GetComponent<UILabel>();
			Sprite_Piece = trans_Slot.FindChild("Sprite_Piece").GetComponent<UISprite>();
			gObject = trans_Slot.gameObject;
		}

		public void Dispose()
		{
			trans_Slot = null;
			Tex_Item = null;
			Tex_Frame = null;
			Label_Qty = null;
			Sprite_Piece = null;
			gObject = null;
		}

		public void SetRewardSlot(int _iIndex, Info.SReward_Item _Reward, Info_Mission.Master_Mission _mission)
		{
			// The mission is copied into cMissionInfo on every call, before the index is checked.
			cMissionInfo = new Info_Mission.Master_Mission(_mission);
			// A negative index hides the slot and ignores the reward value.
			if (_iIndex >= 0)
			{
				SetInfo(_Reward);
			}
			else
			{
				gObject.SetActive(false);
			}
		}

		private void SetInfo(Info.SReward_Item _Reward)
		{
			Info.SReward_Item reward;
			reward = new Info.SReward_Item();
			// When GetRewardValue fails, the icon, quantity and iItem_PID keep their previous
			// values.
			if (!cMissionInfo.GetRewardValue(_Reward, gObject, out reward))
			{
				return;
			}
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, reward.iItem_PID, null, Sprite_Piece);
			// The quantity is shown after an X, so 5 becomes "X5".
			Label_Qty.text = string.Format("X{0}", reward.iQty);
			// Read by the popup's OnPressItem to show item details for this slot.
			iItem_PID = reward.iItem_PID;
		}
	}

	private class CNextMission_Info
	{
		private Transform trans_NextMission;
		private UILabel Label_MissionName;
		private UILabel Label_Des;
		private UILabel Label_Count;
		private Info_Mission.Master_Mission cNextMission;

		/// <summary>
		/// Reward slots of the next mission, found as Reward/Reward_0 to Reward_3 under the
		/// section.
		/// </summary>
		private List<CReward_Icon> lstReward = new List<CReward_Icon>();

		public CNextMission_Info(Transform _trans)
		{
			trans_NextMission = _trans;
			Label_MissionName = trans_NextMission.FindChild("Label_Name").GetComponent<UILabel>();
			Label_Des = trans_NextMission.FindChild("Label_Des").GetComponent<UILabel>();
			Label_Count = trans_NextMission.FindChild("Label_Count").GetComponent<UILabel>();

			string strReward = "Reward/Reward_";
			for (int i = 0; i < 4; ++i)
			{
				CReward_Icon reward = new CReward_Icon(trans_NextMission.FindChild(string.Format("{0}{1}", strReward, i)));
				lstReward.Add(reward);
			}
		}

		public void Release()
		{
			foreach (CReward_Icon reward in lstReward)
			{
				reward.Dispose();
			}
			lstReward.Clear();

			trans_NextMission = null;
			Label_MissionName = null;
			cNextMission = null;
		}

        /// <summary>
        /// 뒤에 연계임무가 없을시 return false
        /// </summary>
		public bool SetNextMission(Int32 iNowMission)
		{
			Info_Mission.Master_Mission data = null;
			// Returns false in three cases: the current mission has no data, it has no link, or
			// the linked mission has no data. Only the no-link case hides the section. In the last
			// case the section stays as it was.
			if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(iNowMission, out data))
				return false;

            // A next PID of 0 means there is no linked mission.
            if (data.Next_Mission1_PID == 0)
            {
                trans_NextMission.gameObject.SetActive(false);
                return false;
            }


            if (!MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(data.Next_Mission1_PID, out cNextMission))
				return false;

            SetInfo(cNextMission);

            trans_NextMission.gameObject.SetActive(true);
			return true;
		}

		private void SetInfo(Info_Mission.Master_Mission _sInfo)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MissionName, _sInfo.strName);
			Label_Des.text = _sInfo.GetMissionDesc();

			// The user's progress for the next mission is shown as current over required, so 3 of
			// 10 becomes "(3/10)".
			var user = MonoSingleton<Info_Manager>.instance.Mission.GetMission_UserFromPID(_sInfo.iPID);
			Label_Count.text = string.Format("({0}/{1})",  user.iCurCount, _sInfo.iRequire_N);

			// Same pattern as the main popup: slots past the reward count are hidden with index
			// -1.
			for (int i = 0; i < lstReward.Count; ++i)
			{
				if (_sInfo.lstReward_Item.Count > i)
				{
					lstReward[i].SetRewardSlot(i, _sInfo.lstReward_Item[i], _sInfo);
				}
				else
				{
					lstReward[i].SetRewardSlot(-1, new Info.SReward_Item(), _sInfo);
				}
			}
		}
	}
}
