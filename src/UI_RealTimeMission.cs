/*
 * Shows real-time mission notices one after another in two slots that slide in and out.
 * OpenRealTimeMissionList takes a list as the queue, hides both slots, and restarts
 * StartRealTimeMissionAlarm. Every 2.5 seconds that coroutine puts the first queued mission into a
 * free slot and slides it in. EndAnimation slides a slot out 2 seconds after it appears and
 * deactivates it 2 seconds later, using the slot's IsShow flag to tell the two steps apart.
 * OnEnable restarts that hide sequence, because disabling the GameObject stops its coroutines.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;

public partial class UI_RealTimeMission : MonoBehaviour
{
	private Transform trans_This = null;
	private GameObject gThisObject = null;
	/// <summary>
	/// Two slots, found under children named RealTimeMission0 and RealTimeMission1.
	/// </summary>
	private CMission_Object[] SItem_RealTime = new CMission_Object[2];
	private List<Info_Mission.Master_Mission> lstMission_RealTime = new List<Info_Mission.Master_Mission>();

	/// <summary>
	/// Runs lazily on the first OpenRealTimeMissionList. OnEnable treats a null trans_This as not
	/// built yet.
	/// </summary>
	void InitObject()
	{
		trans_This = this.transform;
		gThisObject = trans_This.gameObject;
		for (int i = 0; i < SItem_RealTime.Length; i++)
		{
			string strItem = string.Format("RealTimeMission{0}", i);
			SItem_RealTime[i] = new CMission_Object(trans_This.FindChild(strItem));
			SItem_RealTime[i].SetActive(false);
		}
	}

	void OnDestroy()
	{
		for (int i = 0; i < SItem_RealTime.Length; i++)
		{
			if (SItem_RealTime[i] != null)
			{
				SItem_RealTime[i].Release();
			}
		}

		SItem_RealTime = null;
	}

	void OnEnable()
	{
		if (trans_This != null)
		{
			Int32 i = 0;
			foreach (CMission_Object Item in SItem_RealTime)
			{
				if (Item.IsShow == true)
				{
					// A slot still flagged as shown gets its hide sequence started again, so it
					// does not stay on screen.
					StartCoroutine("EndAnimation", i);	
				}				
				++i;
			}			
		}
	}

	/// <summary>
	/// 실시간 임무 모아서 출력
	/// </summary>
	/// <param name="lst"></param>
	public void OpenRealTimeMissionList(List<Info_Mission.Master_Mission> lst)
	{
		if (trans_This == null)
			InitObject();

		gThisObject.SetActive(true);
		lstMission_RealTime.Clear();
		// The queue is the caller's list object itself, so RemoveAt below also shortens the
		// caller's list.
		lstMission_RealTime = lst;
		for (int i = 0; i < SItem_RealTime.Length; i++)
		{
			SItem_RealTime[i].SetActive(false);
		}

		// Stops any earlier alarm loop and pending EndAnimation runs. The slots were just hidden,
		// so none is left half animated.
		StopAllCoroutines();
		StartCoroutine(StartRealTimeMissionAlarm());
	}

	IEnumerator StartRealTimeMissionAlarm()
	{
		while (lstMission_RealTime.Count > 0)
		{
			ShowRealTimeMissionAlarm();
			yield return new WaitForSeconds(2.5f);
		}
	}

	/// <summary>
	/// 실시간 임무 알림 AniShow 체크 및 실행함수
	/// </summary>
	private void ShowRealTimeMissionAlarm()
	{
		// Uses the first inactive slot, and falls back to slot 0 when both are active. At a 2.5
		// second pace, a slot shown at t=0 is still active at t=2.5, so the next notice takes slot
		// 1.
		int iShowObjIndx = 0;
		for (int i = 0; i < SItem_RealTime.Length; i++)
		{
			if (false == SItem_RealTime[i].GetActiveSelf())
			{
				iShowObjIndx = i;
				break;
			}
		}
		SetInfo(lstMission_RealTime[0], iShowObjIndx);
		ShowAnimation(iShowObjIndx);
		lstMission_RealTime.RemoveAt(0);
	}

	private void ShowAnimation(int index)
	{
		SItem_RealTime[index].SetShow(true);
		SItem_RealTime[index].SetActive(true);
		// Slides the slot up from y -545 to y -295 in 0.3 seconds.
		SItem_RealTime[index].PlayTwwen(0.3f, -545f, -295f);
		StartCoroutine("EndAnimation", index);
	}

	/// <summary>
	/// Runs in two steps. The first run finds IsShow true: it clears the flag, slides the slot back
	/// down and schedules itself again. The second run finds IsShow false and deactivates the slot.
	/// A slot shown at t=0 starts sliding out at t=2 and hides at t=4.
	/// </summary>
	IEnumerator EndAnimation(int index)
	{
		yield return new WaitForSeconds(2f);

		if (SItem_RealTime[index].IsShow)
		{
			SItem_RealTime[index].SetShow(false);
			SItem_RealTime[index].PlayTwwen(0.3f, -295f, -545f);
			StartCoroutine("EndAnimation", index);
		}
		else
		{
			SItem_RealTime[index].SetActive(false);
		}
	}

	private void SetInfo(Info_Mission.Master_Mission MissionData, int index)
	{
		SItem_RealTime[index].SetMission(MissionData.iPID);
	}
}
