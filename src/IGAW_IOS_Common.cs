using UnityEngine;

/** 
	* @file     IGAW_IOS_Common.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW Adbrix 연결 시작 & 종료 Script IOS.
	* @date     2017-05-29
	*/
public class IGAW_IOS_Common: CachingMonoBehaviour 
{
	/// <summary>
	/// Has an Init hook only, with an empty body.
	/// </summary>
	public void Init()
	{		
	}
}
