using UnityEngine;

/// <summary>
/// The dimming plane behind an active skill: fades in while the skill pauses the battle and fades
/// out after.
/// </summary>
public class BlackScreenPlane : ScreenPlane
{
	private CameraEffector.ScreenPlaneSetting _setting;

	public static BlackScreenPlane Create(Transform trCamera, tk2dCamera cam, float distance, int layer, CameraEffector.ScreenPlaneSetting setting)
	{
		BlackScreenPlane plane = createPlane<BlackScreenPlane>("BlackScreenPlane", trCamera, cam, distance, setting);
		plane.cachingGO.layer = layer;
		plane._setting = setting;
		plane.SetActive(false);
		return plane;
	}

	public void FadeStart(bool bFadeIn)
	{
		if (bFadeIn)
		{
			SetActive(true);
			fadeTo(1f, _setting.fadeInSpeed);
		}
		else if (IsActive())
		{
			fadeTo(0f, _setting.fadeOutSpeed);
		}
	}
}
