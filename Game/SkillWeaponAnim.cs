/*
 * Holds a weapon animation name, its start time, and charge and repeat flags.
 */
using UnityEngine;

public class SkillWeaponAnim
{
    public string m_animName = "";
    public float m_startTime;
    public float m_skillStartPlayTime;
    public bool m_isRepeat;
    public bool m_isChargeSkill;

    public SkillWeaponAnim(string name, float time, bool chargeSkill = false)
    {
        m_animName = name;
        // The time is scaled by TIME_RATIO.
        m_startTime = time * Constants.TIME_RATIO;
        m_isChargeSkill = chargeSkill;
    }

    /// <summary>
    /// Leaves all fields at their defaults.
    /// </summary>
    public SkillWeaponAnim()
    {

    }
}
