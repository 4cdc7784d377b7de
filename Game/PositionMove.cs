/*
 * Holds a position move's target type and its start and end times from config.
 */
using UnityEngine;
using zenrelin;

public class PositionMove
{
    public int m_targetType;
    public float m_skillStartPlayTime;
    public float m_startTime;
    public float m_endTime;
    public PositionMove(ResSkillPositionMove posMove)
    {
        m_targetType = posMove.Type;
        // Both times are scaled by VALUE_RATIO.
        m_startTime = posMove.StartTime * Constants.VALUE_RATIO;
        m_endTime = posMove.EndTime * Constants.VALUE_RATIO;
    }
}
