/*
 * Loads a damage row by id and level. The damage coefficient and base damage come from per-level
 * formulas, the scope and hit effects are copied, and four hard-stun settings are wrapped in
 * CHard. All fields stay at their defaults when the row is missing.
 */
using UnityEngine;
using zenrelin;
using ProtoBuf;
/// <summary>
/// 伤害信息.
/// </summary>
public class CDamageInfo
{
    /// <summary>
    /// 伤害等级id.
    /// </summary>
    public int m_damageID;

    /// <summary>
    /// 公式id.
    /// </summary>
    public int m_formulaID;

    /// <summary>
    /// 无武器基础伤害.
    /// </summary>
    public int m_basicDamage;

    /// <summary>
    /// 伤害系数.
    /// </summary>
    public float m_damageCoef;

    /// <summary>
    /// 被动伤害比例( 0.1 = 10%;绝杀 攻击输出比例伤害）.
    /// </summary>
    public float m_PABodyDamage;

    /// <summary>
    /// 触发效果类型.
    /// </summary>
    public int m_triggeredBuffId;

    /// <summary>
    ///  0扇形 1圆形 2矩形.
    /// </summary>
    public int m_damageScopeType;

    /// <summary>
    /// 伤害范围参数1.
    /// </summary>
    public float m_damageScopeParam1;

    /// <summary>
    /// 伤害范围参数2.
    /// </summary>
    public float m_damageScopeParam2;

    /// <summary>
    /// 特效id.
    /// </summary>
    public string m_hitFx = "";

    /// <summary>
    /// 音效id.
    /// </summary>
    public string m_hitSound = "";

    /// <summary>
    /// These hold the level as passed in and param[1]'s third coefficient scaled by VALUE_RATIO.
    /// </summary>
    public int m_skillLevel;
    public float m_skillLevelCoef;

    /// <summary>
    /// These start as empty CHard objects, so they are never null even when the row is missing.
    /// </summary>
    public CHard m_smallHard = new CHard();
    public CHard m_middleHard = new CHard();
    public CHard m_largeHard = new CHard();
    public CHard m_PVPHard = new CHard();

    public CDamageInfo(int id, int level)
    {
        ResourceSys resourceSystem = ResourceSys.Instance;

        ResDamage res = (ResDamage)resourceSystem.GetEntry<ResDamageList>(id);
        if (null == res) return;

        m_damageID = id;
        m_hitFx = res.Effect;
        m_hitSound = res.Sound;
        m_formulaID = res.Formula;
        // param[0] gives the damage coefficient and param[1] the base damage. Each is computed
        // from its formula id, the level and its first two coefficients scaled by VALUE_RATIO, and
        // the base damage is truncated to int. The row needs at least two param entries, and
        // param[1] needs three coefficients.
        m_damageCoef = TortaDorTools.CalculateByFormulaID(res.param[0].formula, level,
                                                       res.param[0].coef[0] * Constants.VALUE_RATIO,
                                                       res.param[0].coef[1] * Constants.VALUE_RATIO);
        m_basicDamage = (int)TortaDorTools.CalculateByFormulaID(res.param[1].formula, level,
                                                             res.param[1].coef[0] * Constants.VALUE_RATIO,
                                                             res.param[1].coef[1] * Constants.VALUE_RATIO);
        // Stored unscaled.
        m_PABodyDamage = res.PABodyDamage;
        m_skillLevel = level;
        m_skillLevelCoef = res.param[1].coef[2] * Constants.VALUE_RATIO;
        m_smallHard = new CHard(res.small);
        m_middleHard = new CHard(res.middle);
        m_largeHard = new CHard(res.large);
        m_PVPHard = new CHard(res.PVP);

        // A zero BuffId leaves the field at its default of zero.
        if (res.BuffId != 0)
            m_triggeredBuffId = res.BuffId;

        m_damageScopeType = res.DamageScopeType;
        m_damageScopeParam1 = res.DamageScopeParam1 * Constants.VALUE_RATIO;

        // Only rectangular scopes scale the second parameter by VALUE_RATIO; other shapes keep it
        // raw.
        if (m_damageScopeType == (int)DamageScopeType.Rect)
        {
            m_damageScopeParam2 = res.DamageScopeParam2 * Constants.VALUE_RATIO;
        }
        else
        {
            m_damageScopeParam2 = res.DamageScopeParam2;
        }
    }

    /// <summary>
    /// 硬直数据.
    /// </summary>
    public class CHard
    {
        /// <summary>
        /// 1 结果值 2 减少比例 3 增加比例.
        /// </summary>
        public int m_hardType;

        /// <summary>
        /// 值（只有0.3 和 0.1）.
        /// </summary>
        public float m_hardValue;

        /// <summary>
        /// Copies the type and scales the value by VALUE_RATIO.
        /// </summary>
        public CHard(ResHardRelatedShape resHard)
        {
            m_hardType = resHard.HardType;
            m_hardValue = resHard.HardValue * Constants.VALUE_RATIO;
        }

        /// <summary>
        /// Leaves the type and value at zero.
        /// </summary>
        public CHard()
        {
        }
    }
}
