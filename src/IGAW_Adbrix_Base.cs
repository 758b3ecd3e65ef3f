using UnityEngine;

/** 
	* @file     IGAW_Adbrix_Base.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW Adbrix Script Android & IOS - Base.
	* @date     2017-05-29
	*/
public abstract class IGAW_Adbrix_Base: CachingMonoBehaviour 
{	
	public abstract void Init();
	public abstract void SetAge(int age);
	public abstract void SetGender(bool isMale);
	public abstract void NewUserSession(string key);
	/// <summary>
	/// The parameterised overloads do nothing by default, so subclasses that don't override them
	/// drop the param calls.
	/// </summary>
	public virtual void NewUserSession(string key, string param){

    }
	public abstract void InAppPurchasing(string key);
	public abstract void InAppActivity(string key);
	public virtual void InAppActivity(string key, string param){

    }
}
