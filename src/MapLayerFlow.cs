/*
 * Shifts this object along x each physics step, against camera velocity scaled by _moveSpeed; a
 * zero speed disables it in Awake.
 */
using UnityEngine;

public class MapLayerFlow : CachingMonoBehaviour
{
	[SerializeField] float _moveSpeed;

	void Awake()
	{
		if (_moveSpeed == 0f)
			enabled = false;
	}

	void FixedUpdate()
	{
		var cameraVelocity = CameraEffector.GetCameraVelocity();

		if (cameraVelocity == 0f)
			return;

		// Example: velocity 2, speed 0.5, step 0.02 moves it 0.02 units left per step.
		var moveValue = cameraVelocity * _moveSpeed * Time.fixedDeltaTime;

		if (moveValue == 0f)
			return;

		var tr = cachingTR;
		var pos = tr.localPosition;
		pos.x -= moveValue;
		tr.localPosition = pos;
	}
}
