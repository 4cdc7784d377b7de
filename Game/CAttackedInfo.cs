/*
 * Carries one hit of a skill: its damage data, hit time window, directions, attacker and
 * defenders. The main constructor loads the damage row for an id and level and scales the time
 * pair. The empty constructor serves Clone, which copies the fields one by one into a new object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class CAttackedInfo
{
    public int m_attackedInfoid;
    public CDamageInfo m_attInfo;
    public Vector2 m_attackTime;
    public Vector3 m_attackDir;

    public Vector3 m_dirFromAttToDefenser;
    public Vector3 m_adsorptionDir;
    public float m_SkillStartPlayTime = 0;
    public CreatureData m_AttackerCreatureData;

    public List<CreatureData> m_DefenserCreatureDataList = new List<CreatureData>();

    public int m_repeatTime = 0;
    public Transform m_rotateTran = null;

    public int m_skillId = 0;

    public bool m_isChargeSkillDamage = false;// 是否是蓄力技能次生（额外）伤害

    public float m_chargeSkillDamagePercent = 1f;//蓄力额外伤害的百分比

    public string m_key = "";

    public CAttackedInfo(int id, List<int> time, int level, int repeatTime = 0)
    {
        m_attackedInfoid = id;
        m_attInfo = new CDamageInfo(id, level);
        // The time list goes through TortaDorTools.ListToVect2, and the result is scaled by
        // TIME_RATIO.
        m_attackTime = TortaDorTools.ListToVect2(time) * Constants.TIME_RATIO;

        // A repeatTime of zero leaves the field at its default, which is also zero.
        if (repeatTime != 0)
            m_repeatTime = repeatTime;
    }

    public CAttackedInfo()
    {

    }

    public Creature m_AttackerCreature;

    /// <summary>
    /// Shallow copy: m_attInfo, the defender list and the attacker references are shared with the
    /// original. Adding to the clone's m_DefenserCreatureDataList therefore also changes the
    /// original's list.
    /// </summary>
    public CAttackedInfo Clone()
    {
        CAttackedInfo attackClone = new CAttackedInfo();
        attackClone.m_attackedInfoid = this.m_attackedInfoid;
        attackClone.m_attInfo = this.m_attInfo;
        attackClone.m_attackTime = this.m_attackTime;
        attackClone.m_attackDir = this.m_attackDir;

        attackClone.m_dirFromAttToDefenser = this.m_dirFromAttToDefenser;

        attackClone.m_adsorptionDir = this.m_adsorptionDir;
        attackClone.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        attackClone.m_AttackerCreatureData = this.m_AttackerCreatureData;
        attackClone.m_DefenserCreatureDataList = this.m_DefenserCreatureDataList;
        attackClone.m_repeatTime = this.m_repeatTime;
        attackClone.m_isChargeSkillDamage = this.m_isChargeSkillDamage;
        attackClone.m_chargeSkillDamagePercent = this.m_chargeSkillDamagePercent;
        attackClone.m_AttackerCreature = this.m_AttackerCreature;
        attackClone.m_skillId = this.m_skillId;

        attackClone.m_key = this.m_key;
        return attackClone;
    }
}
