// Stand-in for UnityEngine's audio types: no sound is made; AudioSource keeps its settings and plays for the clip's
// length measured against Time.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		[SerializeField] float m_Volume = 1f;
		[SerializeField] float m_Pitch = 1f;
		[SerializeField] bool m_Loop;
		[SerializeField] bool m_PlayOnAwake = true;
		[SerializeField] int m_Priority = 128;
		[NonSerialized] bool m_Playing;
		[NonSerialized] float m_StartTime;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public int priority { get { return m_Priority; } set { m_Priority = value; } }
		public float time { get { return m_Playing ? (Time.time - m_StartTime) * m_Pitch : 0f; } set { m_StartTime = Time.time - value; } }

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !m_Loop && (m_Clip == null || time >= m_Clip.length)) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play() { m_Playing = m_Clip != null; m_StartTime = Time.time; }
		public void Stop() { m_Playing = false; }
	}

	public class AudioListener : Behaviour
	{
		static float s_Volume = 1f;

		public static float volume { get { return s_Volume; } set { s_Volume = value; } }
		/// <summary>
		/// Only stored here, so nothing is paused; in Unity, setting it pauses the audio system.
		/// </summary>
		public static bool pause { get; set; }
	}
}
