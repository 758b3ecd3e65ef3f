/*
 * Fades in, then onFadeDone starts a hold timer instead of finishing; Update counts the hold down
 * in unscaled time and then starts the fade-out. A negative _remainTime means no hold is running.
 */
using UnityEngine;

/// <summary>
/// A full-screen flash: fades in, holds for the setting's remain time, then fades out and hides.
/// </summary>
public class FlashBackPlane : ScreenPlane
{
	private CameraEffector.FlashBackSetting _setting;
	private float _remainTime;

	public static FlashBackPlane Create(Transform trCamera, tk2dCamera cam, float distance, CameraEffector.FlashBackSetting setting, bool bStart)
	{
		FlashBackPlane plane = createPlane<FlashBackPlane>("FlashBackPlane", trCamera, cam, distance, setting);
		plane._setting = setting;
		if (bStart)
			plane.FlashBackStart();
		else
			plane.SetActive(false);
		return plane;
	}

	public void FlashBackStart()
	{
		SetActive(true);
		applyAlpha(0f);
		// -1 keeps Update on the base fade until the fade-in ends.
		_remainTime = -1f;
		fadeTo(1f, _setting.fadeInSpeed);
		if (_alpha >= 1f)
			onFadeDone();
	}

	protected override void onFadeDone()
	{
		if (_alpha >= 1f)
			_remainTime = _setting.fadeInRemainTime;	// hold, then fade out
		else
			base.onFadeDone();
	}

	protected override void Update()
	{
		if (_remainTime >= 0f)
		{
			_remainTime -= Time.unscaledDeltaTime;
			// The hold has run out, so base.Update drives the fade-out from the next frame; its
			// end reaches onFadeDone with alpha below 1.
			if (_remainTime < 0f)
				fadeTo(0f, _setting.fadeOutSpeed);
			if (_alpha <= 0f)
				base.onFadeDone();
			return;
		}
		base.Update();
	}
}
