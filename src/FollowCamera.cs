/*
 * On Start, places this object half of a 1280-wide screen past the current map's start X and
 * reports that X to StageManager. For example, a start of 0 puts it at 640.
 */
using UnityEngine;

public class FollowCamera : MonoSingleton<FollowCamera> 
{
	private void Start()
	{
		StageManager manager = MonoSingleton<StageManager>.instance;
		Transform tr = cachingTR;
		float halfScreenSizeXs = 640f;
		Vector3 pos = tr.localPosition;
		pos.x = manager.Get_CurrMapStartPosX() + halfScreenSizeXs;
		tr.localPosition = pos;
		manager.OnInGameCameraPosChanged(pos.x, halfScreenSizeXs);
	}
}
