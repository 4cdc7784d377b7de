/*
 * Holds a sound name, its start time and a repeat flag for a skill.
 */
using UnityEngine;

/// <summary>
/// 声音.
/// </summary>
public class CSound
{
    public string m_soundName = "";
    public float m_beginTime;
    public int m_isRepeat;
    public float m_SkillStartPlayTime;

    public CSound(string soundName, float playTime, int isRepeat)
    {
        m_soundName = soundName;
        // playTime is stored as given, without scaling.
        m_beginTime = playTime;
        m_isRepeat = isRepeat;
    }

    public CSound()
    {

    }
}
