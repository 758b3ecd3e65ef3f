/*
 * Builds and shows the three star-milestone reward boxes for one chapter. SetChpaterClearData
 * calls the static CheckChapterRewardOn to count the stars earned and turn each milestone's
 * mission into a ChapterReward entry with a state. It then fills the progress bar and label, and
 * gives each entry to the matching box in itemBox by position. The boxes call back into OnReward
 * and SendReward. SendReward uses lstData, kept from the last SetChpaterClearData call, to find
 * which mission to report as complete.
 */
using UnityEngine;
using System.Collections.Generic;
using SRBaseDataTable;
using SRNet;
using SRDefine;

public class UI_ChapterReward : CachingMonoBehaviour 
{ 
	/// <summary>
	/// Each value is the star count a milestone mission must require in iRequire_N to be matched to
	/// this step.
	/// </summary>
	public enum EREWARD_STEP : byte
	{
		ESTEP_1		= 10,
		ESTEP_2		= 20,
		ESTEP_3		= 30
	}

	public enum EREWARD_STEP_STATE : byte
	{
		DISABLE = 0,
		ENBALE,
		CLEARED
	}

	/// <summary>
	/// One milestone entry. iMissionPID stays -1 unless the step is ENBALE, and the main reward
	/// fields are only filled when a mission exists for the step.
	/// </summary>
	public struct ChapterReward
	{
		public EREWARD_STEP step;
		public EREWARD_STEP_STATE state;
		public int iMissionPID;
		public int iMainRewardPID;
		public int iMainRewardQty;
	}


	[SerializeField] int iDepth;
	[SerializeField] int iSortOrder;
	[SerializeField] List<UI_ChapterReward_Item> itemBox;
	[SerializeField] UIProgressBar Bar_Star;
	[SerializeField] UILabel Label_Value;

	Def.EGAME_MODE_TYPE		mMode;
	int						mChapter;
	List<ChapterReward>		lstData;
	


	protected override void OnDestroy()
	{
		base.OnDestroy();
		Util.ListDeleteAll(ref itemBox);
	}

	/// <summary>
	/// itemBox is indexed by each entry's position in lstData, which always has three entries, so
	/// itemBox must hold at least three boxes.
	/// </summary>
	public void SetChpaterClearData(Def.EGAME_MODE_TYPE mode, int iChapter)
	{
		mMode = mode;
		mChapter = iChapter;

		int iStarCount = 0;
		// Three stars per stage. With 8 stages, iStarMax is 24, so 18 stars shows the bar at 0.75
		// and the text "18/24".
		int iStarMax = MonoSingleton<Info_Manager>.instance.Map.GetChapterStageCount(iChapter) * 3;

		lstData = CheckChapterRewardOn(mMode, mChapter, out iStarCount);

		Bar_Star.value = (float)iStarCount / (float)iStarMax;
		Label_Value.text = string.Format("{0}/{1}", iStarCount, iStarMax);

		int i=0;
		foreach(var item in lstData)
		{
			// Claimed steps are shown opened. Other boxes get a trigger and effect only when the
			// step is ENBALE, and only they receive reward data for the hover popup.
			if(item.state == EREWARD_STEP_STATE.CLEARED)
			{
				itemBox[i].SetOpened(iDepth, iSortOrder);
			}
			else
			{
				bool bTrigger = item.state == EREWARD_STEP_STATE.ENBALE;
				itemBox[i].SetClosed(iDepth, iSortOrder, bTrigger, OnReward, SendReward, bTrigger);
				itemBox[i].SetReward(item);
			}
			
			++i;
		}
	}

	/// <summary>
	/// Records the chapter-clear reward activity through IGAW_Manager before asking the box to
	/// open.
	/// </summary>
	void OnReward(bool bReportByDisable, ItemBox box)
	{
		MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.RewardChapterClear);
		box.OnClickToOpen();
	}


	/// <summary>
	/// Maps the box back to its position, which matches lstData's order, and sends the
	/// mission-complete request for that step's mission. A box not found in itemBox is ignored.
	/// </summary>
	void SendReward(bool bReportByDisable, ItemBox box)
	{
		int iIndex = itemBox.FindIndex(item => item == box);
		if(iIndex == -1)return;
		box.SetOpened(iDepth, iSortOrder);

		Singleton<NetManager_GS>.instance.Send_Req_MissionComplete(lstData[iIndex].iMissionPID);
	}

	/// <summary>
	/// Opens the first ENBALE step automatically. The bounds check keeps it from going past the
	/// boxes that exist.
	/// </summary>
	public void DoAutoReward()
	{
		int iIndex = lstData.FindIndex(item => item.state == EREWARD_STEP_STATE.ENBALE);
		if(iIndex != -1 && iIndex < itemBox.Count)
			OnReward(false, itemBox[iIndex]);
	}

	/// <summary>
	/// Gets the same star total as the progress bar and builds one entry per step, in the order 10,
	/// 20, 30.
	/// </summary>
	public static List<ChapterReward> CheckChapterRewardOn(Def.EGAME_MODE_TYPE mode, int iChapter, out int iStarCount)
	{
		int iStarMax = MonoSingleton<Info_Manager>.instance.Map.GetChapterStageCount(iChapter) * 3;
		List<KeyValuePair<int, Info_Map.Master_Stage>> chapterStage = MonoSingleton<Info_Manager>.instance.Map.GetChapterStage(mode, iChapter);

		// 스테이지 별 획득 갯수
		iStarCount = 0;
		// Stages are summed in order, stopping at the first stage with no clear record. Stars from
		// any stage after that gap are not counted.
		foreach(var stage in chapterStage)
		{
			SStageState info = MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(stage.Key, mode);

			if(info.iStage_PID > 0)
				iStarCount += info.byStar_Count;
			else
				break;
		}


		bool bMapClear = (iStarCount == iStarMax);

		List<ChapterReward> lstData = new List<ChapterReward>();

		// 미션 리스트 
		List<Info_Mission.Master_Mission> lstEasyMission = MonoSingleton<Info_Manager>.instance.Mission.FindChapterMissionPID(mode, iChapter);



		int i=0;
		// The byte enum advances 10 → 20 → 30 and stops at 40.
		for(EREWARD_STEP step = EREWARD_STEP.ESTEP_1; step <= EREWARD_STEP.ESTEP_3; step += 10)
		{
			ChapterReward data = new ChapterReward();
			data.step = step;
			data.state = EREWARD_STEP_STATE.DISABLE;
			data.iMissionPID = -1;

			int iIndex = lstEasyMission.FindIndex(item => item.iRequire_N == (byte)step);
			// A step with no mission requiring exactly its value is marked CLEARED.
			if(iIndex == -1)
			{
				data.state = EREWARD_STEP_STATE.CLEARED;
			}
			else
			{			
				// Example: with 24 stars, the missions requiring 10 and 20 are ENBALE and the one
				// requiring 30 stays DISABLE.
				if(lstEasyMission[iIndex].iRequire_N <= iStarCount)
				{
					data.state = EREWARD_STEP_STATE.ENBALE;
					data.iMissionPID = lstEasyMission[iIndex].iPID;
				}

				// The main reward is the first reward item with a positive item PID.
				Info.SReward_Item mainReward = lstEasyMission[iIndex].lstReward_Item.Find(item => item.iItem_PID > 0);

				data.iMainRewardPID = mainReward.iItem_PID;
				data.iMainRewardQty = mainReward.iQty;
			}

			lstData.Add(data);
			++i;
		}
		
		return lstData;
	}
}
