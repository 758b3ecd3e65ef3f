/*
 * Abstract live-ops backend. Initialization, popups, push toggling, cancelling and targeting data
 * must be implemented by each platform. The two local-push overloads are virtual with empty
 * bodies, so each platform overrides only the one it uses.
 */
using UnityEngine;

/** 
	* @file     IGAW_LiveOps_Base.cs
	* @ingroup  Rush1_PC
	* @brief    IGAW LiveOps Script Base.
	* @date     2017-05-29
	*/
public abstract class IGAW_LiveOps_Base: CachingMonoBehaviour 
{	
	public abstract void Init();
	public abstract void ShowPopup(string popupSpacekey);
	public abstract void PushOnOff(bool sw);
	public virtual void SendLocalPush(int id, string date, string text, string button)
	{		
	}
	public virtual void SendLocalPush(int delaySeconds, string text, int id, bool alwaysIsShow)
	{		
	}
	public abstract void CancelLocalPush(int id);
	public abstract void SetTargetingData(string userGroup, int value);
	public abstract void SetTargetingData(string userGroup, string value);
}
