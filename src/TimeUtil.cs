/*
 * Keeps frame-timing figures and routes in-game changes to Time.timeScale. A single instance, kept
 * across scenes, is reached through s_This, and each static entry point does nothing, or falls
 * back to Unity's value, when it is absent. Update measures its own delta, averages per-frame FPS
 * over half-second windows and ramps the ending slow-motion. LateUpdate blends three deltas into
 * deltaTime. In-game scale is base scale times the current factor, and every write goes through
 * setTimeScale so SoundManager is told.
 */
using UnityEngine;

public class TimeUtil : MonoBehaviour
{
	//-------------------------------------------------
	// Time Delta
	//-------------------------------------------------
    // An update frequency in seconds.
    const float c_updateInterval = 0.5f;

    // --------------------------------
    // Display Frame Rate
    // --------------------------------
    static TimeUtil s_This = null;		// Singleton
    /// <summary>
    /// Blended delta returned by deltaTime, refreshed in LateUpdate.
    /// </summary>
    float _deltaTime = 0.0f;

	// Frame Rate
	float _fps;

	// To FPSViewer
	DevModeDisplay _DevModeDisplay;

	/// <summary>
	/// Together these give a real-time delta scaled by timeScale, so it is zero while the game is
	/// paused.
	/// </summary>
	float _lastFrame = 0f;
	float _myDelta = 0f;

	float _accum = 0; // FPS accumulated over the interval
	int _frames = 0; // Frames drawn over the interval
	float _recalcFpsTimeLeft = 0; // Left time for current interval

	// --------------------------------
    // TImeScale Vals
    // --------------------------------
    public delegate void FuncInGameEndingSlow();

    /// <summary>
    /// Accumulated ramp time for the ending slow. Its fifth power is added to the factor each
    /// frame.
    /// </summary>
    float _endingSlowUpdateTime = 0f;
    /// <summary>
    /// Non-null only while an ending slow runs. It blocks factor changes and a second start.
    /// </summary>
    FuncInGameEndingSlow _funcInGameEndingSlowDone = null;

    float _inGamePlayTimeFactor = 1f;
    //--------------------------------
    // Interface
    //--------------------------------
	
	void Awake() {
		s_This = this;
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start () {
        _lastFrame = Time.realtimeSinceStartup;
		_myDelta = Time.smoothDeltaTime;
		_recalcFpsTimeLeft = c_updateInterval;
	}
	
	void OnDestroy() {
		s_This = null;
		_DevModeDisplay = null;
	}

	void OnApplicationPause( bool bPause ){
		// On resume, restarts the real-time reference so time spent in the background is not
		// counted as one frame.
		if(bPause == false){
			_lastFrame = Time.realtimeSinceStartup;
		}
	}

	void Update() {
		// --------------
		// FPS 계산
		// --------------
		float nowTime = Time.realtimeSinceStartup;
		// Calculate my own delta
		// This is because Time.deltaTime doesn't take timeScale=0 into account
		_myDelta = (nowTime - _lastFrame) * Time.timeScale;
		_lastFrame = nowTime;
		
		// FPSViewer 계산
		float timescale = Time.unscaledDeltaTime;
		
		// Sums each frame's instant FPS. With 0.02 s frames each adds 50, so after about 25 frames
		// the half second is used up and _fps becomes 1250 / 25 = 50.
		_accum += 1f / timescale;
		_recalcFpsTimeLeft -= timescale;
		_frames++;
		
		if( _recalcFpsTimeLeft <= 0.0f ){
			_fps = _accum / _frames;
			_recalcFpsTimeLeft = c_updateInterval;
			_accum = 0.0f;
			_frames = 0;
			// The result is pushed only when a display is linked and FPS display is switched on in
			// Info_Manager's test settings.
			if(_DevModeDisplay != null && MonoSingleton<Info_Manager>.instance.Test.bDisplay_FPS ){
				_DevModeDisplay.FPSViewer(_fps);
			}
		}

		// --------------
		// EndingSlow
		// --------------
		if(_funcInGameEndingSlowDone != null && Time.timeScale != 0f){
			// Runs only while an ending slow is active and the game is not paused, so pausing
			// freezes the ramp.
			_endingSlowUpdateTime += Time.deltaTime * Info_Def.VAL.inGameEndingSlow.speed;
			// The fifth power keeps early steps tiny and then climbs fast: a ramp time of 0.5 adds
			// about 0.03, and a ramp time of 1 adds 1 per frame.
			_inGamePlayTimeFactor += Mathf.Pow(_endingSlowUpdateTime, 5f); // 강제 가속
			if( _inGamePlayTimeFactor >= c_InGamePlayTimeFactor_x1 ){
				_endingSlowUpdateTime = 0f;
				// The callback runs before the field is cleared, so a StartEndingSlow call from
				// inside it returns false. Afterwards the factor is clamped to x1 so no overshoot
				// remains.
				_funcInGameEndingSlowDone();
				_funcInGameEndingSlowDone = null;
				_inGamePlayTimeFactor = c_InGamePlayTimeFactor_x1;
			}
			setInGameTimeScale();
		}
	}

	/// <summary>
	/// Equal-weight mean of Unity's delta, its smoothed delta and _myDelta.
	/// </summary>
	void LateUpdate(){
		// Average of the three delta measurements
		_deltaTime = (Time.deltaTime + Time.smoothDeltaTime + _myDelta) * 0.33333f;
	}

	public static float deltaTime {
		get{ 
			// Falls back to Unity's delta when no instance exists.
			if(s_This == null) return Time.deltaTime;
			return s_This._deltaTime;
		}
	}

	public static void LinkToDevModeDisplay(DevModeDisplay dmd) {
		if(s_This != null){
			s_This._DevModeDisplay = dmd;
		}
	}




	public static float timeScale {
		get{ return Time.timeScale; }
	}

	public static void TimeScale_Reset() {
		if(s_This != null){
			s_This.setTimeScaleReset();
		}
	}

	void setTimeScaleReset() {
		resetInGameTimeVariables();
		setTimeScale(1f);
	}

	/// <summary>
	/// Single write point for Time.timeScale. SoundManager is told of each new value when it
	/// exists.
	/// </summary>
	void setTimeScale( float fTimeScale ){
		Time.timeScale = fTimeScale;
		if(MonoSingleton<SoundManager>.instance != null){
			MonoSingleton<SoundManager>.instance.NotifyTimeScaleChanged(fTimeScale);
		}
		

	}


	//---------------------------------------------------------------------
	// IG TimeScale Utill
	//---------------------------------------------------------------------
	float c_InGamePlayTimeScale_Base 		{ get{ return Info_Def.VAL.inGamePlayTimeScale.fBaseScale;		} }
	float c_InGamePlayTimeFactor_x1 		{ get{ return Info_Def.VAL.inGamePlayTimeScale.fFactor_x1;		} }
	float c_InGamePlayTimeFactor_x2 		{ get{ return Info_Def.VAL.inGamePlayTimeScale.fFactor_x2;		} }
	float c_InGamePlayTimeFactor_x3 		{ get{ return Info_Def.VAL.inGamePlayTimeScale.fFactor_x3;		} }

	public static void OnLoadInGameStageObject(){
		if(s_This != null){
			s_This.resetInGameTimeVariables();
		}
	}

	public static void InGamePlayTimeFactor_Set( int iFastPlayTimes ) {
		if(s_This != null){
			float factor = 1.0f;
			switch(iFastPlayTimes){
			case (int)Info_IG.E_FastPlayTimes.x2: factor = s_This.c_InGamePlayTimeFactor_x2; break;
			case (int)Info_IG.E_FastPlayTimes.x3: factor = s_This.c_InGamePlayTimeFactor_x3; break;
			// Any value other than x2 or x3 selects the x1 factor.
			default: factor = s_This.c_InGamePlayTimeFactor_x1; break;
			}
			s_This.setInGamePlayTimeFactor(factor);
		}
	}

	public static void InGamePlayTimeScale_Pause(){
		if(s_This != null){
			s_This.pauseInGamePlayTimeScale();
		}
	}

	public static void InGamePlayTimeScale_Resume(){
		if(s_This != null){
			s_This.resumeInGamePlayTimeScale();
		}
	}

	/// <summary>
	/// Cancels any ending slow without calling its callback and returns to the x1 factor.
	/// </summary>
	void resetInGameTimeVariables() {
		resetEndingSlowVariables();
		_inGamePlayTimeFactor = c_InGamePlayTimeFactor_x1;
		setInGameTimeScale();
	}

	bool playStartEndingSlow( FuncInGameEndingSlow func ) {
		// Only one ending slow runs at a time. The factor jumps to the configured start value,
		// then rises in Update toward x1.
		if(_funcInGameEndingSlowDone == null){
			_funcInGameEndingSlowDone = func;
			_endingSlowUpdateTime = 0f;
			_inGamePlayTimeFactor = Info_Def.VAL.inGameEndingSlow.startFactor;
			setInGameTimeScale();
			return true;
		}
		return false;
	}

	void resetEndingSlowVariables() {
		_funcInGameEndingSlowDone = null;
		_endingSlowUpdateTime = 0f;
	}

	public static bool StartEndingSlow( FuncInGameEndingSlow func ) {
		if(s_This != null){
			return s_This.playStartEndingSlow(func);
		}
		return false;
	}

	void setInGamePlayTimeFactor( float fTimeFactor ) {
		// Speed changes are ignored while an ending slow controls the factor.
		if(_funcInGameEndingSlowDone != null) return;
		if(_inGamePlayTimeFactor != fTimeFactor){
			_inGamePlayTimeFactor = fTimeFactor;
			setInGameTimeScale();
		}
	}

	void pauseInGamePlayTimeScale() {
		setTimeScale(0f);
	}

	void resumeInGamePlayTimeScale() {
		// Pausing sets scale 0 without touching the factor, so resuming restores base scale times
		// the factor kept from before.
		setInGameTimeScale();
	}

	void setInGameTimeScale() {
		setTimeScale(c_InGamePlayTimeScale_Base*_inGamePlayTimeFactor);
	}
}
