using UnityEngine;

/** 
	* @file     GFBA_UnityEditor.cs
	* @ingroup  Rush1_PC
	* @brief    구글 FireBase - Analytics Log 유니티 에디터.
	* @date     2017-05-30
	*/
public class GFBA_UnityEditor : GFBA_Base 
{
	/// <summary>
	/// Editor backend. All methods are empty, so nothing is sent from the editor.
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
