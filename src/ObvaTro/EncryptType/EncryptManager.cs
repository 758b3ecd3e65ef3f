using System;

namespace ObvaTro.EncryptType
{
	/// <summary>
	/// Masks the bits of the Enc* values and watches them: each value keeps a second, differently
	/// masked copy, and while detecting, a read whose two copies disagree (memory edited from
	/// outside) calls the detection callback.
	/// </summary>
	public static class EncryptManager
	{
		private static Action	s_funcOnDetected;
		private static bool		s_isDetecting;
		private static ulong	s_seed	= (ulong)DateTime.Now.Ticks | 1UL;

		public static bool IsDetecting { get { return s_isDetecting; } }

		public static void StartDetecting(Action funcOnDetected)
		{
			s_funcOnDetected = funcOnDetected;
			s_isDetecting = true;
		}

		public static void StopDetecting()
		{
			s_isDetecting = false;
			s_funcOnDetected = null;
		}

		/// <summary>
		/// A fresh non-zero key (xorshift).
		/// </summary>
		internal static ulong NewKey()
		{
			ulong x = s_seed;
			x ^= x << 13;
			x ^= x >> 7;
			x ^= x << 17;
			s_seed = x;
			return x | 1UL;
		}

		internal static void Mask(ulong bits, out ulong key, out ulong masked, out ulong check)
		{
			key = NewKey();
			masked = bits ^ key;
			check = bits ^ checkKey(key);
		}

		/// <summary>
		/// The bits back; an all-zero (default) value reads as zero.
		/// </summary>
		internal static ulong Unmask(ulong key, ulong masked, ulong check)
		{
			ulong bits = masked ^ key;
			if (s_isDetecting && (bits ^ checkKey(key)) != check)
				onDetected();
			return bits;
		}

		private static ulong checkKey(ulong key)
		{
			return (key << 29) | (key >> 35);
		}

		private static void onDetected()
		{
			if (s_funcOnDetected != null)
				s_funcOnDetected();
		}
	}
}
