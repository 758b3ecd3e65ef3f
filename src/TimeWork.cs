using System;
using System.Text;

/// <summary>
/// One timer measured against the server clock (TimeManager). It counts down to an end time
/// (END_TIME: a Unix time in seconds; REMAIN_TIME: seconds from now) or up from a number of
/// seconds (INCREASE_TIME). Its state is refreshed by PlayWork; the end callback runs once when a
/// countdown reaches zero, and again after SetTimeValue sets a new end.
/// </summary>
public class TimeWork
{
	public delegate void AtTimeMethod(TimeWork work);

	/// <summary>
	/// Timers kept by TimeManager, one per key.
	/// </summary>
	public enum ETIME_KEY
	{
		STAMINA = 0,
		SKILLPOINT,
		CLEARTICKET,
		ACCURE_TIME,
		MONTH_PURCHASE,
		ROULETTE_TIMEBONUS,
		MARKET_HIDDEN,
		MARKET_BLACK,
		MARKET_REFRESH_NORMAL,
		MARKET_REFRESH_HIDDEN,
		MARKET_REFRESH_BLACK,
		MARKET_REFRESH_ARENA,
		MARKET_REFRESH_WAR,
		MARKET_REFRESH_GUILD,
		MARKET_REFRESH_RAID,
		HEAVENLY_ISLAND,
	}

	/// <summary>
	/// How a timer's value is read.
	/// </summary>
	public enum ETIME_FLOW
	{
		END_TIME = 0,			// value is the Unix time (seconds) the countdown ends at
		REMAIN_TIME,			// value is the number of seconds left from now
		INCREASE_TIME,			// value is the number of seconds already counted; counts up, never ends

		INC = INCREASE_TIME,
	}

	/// <summary>
	/// Text forms of a time span. The _STR forms add the localized unit words
	/// (Info14 day, Info15 hour, Info16 minute, Info23 second).
	/// </summary>
	public enum ETIME_FORMAT
	{
		HH_MM_SS = 0,			// "25:03:09" (hours are not wrapped at a day)
		MM_SS,					// "63:09"
		MM,						// total minutes, "63"
		DD,						// whole days, "2"
		DD_STR,					// "2<day>"
		DD_HH_MM_STR,			// "2<day> 3<hour> 5<minute>", zero units left out
		SS_STR,					// total seconds, "42<second>"
	}

	private ETIME_FLOW _eFlow;
	private double _dTargetTime;		// END/REMAIN: server time of the end; INCREASE: server time counting started at
	private TimeSpan _tsTime;			// last value computed by PlayWork: time left, or time counted
	private bool _bEndCalled;
	private AtTimeMethod _endMethod;

	protected TimeWork(ETIME_FLOW eFlow, long lValue, AtTimeMethod endMethod)
	{
		_eFlow = eFlow;
		_endMethod = endMethod;
		SetTimeValue(lValue);
	}

	public static TimeWork Create(ETIME_FLOW eFlow, long lValue, AtTimeMethod endMethod = null)
	{
		return new TimeWork(eFlow, lValue, endMethod);
	}

	public ETIME_FLOW eFlow
	{
		get { return _eFlow; }
	}

	/// <summary>
	/// Restarts the timer with a new value, read as the flow says; the end callback is armed again.
	/// </summary>
	public void SetTimeValue(long lValue)
	{
		double dNow = TimeManager.GetServerTimeSeconds();
		switch (_eFlow)
		{
		case ETIME_FLOW.END_TIME:
			_dTargetTime = lValue;
			break;
		case ETIME_FLOW.REMAIN_TIME:
			_dTargetTime = dNow + lValue;
			break;
		case ETIME_FLOW.INCREASE_TIME:
			_dTargetTime = dNow - lValue;
			break;
		}
		_bEndCalled = false;
		updateTime(dNow);
	}

	/// <summary>
	/// Brings the timer up to the current server time and, when a countdown has just reached its
	/// end, runs the end callback (once).
	/// </summary>
	public void PlayWork()
	{
		updateTime(TimeManager.GetServerTimeSeconds());

		if (IsEnd() && !_bEndCalled)
		{
			_bEndCalled = true;
			if (_endMethod != null)
				_endMethod(this);
		}
	}

	private void updateTime(double dNow)
	{
		double dSeconds;
		if (_eFlow == ETIME_FLOW.INCREASE_TIME)
		{
			dSeconds = Math.Floor(dNow - _dTargetTime);
		}
		else
		{
			// Whole seconds left, rounded up, so a countdown shows 00:00:00 only when it is over.
			dSeconds = Math.Ceiling(_dTargetTime - dNow);
		}
		if (dSeconds < 0)
			dSeconds = 0;
		_tsTime = TimeSpan.FromSeconds(dSeconds);
	}

	public bool IsEnd()
	{
		return _eFlow != ETIME_FLOW.INCREASE_TIME && _tsTime.Ticks <= 0;
	}

	/// <summary>
	/// Time left (countdowns) or time counted (INCREASE_TIME), as of the last PlayWork.
	/// </summary>
	public TimeSpan GetTime()
	{
		return _tsTime;
	}

	public string GetTimeString(ETIME_FORMAT eFormat)
	{
		return MakeTimeString(_tsTime, eFormat);
	}

	/// <summary>
	/// Drops the end callback; the timer is not used any more.
	/// </summary>
	public void Dispose()
	{
		_endMethod = null;
	}

	public static string MakeTimeString(TimeSpan ts, ETIME_FORMAT eFormat)
	{
		if (ts.Ticks < 0)
			ts = TimeSpan.Zero;

		long lTotalHours = (long)ts.TotalHours;
		long lTotalMinutes = (long)ts.TotalMinutes;

		switch (eFormat)
		{
		case ETIME_FORMAT.HH_MM_SS:
			return string.Format("{0:00}:{1:00}:{2:00}", lTotalHours, ts.Minutes, ts.Seconds);
		case ETIME_FORMAT.MM_SS:
			return string.Format("{0:00}:{1:00}", lTotalMinutes, ts.Seconds);
		case ETIME_FORMAT.MM:
			return lTotalMinutes.ToString();
		case ETIME_FORMAT.DD:
			return ts.Days.ToString();
		case ETIME_FORMAT.DD_STR:
			return string.Format("{0}{1}", ts.Days, Info_String.GetStringText("Info14"));
		case ETIME_FORMAT.DD_HH_MM_STR:
			{
				StringBuilder sb = new StringBuilder();
				appendUnit(sb, ts.Days, "Info14");
				appendUnit(sb, ts.Hours, "Info15");
				appendUnit(sb, ts.Minutes, "Info16");
				if (sb.Length == 0)
					appendUnit(sb, 0, "Info16", true);
				return sb.ToString();
			}
		case ETIME_FORMAT.SS_STR:
			return string.Format("{0}{1}", (long)ts.TotalSeconds, Info_String.GetStringText("Info23"));
		}
		return string.Empty;
	}

	private static void appendUnit(StringBuilder sb, int iValue, string strUnitKey, bool bEvenZero = false)
	{
		if (iValue <= 0 && !bEvenZero)
			return;

		if (sb.Length > 0)
			sb.Append(' ');
		sb.Append(iValue);
		sb.Append(Info_String.GetStringText(strUnitKey));
	}
}
