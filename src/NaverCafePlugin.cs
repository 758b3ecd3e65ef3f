using UnityEngine;

public class NaverCafePlugin
{
	public static bool isInit = false;
    public static bool isOnceExecuteHome;

	public static void Init ()
	{
		isInit = true;
	}

    /// <summary>
    /// Sets a one-shot flag. Whatever reads it decides when it is consumed.
    /// </summary>
    public static void ExecuteHome()
    {
        // 자동실행 설정이 꺼져 있을 때 CafeHome 버튼을 눌렀을 경우 단 한번만 Cafe 바로가기를 실행해 주기 위해 사용
        isOnceExecuteHome = true;
    }

    public static void EnableAutoExcuteHome( bool enable )
    {
        // The flag is the inverse: with auto-execute turned off, the home page runs once.
        isOnceExecuteHome = !enable;
        Debug.Log("isOnceExecuteHome : " + isOnceExecuteHome);
    }
}
