using UnityEngine;

/** 
	* @file     IGAW_LiveOps_UnityEditor.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW LiveOps Script 유니티 에디터.
	* @date     2017-05-29
	*/
public class IGAW_LiveOps_UnityEditor: IGAW_LiveOps_Base 
{	
	/// <summary>
	/// Overrides neither SendLocalPush overload, so local pushes are ignored in the editor.
	/// </summary>
	public override void Init()
	{
	}
	public override void ShowPopup(string popupSpacekey)
	{			
	}
	public override void PushOnOff(bool sw)
	{
		Debug.Log("PushOnOff : " + sw);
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
