/*
 * Holds a skill warning marker read from config: its target, type, scale and the time window in
 * which it shows.
 */
using UnityEngine;
using zenrelin;

public class Warning
{
    public int m_warningTarget;
    public int m_warningType;
    public float m_scaleX;
    public float m_scaleY;
    public float m_warningStartTime;
    public float m_warningEndTime;
    public float m_skillStartPlayTime;

    public Warning(ResSkillWarning skillWarning)
    {
        m_warningTarget = skillWarning.Target;
        m_warningType = skillWarning.Type;

        // ScaleZ from config goes into m_scaleY; both scales use VALUE_RATIO.
        m_scaleX = skillWarning.ScaleX * Constants.VALUE_RATIO;
        m_scaleY = skillWarning.ScaleZ * Constants.VALUE_RATIO;
        // The start and end times use TIME_RATIO.
        m_warningStartTime = skillWarning.StartTime * Constants.TIME_RATIO;
        m_warningEndTime = skillWarning.EndTime * Constants.TIME_RATIO;
    }
}
