/*
 * Holds a stage's serialized settings: movable-area corners, battle BGM, shadow intensity, camera
 * zoom factors and zoom time, an effects root, and layers that track the camera on x. OnStartStage
 * activates the stage and applies the initial zoom. PlayCameraZoom then moves to the in-game zoom,
 * either at once or over _cameraZoomPlayTime seconds through a coroutine. OnInGameCameraPosChanged
 * repositions each fixed-position layer whenever the camera's x changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapStageInfo : CachingMonoBehaviour
{
	[Serializable]
	public class FixedPosLayer
	{
		[SerializeField]
		private Transform _root;

		[SerializeField]
		private float _initPosX;

		public void OnInGameCameraPosChanged(float camPosX, float halfScreenX, float mapScaleX)
		{
			Vector3 localPosition = _root.localPosition;
			// The camera's left edge is divided by the map's x scale to get local units; for
			// example, init 10, cam 500, half-screen 400 and scale 2 give 10 + 100 / 2 = 60.
			localPosition.x = _initPosX + (camPosX - halfScreenX) / mapScaleX;
			_root.localPosition = localPosition;
		}
	}

	[SerializeField]
	[HideInInspector]
	private Vector2 _min;

	[SerializeField]
	[HideInInspector]
	private Vector2 _max;

	[SerializeField]
	[HideInInspector]
	private float _cameraZoomPlayTime;

	[HideInInspector]
	[SerializeField]
	private GameObject _efxRoot;

	[SerializeField]
	private Info_Sound.E_BGM_BATTLE _stageBGM = Info_Sound.E_BGM_BATTLE.Ingame01;

	[SerializeField]
	[HideInInspector]
	private float _shadowIntensity = 0.6f;

	[HideInInspector]
	[SerializeField]
	private float _cameraInitZoomFactor = 1f;

	[HideInInspector]
	[SerializeField]
	private float _cameraInGameZoomFactor = 1f;

	[SerializeField]
	[HideInInspector]
	private List<FixedPosLayer> _lstStaticLayer = new List<FixedPosLayer>();

	public Info_Sound.E_BGM_BATTLE stageBGM
	{
		get
		{
			return _stageBGM;
		}
	}

	public Vector2 areaMin
	{
		get
		{
			return _min;
		}
	}

	public Vector2 areaMax
	{
		get
		{
			return _max;
		}
	}

	public Vector2 areaCalcedMin
	{
		get
		{
			// Maps the local corner into world space through this object's transform, whereas
			// areaMin returns the raw local value.
			return cachingTR.TransformPoint(_min);
		}
	}

	public Vector2 areaCalcedMax
	{
		get
		{
			return cachingTR.TransformPoint(_max);
		}
	}

	public float shadowIntensity
	{
		get
		{
			return _shadowIntensity;
		}
	}

	protected override void OnDestroy()
	{
		_efxRoot = null;
		Util.ListDeleteAll(ref _lstStaticLayer);
		base.OnDestroy();
	}

	public void OnStartStage()
	{
		SetActive(true);
		CameraEffector.SetCameraZoomFactor(_cameraInitZoomFactor);
	}

	public void OnInGameCameraPosChanged(float camPosX, float halfScreenX)
	{
		if (_lstStaticLayer.Count != 0)
		{
			// Only the x scale is passed, because the layers are moved only along x.
			float x = cachingTR.localScale.x;
			using (List<FixedPosLayer>.Enumerator enumerator = _lstStaticLayer.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.OnInGameCameraPosChanged(camPosX, halfScreenX, x);
				}
			}
		}
	}

	public void NotifyStageEfxOptionChanged(bool bOn)
	{
		if (_efxRoot != null)
		{
			_efxRoot.SetActive(bOn);
		}
	}

	public Coroutine PlayCameraZoom()
	{
		Coroutine result = null;
		// Returns null when no coroutine runs: equal factors change nothing, and a play time of
		// zero or less applies the in-game zoom at once.
		if (_cameraInitZoomFactor != _cameraInGameZoomFactor)
		{
			if (_cameraZoomPlayTime > 0f)
			{
				result = StartCoroutine(co_playCameraZoom());
			}
			else
			{
				CameraEffector.SetCameraZoomFactor(_cameraInGameZoomFactor);
			}
		}
		return result;
	}

	private IEnumerator co_playCameraZoom()
	{
		float accumTime = 0f;
		float zoomFactor = _cameraInitZoomFactor;
		do
		{
			// Yields before the first step, so the zoom set by OnStartStage holds for one frame.
			yield return null;
			accumTime += TimeUtil.deltaTime;
			// While time remains, the zoom is interpolated; for example, a 1s play time from 1 to
			// 1.5 gives 1.25 at 0.5s. Once time runs out, the target is set exactly.
			if (accumTime < _cameraZoomPlayTime)
			{
				float ratio = accumTime / _cameraZoomPlayTime;
				zoomFactor = Mathf.Lerp(_cameraInitZoomFactor, _cameraInGameZoomFactor, ratio);
			}
			else
			{
				zoomFactor = _cameraInGameZoomFactor;
			}
			CameraEffector.SetCameraZoomFactor(zoomFactor);
		}
		while (accumTime < _cameraZoomPlayTime);
	}
}
