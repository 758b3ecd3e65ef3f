/*
 * Holds the nested helpers of the real-time mission notice. CMission_Object wraps one notice slot:
 * its title, name, description and count labels, four reward icons, and the bShow flag that the
 * parent's coroutines read. It fills them from a mission PID, and offers active-state access and a
 * vertical slide tween. CReward_Icon fills one reward slot from the mission's GetRewardValue.
 * Unlike the popup's slot, it formats the quantity with Util.ConvNumberToStringWithComma and does
 * not keep the item PID.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public partial class UI_RealTimeMission : MonoBehaviour
{
	private class CReward_Icon
	{
		private Transform trans_Slot;
		public UITexture Tex_Item;
		public UITexture Tex_Frame;
		public UILabel Label_Qty;
		public UISprite Sprite_Piece;
		public GameObject gObject;
		private Info_Mission.Master_Mission cMissionInfo;

		public CReward_Icon(Transform _trans)
		{
			trans_Slot = _trans;
			// The slot must have children named Tex_Item, Tex_Frame, Label_Qty and Sprite_Piece. A
			// missing child makes FindChild return null, and the GetComponent call then throws.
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
			// The mission is copied on every call. A negative index hides the slot and ignores the
			// reward.
			cMissionInfo = new Info_Mission.Master_Mission(_mission);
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
			// When GetRewardValue fails, the icon and quantity keep their earlier contents.
			if (!cMissionInfo.GetRewardValue(_Reward, gObject, out reward))
			{
				return;
			}
			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, reward.iItem_PID, null, Sprite_Piece);
			Label_Qty.text = string.Format("X{0}", Util.ConvNumberToStringWithComma(reward.iQty));
		}
	}

	private class CMission_Object
	{
		/// <summary>
		/// True from slide-in until EndAnimation starts the slide-out. EndAnimation and the
		/// parent's OnEnable use it to choose the next step.
		/// </summary>
		private bool bShow;
		private Transform trans;
		private UILabel Label_MissionName;
		private UILabel Label_Des;
		private UILabel Label_Title;
		private UILabel Label_Count;

		private List<CReward_Icon> lstReward = new List<CReward_Icon>();

		public CMission_Object(Transform _trans)
		{
			trans = _trans;
			bShow = false;

			// Child names under each slot: Label_Title, Label_Name, Label_Des, Label_Count, and
			// Reward/Reward_0 to Reward_3.
			Label_Title = trans.FindChild("Label_Title").GetComponent<UILabel>();
			Label_MissionName = trans.FindChild("Label_Name").GetComponent<UILabel>();
			Label_Des = trans.FindChild("Label_Des").GetComponent<UILabel>();
			Label_Count = trans.FindChild("Label_Count").GetComponent<UILabel>();

			string strReward = "Reward/Reward_";
			for (int i = 0; i < 4; ++i)
			{
				CReward_Icon reward = new CReward_Icon(trans.FindChild(string.Format("{0}{1}", strReward, i)));
				lstReward.Add(reward);
			}
		}

		public GameObject thisObject { get { return trans.gameObject; } }
		public bool IsShow { get { return bShow; } }
		public void Release()
		{
			foreach (CReward_Icon reward in lstReward)
			{
				reward.Dispose();
			}
			lstReward.Clear();
			trans = null;
			Label_MissionName = null;
		}

		//임무 데이터 가져와
		public void SetMission(Int32 iNowMission)
		{
			Info_Mission.Master_Mission data = null;
			// An unknown PID leaves the slot showing whatever it held before.
			if (MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(iNowMission, out data))
			{
				SetInfo(data);
			}
		}

		private void SetInfo(Info_Mission.Master_Mission _sInfo)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MissionName, _sInfo.strName);
			Label_Des.text = _sInfo.GetMissionDesc();

			// Missions with reset type TIME and the mission with PID 17 get no count text. Other
			// missions show the requirement on both sides, so a requirement of 10 becomes
			// "(10/10)".
			if (_sInfo.byResetType == (byte)Info_Mission.EMISSION_RESET.TIME || _sInfo.iPID == 17)
			{
				Label_Count.text = string.Empty;
			}
			else
			{
				Label_Count.text = string.Format("({0}/{1})", _sInfo.iRequire_N, _sInfo.iRequire_N);
			}

			// Slots past the mission's reward count are hidden with index -1. For one reward, slot
			// 0 is filled and slots 1 to 3 are hidden.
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

			// The title key depends on the mission type. Any other type keeps the previous title.
			switch (_sInfo.byMissionType)
			{
				case (byte)Info_Mission.EMISSION_TYPE.ACHIEVE_MISSION:
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Mission1+Mission4+!");
					break;
				case (byte)Info_Mission.EMISSION_TYPE.DAY_MISSION:
					MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Mission2+Mission4+!");
					break;
			}
		}

		/// <summary>
		/// 위치 설정
		/// </summary>
		/// <param name="vec_pos">벡터</param>
		public void SetPosition(Vector3 vec_pos)
		{
			trans.localPosition = vec_pos;
		}
		/// <summary>
		/// GameObject SetActive
		/// </summary>
		/// <param name="bActive">bool값</param>
		public void SetActive(bool bActive)
		{
			trans.gameObject.SetActive(bActive);
		}

		public void SetShow(bool bActive)
		{
			bShow = bActive;
		}

		public bool GetActiveSelf()
		{
			// The parent checks activeSelf to find a free slot for the next notice.
			return trans.gameObject.activeSelf;
		}

		public void PlayTwwen(float _fDuration, float _fFromY, float _fToY)
		{
			// Snaps to x 0 and the start y before tweening. Each slide therefore starts from a
			// fixed point, whatever position an earlier tween left.
			trans.localPosition = new Vector3(0f, _fFromY);
			trans.DOLocalMoveY(_fToY, _fDuration);
		}
	}
}
