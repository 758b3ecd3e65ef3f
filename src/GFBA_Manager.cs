/*
 * Persistent singleton that holds one analytics backend and forwards select-content events to it.
 * Awake installs the editor backend when none is assigned, and OnDestroy releases it.
 */
using UnityEngine;

/** 
	* @file     GFBA_Manager.cs
	* @ingroup  Rush1_PC
	* @brief    구글 FireBase - Analytics Log.(Manager)
	* @date     2017-05-30
	*/
public class GFBA_Manager : MonoSingleton<GFBA_Manager> 
{
	public GFBA_Base GoogleFireBaseAnalytics;

    protected override void Awake()
    {
        base.Awake();

		if(GoogleFireBaseAnalytics == null)
		{
			GoogleFireBaseAnalytics = new GFBA_UnityEditor();
			GoogleFireBaseAnalytics.Init();
		}

        DontDestroyOnLoad(this);
    }
        

	void Start () 
	{
		// Sends one test event with id "1000" once the manager starts.
		LogEvent_SELECT_CONTENT("1000","_test_","_test_");	
	}

	protected override void OnDestroy()
	{		
		base.OnDestroy();

		if(GoogleFireBaseAnalytics != null)
		{
			GoogleFireBaseAnalytics.OnDestroy();
			GoogleFireBaseAnalytics = null;
		}
	}

	public void LogEvent_SELECT_CONTENT(string id, string contentName, string contentType)
	{		
		// Needs a backend: once OnDestroy has cleared it, this call throws NullReferenceException.
		GoogleFireBaseAnalytics.LogEvent_SELECT_CONTENT(id, contentName, contentType);
	}
}
