/*
 * Provides a handler for double-clicking login in development mode.
 */
using UnityEngine;

public class DevModeLoginSetting : CachingMonoBehaviour
{
	public void OnDoubleClickLogin_DevelopMode()
	{
	}
}
