using UnityEngine;

/** 
	* @file     GFBA_IOS.cs
	* @ingroup  Rush1_PC
	* @brief    구글 FireBase - Analytics Log 애플.
	* @date     2017-05-30
	*/
public class GFBA_IOS : GFBA_Base
{
	/// <summary>
	/// Every method in this backend has an empty body, so events are dropped.
	/// </summary>
	public override void Init()
	{	
	}
	public override void OnDestroy()
	{	
	}
	public override void LogEvent_SELECT_CONTENT(string id, string contentName, string contentType)
	{	
	}
}
