/*
 * Android analytics backend that gets a Java-side singleton through a static GetInstance call and
 * forwards select-content events to it. Calls before Init or after OnDestroy do nothing because of
 * the null checks.
 */
using UnityEngine;

/** 
	* @file     GFBA_Android.cs
	* @ingroup  Rush1_PC
	* @brief    구글 FireBase - Analytics Log 구글.
	* @date     2017-05-30
	*/
public class GFBA_Android : GFBA_Base 
{
	private AndroidJavaObject _GFBAJavaObj;
	private static string UnityClassName = "com.zenvotor.firebase.Analytics";

	public override void Init()
	{
		if(_GFBAJavaObj == null)
		{
			// The class handle is disposed right after use; only the returned instance is kept.
			using (AndroidJavaClass classObj = new AndroidJavaClass(UnityClassName))
			{
				_GFBAJavaObj = classObj.CallStatic<AndroidJavaObject>("GetInstance");
			}
		}
	}
	public override void LogEvent_SELECT_CONTENT(string id, string contentName, string contentType)
	{
		if(_GFBAJavaObj != null)
		{
			_GFBAJavaObj.Call("LogEvent_SelectContent",id, contentName, contentType);
		}
	}
	public override void OnDestroy()
	{
		if(_GFBAJavaObj != null)
		{
			_GFBAJavaObj.Dispose();
		}
		_GFBAJavaObj = null;
	}
	
}
