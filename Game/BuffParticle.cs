/*
 * Holds one buff particle's settings, copied field by field from a ResBuffParticle record when
 * constructed; apart from the two times, every value is kept unchanged.
 */
using UnityEngine;
using zenrelin;

public class BuffParticle
{
    public string m_name;
    public int m_target;
    public float m_startTime;
    public float m_endTime;
    public int m_pos;
    public string m_boneName;

    /// <summary>
    /// Start and end times are converted from resource units by Constants.TIME_RATIO.
    /// </summary>
    public BuffParticle(ResBuffParticle buffParticle)
    {
        // A null buffParticle throws here, at the first field read.
        this.m_name = buffParticle.name;
        this.m_target = buffParticle.target;
        this.m_startTime = buffParticle.startTime * Constants.TIME_RATIO;
        this.m_endTime = buffParticle.endTime * Constants.TIME_RATIO;
        this.m_pos = buffParticle.pos;
        this.m_boneName = buffParticle.boneName;
    }
}
