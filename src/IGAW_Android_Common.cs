using UnityEngine;

/** 
	* @file     IGAW_Android_Common.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW Adbrix 연결 시작 & 종료 Script Android.
	* @date     2017-05-29
	*/
public class IGAW_Android_Common: CachingMonoBehaviour 
{
	/// <summary>
	/// Session start and end hooks. Both bodies are empty.
	/// </summary>
	public void Init()
	{		
	}

	public void EndSession()
	{		
	}
}
