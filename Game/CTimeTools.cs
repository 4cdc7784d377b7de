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
		// 621355968000000000 is the tick count at 1970-01-01 UTC. Dividing by 10^7 ticks per
		// second gives Unix seconds.
		return (now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L;
	}

	/// <summary>
	/// A time of 0 is treated as unset and yields 0 rather than the current time.
	/// </summary>
	public static long GetTimeInterval(long time)
	{
		if (time == 0)
		{
			return 0L;
		}
		int currentDateTime = TimerSys.Instance.GetCurrentDateTime();
		return currentDateTime - time;
	}

	public static string SecTo_xx_xx_xx(long time)
	{
		string text = "";
		text += TextData.GetText(107009, new string[3]
		{
			string.Format("{0:D2}", time / 3600),
			string.Format("{0:D2}", time % 3600 / 60),
			string.Format("{0:D2}", time % 60)
		});
		return text;
	}

	public static string GetTimeStr(long time)
	{
		long timeInterval = TortaDorTools.GetTimeInterval(time);
		return GetTimeStrHour(timeInterval);
	}

	/// <summary>
	/// Returns "" for zero or negative values. Leading zero units are omitted, but once a larger
	/// unit shows, every smaller unit shows. For example, 3601 gives "01h00m01s" and 61 gives
	/// "01m01s".
	/// </summary>
	public static string GetLeftTimeStr(int time, bool isNeedHead = true)
	{
		if (time <= 0)
		{
			return "";
		}

		bool flag = false;
		string text = "";
		if (isNeedHead)
		{
			text = text + TextData.GetText(100953) + ":";
		}

		int num = time / 86400;
		if (num > 0)
		{
			flag = true;
			text = text + string.Format("{0:D}", num) + TextData.GetText(7760);
		}

		num = time % 86400 / 3600;
		if (num > 0 || flag)
		{
			text = text + string.Format("{0:D2}", num) + TextData.GetText(7761);
			if (num > 0)
			{
				flag = true;
			}
		}

		num = time % 3600 / 60;
		if (num > 0 || flag)
		{
			text = text + string.Format("{0:D2}", num) + TextData.GetText(7762);
			if (num > 0)
			{
				flag = true;
			}
		}

		num = time % 60;
		if (num > 0 || flag)
		{
			text = text + string.Format("{0:D2}", num) + TextData.GetText(7763);
		}

		return text;
	}

	/// <summary>
	/// Uses the local offset at the epoch, not at date d, so results can be off by an hour across
	/// daylight-saving changes.
	/// </summary>
	public static DateTime ConvertIntDateTime(long d)
	{
		return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(d);
	}

	/// <summary>
	/// Coarse "ago" text. 0 has its own text and anything under an hour shares one text. Months are
	/// 30 days and years are 365 days, so 2592000 seconds reads as one month.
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
		long num = time / 60;
		long num2 = time % 60;
		string text = num2.ToString();
		if (num2 < 10)
		{
			text = "0" + text;
		}

		return num + ":" + text;
	}

	public static string GetTimeStrHourMinSec(long time)
	{
		long num = time / 3600;
		long num2 = time % 3600 / 60;
		long num3 = time % 3600 % 60;
		string text = num2.ToString();
		if (num2 < 10)
		{
			text = "0" + text;
		}

		string text2 = num3.ToString();
		if (num3 < 10)
		{
			text2 = "0" + text2;
		}

		return num + ":" + text + ":" + text2;
	}

	public static string GetTimeStrHourMin(long time)
	{
		// Hours wrap at 24, so 90000 seconds gives "1:00".
		long num = time / 3600 % 24;
		long num2 = time % 3600 / 60;
		string text = num2.ToString();
		if (num2 < 10)
		{
			text = "0" + text;
		}

		return num + ":" + text;
	}

	public static string GetTimeStrDayHourMin(long time)
	{
		long num = time / 3600 / 24;
		long num2 = time / 3600 % 24;
		long num3 = time % 3600 / 60;
		string text = num3.ToString();
		return num + TextData.GetText(500163) + " " + num2 + TextData.GetText(500164) + " " + text + TextData.GetText(500165);
	}

	public static string GetTimeStrByType(long time, TortaDorTimeStrEnum eType)
	{
		switch (eType)
		{
		case TortaDorTimeStrEnum.TimerStr_DHMS:
		{
			string text = "";
			if (time >= 86400)
			{
				text += $"{time / 86400}" + TextData.GetText(7760);
				time %= 86400;
			}
			if (time >= 3600)
			{
				text += $"{time / 3600}" + TextData.GetText(7761);
				time %= 3600;
			}
			if (time >= 60)
			{
				text += $"{time / 60}" + TextData.GetText(7762);
				time %= 60;
			}
			text += $"{time}" + TextData.GetText(7763);
			return text;
		}
		default:
			return "";
		}
	}

	public static string GetSecToStr(int time)
	{
		string text = "";
		int num = time / 3600;
		text = text + GetNormalStr(num) + ":";
		int num2 = (time - num * 3600) / 60;
		text = text + GetNormalStr(num2) + ":";
		int num3 = time - num * 3600 - num2 * 60;
		return text + GetNormalStr(num3);
	}

	public static string GetSecToMSStr(int time)
	{
		string text = "";
		int num = time / 60;
		text = text + GetNormalStr(num) + ":";
		int num2 = time - num * 60;
		return text + GetNormalStr(num2);
	}

	/// <summary>
	/// Hours are dropped from the output, so 3725 gives "02:05".
	/// </summary>
	public static string GetSecToShortStr(int time)
	{
		string text = "";
		int num = time / 3600;
		int num2 = (time - num * 3600) / 60;
		text = text + GetNormalStr(num2) + ":";
		int num3 = time - num * 3600 - num2 * 60;
		return text + GetNormalStr(num3);
	}

	private static string GetNormalStr(int time)
	{
		string text = "";
		// Negative values also become "00".
		text = ((time >= 10) ? time.ToString() : ((time <= 0) ? "00" : ("0" + time)));
		return text;
	}

	public static string GetTimeStrByTypeSMT(long time, TortaDorTimeStrEnum eType)
	{
		switch (eType)
		{
		case TortaDorTimeStrEnum.TimerStr_DHMS:
		{
			string text = "";
			if (time >= 86400)
			{
				text += $" {time / 86400} " + TextData.GetText(7760) + " ";
				time %= 86400;
			}
			bool flag = false;
			if (time >= 3600)
			{
				text += $"{time / 3600}:";
				time %= 3600;
				flag = true;
			}
			if (time >= 60 || flag)
			{
				text += flag ? $"{time / 60:D2}:" : $"{time / 60}:";
				time %= 60;
				flag = true;
			}
			text += flag ? $"{time:D2}" : $"{time}";
			return text;
		}
		default:
			return "";
		}
	}

	public static void LogOffsetTime(string name, bool forceReset = false)
	{
		if (m_lastLogTime == -1f || forceReset)
		{
			m_lastLogTime = Time.realtimeSinceStartup;
			return;
		}
		m_lastLogTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// A repeat call with the same name removes the entry, so calls toggle between start and stop.
	/// </summary>
	public static void LogCampTime(string name)
	{
		if (m_logTimeDic.ContainsKey(name))
		{
			m_logTimeDic.Remove(name);
			return;
		}
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		m_logTimeDic.Add(name, realtimeSinceStartup);
	}
}
