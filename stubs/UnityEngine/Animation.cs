// Stand-in for UnityEngine's animation types (legacy Animation, Animator, clips, curves): nothing moves; playback is
// measured against Time so isPlaying / normalizedTime advance and playback ends after the clip's length; an Animation
// that plays automatically starts its clip once its object is active.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public class AnimationClip : Object
	{
		/// <summary>
		/// The clip's length is settable here and starts at one second for every clip; in Unity,
		/// AnimationClip.length is read-only and comes from the clip's own curves.
		/// </summary>
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		internal float m_StartTime;
		internal bool m_Playing;

		internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public bool enabled { get { return m_Playing; } set { m_Playing = value; if (value) m_StartTime = Time.time; } }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public float time
		{
			get { return m_Playing ? (Time.time - m_StartTime) * speed : 0f; }
			set { m_StartTime = speed != 0f ? Time.time - value / speed : Time.time; }
		}
		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}
		internal bool IsPlaying(WrapMode owner)
		{
			if (!m_Playing) return false;
			WrapMode w = wrapMode != WrapMode.Default ? wrapMode : owner;
			if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
			if (speed == 0f) return true;
			if (time >= length) m_Playing = false;
			return m_Playing;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField] AnimationClip m_Clip;
		[SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
		[SerializeField] bool m_PlayAutomatically = true;
		[SerializeField] WrapMode m_WrapMode;
		[NonSerialized] List<AnimationState> m_States;
		[NonSerialized] bool m_WasActive;

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public bool playAutomatically { get { return m_PlayAutomatically; } set { m_PlayAutomatically = value; } }
		public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }

		List<AnimationState> States
		{
			get
			{
				if (m_States == null)
				{
					m_States = new List<AnimationState>();
					if (m_Clip != null && !m_Clips.Contains(m_Clip)) m_Clips.Insert(0, m_Clip);
					foreach (AnimationClip c in m_Clips)
						if (c != null) m_States.Add(new AnimationState(c, c.name));
				}
				return m_States;
			}
		}

		public AnimationState this[string name] { get { return States.Find(s => s.name == name); } }
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }

		// With playAutomatically the default clip starts when the object becomes active; here that is noticed when the
		// playback is first asked about after it.
		void AutoPlay()
		{
			bool active = enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
			if (active && !m_WasActive && m_PlayAutomatically && m_Clip != null) Play(m_Clip.name);
			m_WasActive = active;
		}

		public bool isPlaying
		{
			get
			{
				AutoPlay();
				foreach (AnimationState s in States) if (s.IsPlaying(m_WrapMode)) return true;
				return false;
			}
		}
		public bool IsPlaying(string name) { AutoPlay(); AnimationState s = this[name]; return s != null && s.IsPlaying(m_WrapMode); }

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (AnimationState o in States) o.m_Playing = false;
			s.enabled = true;
			return true;
		}
		public void Stop() { foreach (AnimationState s in States) s.m_Playing = false; }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(States).GetEnumerator(); }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal int m_Hash;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal bool m_Loop;

		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
		public bool loop { get { return m_Loop; } }
		public int shortNameHash { get { return m_Hash; } }
	}

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		[NonSerialized] int m_StateHash;
		[NonSerialized] float m_StateStart;
		[NonSerialized] float m_StateLength = 1f;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set { m_Controller = value; m_StateStart = Time.time; }
		}
		public float speed { get; set; } = 1f;
		public int layerCount { get { return m_Controller != null ? 1 : 0; } }

		/// <summary>
		/// Hashes with string.GetHashCode, which on .NET Core changes from one process to the next,
		/// so a hash stored or compared across runs will not match; Unity's StringToHash gives the
		/// same value for a name on every run.
		/// </summary>
		public static int StringToHash(string name) { return name == null ? 0 : name.GetHashCode(); }

		/// <summary>
		/// layerIndex is ignored and loop is always false here; Unity reads the current state of
		/// the given layer and reports whether its motion loops.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			float t = speed != 0f ? (Time.time - m_StateStart) * speed / m_StateLength : 0f;
			return new AnimatorStateInfo { m_Hash = m_StateHash, m_NormalizedTime = t, m_Length = m_StateLength, m_Loop = false };
		}

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			m_StateHash = stateNameHash;
			m_StateLength = 1f;
			if (m_Controller != null)
				foreach (AnimationClip c in m_Controller.animationClips)
					if (c != null && StringToHash(c.name) == stateNameHash) { m_StateLength = Mathf.Max(c.length, 0.0001f); break; }
			m_StateStart = Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) * m_StateLength / (speed != 0f ? speed : 1f);
		}
		public void Rebind() { m_StateStart = Time.time; }
		public void Update(float deltaTime) { m_StateStart -= deltaTime; }

	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }


		// Cubic Hermite between neighbouring keys, clamped outside the first and last.
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			Keyframe last = keys[keys.Length - 1];
			if (time >= last.time) return last.value;
			for (int i = 0; i < keys.Length - 1; i++)
			{
				Keyframe a = keys[i], b = keys[i + 1];
				if (time > b.time) continue;
				float dt = b.time - a.time;
				if (dt <= 0f) return b.value;
				float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
				return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
					+ (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
			}
			return last.value;
		}

	}
}
