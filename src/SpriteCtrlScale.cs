using UnityEngine;

/// <summary>
/// The scale node of a battle sprite: carries the real-time scale (charge, transformation,
/// berserk ...) for everything under it.
/// </summary>
public class SpriteCtrlScale : CachingMonoBehaviour
{
	private float _scaleRealTime = 1f;

	public static SpriteCtrlScale Create(Transform trParent)
	{
		GameObject go = new GameObject("CtrlScale");
		SpriteCtrlScale ctrl = go.AddComponent<SpriteCtrlScale>();
		ctrl.SetParent(trParent);
		return ctrl;
	}

	public float scaleRealTime
	{
		get { return _scaleRealTime; }
		set
		{
			_scaleRealTime = value;
			cachingTR.localScale = new Vector3(value, value, value);
		}
	}
}
