using UnityEngine;

/** 
	* @file     GFBA_Base.cs
	* @ingroup  Rush1_PC
	* @brief    구글 FireBase - Analytics Log 베이스.
	* @date     2017-05-30
	*/
public abstract class  GFBA_Base
{	
	/// <summary>
	/// Platform backend for Firebase event logging, chosen by GFBA_Manager.
	/// </summary>
	public abstract void Init();
	public abstract void OnDestroy();
	public abstract void LogEvent_SELECT_CONTENT(string id, string contentName, string contentType);
}
