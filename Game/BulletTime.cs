/*
 * Builds a time window scaled by TIME_RATIO and a time scale from a bullet-time config entry.
 */
using UnityEngine;
using zenrelin;

public class BulletTime
{
    public Vector2 m_time = Vector2.zero;
    public float m_timeScale = 1.0f;
    public float m_SkillStartPlayTime;
    public BulletTime(ResSkillDisplayBulletTime bulletTime)
    {
        m_time.x = bulletTime.Start * Constants.TIME_RATIO;
        m_time.y = bulletTime.End * Constants.TIME_RATIO;
        // The 1.0f makes the division floating point, so Start 100, End 300 and Last 400 give 0.5.
        m_timeScale = (bulletTime.End - bulletTime.Start) * 1.0f / bulletTime.Last;
    }
}
