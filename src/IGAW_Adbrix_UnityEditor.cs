using UnityEngine;

/** 
	* @file     IGAW_Adbrix_UnityEditor.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW Adbrix Script 유니티 에디터.
	* @date     2017-05-29
	*/
public class IGAW_Adbrix_UnityEditor: IGAW_Adbrix_Base 
{	
	/// <summary>
	/// Editor backend. The param overloads fall back to the base no-ops.
	/// </summary>
	public override void Init()
	{		
	}
	public override void SetAge(int age)
	{		
	}
	public override void SetGender(bool isMale)
	{		
	}	
	public override void NewUserSession(string key)
	{
	}
	public override void InAppPurchasing(string key)
	{
	}	
	public override void InAppActivity(string key)
	{
	}
}
