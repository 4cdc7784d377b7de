/*
 * Loads one combo step from the combo table by id and combo index, creates its skill at the given
 * level, and recursively builds the chain of follow-up steps. A follow-up is linked only when the
 * level reaches its trigger level. m_totalTime sums the hard time of the whole linked chain.
 */
using UnityEngine;
using zenrelin;

/// <summary>
/// 连招.
/// </summary>
public class CCombo
{
    /// <summary>
    /// id.
    /// </summary>
    public int m_id;

    /// <summary>
    /// 连招编号.
    /// </summary>
    public int m_comboIndex;

    /// <summary>
    /// 技能id.
    /// </summary>
    public int m_skillID;

    /// <summary>
    /// 技能.
    /// </summary>
    public CSkill m_skill;

    /// <summary>
    /// 武器id.
    /// </summary>
    public int m_weaponID;

    /// <summary>
    /// 是否是开始.
    /// </summary>
    public bool m_isRoot;

    /// <summary>
    /// 优先级.
    /// </summary>
    public int m_priority;

    /// <summary>
    /// 下一个攻击.
    /// </summary>
    public int m_nextAttackIndex;

    /// <summary>
    /// 下一个连招.
    /// </summary>
    public CCombo m_nextAttack;

    /// <summary>
    /// 触发技能等级.
    /// </summary>
    public int m_triggerSkillLevel;

    /// <summary>
    /// 触发条件.
    /// </summary>
    public Vector2 m_conditonValue;

    /// <summary>
    /// 触发按键.
    /// </summary>
    public string m_triggerKey = "";

    /// <summary>
    /// 总时间.
    /// </summary>
    public float m_totalTime;

    public int m_level;

    /// <summary>
    /// Set only through SetClientKey.
    /// </summary>
    public int m_clientKey { get; private set; }

    /// <summary>
    /// 根据武器和key实例化连招.
    /// </summary>
    /// <param name="id">武器ID.</param>
    /// <param name="comboIndex">连招建.</param>
    /// <param name="currentSkillLevel">当前技能等级.</param>
    public CCombo(int id, int comboIndex, int currentSkillLevel)
    {
        ResourceSys resSys = ResourceSys.Instance;
        ResCombo entry = (ResCombo)resSys.GetEntry<ResComBoList>(
            new ResComboID(id, comboIndex));

        // A missing row returns at once, leaving defaults and a null m_skill.
        if (null == entry)
        {
            return;
        }

        m_id = entry.ID.ID;
        m_comboIndex = entry.ID.ComboID;
        m_skillID = entry.SkillID;
        m_skill = new CSkill(m_skillID, currentSkillLevel);
        m_weaponID = entry.NeedWeapon;
        m_triggerKey = entry.Key;
        m_isRoot = entry.Begin == 1;
        m_priority = entry.Priority;
        m_triggerSkillLevel = entry.SkillLevel;
        m_nextAttackIndex = entry.NextSkill;

        // Starts from the skill's m_hardTime.y and then adds the linked follow-up's total, which
        // already includes its own follow-ups. For example, 0.5, 0.4 and 0.3 down a three-step
        // chain give 1.2 at the root.
        m_totalTime = m_skill.m_hardTime.y;

        m_level = entry.Level;
        if (m_nextAttackIndex != 0)
        {
            // Builds the follow-up with the same id and level. If the level is below the
            // follow-up's trigger level, it is dropped and the chain ends here.
            CCombo combo = new CCombo(m_id, m_nextAttackIndex, currentSkillLevel);
            if (currentSkillLevel >= combo.m_triggerSkillLevel)
            {
                m_nextAttack = combo;
                m_totalTime += m_nextAttack.m_totalTime;
            }

            // For a charge skill, every skill further down the linked chain is flagged as
            // charge-skill damage.
            if (m_skill.m_chargeSkillType && m_nextAttack != null)
            {
                CCombo temp = m_nextAttack;
                while (temp != null)
                {
                    temp.m_skill.m_isChargeSkillDamage = true;
                    temp = temp.m_nextAttack;
                }
            }
        }

        // The condition pair is read only when exactly two values are given, then scaled by
        // VALUE_RATIO. Otherwise it stays zero, which the manager treats as no condition.
        if (entry.Conditon.Count == 2)
        {
            m_conditonValue = TortaDorTools.ListToVect2(entry.Conditon);
            m_conditonValue.x *= Constants.VALUE_RATIO;
            m_conditonValue.y *= Constants.VALUE_RATIO;
        }
    }

    public void SetClientKey(int key)
    {
        m_clientKey = key;
    }
}
