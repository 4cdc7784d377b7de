using System;
using System.Collections.Generic;

/// <summary>
/// Game clock (the server's, once known) and timers. Times are unix seconds; "server local" dates add UtcNeedSeconds.
/// Left-time timers count seconds from now, dest-time timers fire at a unix time, frame events
/// after a number of SysUpdate calls.
/// </summary>
public class TimerSys : ISystem
{
    public delegate void CallBack();

    public static TimerSys Instance;

    class TimerItem
    {
        public CallBack m_cb;
        public double m_destTime;
        public int m_leftFrame;
    }

    static readonly DateTime m_utcStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    List<TimerItem> m_timers = new List<TimerItem>();
    List<TimerItem> m_frameEvts = new List<TimerItem>();
    double m_serverOffset;
    int m_resetDay;

    void Awake()
    {
        Instance = this;
        m_resetDay = Reset5AMDay();
    }

    public override void Init()
    {
        Instance = this;
    }

    public void AddTimerEventByLeftTime(CallBack cb, float leftTime)
    {
        AddTimer(cb, GetCurrentDoubleTime() + leftTime, false);
    }

    public void AddTimerEventByDestTime(CallBack cb, long destTime)
    {
        AddTimer(cb, destTime, false);
    }

    /// <summary>
    /// Replaces a pending timer of the same callback.
    /// </summary>
    public void AddUniqueTimerEventByLeftTime(CallBack cb, float leftTime)
    {
        AddTimer(cb, GetCurrentDoubleTime() + leftTime, true);
    }

    public void AddUniqueTimerEventByDestTime(CallBack cb, long destTime)
    {
        AddTimer(cb, destTime, true);
    }

    void AddTimer(CallBack cb, double destTime, bool unique)
    {
        if (unique)
        {
            RemoveTimerEvent(cb);
        }
        TimerItem item = new TimerItem();
        item.m_cb = cb;
        item.m_destTime = destTime;
        m_timers.Add(item);
    }

    public void AddFrameEvtByLeftFrame(CallBack cb, int leftFrame = 1)
    {
        TimerItem item = new TimerItem();
        item.m_cb = cb;
        item.m_leftFrame = leftFrame;
        m_frameEvts.Add(item);
    }

    public void RemoveTimerEvent(CallBack cb)
    {
        m_timers.RemoveAll(t => t.m_cb.Method == cb.Method && t.m_cb.Target == cb.Target);
    }

    public override void SysUpdate()
    {
        double now = GetCurrentDoubleTime();
        // The game day turns at 5 AM server local time.
        int day = Reset5AMDay();
        if (day != m_resetDay)
        {
            m_resetDay = day;
            EventSys.Instance.AddEvent(EEventType.SysResetEvt5AM);
        }
        List<TimerItem> due = null;
        for (int i = m_timers.Count - 1; i >= 0; i--)
        {
            if (m_timers[i].m_destTime <= now)
            {
                if (due == null) due = new List<TimerItem>();
                due.Insert(0, m_timers[i]);
                m_timers.RemoveAt(i);
            }
        }
        int at = due == null ? 0 : due.Count;
        for (int i = m_frameEvts.Count - 1; i >= 0; i--)
        {
            if (--m_frameEvts[i].m_leftFrame <= 0)
            {
                if (due == null) due = new List<TimerItem>();
                due.Insert(at, m_frameEvts[i]);
                m_frameEvts.RemoveAt(i);
            }
        }
        if (due == null)
        {
            return;
        }
        for (int i = 0; i < due.Count; i++)
        {
            due[i].m_cb();
        }
    }

    /// <summary>
    /// Takes the server's unix time (from the login reply) as the clock from now on.
    /// </summary>
    public void SetServerTime(long serverTime)
    {
        m_serverOffset = serverTime - (DateTime.UtcNow - m_utcStart).TotalSeconds;
        m_resetDay = Reset5AMDay();
    }

    int Reset5AMDay()
    {
        return (int)Math.Floor((GetLocalTime() - 5 * 3600) / 86400);
    }

    public double GetCurrentDoubleTime()
    {
        return (DateTime.UtcNow - m_utcStart).TotalSeconds + m_serverOffset;
    }

    public int GetCurrentDateTime()
    {
        return (int)GetCurrentDateTimeLong();
    }

    public long GetCurrentDateTimeLong()
    {
        return (long)GetCurrentDoubleTime();
    }

    public long GetCurrentDateMTimes()
    {
        return (long)(GetCurrentDoubleTime() * 1000);
    }

    public long GetCurDateTimeLocalLong()
    {
        return GetCurrentDateTimeLong() + UtcNeedSeconds();
    }

    public double GetLocalTime()
    {
        return GetCurrentDoubleTime() + UtcNeedSeconds();
    }

    /// <summary>
    /// Seconds to add to a unix time to get the server's local time of day.
    /// </summary>
    public int UtcNeedSeconds()
    {
        return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalSeconds;
    }

    /// <summary>
    /// The unix epoch in server local time: (localDate - this).TotalSeconds is a unix time.
    /// </summary>
    public DateTime GetaServerUtcStart()
    {
        return new DateTime(1970, 1, 1).AddSeconds(UtcNeedSeconds());
    }

    public DateTime GetDateByUtcTime(long time)
    {
        return GetaServerUtcStart().AddSeconds(time);
    }

    public DateTime TimeToDateTime(long time)
    {
        return GetDateByUtcTime(time);
    }

    public int DateTimeToTime(DateTime date)
    {
        return (int)(date - GetaServerUtcStart()).TotalSeconds;
    }

    public DateTime GetCurrentDate()
    {
        return GetDateByUtcTime(GetCurrentDateTimeLong());
    }

    public int GetCurrentMonth()
    {
        return GetCurrentDate().Month;
    }

    /// <summary>
    /// The month of the date that is the given seconds from now.
    /// </summary>
    public int GetMonthAddSecends(int second)
    {
        return GetCurrentDate().AddSeconds(second).Month;
    }

    /// <summary>
    /// Seconds since the start of the current day.
    /// </summary>
    public int GetCurrentTimeSec()
    {
        return (int)GetCurrentDate().TimeOfDay.TotalSeconds;
    }

    public string GetCurrentTimeStr()
    {
        return GetCurrentDate().ToString("HH:mm:ss");
    }

    public string GetCurrentTimeStrMin()
    {
        return GetCurrentDate().ToString("HH:mm");
    }

    /// <summary>
    /// Unix time of today's hour:min:sec; when today is false, of its next coming (tomorrow once
    /// today's has passed).
    /// </summary>
    public int GetUtcTime(bool today, int hour, int min, int sec)
    {
        DateTime now = GetCurrentDate();
        int time = DateTimeToTime(now.Date.AddHours(hour).AddMinutes(min).AddSeconds(sec));
        if (!today && time <= GetCurrentDateTime())
        {
            time += 86400;
        }
        return time;
    }

    /// <summary>
    /// Date of this week's day (1 Monday .. 7 Sunday, 8 next Monday) at hour:min:sec.
    /// </summary>
    public DateTime GetWeekTime(int day, int hour, int min, int sec)
    {
        DateTime now = GetCurrentDate();
        int today = now.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)now.DayOfWeek;
        return now.Date.AddDays(day - today).AddHours(hour).AddMinutes(min).AddSeconds(sec);
    }

    public long GetWeekTimeLong(int day)
    {
        return DateTimeToTime(GetWeekTime(day, 0, 0, 0));
    }

    public tortador.SCHeartBeat GetTimeHeart()
    {
        tortador.SCHeartBeat heart = new tortador.SCHeartBeat();
        heart.stime = GetCurrentDateTime();
        heart.smtime = GetCurrentDateMTimes();
        return heart;
    }
}
