/*
 * Holds the daily attendance rewards and the separate new-user seven-day rewards sent by the
 * server. Recv_Rpy_Attendance_RewardList stores the claimed count, the state and the reward list,
 * then refreshes the attendance panel. GetRewardList derives each day's claimed and claimable
 * flags from these, and Send_Req_Attendance_Reward_Item asks for a reward only in the SUCCESS or
 * VIP_GRADE_GROW state. The seven-day data arrives through Recv_Rpy_NewUser_Attendance_Reward,
 * which opens its panel, and TryGetCur7DayReward hands out that day's reward once.
 */
using UnityEngine;	
using System.Collections.Generic;
using SRNet;

public class Info_Attendance : InfoType
{
	public struct SAttendance
	{
		public SRNet.SAttendance_RewardList	sReward;
		public bool bIsGet;
		public bool bCanGet;
	}

	private byte byAttend_Count;
	/// <summary>
	/// Stays MAX until a reply arrives, which keeps the popup closed and blocks the reward request.
	/// </summary>
	private SRNet.EATTENDANCE_REWARD _eAttendState = SRNet.EATTENDANCE_REWARD.MAX;
	private List<SRNet.SAttendance_RewardList> _lstRewardListFromServer;
	
	private SRNet.SNew_User_Attendance_Reward _curDayReward;
	private List<SRNet.SNew_User_Attendance_List> _lst7DayReward;

	#region OVERRIDE FUNCTION
	public Info_Attendance() : base ()
	{}

	public override void Data_Release()
	{
		ClearRewardList();
	}

	public void ClearRewardList()
	{
		Util.ListDeleteAll(ref _lstRewardListFromServer);
	}
	#endregion

	#region SETTER METHOD
	public void SetAttendState(SRNet.EATTENDANCE_REWARD state)
	{
		_eAttendState = state;
	}
	#endregion

	#region RECV FUNCTION
	public void Recv_Rpy_Attendance_RewardList(SRNet.Rpy_Attendance_RewardList rpy)
	{
		byAttend_Count = rpy.byRecv_AttendReward_Count;
		_eAttendState = (SRNet.EATTENDANCE_REWARD)rpy.byRet;
		// The list is copied, so edits made through SetAttendanceInfo do not touch the reply's
		// list.
		_lstRewardListFromServer = new List<SRNet.SAttendance_RewardList>(rpy.lstRewardList);
		MonoSingleton<PanelManager>.instance.Attendance.SetAttendancePanel();
	}
	#endregion
	
	#region SEND FUNCTION
	public bool Send_Req_Attendance_Reward_Item()
	{
		bool bIsSend = false;

		if(_eAttendState == SRNet.EATTENDANCE_REWARD.SUCCESS || _eAttendState == SRNet.EATTENDANCE_REWARD.VIP_GRADE_GROW)
		{
			SRNet.NetManager_GS.instance.Send_Req_Attendance_Reward_Item();
			bIsSend = true;
		}

		return bIsSend;
	}
	#endregion
	
	#region PUBLIC METHOD
	/// <summary>
	/// Any state other than SUCCESS, YET_NOT_THE_TIME and VIP_GRADE_GROW, including ALL_RECV and
	/// the initial MAX, leaves this false.
	/// </summary>
	public bool IsEnableOpenAttandancePopup()
	{
		bool bState = false;

		switch(_eAttendState)
		{
		case SRNet.EATTENDANCE_REWARD.SUCCESS:
		case SRNet.EATTENDANCE_REWARD.YET_NOT_THE_TIME:
		case SRNet.EATTENDANCE_REWARD.VIP_GRADE_GROW: bState = true; break;
		case SRNet.EATTENDANCE_REWARD.FAIL: bState = false; break;
		}

		return bState;
	}

	public byte GetAttendCount()
	{
		return byAttend_Count;
	}

	/// <summary>
	/// Only the reward part is written back, since GetRewardList rebuilds the flags; an index past
	/// the list end is ignored.
	/// </summary>
	public void SetAttendanceInfo( SAttendance _sInfo, int iIndex)
	{
		if(_lstRewardListFromServer.Count > iIndex)
			_lstRewardListFromServer[iIndex] = _sInfo.sReward;
	}

	public List<SAttendance> GetRewardList()
	{
		List<SAttendance> outLst = new List<SAttendance>();
		int cntSize;
		if(_lstRewardListFromServer != null)
		{
			cntSize = _lstRewardListFromServer.Count;
			for(int i = 0; i < cntSize; i++)
			{
				SAttendance data = new SAttendance();
				data.sReward = _lstRewardListFromServer[i];
				data.bCanGet = false;
				// With a count of 3, SUCCESS marks days 0 to 2 claimed and day 3 claimable.
				// VIP_GRADE_GROW makes day 2 claimable again, with days 0 and 1 claimed.
				// YET_NOT_THE_TIME shows days 0 to 2 claimed unless the attendance alarm is set.
				// ALL_RECV marks every day claimed, and any other state leaves all flags false.
				switch(_eAttendState)
				{
				case EATTENDANCE_REWARD.SUCCESS:
					if(i < byAttend_Count)
						data.bIsGet = true;
					else if(i == byAttend_Count)
						data.bCanGet = true;
					else
						data.bIsGet = false;
					break;
				case EATTENDANCE_REWARD.YET_NOT_THE_TIME:
					if(i < byAttend_Count)
						data.bIsGet = !UI_Alarm.GetAlarm((int)UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE);
					else
						data.bIsGet = false;
					break;
				case EATTENDANCE_REWARD.VIP_GRADE_GROW:
					if(i == byAttend_Count - 1)
					{							
						data.bIsGet = false;
						data.bCanGet = true;
					}
					else if(i < byAttend_Count)
						data.bIsGet = true;
					else
						data.bIsGet = false;
					break;
				case EATTENDANCE_REWARD.ALL_RECV:
					data.bIsGet = true;
					break;
				}
				outLst.Add(data);
			}
		}
		return outLst;
	}

	public bool IsHaveAttendList()
	{
		return _lstRewardListFromServer != null && _lstRewardListFromServer.Count > 0;
	}
	
	public int GetCurDay()
	{
		return _curDayReward.byDays;
	}
	
	public bool TryGetCur7DayReward(out SNew_User_Attendance_Reward rewardData)
	{
		bool bHasReward = false;
		bHasReward = (_curDayReward.lstCardList != null && _curDayReward.lstCardList.Count > 0) 
		|| (_curDayReward.lstItemList != null && _curDayReward.lstItemList.Count > 0);
		rewardData = new SRNet.SNew_User_Attendance_Reward();
		
		if(bHasReward)
		{
			rewardData.byDays = _curDayReward.byDays;
			// Only the non-empty list is known to be non-null, so a null list is copied out as an
			// empty one.
			rewardData.lstCardList = _curDayReward.lstCardList != null ? new List<SCard>(_curDayReward.lstCardList) : new List<SCard>();
			rewardData.lstItemList = _curDayReward.lstItemList != null ? new List<SItem>(_curDayReward.lstItemList) : new List<SItem>();
			
			// Clearing the stored reward makes later calls return false until a new seven-day
			// reply arrives.
			_curDayReward = new SRNet.SNew_User_Attendance_Reward();
		}

		return bHasReward;
	}
	
	public bool TryGet7DayAttendList(out List<SNew_User_Attendance_List> attendList)
	{
		// Always hands back a non-null copy, but returns true only when the stored list has
		// entries.
		attendList = _lst7DayReward != null ? new List<SRNet.SNew_User_Attendance_List>(_lst7DayReward) : new List<SRNet.SNew_User_Attendance_List>();
		return _lst7DayReward != null && _lst7DayReward.Count > 0;
	}
	#endregion

	#region Recv Function
	public void Recv_Rpy_Attendance_Reward_Item(SRNet.Rpy_Attendance_Reward_Item rpy)
	{
		// Only a result of 1 advances the claimed count, which moves the claimable day in
		// GetRewardList.
		if(rpy.byRet == 1)
			++byAttend_Count;

		Debug.LogFormat("Info_Attendance : Recive Reward Ret - {0}", (SRNet.EATTENDANCE_REWARD)rpy.byRet);
	}
	
	public void Recv_Rpy_NewUser_Attendance_Reward(SRNet.Rpy_New_User_Attendance rpy)
	{
		_curDayReward = rpy.sListReward;
		_lst7DayReward = rpy.sList_NewUserAttendProduct;
		MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ATTENDANCE_7DAY, false);
	}
	#endregion
}
