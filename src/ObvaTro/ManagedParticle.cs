/*
 * Pooled particle effect that returns itself to its pool once its ParticleSystem stops being
 * alive. It can also run at real-time speed regardless of Time.timeScale: it scales the playback
 * speed by the inverse of the time scale, and steps the simulation by hand when time is paused.
 */
using UnityEngine;


namespace ObvaTro
{
	public class ManagedParticle : ManagedObject
	{
		public ParticleSystem	m_particleSystem;
		public bool				m_bUnscaledTime;
		private float			m_fAppliedTimeScale = 1f;
		
		public override void RestoreInstance (Transform trPool, Vector3 orgPosition, Quaternion orgRotation, Vector3 orgScale)
		{
			base.RestoreInstance (trPool, orgPosition, orgRotation, orgScale);
			
			if(m_particleSystem != null)
			{
				m_particleSystem.Stop();
				m_particleSystem.Clear();
			}
		}
		
		/// <summary>
		/// Called every frame. Only objects owned by a pool are pushed back, and the unscaled-time
		/// handling is skipped once that happens.
		/// </summary>
		private void CheckAlive()
		{
			if(m_particleSystem == null)
			{
				return;
			}
			
			if (isManaged &&
				!m_particleSystem.IsAlive())
			{
				ObjectPoolManager.PushInstance(this);
				return;
			}
			
			if(m_bUnscaledTime)
			{
				float timeScale = Time.timeScale;
				if(timeScale > 0f)
				{
					if(timeScale != m_fAppliedTimeScale)
					{
						m_fAppliedTimeScale = timeScale;
						// This cancels the global time scale. Example: a timeScale of 0.5 gives a
						// playback speed of 2.
						m_particleSystem.playbackSpeed = 1f/timeScale;
						if(!m_particleSystem.isPlaying)
						{
							m_particleSystem.Play();
						}
					}
				}
				else
				{
					if(m_fAppliedTimeScale != 0f)
					{
						m_particleSystem.playbackSpeed = 1f;
						m_fAppliedTimeScale = 0f;
					}
					// At a time scale of 0 normal playback stops advancing, so the effect is
					// stepped by real frame time. Children are included and the system is not
					// restarted.
					m_particleSystem.Simulate(Time.unscaledDeltaTime, true, false);
				}
			}
		}
		
		protected override void Awake ()
		{
			base.Awake ();
			
			if(m_particleSystem == null)
			{
				m_particleSystem = GetComponentInChildren<ParticleSystem>();
			}
		}
		
		private void OnEnable()
		{
			if(m_particleSystem != null)
			{
				m_particleSystem.Play();
			}
		}
		
		// Update is called once per frame
		void Update ()
		{
			CheckAlive();
		}
	}
}
