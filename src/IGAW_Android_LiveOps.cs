/*
 * Android live-ops backend. Every override has an empty body, including the delay-seconds
 * local-push overload, so calls through it have no effect.
 */
using UnityEngine;

/** 
	* @file     IGAW_Android_LiveOps.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW LiveOps Script Android.
	* @date     2017-05-29
	*/
public class IGAW_Android_LiveOps: IGAW_LiveOps_Base 
{	
	public override void Init()
	{
	}
	public override void ShowPopup(string popupSpacekey)
	{			
	}
	public override void PushOnOff(bool sw)
	{
	}
	public override void SendLocalPush(int delaySeconds, string text, int id, bool alwaysIsShow)
	{
	}
	public override void CancelLocalPush(int id)
	{
	}
	public override void SetTargetingData(string userGroup, int value)
	{
	}
	public override void SetTargetingData(string userGroup, string value)
	{		
	}
}
