/*
 * Moves this object's transform up or down by a total equal to the gravity value, spread evenly
 * over fMaxTime in fixed-timestep steps. When the time is up it reports the end once through the
 * callback given to InitGravity. Awake leaves the component disabled until InitGravity enables it.
 */
using UnityEngine;


public class Gravity_Base : CachingMonoBehaviour {
	public delegate void delegateGravityBaseEnd (Gravity_Base grabity, Char targetChar);
	private delegateGravityBaseEnd deleBaseEnd;

	private Char				_targetChar;
	private int					iGravityValue;
	private float				fMaxTime;
	private float				t;
	private float				MoveSpeed = 0.05f;

	public void InitGravity (delegateGravityBaseEnd deleEnd, Char targetChar, int gravityValue, float maxTime)
	{
		deleBaseEnd						= deleEnd;
		_targetChar						= targetChar;
		iGravityValue					= gravityValue;
		fMaxTime						= maxTime;
		t								= 0f;
		// The step is taken from the fixed timestep at init, so each FixedUpdate advances t by
		// fixedDeltaTime.
		MoveSpeed						= Time.fixedDeltaTime;

		enabled							= true;
	}

	private void Awake () 
	{
		t								= 0f;
	
		enabled							= false;
	}

	protected override void OnDestroy()
	{
		deleBaseEnd						= null;
		_targetChar						= null;

		base.OnDestroy();
	}

	private void FixedUpdate () 
	{
		Vector3 pos	= transform.position;

		// This is the number of fixed steps in the whole span. For example, fMaxTime 0.5 with a
		// step of 0.02 gives 25 steps, so a gravity value of 2 adds 0.08 to y per step and 2 in
		// total.
		float	moveDiv	= fMaxTime / MoveSpeed;
		pos.y += iGravityValue / moveDiv;
		transform.position	= pos;

		t += MoveSpeed;

		if (t >= fMaxTime) {
			t 			= fMaxTime;

			if (deleBaseEnd != null) {
				deleBaseEnd(this, _targetChar);
				deleBaseEnd			= null;
				enabled				= false;
			}
		}
	}
}
