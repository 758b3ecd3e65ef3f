using UnityEngine;

/// <summary>
/// A colour plane set just in front of the game camera that covers the screen and fades its alpha
/// in real time (slow motion and pauses do not slow it).
/// </summary>
public class ScreenPlane : CachingMonoBehaviour
{
	protected Material _material;
	protected Color _color;
	protected float _alpha;			// 0: clear, 1: the setting's colour.
	protected float _alphaTarget;
	protected float _fadeSpeed;

	public float alpha { get { return _alpha; } }

	protected static T createPlane<T>(string name, Transform trCamera, tk2dCamera cam, float distance, CameraEffector.ScreenPlaneSetting setting) where T : ScreenPlane
	{
		GameObject go = new GameObject(name);
		T plane = go.AddComponent<T>();
		Transform tr = plane.cachingTR;
		tr.parent = trCamera;
		tr.localPosition = new Vector3(0f, 0f, distance);
		tr.localRotation = Quaternion.identity;
		float width = cam == null ? 1280f : cam.nativeResolutionWidth;
		float height = cam == null ? 720f : cam.nativeResolutionHeight;
		tr.localScale = new Vector3(width, height, 1f);

		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		plane._material = new Material(Shader.Find("Unlit/Transparent Colored"));
		renderer.sharedMaterial = plane._material;
		plane._color = setting.color;
		plane.applyAlpha(0f);
		return plane;
	}

	protected void fadeTo(float alphaTarget, float speed)
	{
		_alphaTarget = alphaTarget;
		_fadeSpeed = speed;
		// A zero speed (no fade time) jumps straight to the target.
		if (_fadeSpeed <= 0f)
			applyAlpha(_alphaTarget);
	}

	protected void applyAlpha(float a)
	{
		_alpha = Mathf.Clamp01(a);
		if (_material != null)
			_material.color = new Color(_color.r, _color.g, _color.b, _color.a * _alpha);
	}

	protected virtual void onFadeDone()
	{
		// A plane faded out leaves the screen.
		if (_alpha <= 0f)
			SetActive(false);
	}

	protected virtual void Update()
	{
		if (_alpha == _alphaTarget)
			return;

		float step = _fadeSpeed * Time.unscaledDeltaTime;
		applyAlpha(_alpha < _alphaTarget ? Mathf.Min(_alphaTarget, _alpha + step) : Mathf.Max(_alphaTarget, _alpha - step));
		if (_alpha == _alphaTarget)
			onFadeDone();
	}
}
