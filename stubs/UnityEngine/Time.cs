// Stand-in for UnityEngine.Time: clocks driven by the frame loop in EngineHost (fixed frame length, scaled by timeScale).
namespace UnityEngine
{
	public static class Time
	{
		internal static float s_FrameLength = 1f / 30f;
		internal static float s_Time;
		internal static float s_UnscaledTime;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal static float s_FixedTime;
		internal static float s_LevelLoadTime;
		internal static int s_FrameCount;
		static float s_TimeScale = 1f;
		static float s_FixedDeltaTime = 0.02f;

		public static float time { get { return Engine.s_InFixed ? s_FixedTime : s_Time; } }
		public static float deltaTime { get { return Engine.s_InFixed ? s_FixedDeltaTime : s_DeltaTime; } }
		public static float unscaledTime { get { return s_UnscaledTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		/// <summary>
		/// Unity smooths this over several frames; here it is the plain scaled frame length.
		/// </summary>
		public static float smoothDeltaTime { get { return s_DeltaTime; } }
		public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = value > 0.0001f ? value : 0.0001f; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		/// <summary>
		/// Follows the fixed frame clock, not wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_UnscaledTime; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void BeginFrame()
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = s_FrameLength;
			s_DeltaTime = s_FrameLength * s_TimeScale;
			s_UnscaledTime += s_UnscaledDeltaTime;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = s_UnscaledTime = s_DeltaTime = s_UnscaledDeltaTime = s_FixedTime = s_LevelLoadTime = 0f;
			s_FrameCount = 0;
			s_TimeScale = 1f;
			s_FixedDeltaTime = 0.02f;
		}
	}
}
