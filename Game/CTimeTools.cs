/*
 * Turns second counts and timestamps into display strings, mostly using unit labels fetched from
 * TextData by id, and holds two timing helpers with static state. GetTimeStr first converts a
 * timestamp into an elapsed interval through TortaDorTools, then formats it with GetTimeStrHour.
 * m_lastLogTime and m_logTimeDic keep their values across calls to LogOffsetTime and LogCampTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CTimeTools
{
	private static float m_lastLogTime = -1f;

	private static Dictionary<string, float> m_logTimeDic = new Dictionary<string, float>();

	public static long GetNowUnixTime()
	{
		DateTime now = DateTime.Now;
		// Subtracts the Unix epoch's tick count and divides by 10,000,000 ticks per second to get
		// Unix seconds.
		return (now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L;
	}

	public static long GetTimeInterval(long time)
	{
		// Zero counts as unset and returns 0 rather than the whole current time.
		if (time == 0)
		{
			return 0L;
		}
		return TimerSys.Instance.GetCurrentDateTime() - time;
	}

	/// <summary>
	/// Passes hours, minutes and seconds, each at least two digits, as arguments to text 107009.
	/// For example, 3725 gives 01, 02 and 05, and hours never wrap at 24.
	/// </summary>
	public static string SecTo_xx_xx_xx(long time)
	{
		string timeStr = "";
		timeStr += TextData.GetText(107009, new string[3]
		{
			string.Format("{0:D2}", time / 3600),
			string.Format("{0:D2}", time % 3600 / 60),
			string.Format("{0:D2}", time % 60)
		});
		return timeStr;
	}

	public static string GetTimeStr(long time)
	{
		return GetTimeStrHour(TortaDorTools.GetTimeInterval(time));
	}

	/// <summary>
	/// Skips leading zero units, but once a larger unit is shown every smaller one follows even
	/// when zero. So 3605 gives 01, 00 and 05, each followed by its label. Days are unpadded, and 0
	/// or less returns "".
	/// </summary>
	public static string GetLeftTimeStr(int time, bool isNeedHead = true)
	{
		if (time <= 0)
		{
			return "";
		}

		bool largerUnitShown = false;
		string leftTimeStr = "";
		if (isNeedHead)
		{
			leftTimeStr = leftTimeStr + TextData.GetText(100953) + ":";
		}

		int unitValue = time / 86400;
		if (unitValue > 0)
		{
			largerUnitShown = true;
			leftTimeStr = leftTimeStr + string.Format("{0:D}", unitValue) + TextData.GetText(7760);
		}

		unitValue = time % 86400 / 3600;
		if (unitValue > 0 || largerUnitShown)
		{
			leftTimeStr = leftTimeStr + string.Format("{0:D2}", unitValue) + TextData.GetText(7761);
			if (unitValue > 0)
			{
				largerUnitShown = true;
			}
		}

		unitValue = time % 3600 / 60;
		if (unitValue > 0 || largerUnitShown)
		{
			leftTimeStr = leftTimeStr + string.Format("{0:D2}", unitValue) + TextData.GetText(7762);
			if (unitValue > 0)
			{
				largerUnitShown = true;
			}
		}

		unitValue = time % 60;
		if (unitValue > 0 || largerUnitShown)
		{
			leftTimeStr = leftTimeStr + string.Format("{0:D2}", unitValue) + TextData.GetText(7763);
		}

		return leftTimeStr;
	}

	public static DateTime ConvertIntDateTime(long d)
	{
		// Treats d as seconds after the Unix epoch, shifted by the current zone's local offset.
		return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(d);
	}

	/// <summary>
	/// Shows only the largest unit, rounded down: a fixed text below an hour, then whole hours,
	/// days, 30-day months or 365-day years. For example, 90000 gives 1 with the day label. Zero
	/// has its own text, and negative values get the under-an-hour text.
	/// </summary>
	public static string GetTimeStrHour(long time)
	{
		if (time == 0L)
		{
			return TextData.GetText(EnumText.ET_Guild344);
		}

		string result = null;
		if (time < 3600)
		{
			result = TextData.GetText(EnumText.ET_Guild341);
		}
		else if (time < 86400)
		{
			result = time / 3600 + TextData.GetText(EnumText.ET_Guild326);
		}
		else if (time < 2592000)
		{
			result = time / 86400 + TextData.GetText(EnumText.ET_Guild327);
		}
		else if (time < 31536000)
		{
			result = time / 2592000 + TextData.GetText(EnumText.ET_Guild328);
		}
		else
		{
			result = time / 31536000 + TextData.GetText(EnumText.ET_Guild343);
		}
		return result;
	}

	public static string GetTimeStrMinSec(long time)
	{
		long minutes = time / 60;
		long seconds = time % 60;
		string secondsStr = seconds.ToString();
		if (seconds < 10)
		{
			secondsStr = "0" + secondsStr;
		}

		return minutes + ":" + secondsStr;
	}

	/// <summary>
	/// Hours never wrap, so 90061 gives "25:01:01".
	/// </summary>
	public static string GetTimeStrHourMinSec(long time)
	{
		long hours = time / 3600;
		long minutes = time % 3600 / 60;
		long seconds = time % 3600 % 60;
		string minutesStr = minutes.ToString();
		if (minutes < 10)
		{
			minutesStr = "0" + minutesStr;
		}

		string secondsStr = seconds.ToString();
		if (seconds < 10)
		{
			secondsStr = "0" + secondsStr;
		}

		return hours + ":" + minutesStr + ":" + secondsStr;
	}

	public static string GetTimeStrHourMin(long time)
	{
		// Hours wrap at 24 to give a time of day, so 90060 gives "1:01".
		long hours = time / 3600 % 24;
		long minutes = time % 3600 / 60;
		string minutesStr = minutes.ToString();
		if (minutes < 10)
		{
			minutesStr = "0" + minutesStr;
		}

		return hours + ":" + minutesStr;
	}

	public static string GetTimeStrDayHourMin(long time)
	{
		long days = time / 3600 / 24;
		long hours = time / 3600 % 24;
		long minutes = time % 3600 / 60;
		string minutesStr = minutes.ToString();
		return days + TextData.GetText(500163) + " " + hours + TextData.GetText(500164) + " " + minutesStr + TextData.GetText(500165);
	}

	/// <summary>
	/// Only TimerStr_DHMS is handled; every other type returns "". Zero days, hours or minutes are
	/// skipped, but seconds always appear, so 3605 gives 1 with the hour label and 5 with the
	/// second label.
	/// </summary>
	public static string GetTimeStrByType(long time, TortaDorTimeStrEnum eType)
	{
		switch (eType)
		{
		case TortaDorTimeStrEnum.TimerStr_DHMS:
		{
			string timeStr = "";
			if (time >= 86400)
			{
				timeStr += $"{time / 86400}" + TextData.GetText(7760);
				time %= 86400;
			}
			if (time >= 3600)
			{
				timeStr += $"{time / 3600}" + TextData.GetText(7761);
				time %= 3600;
			}
			if (time >= 60)
			{
				timeStr += $"{time / 60}" + TextData.GetText(7762);
				time %= 60;
			}
			timeStr += $"{time}" + TextData.GetText(7763);
			return timeStr;
		}
		default:
			return "";
		}
	}

	public static string GetSecToStr(int time)
	{
		string timeStr = "";
		int hours = time / 3600;
		timeStr = timeStr + GetNormalStr(hours) + ":";
		int minutes = (time - hours * 3600) / 60;
		timeStr = timeStr + GetNormalStr(minutes) + ":";
		int seconds = time - hours * 3600 - minutes * 60;
		return timeStr + GetNormalStr(seconds);
	}

	public static string GetSecToMSStr(int time)
	{
		string timeStr = "";
		int minutes = time / 60;
		timeStr = timeStr + GetNormalStr(minutes) + ":";
		int seconds = time - minutes * 60;
		return timeStr + GetNormalStr(seconds);
	}

	/// <summary>
	/// Whole hours are dropped and only the remaining minutes and seconds are shown, so 3725 gives
	/// "02:05".
	/// </summary>
	public static string GetSecToShortStr(int time)
	{
		string timeStr = "";
		int hours = time / 3600;
		int minutes = (time - hours * 3600) / 60;
		timeStr = timeStr + GetNormalStr(minutes) + ":";
		int seconds = time - hours * 3600 - minutes * 60;
		return timeStr + GetNormalStr(seconds);
	}

	private static string GetNormalStr(int time)
	{
		string normalStr = "";
		// Pads to two digits, and zero or negative becomes "00", so 7 gives "07" and -3 gives
		// "00".
		normalStr = ((time >= 10) ? time.ToString() : ((time <= 0) ? "00" : ("0" + time)));
		return normalStr;
	}

	/// <summary>
	/// Clock-style variant: days come first as a labeled prefix, then h:mm:ss, m:ss or bare
	/// seconds. For example, 3725 gives "1:02:05" and 125 gives "2:05".
	/// </summary>
	public static string GetTimeStrByTypeSMT(long time, TortaDorTimeStrEnum eType)
	{
		switch (eType)
		{
		case TortaDorTimeStrEnum.TimerStr_DHMS:
		{
			string timeStr = "";
			if (time >= 86400)
			{
				timeStr += $" {time / 86400} " + TextData.GetText(7760) + " ";
				time %= 86400;
			}
			bool largerUnitShown = false;
			if (time >= 3600)
			{
				timeStr += $"{time / 3600}:";
				time %= 3600;
				largerUnitShown = true;
			}
			if (time >= 60 || largerUnitShown)
			{
				timeStr += largerUnitShown ? $"{time / 60:D2}:" : $"{time / 60}:";
				time %= 60;
				largerUnitShown = true;
			}
			timeStr += largerUnitShown ? $"{time:D2}" : $"{time}";
			return timeStr;
		}
		default:
			return "";
		}
	}

	public static void LogOffsetTime(string name, bool forceReset = false)
	{
		// Both branches store the current realtime in m_lastLogTime.
		if (m_lastLogTime == -1f || forceReset)
		{
			m_lastLogTime = Time.realtimeSinceStartup;
			return;
		}
		m_lastLogTime = Time.realtimeSinceStartup;
	}

	public static void LogCampTime(string name)
	{
		// Toggles: the first call for a name records its start time, and the next call with that
		// name removes the entry.
		if (m_logTimeDic.ContainsKey(name))
		{
			m_logTimeDic.Remove(name);
			return;
		}
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		m_logTimeDic.Add(name, realtimeSinceStartup);
	}
}
