/*
 * Provides camera effects for the in-game view through static methods that forward to the single
 * live instance in This, falling back to Camera.main, UICamera.mainCamera or fixed 1280x720 values
 * when no instance exists. Start must run first: it caches the tk2d game camera, the UI camera and
 * the parent transform, and builds the black screen plane. LateUpdate measures the parent's
 * horizontal speed each frame. Shake requests pass an option check and then drive one iTween shake
 * on the game camera. The game-end notification fades and hides both planes and switches shaking
 * off for good.
 */
using UnityEngine;
using System;



public class CameraEffector : CachingMonoBehaviour
{
	#region [static fields]
	/// <summary>
	/// Set in Start and cleared in OnDestroy; every static method checks it for null before use.
	/// </summary>
	public static CameraEffector This = null;
	#endregion

	#region [static methods]
	public static void SetCameraZoomFactor(float zoomFactor)
	{
		if (This != null) {
			This.setCameraZoomFactor(zoomFactor);
		}
	}

	public static float GetScreenWidth() {
		return (This == null) ? 1280: This.screenWidth;
	}

	public static float GetCameraVelocity() {
		return (This == null) ? 0: This.cameraVelocity;
	}

	public static Camera GetGameCamera() {
		return (This == null) ? Camera.main: This._gameCamera;
	}

	public static Vector3 GetGameCameraPosition() {
		Camera camera = GetGameCamera();
		return (camera == null) ? Vector3.zero: camera.transform.position;
	}
	
	public static Camera GetUICamera() {
		return (This == null) ? UICamera.mainCamera: This._uiCamera;
	}

	public static void GetGameCameras(out Camera gameCamera, out Camera uiCamera) {
		if (This == null) {
			gameCamera = Camera.main;
			uiCamera = UICamera.mainCamera;
		}
		else {
			gameCamera = This._gameCamera;
			uiCamera = This._uiCamera;
		}
	}

	/// <summary>
	/// Ratio of the 1280x720 layout to the UI camera's pixel size: a 1920x1080 view gives rateX =
	/// 1280/1920 ≈ 0.667, and rateY comes out the same.
	/// </summary>
	public static void GetCameraRateXY(out float rateX, out float rateY) {
		Camera uiCamera = GetUICamera();
		rateX = 1280f/uiCamera.pixelWidth;
		rateY = 720f/uiCamera.pixelHeight;
	}

	/// <summary>
	/// Inverse of GetCameraRateXY, and it also returns the pixel size: a 1920x1080 view gives rateX
	/// = 1.5 and rateY = 1.5.
	/// </summary>
	public static void GetScreenRateXY(out float rateX, out float rateY, out int pixelWidth, out int pixelHeight) {
		Camera uiCamera = GetUICamera();
		pixelWidth = uiCamera.pixelWidth;
		pixelHeight = uiCamera.pixelHeight;
		rateX = (float)pixelWidth/1280;
		rateY = (float)pixelHeight/720;
	}

	public static bool CheckVisibility(ref Vector3 posWorld, out Vector3 posUI) {
		return HUDText.CheckVisibility(
			(This == null) ? Camera.main: This._gameCamera
			, posWorld, out posUI);
	}

	public static bool CheckVisibility(ref Vector3 posUI) {
		return HUDText.CheckVisibility(
			(This == null) ? Camera.main: This._gameCamera
			, ref posUI);
	}

	public static void AdjustPosUI(Transform tr, ref Vector3 posUI) {
		HUDText.AdjustPosUI(
			(This == null) ? UICamera.mainCamera: This._uiCamera
			, tr, ref posUI);
	}

	/// <summary>
	/// Projects posWorld into game-camera viewport space, then lets HUDText.AdjustPosUI place tr
	/// using the UI camera; posWorld is only read.
	/// </summary>
	public static void CalcPosUI(Transform tr, ref Vector3 posWorld) {
		Camera gameCamera, uiCamera;
		GetGameCameras(out gameCamera, out uiCamera);
		Vector3 posUI = gameCamera.WorldToViewportPoint(posWorld);
		HUDText.AdjustPosUI(uiCamera, tr, ref posUI);
	}

	/// <summary>
	/// Does the same projection for trHudTarget's position, places trHudSet, and copies the
	/// adjusted viewport x and y into pos2D.
	/// </summary>
	public static void CalcPosUI(Transform trHudSet, Transform trHudTarget
		, out Vector2 pos2D) {
		Camera gameCamera, uiCamera;
		GetGameCameras(out gameCamera, out uiCamera);
		Vector3 posUI = gameCamera.WorldToViewportPoint(trHudTarget.position);
		HUDText.AdjustPosUI(uiCamera, trHudSet, ref posUI);
		pos2D.x = posUI.x;
		pos2D.y = posUI.y;
	}

	public static Vector3 WorldToScreenPoint(Transform tr) {
		Camera uiCamera = GetUICamera();
		return uiCamera.WorldToScreenPoint(tr.position);
	}
	
	public static float CalcGroundCullNormalizedY(Transform trChar, float fGroundCullOffsetY) {
		return (This == null) ? 0: CalcGroundCullNormalizedY(This._gameCamera, trChar, fGroundCullOffsetY);
	}
	/// <summary>
	/// Returns the viewport y of a point fGroundCullOffsetY above the character, where 0 is the
	/// bottom edge and 1 the top; a null camera returns 0.
	/// </summary>
	public static float CalcGroundCullNormalizedY(Camera camera, Transform trChar, float fGroundCullOffsetY) {
		if (camera == null) return 0;
		Vector3 posCull = trChar.position;
		posCull.y += fGroundCullOffsetY;
		Vector3 vp = camera.WorldToViewportPoint(posCull);
		return vp.y;
	}

	public static void FlashBackStart() {
		if (This != null) {
			This.flashBackStart();
		}
	}

	public static void FlashBackForceFinish() {
		if (This != null) {
			This.flashBackForceFinish();
		}
	}

	public static void ActiveSkillPauseBack(bool bFadeIn) {
		if (This != null) {
			This.activeSkillPauseBack(bFadeIn);
		}
	}

	public static bool IsBlackScreenVisible() {
		return (This == null) ? false: This.isBlackScreenVisible;
	}

	/// <summary>
	/// A zero time or zero amount returns before the instance lookup; bIgnorable lets the request
	/// be dropped while another shake is running.
	/// </summary>
	public static void ShakePositionY(float amountVal, float time, bool bIgnorable=false)
	{
		if (time <= 0 || amountVal == 0) return;
		if (This != null) {
			This.shakePositionY(amountVal, time, bIgnorable);
		}
	}

	public static void ShakePosition(float amountValXY, float time, bool bIgnorable=false)
	{
		if (time <= 0 || amountValXY == 0) return;
		if (This != null) {
			This.shakePosition(amountValXY, time, bIgnorable);
		}
	}

	/// <summary>
	/// Only time is checked here, so a zero vector still restarts the shake and resets the camera's
	/// local position.
	/// </summary>
	public static void ShakePosition(Vector3 amount, float time, bool bIgnorable=false)
	{
		if (time <= 0) return;
		if (This != null) {
			This.shakePosition(ref amount, time, bIgnorable);
		}
	}

	public static void Pause()
	{
		if (This != null) {
			This.pause();
		}
	}

	public static void Resume()
	{
		if (This != null) {
			This.resume();
		}
	}

	public static void OnCineBattleCryEfxStart()
	{
		if (This != null) {
			This.onCineBattleCryEfxStart();
		}
	}

	public static void OnCineBattleCryEfxFinish(ICharObj battleCryCharObj)
	{
		if (This != null) {
			This.onCineBattleCryEfxFinish(battleCryCharObj);
		}
	}

	public static void Notify_OptionChanged_CameraShake(bool useCameraShake)
	{
		if (This != null) {
			This.onOptionChanged_CameraShake(useCameraShake);
		}
	}

	public static void Notify_InGameEnd()
	{
		if (This != null) {
			This.onGameEnd();
		}
	}
	#endregion
	
	#region [inner classes, structs]
	/// <summary>
	/// Holds the color and fade times of a full-screen plane. fadeInSpeed and fadeOutSpeed turn
	/// each time into a rate per second: 0.2 s gives 5, and a time of zero or less gives 0.
	/// </summary>
	[Serializable]
	public class ScreenPlaneSetting
	{
		public Color	color = new Color32(0,0,0, 200);
		public float	fadeInTime = 0.2f;
		public float	fadeOutTime = 0.2f;
		public ScreenPlaneSetting(byte r, byte g, byte b, byte a, float inTime, float outTime)
		{
			color = new Color32(r, g, b, a);
			fadeInTime = inTime;
			fadeOutTime = outTime;
		}
		public float fadeInSpeed {
			get { return fadeInTime <= 0 ? 0: 1f/fadeInTime; }
		}
		public float fadeOutSpeed {
			get { return fadeOutTime <= 0 ? 0: 1f/fadeOutTime; }
		}
	}
	
	/// <summary>
	/// Adds a third timing value, fadeInRemainTime, which travels with the fade settings into
	/// FlashBackPlane.Create.
	/// </summary>
	[Serializable]
	public class FlashBackSetting : ScreenPlaneSetting
	{
		public float	fadeInRemainTime = 0.05f;
		public FlashBackSetting(byte r, byte g, byte b, byte a, float inTime, float remainTime, float outTime)
			: base(r, g, b, a, inTime, outTime)
		{
			fadeInRemainTime = remainTime;
		}
	}
	#endregion
	
	#region [member variables]
	Transform		_parentTR = null;
	tk2dCamera		_gameCameraTK2D = null;
	Camera			_gameCamera = null;
	GameObject		_gameCameraGO = null;
	Transform		_gameCameraTR = null;
	Camera			_uiCamera = null;

	/// <summary>
	/// These are hidden in the inspector but still serialized, so saved values replace these
	/// constructor defaults.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	ScreenPlaneSetting _blackScreenSetting = new ScreenPlaneSetting(0,0,0, 200, 0.2f, 0.2f);
	[SerializeField]
	[HideInInspector]
	FlashBackSetting _flashBackSetting = new FlashBackSetting(255,255,255,255, 0.1f, 0.05f, 0.5f);
	BlackScreenPlane	_backScreen = null;
	FlashBackPlane		_flashBackScreen = null;

	/// <summary>
	/// Holds the iTween component driving the current shake, or null when none is running;
	/// ignorable requests test for its presence.
	/// </summary>
	iTween shaker = null;

	/// <summary>
	/// Last seen parent X, compared in each LateUpdate to derive _cameraVelocityX.
	/// </summary>
	float _cameraPosPrevX = 640;

	float _cameraVelocityX = 0;

	/// <summary>
	/// Set by pause and cleared by resume; while it is set, LateUpdate leaves the velocity at zero.
	/// </summary>
	bool _puased = false;

	/// <summary>
	/// Cleared on the game-end path, and nothing in this class sets it back, so every later shake
	/// request is refused.
	/// </summary>
	bool _isEnableCameraEffect = true;

	#endregion
	#region [size]
	float screenWidth {
		get { return (_gameCameraTK2D == null) ? 1280: _gameCameraTK2D.nativeResolutionWidth; }
	}
	float visibleScreenWidth {
		get { return (_gameCameraTK2D == null) ? 1280: _gameCameraTK2D.nativeResolutionWidth; }
	}
	float visibleScreenHeight {
		get { return (_gameCameraTK2D == null) ? 720: _gameCameraTK2D.nativeResolutionHeight; }
	}
	#endregion
	#region [position]
	public Vector3 cameraPosition {
		get { return (_parentTR == null) ? Vector3.zero: _parentTR.position; }
	}
	public float cameraVelocity {
		get { return _cameraVelocityX; }
	}
	#endregion
	#region [activity]
	public bool isBlackScreenVisible {
		get { return (_backScreen == null) ? false: _backScreen.IsActive(); }
	}
	#endregion
	#region [system]
	void Start()
	{
		This = this;
		
		// cameraPosition reads this parent transform, so the velocity follows the parent and not
		// the camera, which shakes in local space.
		_parentTR = cachingTR.parent;

		_gameCamera = Camera.main;
		// Without a tk2dCamera the component removes itself at once, and OnDestroy then clears
		// This again.
		_gameCameraTK2D = _gameCamera.GetComponent<tk2dCamera>();
		if (_gameCameraTK2D == null) {
			Debug.LogError("There is no tk2dCamera!");
			DestroyImmediate(this);
			return;
		}
		_gameCameraGO = _gameCameraTK2D.gameObject;
		_gameCameraTR = _gameCameraTK2D.transform;


		_uiCamera = UICamera.mainCamera;
		
		// Seeding the previous X with the real position stops the first LateUpdate from reporting
		// a jump away from the 640 default.
		_cameraPosPrevX = cameraPosition.x;
		_cameraVelocityX = 0;

		float distance = 1;
		int layer = 5;
		// The black screen is created with distance 1 and layer 5 on the game camera; the
		// flash-back plane is left for flashBackStart to create.
		_backScreen = BlackScreenPlane.Create(this._gameCameraTR, this._gameCameraTK2D, distance, layer, _blackScreenSetting);
		_flashBackScreen = null;
	}

	protected override void OnDestroy()
	{
		This = null;

		_parentTR = null;
		_gameCameraTK2D = null;
		_gameCamera = null;
		_gameCameraGO = null;
		_gameCameraTR = null;
		_uiCamera = null;
		_backScreen = null;
	
		base.OnDestroy();
	}

	void LateUpdate()
	{
		// The reset comes first so the value reads zero on paused frames, zero-length frames and
		// frames where the parent did not move.
		_cameraVelocityX = 0;
		if (_puased) return;
		
		float dt = Time.unscaledDeltaTime;
		if (dt > 0) {
			float posX = this.cameraPosition.x;
			if (posX != _cameraPosPrevX) {
				// Unscaled time keeps the speed independent of Time.timeScale: moving from 640 to
				// 700 in a 0.02 s frame gives 3000 units per second.
				_cameraVelocityX = (posX - _cameraPosPrevX)/dt;
				_cameraPosPrevX = posX;
			}
		}
	}

	void onOptionChanged_CameraShake(bool useCameraShake)
	{
		// Only turning the option off cancels a running shake; turning it on waits for the next
		// request.
		if (!useCameraShake && shaker != null) {
			cancelShake();
		}
	}

	void SetDisableCameraEffect()
	{
		_isEnableCameraEffect = false;
		cancelShake();
	}
	#endregion
	#region [custom methods]
	void setCameraZoomFactor(float zoomFactor)
	{
		_gameCameraTK2D.ZoomFactor = zoomFactor;
	}

	void activeSkillPauseBack(bool bFadeIn)
	{
		if (_backScreen != null) {
			_backScreen.FadeStart(bFadeIn);
		}
	}

	void flashBackStart()
	{
		// The first call builds the plane, and later calls restart the existing one.
		if (_flashBackScreen == null) {
			float distance = 1;
			_flashBackScreen = FlashBackPlane.Create(
				this._gameCameraTR, this._gameCameraTK2D, distance, _flashBackSetting, true);
		}
		else {
			_flashBackScreen.FlashBackStart();
		}
	}

	void flashBackForceFinish()
	{
		if (_flashBackScreen != null) {
			_flashBackScreen.SetActive(false);
		}
	}

	/// <summary>
	/// Checks in order that effects are still enabled, that the user's camera-shake option is on,
	/// and, for ignorable requests only, that no shake is running. A request that is not ignorable
	/// replaces the running shake.
	/// </summary>
	bool isEnableShakePosition(bool bIgnorable)
	{
		if (!_isEnableCameraEffect)
			return false;

		if (!Info_Manager.instance.Option.useCameraShake)
			return false;
		
		if (bIgnorable && shaker != null)
			return false;

		return true;
	}

	protected void shakePositionY(float amountVal, float time, bool bIgnorable)
	{
		if (!isEnableShakePosition(bIgnorable)) return;

		Vector3 amount;
		amount.x = 0;
		amount.y = amountVal;
		amount.z = 0;

		doShakePosition(ref amount, time);
	}

	protected void shakePosition(float amountValXY, float time, bool bIgnorable)
	{
		if (!isEnableShakePosition(bIgnorable)) return;

		Vector3 amount;
		amount.x = amountValXY;
		amount.y = amountValXY;
		amount.z = 0;
		
		doShakePosition(ref amount, time);
	}

	protected void shakePosition(ref Vector3 amount, float time, bool bIgnorable)
	{
		if (!isEnableShakePosition(bIgnorable)) return;
		
		doShakePosition(ref amount, time);
	}

	/// <summary>
	/// Cancelling first keeps one shake at a time and starts each shake from local zero. The new
	/// iTween component is then stored in shaker so pause, resume and cancel can reach it.
	/// </summary>
	protected void doShakePosition(ref Vector3 amount, float time)
	{
		cancelShake();
		iTween.ShakePosition(
			this._gameCameraGO
			, iTween.Hash("amount", amount, "time", time, "islocal", true
			              , "oncomplete", "onShakeComplete")
			);
		shaker = _gameCameraGO.GetComponent<iTween>();
	}

	/// <summary>
	/// Disabling the iTween component freezes the shake where it is, and resume enables it again.
	/// </summary>
	protected void pause() 
	{
		_puased = true;
		if (shaker != null) {
			shaker.enabled = false;
		}
	}

	protected void resume() 
	{
		_puased = false;
		if (shaker != null) {
			shaker.enabled = true;
		}
	}

	void cancelShake()
	{
		// Restoring local zero is needed because a cancelled shake leaves the camera wherever
		// iTween last moved it.
		_gameCameraTR.localPosition = Vector3.zero;
		if (shaker != null) {
			DestroyImmediate(shaker);
			shaker = null;
		}
	}

	/// <summary>
	/// Named in the iTween oncomplete option; it restores local zero and clears shaker without
	/// destroying anything.
	/// </summary>
	void onShakeComplete() 
	{
		_gameCameraTR.localPosition = Vector3.zero;
		shaker = null;
	}

	void setCameraActive(bool bActive)
	{
		if (_gameCameraGO != null) {
			_gameCameraGO.SetActive(bActive);
		}
	}
	
	/// <summary>
	/// The battle-cry cinematic hides the whole game camera object until the finish call shows it
	/// again.
	/// </summary>
	void onCineBattleCryEfxStart()
	{
		setCameraActive(false);
	}
	
	void onCineBattleCryEfxFinish(ICharObj battleCryCharObj)
	{
		setCameraActive(true);
	}

	/// <summary>
	/// Fades the black screen out, hides the flash-back plane, then cancels any shake and blocks
	/// new ones.
	/// </summary>
	void onGameEnd()
	{
		activeSkillPauseBack(false);
		flashBackForceFinish();
		SetDisableCameraEffect();
	}
	#endregion
}
