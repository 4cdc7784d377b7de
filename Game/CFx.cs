/*
 * Holds one effect cue of a skill built from config values: its name, a time window scaled by
 * TIME_RATIO, a position, flags and the buffs to trigger.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 特效.
/// </summary>
public class CFx
{
    /// <summary>
    /// 特效名.
    /// </summary>
    public string m_fxName = "";

    /// <summary>
    /// 特效时间.
    /// </summary>
    public Vector2 m_time;

    /// <summary>
    /// 特效位置.
    /// </summary>
    public int m_position;

    /// <summary>
    /// 是否可重复.
    /// </summary>
    public bool m_isRepeat;
    /// <summary>
    /// m_SkillStartPlayTime is not set by either constructor.
    /// </summary>
    public float m_SkillStartPlayTime;
    public int m_isDisappear;
    public List<int> m_triggerBuffIdList = new List<int>();
    public bool m_isThroughResist;
    public bool m_isChargeSkillFx;
    public string m_boneName = "";
    /// <summary>
    /// 技能.
    /// </summary>
    /// <param name="fxName">特效名.</param>
    /// <param name="time">时间.</param>
    /// <param name="pos">位置.</param>
    /// <param name="isRepeat">是否可重复.</param>
    public CFx(string fxName, List<int> time, int pos, int isRepeat, int isDisappear, List<int> buffList, int throughResist, bool isChargeSkillFx = false, string boneName = "")
    {
        m_fxName = fxName;
        m_time = TortaDorTools.ListToVect2(time) * Constants.TIME_RATIO;
        m_position = pos;
        // Integer flags become true only when they equal 1.
        m_isRepeat = isRepeat == 1;
        m_isDisappear = isDisappear;
        // Keeps the caller's list itself, so later changes to it show here.
        m_triggerBuffIdList = buffList;
        m_isThroughResist = throughResist == 1;
        m_isChargeSkillFx = isChargeSkillFx;
        m_boneName = boneName;
    }

    /// <summary>
    /// Leaves every field at its default, with an empty buff list.
    /// </summary>
    public CFx()
    {

    }
}
