using UnityEngine;

/// <summary>
/// The position node of a battle sprite: its height above the ground and the hit reactions drawn
/// on it, a short recoil when hit and, on death, the flight up and the fall back to the ground,
/// after which the owner hears that the dead motion is done.
/// </summary>
public class SpriteCtrlPos : CachingMonoBehaviour
{
	const float c_RecoilTime = 0.15f;
	const float c_RecoilDist = 6f;			// 평타 피격 밀림 (캐릭터 스케일 1 기준)
	const float c_CriticalRate = 2f;
	const float c_DeadFlyTime = 0.6f;
	const float c_DeadFlyHeight = 60f;

	private enum E_STATE { NONE, RECOIL, DEAD_FLY, DEAD }

	private ICharObj _charObj;
	private SpriteCharScene _owner;
	private float _charScale = 1f;
	private float _baseY;
	private E_STATE _state = E_STATE.NONE;
	private float _elapsed;
	private float _duration;
	private float _moveX;		// 이번 반응의 X 이동량 (방향 포함).
	private float _flyHeight;

	public float charScale { get { return _charScale; } }

	public static SpriteCtrlPos Create(ICharObj charObj, SpriteCharScene owner, Transform trParent)
	{
		GameObject go = new GameObject("CtrlPos");
		SpriteCtrlPos ctrl = go.AddComponent<SpriteCtrlPos>();
		ctrl.SetParent(trParent);
		ctrl._charObj = charObj;
		ctrl._owner = owner;
		return ctrl;
	}

	public void OnScaleChanged(float scale)
	{
		_charScale = scale;
	}

	public void SetLocalPosY(float posY)
	{
		_baseY = posY;
		if (_state == E_STATE.NONE)
			setPos(0f, 0f);
	}

	/// <summary>
	/// A hit: a recoil away from the hit direction (twice as far on a critical, further by the
	/// skill's knock-back); on a deadly hit the sprite flies up and falls down over the distance.
	/// </summary>
	public void DoDamageHitMotion(bool bBasicAttack, bool bDead, bool bCritical, bool bSheepState, float dirHit, float dirScaleX, float iDeadOrDamageKnockBack)
	{
		float dir = dirHit < 0f ? -1f : 1f;
		if (bDead)
		{
			_state = E_STATE.DEAD_FLY;
			_duration = c_DeadFlyTime;
			_moveX = dir * Mathf.Max(0f, iDeadOrDamageKnockBack) * _charScale;
			_flyHeight = c_DeadFlyHeight * _charScale;
		}
		else
		{
			if (_state == E_STATE.DEAD_FLY || _state == E_STATE.DEAD)
				return;
			float dist = (bBasicAttack ? c_RecoilDist : 0f) + Mathf.Max(0f, iDeadOrDamageKnockBack);
			if (bCritical)
				dist *= c_CriticalRate;
			if (dist <= 0f)
				return;
			_state = E_STATE.RECOIL;
			_duration = c_RecoilTime;
			_moveX = dir * dist * _charScale;
		}
		_elapsed = 0f;
	}

	public void CancelDamageUpdates()
	{
		if (_state == E_STATE.RECOIL)
		{
			_state = E_STATE.NONE;
			setPos(0f, 0f);
		}
	}

	// Lies down where it is, without the flight.
	public void SetForceDead()
	{
		_state = E_STATE.DEAD;
		setPos(0f, 0f);
	}

	public void OnResurrection()
	{
		_state = E_STATE.NONE;
		setPos(0f, 0f);
	}

	/// <summary>
	/// The piece motions of the death flight end by themselves; the owner is not told of them.
	/// </summary>
	public bool PrecheckOnAnimCompleted(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
	{
		return _state != E_STATE.DEAD_FLY;
	}

	private void setPos(float x, float y)
	{
		cachingTR.localPosition = new Vector3(x, _baseY + y, 0f);
	}

	private void Update()
	{
		if (_state != E_STATE.RECOIL && _state != E_STATE.DEAD_FLY)
			return;
		if (_owner != null && _owner.Ani_IsPaused())
			return;

		_elapsed += Time.deltaTime;
		float t = _duration <= 0f ? 1f : Mathf.Clamp01(_elapsed / _duration);
		if (_state == E_STATE.RECOIL)
		{
			// Out and back: the furthest point at half time.
			setPos(_moveX * Mathf.Sin(t * Mathf.PI), 0f);
			if (t >= 1f)
			{
				_state = E_STATE.NONE;
				setPos(0f, 0f);
			}
		}
		else
		{
			// A parabola from the ground to the fly height and down again.
			setPos(_moveX * t, _flyHeight * 4f * t * (1f - t));
			if (t >= 1f)
			{
				_state = E_STATE.DEAD;
				if (_owner != null)
					_owner.Ani_PlayDeadLieDown();
				if (_charObj != null)
					_charObj.Notify_DeadMotionDone();
			}
		}
	}
}
