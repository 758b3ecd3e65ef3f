/*
 * iOS live-ops backend. Every override is empty, and it takes the local-push overload with an id,
 * date, text and button rather than the delay-seconds one.
 */
using UnityEngine;

/** 
	* @file     IGAW_IOS_LiveOps.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW LiveOps Script IOS.
	* @date     2017-05-29
	*/
public class IGAW_IOS_LiveOps: IGAW_LiveOps_Base 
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
	public override void SendLocalPush(int id, string date, string text, string button)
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
