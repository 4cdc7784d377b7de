/*
 * Describes a summon within a skill: which id, when, where, for how long, of what type and how
 * many.
 */
using UnityEngine;
using zenrelin;

public class CallEnemy
{
    public int m_id;
    public float m_startTime = 0f;
    public int m_startPos = 0;
    public float m_skillStartPlayTime;
    public Creature m_parentCreature;
    public Creature m_currentCreature;
    public float m_duration = 0;
    public int m_type;
    public int m_maxNum;
    public CallEnemy(ResSkillCallEnemy callEnemy)
    {
        m_id = callEnemy.id;
        // Times from config are scaled by TIME_RATIO.
        m_startTime = callEnemy.startTime * Constants.TIME_RATIO;
        m_startPos = callEnemy.startPos;
        m_duration = callEnemy.duration * Constants.TIME_RATIO;
        m_type = callEnemy.type;
        m_maxNum = callEnemy.maxNum;
    }

    /// <summary>
    /// Stores the duration as given, unscaled; the start time, type and count stay zero.
    /// </summary>
    public CallEnemy(int id, int pos, float duration)
    {
        m_id = id;
        m_startPos = pos;
        m_duration = duration;
    }
}
