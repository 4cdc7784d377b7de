/// <summary>
/// A stamina-like value that regains 1 every interval seconds up to its max. nextTime is the
/// server time of the next gain (0 when none is pending).
/// </summary>
public class PowerTime
{
    /// <summary>
    /// Sent as the event argument on every change.
    /// </summary>
    const int MONEY_ANIM_POWER = 3;
    int m_curValue;
    int m_maxValue;
    int m_interval;
    int m_nextTime;
    EEventType m_changeEvent;
    bool m_hasEvent;

    /// <summary>
    /// Starts full, with no gain pending.
    /// </summary>
    public PowerTime(int maxValue, int interval) : this(maxValue, interval, maxValue, 0)
    {
    }

    public PowerTime(int maxValue, int interval, int curValue, int nextTime)
    {
        m_maxValue = maxValue;
        m_interval = interval;
        m_curValue = curValue;
        m_nextTime = nextTime;
    }

    public PowerTime(int maxValue, int interval, int curValue, int nextTime, EEventType changeEvent) : this(maxValue, interval, curValue, nextTime)
    {
        m_changeEvent = changeEvent;
        m_hasEvent = true;
    }

    static int Now
    {
        get { return TimerSys.Instance.GetCurrentDateTime(); }
    }

    /// <summary>
    /// Applies the gains that fell due since the last look.
    /// </summary>
    void Update()
    {
        // No timer runs while the value is full.
        if (m_curValue >= m_maxValue)
        {
            m_nextTime = 0;
            return;
        }
        // The first look below max with no gain pending starts a full interval from now, so time
        // that passed before this look earns nothing.
        if (m_nextTime <= 0)
        {
            m_nextTime = Now + m_interval;
            return;
        }
        int changed = 0;
        // Catches up several gains at once: with interval 300, value 5 of 10 and the next gain 700
        // seconds ago, three gains fall due, the value becomes 8 and the next gain is 200 seconds
        // ahead.
        while (m_curValue < m_maxValue && m_nextTime <= Now)
        {
            m_curValue++;
            changed++;
            m_nextTime += m_interval;
        }
        if (m_curValue >= m_maxValue)
        {
            m_nextTime = 0;
        }
        if (changed > 0 && m_hasEvent)
        {
            EventSys.Instance.AddEvent(m_changeEvent, MONEY_ANIM_POWER);
        }
    }

    public int CurValue
    {
        get
        {
            // Reading the value applies due gains and can raise the change event.
            Update();
            return m_curValue;
        }
    }

    public int MaxValue
    {
        get { return m_maxValue; }
        // Setting the max doesn't run Update; a value above a lowered max isn't clamped and stays
        // until it is spent.
        set { m_maxValue = value; }
    }

    public bool IsFull
    {
        get { return CurValue >= m_maxValue; }
    }

    /// <summary>
    /// Seconds to the next gain; 0 when full.
    /// </summary>
    public int NextTime
    {
        get
        {
            Update();
            return m_nextTime > 0 ? System.Math.Max(0, m_nextTime - Now) : 0;
        }
    }

    public string NextTimeStr
    {
        get { return TortaDorTools.GetTimeStrMinSec(NextTime); }
    }

    public string FullTimeStr
    {
        get
        {
            int left = m_maxValue - CurValue;
            // One wait for the next gain plus one interval for each further point, e.g. 3 missing,
            // next gain in 40 s and interval 300 give 640 s.
            return TortaDorTools.GetTimeStrHourMinSec(left > 0 ? NextTime + (left - 1) * m_interval : 0);
        }
    }

    public void Add(int num)
    {
        Update();
        // Spending from full starts the timer at a full interval, while spending below full keeps
        // the running countdown. The value may go above max, and a negative result is clamped to
        // 0.
        bool wasFull = m_curValue >= m_maxValue;
        m_curValue += num;
        if (m_curValue < 0)
        {
            m_curValue = 0;
        }
        if (wasFull && m_curValue < m_maxValue)
        {
            m_nextTime = Now + m_interval;
        }
        // The event fires on every Add, even when num is 0.
        if (m_hasEvent)
        {
            EventSys.Instance.AddEvent(m_changeEvent, MONEY_ANIM_POWER);
        }
    }
}
