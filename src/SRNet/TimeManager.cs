// The code names this class both SRNet.TimeManager and plain TimeManager (also in files that do
// not import SRNet), so the plain name is an alias of the one class.
global using TimeManager = SRNet.TimeManager;

using System;
using System.Collections.Generic;
using UnityEngine;

namespace SRNet
{
	/// <summary>
	/// The server clock and the timers that run on it. The server sends its time (Unix seconds) in
	/// the login reply and in every reply header; between two updates the clock runs on the engine's
	/// real-time clock (Time.realtimeSinceStartup). Timers are kept per TimeWork.ETIME_KEY (stamina
	/// and skill point refill, market and event countdowns...) and are refreshed every frame, which
	/// runs their end callbacks.
	/// The daily reset is at the start of the server's day (Taiwan, UTC+8).
	/// </summary>
	public class TimeManager : MonoSingleton<TimeManager>
	{
		public const int SERVER_UTC_OFFSET_HOURS = 8;
		public const int DAILY_INIT_HOUR = 0;
		// Arena: the day reward is paid at the daily reset, the season reward weekly on this day.
		public const DayOfWeek ARENA_SEASON_REWARD_DAY = DayOfWeek.Monday;

		private static readonly DateTime s_dtEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private static bool s_bServerTimeSet = false;
		private static double s_dSyncServerTime = 0;		// server time (Unix seconds) at the last sync
		private static double s_dSyncClock = 0;				// Time.realtimeSinceStartup at the last sync

		private static TimeManager s_This = null;

		private Dictionary<TimeWork.ETIME_KEY, TimeWork> _dicTimeWork = new Dictionary<TimeWork.ETIME_KEY, TimeWork>();
		private List<TimeWork> _lstPlay = new List<TimeWork>();

		protected override void Awake()
		{
			base.Awake();
			s_This = this;
			DontDestroyOnLoad(gameObject);
		}

		protected override void OnDestroy()
		{
			if (s_This == this)
				s_This = null;
			_dicTimeWork.Clear();
			base.OnDestroy();
		}

		void Update()
		{
			// A callback may add or replace timers, so a copy is walked.
			_lstPlay.Clear();
			_lstPlay.AddRange(_dicTimeWork.Values);
			for (int i = 0; i < _lstPlay.Count; i++)
				_lstPlay[i].PlayWork();
			_lstPlay.Clear();
		}

		//------------------------------------------------------------------
		// Server clock

		/// <summary>
		/// True while a TimeManager exists; callers use it to avoid creating one.
		/// </summary>
		public static bool CheckActiveTimeManager()
		{
			return s_This != null;
		}

		/// <summary>
		/// Starts the clock from the login reply's server time.
		/// </summary>
		public void InitTimer(long lServerTime)
		{
			SetServerTime(lServerTime);
		}

		/// <summary>
		/// Re-synchronizes the clock with a server time (Unix seconds) from a reply header.
		/// </summary>
		public void SetServerTime(long lServerTime)
		{
			s_dSyncServerTime = lServerTime;
			s_dSyncClock = Time.realtimeSinceStartup;
			s_bServerTimeSet = true;
		}

		/// <summary>
		/// The server's current time in Unix seconds; before the first sync, the device's clock.
		/// </summary>
		public static double GetServerTimeSeconds()
		{
			if (!s_bServerTimeSet)
				return (DateTime.UtcNow - s_dtEpoch).TotalSeconds;
			return s_dSyncServerTime + (Time.realtimeSinceStartup - s_dSyncClock);
		}

		/// <summary>
		/// The server's current time, in whole seconds, on the device's local clock (the frame UNIXtoDateTime uses).
		/// </summary>
		public DateTime dtServerTime
		{
			get { return s_dtEpoch.AddSeconds(Math.Floor(GetServerTimeSeconds())).ToLocalTime(); }
		}

		/// <summary>
		/// The server's current time of day where the server is (UTC+8).
		/// </summary>
		public DateTime dtTaiwanServerTime
		{
			get { return getServerLocalTime(); }
		}

		private static DateTime getServerLocalTime()
		{
			DateTime dt = s_dtEpoch.AddSeconds(GetServerTimeSeconds()).AddHours(SERVER_UTC_OFFSET_HOURS);
			return DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
		}

		/// <summary>
		/// Whole seconds since 1970-01-01 UTC. Local and unspecified times are taken as local.
		/// </summary>
		public static long DateTimeToUnixTimestamp(DateTime dateTime)
		{
			return (long)Math.Floor((dateTime.ToUniversalTime() - s_dtEpoch).TotalSeconds);
		}

		/// <summary>
		/// Unix seconds to the device's local time; 86400 is 1970-01-02 00:00 UTC.
		/// </summary>
		public static DateTime UNIXtoDateTime(long lSeconds)
		{
			return s_dtEpoch.AddSeconds(lSeconds).ToLocalTime();
		}

		/// <summary>
		/// Whole hours from a Unix time to the server's current time.
		/// </summary>
		public static long GetDiffHoursFromCurrTime(long lSeconds)
		{
			return (long)((GetServerTimeSeconds() - lSeconds) / 3600.0);
		}

		/// <summary>
		/// Seconds until the next daily reset (DAILY_INIT_HOUR server time).
		/// </summary>
		public static long GetRemainTimeToInit()
		{
			DateTime dtNow = getServerLocalTime();
			DateTime dtInit = dtNow.Date.AddHours(DAILY_INIT_HOUR);
			if (dtNow >= dtInit)
				dtInit = dtInit.AddDays(1);
			return (long)Math.Ceiling((dtInit - dtNow).TotalSeconds);
		}

		/// <summary>
		/// Seconds until the arena day reward, which is paid at the daily reset.
		/// </summary>
		public static long GetRemainArenaDayRewardTime()
		{
			return GetRemainTimeToInit();
		}

		/// <summary>
		/// Time until the weekly arena season reward, as "D<day> H<hour> M<minute>".
		/// </summary>
		public static string GetRemainArenaSeasonRewardTimeString()
		{
			DateTime dtNow = getServerLocalTime();
			DateTime dtReward = dtNow.Date.AddHours(DAILY_INIT_HOUR);
			int iDays = ((int)ARENA_SEASON_REWARD_DAY - (int)dtNow.DayOfWeek + 7) % 7;
			dtReward = dtReward.AddDays(iDays);
			if (dtNow >= dtReward)
				dtReward = dtReward.AddDays(7);

			TimeSpan tsRemain = TimeSpan.FromSeconds(Math.Ceiling((dtReward - dtNow).TotalSeconds));
			return TimeWork.MakeTimeString(tsRemain, TimeWork.ETIME_FORMAT.DD_HH_MM_STR);
		}

		//------------------------------------------------------------------
		// Timers

		public bool IsContainTimeWork(TimeWork.ETIME_KEY eKey)
		{
			return _dicTimeWork.ContainsKey(eKey);
		}

		/// <summary>
		/// Starts the timer of a key (replacing one already there). lValue is read as eFlow says;
		/// endMethod runs each time the countdown ends.
		/// </summary>
		public void AddTimeWork(TimeWork.ETIME_KEY eKey, long lValue, TimeWork.ETIME_FLOW eFlow, TimeWork.AtTimeMethod endMethod = null)
		{
			_dicTimeWork[eKey] = TimeWork.Create(eFlow, lValue, endMethod);
		}

		/// <summary>
		/// Gives the timer of a key a new value; a key without a timer is left alone.
		/// </summary>
		public void SetTimeWork(TimeWork.ETIME_KEY eKey, long lValue)
		{
			TimeWork work;
			if (_dicTimeWork.TryGetValue(eKey, out work))
				work.SetTimeValue(lValue);
		}

		/// <summary>
		/// A key without a timer counts as ended.
		/// </summary>
		public bool IsEndWork(TimeWork.ETIME_KEY eKey)
		{
			TimeWork work;
			return !_dicTimeWork.TryGetValue(eKey, out work) || work.IsEnd();
		}

		/// <summary>
		/// Time left on the key's timer (time counted for INCREASE_TIME); zero without a timer.
		/// </summary>
		public TimeSpan GetTime(TimeWork.ETIME_KEY eKey)
		{
			TimeWork work;
			return _dicTimeWork.TryGetValue(eKey, out work) ? work.GetTime() : TimeSpan.Zero;
		}

		public string GetTimeString(TimeWork.ETIME_KEY eKey, TimeWork.ETIME_FORMAT eFormat)
		{
			return TimeWork.MakeTimeString(GetTime(eKey), eFormat);
		}
	}
}
