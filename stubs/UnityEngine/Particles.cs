// Stand-in for UnityEngine.ParticleSystem and the legacy ParticleEmitter: no particles are simulated; play state is
// measured against Time (a non-looping system stops after duration + startLifetime).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's ParticleSystem, no particles are ever emitted or simulated here, so only the
	/// play, pause and stop state behaves like a real system.
	/// </summary>
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 velocity { get; set; }
		}

		// The module switches the scripts test; all off.
		public struct VelocityOverLifetimeModule { public bool enabled { get; set; } }
		public struct LimitVelocityOverLifetimeModule { public bool enabled { get; set; } }
		public struct InheritVelocityModule { public bool enabled { get; set; } }
		public struct ForceOverLifetimeModule { public bool enabled { get; set; } }
		public struct SizeOverLifetimeModule { public bool enabled { get; set; } }
		public struct SizeBySpeedModule { public bool enabled { get; set; } }

		[SerializeField] float m_Duration = 5f;
		[SerializeField] bool m_Loop = true;
		[SerializeField] bool m_PlayOnAwake = true;
		[SerializeField] float m_StartSize = 1f;
		[SerializeField] float m_StartSpeed = 5f;
		[SerializeField] float m_StartLifetime = 5f;
		[SerializeField] float m_PlaybackSpeed = 1f;
		[NonSerialized] bool m_Playing;
		[NonSerialized] bool m_Paused;
		[NonSerialized] float m_Elapsed;
		[NonSerialized] float m_LastTime = -1f;

		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		public float startSpeed { get { return m_StartSpeed; } set { m_StartSpeed = value; } }
		public float playbackSpeed { get { return m_PlaybackSpeed; } set { Advance(); m_PlaybackSpeed = value; } }
		/// <summary>
		/// Always 0 in this stub; Unity returns the number of live particles.
		/// </summary>
		public int particleCount { get { return 0; } }
		/// <summary>
		/// Each module getter returns a fresh struct with enabled false, and setting enabled on it
		/// changes nothing; in Unity the module reflects the system's real settings, and writing
		/// enabled switches the module on the system itself.
		/// </summary>
		public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(); } }
		public LimitVelocityOverLifetimeModule limitVelocityOverLifetime { get { return new LimitVelocityOverLifetimeModule(); } }
		public InheritVelocityModule inheritVelocity { get { return new InheritVelocityModule(); } }
		public ForceOverLifetimeModule forceOverLifetime { get { return new ForceOverLifetimeModule(); } }
		public SizeOverLifetimeModule sizeOverLifetime { get { return new SizeOverLifetimeModule(); } }
		public SizeBySpeedModule sizeBySpeed { get { return new SizeBySpeedModule(); } }

		void Advance()
		{
			// A system that plays on awake is playing from the first look at an active one.
			if (m_LastTime < 0f && m_PlayOnAwake && !m_Playing && gameObject != null && gameObject.activeInHierarchy) { m_Playing = true; m_Elapsed = 0f; }
			if (m_Playing && !m_Paused && m_LastTime >= 0f) m_Elapsed += (Time.time - m_LastTime) * m_PlaybackSpeed;
			m_LastTime = Time.time;
			if (m_Playing && !m_Loop && m_Elapsed >= m_Duration + m_StartLifetime) m_Playing = false;
		}

		public bool isPlaying { get { Advance(); return m_Playing && !m_Paused; } }
		public bool IsAlive() { return IsAlive(true); }
		/// <summary>
		/// withChildren is ignored here, and only this system's play state counts; Unity's IsAlive
		/// also stays true while particles are still alive and, with withChildren, checks child
		/// systems too.
		/// </summary>
		public bool IsAlive(bool withChildren) { Advance(); return m_Playing; }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			Advance();
			if (!m_Playing || m_Paused) { if (!m_Paused) m_Elapsed = 0f; m_Playing = true; m_Paused = false; }
			if (withChildren) foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) if (ps != this) ps.Play(false);
		}
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren)
		{
			Advance();
			if (m_Playing) m_Paused = true;
			if (withChildren) foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) if (ps != this) ps.Pause(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			Advance();
			m_Playing = false;
			m_Paused = false;
			if (withChildren) foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) if (ps != this) ps.Stop(false);
		}
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }
		public void Simulate(float t, bool withChildren, bool restart)
		{
			Advance();
			if (restart) m_Elapsed = 0f;
			m_Playing = true;
			m_Paused = true;
			m_Elapsed += t;
			if (!m_Loop && m_Elapsed >= m_Duration + m_StartLifetime) m_Playing = false;
		}
		/// <summary>
		/// Returns 0 and leaves the array untouched, while Unity copies the live particles into it
		/// and returns how many it wrote.
		/// </summary>
		public int GetParticles(Particle[] particles) { return 0; }
	}

	public class ParticleEmitter : Component
	{
		[SerializeField] float m_MinSize = 0.1f;
		[SerializeField] float m_MaxSize = 0.1f;
		[SerializeField] Vector3 m_WorldVelocity;
		[SerializeField] Vector3 m_LocalVelocity;
		[SerializeField] Vector3 m_RndVelocity;

		public float minSize { get { return m_MinSize; } set { m_MinSize = value; } }
		public float maxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public Vector3 worldVelocity { get { return m_WorldVelocity; } set { m_WorldVelocity = value; } }
		public Vector3 localVelocity { get { return m_LocalVelocity; } set { m_LocalVelocity = value; } }
		public Vector3 rndVelocity { get { return m_RndVelocity; } set { m_RndVelocity = value; } }
	}
}
