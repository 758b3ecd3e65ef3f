/*
 * Android attribution backend. Init writes a log line, the age and gender setters do nothing, and
 * each key-based event method returns early on a null or empty key and does nothing more.
 */
using UnityEngine;

/** 
	* @file     IGAW_Android_Adbrix.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW Adbrix Script Android.
	* @date     2017-05-29
	*/
public class IGAW_Android_Adbrix: IGAW_Adbrix_Base 
{	
	public override void Init()
	{
        Debug.Log("[IGAW_Adbrix] Init");
	}
	public override void SetAge(int age)
	{
	}
	public override void SetGender(bool isMale)
	{
	}
	public override void NewUserSession(string key)
	{
        if (string.IsNullOrEmpty(key) == true)
        {
            return;
        }
	}
	/// <summary>
	/// The two-argument overloads replace the base class's empty virtual versions with the same key
	/// check.
	/// </summary>
	public override void NewUserSession(string key, string param)
	{
        if (string.IsNullOrEmpty(key) == true)
        {
            return;
        }
	}
	public override void InAppPurchasing(string key)
	{
        if (string.IsNullOrEmpty(key) == true)
        {
            return;
        }
	}
	public override void InAppActivity(string key)
	{
        if (string.IsNullOrEmpty(key) == true)
        {
            return;
        }
	}
	public override void InAppActivity(string key, string param)
	{
        if (string.IsNullOrEmpty(key) == true)
        {
            return;
        }
    }
}
