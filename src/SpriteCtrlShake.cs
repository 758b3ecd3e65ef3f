using UnityEngine;

/// <summary>
/// Shakes its object sideways. A state shake (stun, heavy hit) and an animation-event shake run
/// side by side and add up; each swings at its amplitude and dies down over its time. Skill pauses
/// freeze it.
/// </summary>
public class SpriteCtrlShake : CachingMonoBehaviour
{
	const float c_Frequency = 40f;		// 흔들림 각속도 (rad/s)

	private struct ShakeInfo
	{
		public float amplitude;
		public float lifeTime;
		public float elapsed;

		public bool isActive { get { return amplitude != 0f && elapsed < lifeTime; } }

		public void Start(float x, float time)
		{
			amplitude = x;
			lifeTime = time;
			elapsed = 0f;
		}

		public float Offset()
		{
			if (!isActive)
				return 0f;
			float fade = 1f - elapsed / lifeTime;
			return amplitude * fade * Mathf.Sin(elapsed * c_Frequency);
		}
	}

	private ShakeInfo _byState;
	private ShakeInfo _byTrigger;
	private bool _paused;
	private float _appliedX;	// 지금 더해져 있는 흔들림.

	public static SpriteCtrlShake Create(GameObject go)
	{
		return go.AddComponent<SpriteCtrlShake>();
	}

	public void ShakeByState(float x, float time)
	{
		_byState.Start(x, time);
	}

	public void ShakeByTriggerEvent(float x, float time)
	{
		_byTrigger.Start(x, time);
	}

	public void ShakeSetPause(bool bPause)
	{
		_paused = bPause;
	}

	public void ShakeCancelByState()
	{
		_byState = new ShakeInfo();
		apply();
	}

	public void ShakeCancelByTriggerEvent()
	{
		_byTrigger = new ShakeInfo();
		apply();
	}

	private void Update()
	{
		if (_paused || (!_byState.isActive && !_byTrigger.isActive))
			return;

		float dt = Time.deltaTime;
		if (_byState.isActive) _byState.elapsed += dt;
		if (_byTrigger.isActive) _byTrigger.elapsed += dt;
		apply();
	}

	private void apply()
	{
		// Only the change of the offset is applied, so whatever else moves the object keeps its place.
		float offsetX = _byState.Offset() + _byTrigger.Offset();
		Vector3 pos = cachingTR.localPosition;
		pos.x += offsetX - _appliedX;
		cachingTR.localPosition = pos;
		_appliedX = offsetX;
	}
}
