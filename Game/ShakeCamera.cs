/*
 * Holds a camera shake window and strength for a skill.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShakeCamera
{
    public Vector2 m_time;
    public float m_value;

    public float m_SkillStartPlayTime;

    public ShakeCamera(List<int> time, int value)
    {
        m_time = TortaDorTools.ListToVect2(time) * Constants.TIME_RATIO;
        // Divides by 1000, so 250 becomes 0.25.
        m_value = value * 1.0f / 1000;
    }
}
