using UnityEngine;

/// <summary>
/// A countdown in whole seconds: Value set to N reads N, then less as real time passes, down to 0.
/// </summary>
public class TimeValue
{
    float m_endTime;

    public int Value
    {
        get { return Mathf.Max(0, Mathf.CeilToInt(m_endTime - Time.realtimeSinceStartup)); }
        set { m_endTime = Time.realtimeSinceStartup + value; }
    }

    public string ToMinSecString()
    {
        int sec = Value;
        return string.Format("{0:D2}:{1:D2}", sec / 60, sec % 60);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
