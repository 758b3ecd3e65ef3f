using UnityEngine;

public static class CurrentBundleVersion
{
	// 실제 번들 적용시 반드시 버젼을 바꿔줘야 한다.
#if UNITY_5 && !RBUNDLE_4
	public static readonly string version = "1.1";
#else
	public static readonly string version = "1.0";
#endif
}
