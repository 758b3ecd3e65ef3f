/*
 * Keeps the player's tower state on the client: try count, last cleared stage, the month reward
 * floors, and an event floor with its remaining time. Server replies fill that state through
 * Recv_ChaosTower_Info and Recv_Rpy_ChaosTower_Finish. Boss rows loaded in Data_Init map floor
 * ranges to a boss and its dialog lines, and floor lookups take the first row whose range covers
 * the floor. The month reward queries need a reply or SetMonthRewardList to have set the list
 * first. The battle dialog pauses play, and closing or skipping a boss dialog unpauses it.
 */
using SRNet;
using System.Collections.Generic;
using UnityEngine;

public class Info_ChaosTower : InfoType
{
	private const string c_ChaosTower_EventTable = "ChaosTower_Boss_Table";

	public byte byTryCnt
	{
		get;
		private set;
	}

	public int iChaosTower_ClearPID
	{
		get;
		private set;
	}

	/// <summary>
	/// Null until assigned, so every month reward query below dereferences it only after a reply or
	/// SetMonthRewardList has set it.
	/// </summary>
	private List<SChaosTower_Month_RewardInfo> lstMonthRewardFloor;

	public byte byEventAppearFloor
	{
		get;
		private set;
	}

	public long lEventRemainTime
	{
		get;
		private set;
	}

	private List<TowerBossData> lstTowerBossData = new List<TowerBossData>();

	public override void Data_Init()
	{
		// Replaces the empty list, so lookups before this call find no row; where ranges overlap,
		// the earlier row wins.
		lstTowerBossData = this.LoadFile<List<TowerBossData>>("ChaosTower_Boss_Table");
		base.Data_Init();
	}

	public override void Data_Release()
	{
	}

	public override void Preload_Init()
	{
		base.Preload_Init();
	}

	public bool IsOnSpellBookContents()
	{
		// The last cleared stage PID is compared as a floor number, so this turns true from floor
		// 15 on, the value of ECHAOS_TOWER_FLOOR.E15F.
		return iChaosTower_ClearPID >= 15;
	}

	public int GetFloorBossPID(int iCurFloor)
	{
		// Both range ends are inclusive: a row from 1 to 10 covers floor 10. No covering row gives
		// 0 rather than a PID.
		int num = lstTowerBossData.FindIndex((TowerBossData item) => item.iStartFloor <= iCurFloor && item.iEndFloor >= iCurFloor);
		return (num != -1) ? lstTowerBossData[num].iBossPID : 0;
	}

	public TowerBossData GetFloorBossData(int iCurFloor)
	{
		int num = lstTowerBossData.FindIndex((TowerBossData item) => item.iStartFloor <= iCurFloor && item.iEndFloor >= iCurFloor);
		return (num == -1) ? null : lstTowerBossData[num];
	}

	public void CheckSpellBookCondition()
	{
		if (IsOnSpellBookContents())
		{
			LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.CLEAR_CHAOSTOWER_ONSPELLBOOK, 0);
		}
	}

	public void SetMonthRewardList(List<SChaosTower_Month_RewardInfo> lst)
	{
		// Keeps the given list itself, so RemoveMonthReward also shrinks the caller's list.
		lstMonthRewardFloor = lst;
	}

	public List<SChaosTower_Month_RewardInfo> GetMonthRewardList()
	{
		return lstMonthRewardFloor;
	}

	public void RemoveMonthReward(int floor)
	{
		// Removes only the first entry for that floor, and does nothing when none matches.
		int num = lstMonthRewardFloor.FindIndex((SChaosTower_Month_RewardInfo item) => item.byFloor == floor);
		if (num != -1)
		{
			lstMonthRewardFloor.RemoveAt(num);
		}
	}

	public SChaosTower_Month_RewardInfo GetMonthReward(int floor)
	{
		// The cast keeps the low byte, so floor 256 matches an entry for floor 0.
		return lstMonthRewardFloor.Find((SChaosTower_Month_RewardInfo item) => item.byFloor == (byte)floor);
	}

	public SChaosTower_Month_RewardInfo GetFirstMonthReward(int floor)
	{
		// Returns the first entry in list order whose floor is at or above the given one, which is
		// the nearest only if the list is sorted by floor.
		return lstMonthRewardFloor.Find((SChaosTower_Month_RewardInfo item) => item.byFloor >= floor);
	}

	public bool IsMonthFloor(int floor)
	{
		return lstMonthRewardFloor.FindIndex((SChaosTower_Month_RewardInfo item) => item.byFloor == (byte)floor) != -1;
	}

	public bool IsClearFloor(int floor)
	{
		// With a last cleared PID of 20, floor 20 counts as cleared and floor 21 does not.
		return iChaosTower_ClearPID >= floor;
	}

	public bool OnRewardEvent()
	{
		// An event floor of 0 means no event is active.
		return byEventAppearFloor > 0;
	}

	public bool IsEventFloor(byte floor)
	{
		return floor == byEventAppearFloor;
	}

	public void SetTowerEventData(byte floor, long time)
	{
		byEventAppearFloor = floor;
		lEventRemainTime = time;
	}

	public void OnAppearBossDialog(DialogManager.onClickDialog dialogEvent)
	{
		// Uses the event floor, which is 0 when no event is active; the dialog opens only if a
		// boss row covers that floor. The dialog's event runs when it is clicked or skipped, and at
		// once when no dialog opens.
		TowerBossData floorBossData = GetFloorBossData(byEventAppearFloor);
		Info_Dialog.DialogCharData ret = null;
		if (floorBossData != null && MonoSingleton<Info_Manager>.instance.Dialog.GetCharData(floorBossData.DialogCharID, out ret))
		{
			// A click runs dialogEvent alone, while a skip closes the dialog and unpauses before
			// running it.
			MonoSingleton<DialogManager>.instance.OpenNormalDialog_Manual(Info_Dialog.EDIALOG_DIRECTION.RIGHT, ret.NameString, floorBossData.GetAppearString(byEventAppearFloor), ret, dialogEvent, delegate
			{
				SkipBossDialog();
				dialogEvent();
			});
		}
		else
		{
			dialogEvent();
		}
	}

	public void OnBattleBossDialog(int iFloor)
	{
		// Play is paused only when the dialog opens, so a floor with no boss row or character data
		// leaves play running.
		TowerBossData floorBossData = GetFloorBossData(iFloor);
		Info_Dialog.DialogCharData ret = null;
		if (floorBossData != null && MonoSingleton<Info_Manager>.instance.Dialog.GetCharData(floorBossData.DialogCharID, out ret))
		{
			MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OnPause();
			// A click and a skip both unpause and close, so play resumes either way.
			MonoSingleton<DialogManager>.instance.OpenNormalDialog_Manual(Info_Dialog.EDIALOG_DIRECTION.LEFT, ret.NameString, floorBossData.GetBattleString(), ret, delegate
			{
				MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
				MonoSingleton<DialogManager>.instance.CloseDialog();
			}, SkipBossDialog);
		}
	}

	private void SkipBossDialog()
	{
		MonoSingleton<EventSysManager>.instance.mInGameStateSystem.OffPause();
		MonoSingleton<DialogManager>.instance.CloseDialog();
	}

	public void OpenTowerRewardBox(List<UI_RewardInfo_Popup.SRewardInfo> lstInfo)
	{
		string eCONDITIONSTR = "Popup101";
		MonoSingleton<UI_PopupManager>.instance.Popup_RewardInfo.OpenRewardPopup(eCONDITIONSTR, lstInfo);
	}

	public void Recv_ChaosTower_Info(Rpy_ChaosTower_Info rpy)
	{
		byTryCnt = rpy.byTryCnt;
		byEventAppearFloor = rpy.byEventAppearFloor;
		lEventRemainTime = rpy.lEventRemainTime;
		// Stores the clear PID without running CheckSpellBookCondition.
		Recv_ChaosTower_ClearPID(rpy.iLastClear_StagePID);
		SetMonthRewardList(rpy.lst_MonthRewardInfo);
	}

	public void Recv_ChaosTower_ClearPID(int iPID)
	{
		iChaosTower_ClearPID = iPID;
	}

	public void Recv_Rpy_ChaosTower_Finish(Rpy_ChaosTower_Finish rpy, bool bWin)
	{
		byTryCnt = rpy.byTryCnt;
		iChaosTower_ClearPID = rpy.iLastClear_StagePID;
		byEventAppearFloor = rpy.byEventAppearFloor;
		lEventRemainTime = rpy.lEventRemainTime;
		if (bWin)
		{
			// Treats the current stage ID as the floor number, and removes that month reward only
			// on a win.
			RemoveMonthReward(MonoSingleton<StageManager>.instance.GetCurrentStageID());
		}
	}

	[System.Serializable]
	public class TowerBossData
	{
		public TowerBossData()
		{
		}

		public readonly int iBossPID;

		public readonly int iStartFloor;

		public readonly int iEndFloor;

		public readonly int iProb_StartFloor;

		public readonly int iProb_EndFloor;

		public readonly int DialogCharID;

		private readonly int AppearDialogID;

		private readonly int BattleDialogID;

		public string GetAppearString(int floor)
		{
			string dialogString = MonoSingleton<Info_Manager>.instance.String.GetDialogString(AppearDialogID);
			// The floor number fills the first format slot, {0}, of the dialog text.
			return string.Format(dialogString, floor);
		}

		public string GetBattleString()
		{
			string dialogString = MonoSingleton<Info_Manager>.instance.String.GetDialogString(BattleDialogID);
			return dialogString;
		}
	}

	public enum ECHAOS_TOWER_FLOOR : byte
	{
		E15F = 15
	}
}
