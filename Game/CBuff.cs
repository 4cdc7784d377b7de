/*
 * Builds a buff from its ResBuff config row, scaling times by TIME_RATIO and most values by
 * VALUE_RATIO, or copies another buff field by field. Trigger conditions live in
 * m_dicEffectCondition. CalConditionBits turns its keys into a required bitmask,
 * CanActiveConditions and SetNotActiveConditions set and clear bits in a current mask, and
 * IsBuffActive reports whether every required bit is set. Any change to the dictionary must be
 * followed by CalConditionBits, as ResetCondition and both constructors do.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// buff.
/// </summary>
public class CBuff
{
    /// <summary>
    /// id.
    /// </summary>
    public int m_id;

    /// <summary>
    /// 名称.
    /// </summary>
    public string m_name;

    /// <summary>
    /// 备注.
    /// </summary>
    public string m_remark;

    /// <summary>
    /// 持续时间.
    /// </summary>
    public float m_duration;

    /// <summary>
    /// 间隔时间.
    /// </summary>
    public float m_intervalTime;

    /// <summary>
    /// 作用区域.
    /// </summary>
    public CBuffArea m_buffArea;

    /// <summary>
    /// 效果.
    /// </summary>
    /// 0 被动伤害 1 回复HP 2 扣MP 3 增士气 4 变身]
    /// 23 buff 抵抗智慧 24 还剩多少人
    /// 25 增加最大HP（一次性的）
    /// 26 击退
    /// 27 buff 抵抗力量
    /// 28 加buff
    /// 29 移出场景（瞬间消失）
    /// 30 (预+xx秒)
    /// 31 拉拢
    /// 32 制造无数炮灰
    /// 33 嘲讽
    /// 34 回复HP 真实值
    /// 35 死亡
    /// 36 减少投掷的冷却时间
    /// 37 震荡(人物和进度条同时上下震荡)
    /// 38 buff抵抗势力
    /// 39 挡住后面投掷的类型和技能效果
    /// 40 无视buff抵抗力
    /// 41 提升反击概率
    /// 42 伤害输出
    /// 43 攻击附加技能
    /// 44 buff可移除 
    /// 45 buff作用类型
    /// 46 建筑伤害输出
    /// 47 保护buff（受到攻击会掉buff)
    /// 48 受到的伤害对自己有利
    /// 49 修改不同武器的伤害输出
    /// 50 普攻附加技能
    /// 51 某几个地形不能造成伤害
    /// 52 sp能量lifesteal
    /// 53 士气能量lifesteal
    /// 54 生命力lifesteal
    /// 
    public int m_effectType;

    /// <summary>
    /// 作用对象.
    /// </summary>
    ///  0 自己 1 单体 2 全体
    public int m_effectTarget;

    /// <summary>
    /// buff效果id.
    /// </summary>
    public int m_effectId;

    /// <summary>
    /// 效果值类型.
    /// </summary>
    ///  0 具体值;1比例;2每xx秒 每xx次;3具体值（回复士气条数，回复1条基础士气）;4总士气条加成
    public int m_effectValueType;

    /// <summary>
    /// buff效果值0.
    /// </summary>
    public float m_effectMiscValue0;

    /// <summary>
    /// buff效果值1.
    /// </summary>
    public float m_effectMiscValue1;

    /// <summary>
    /// buff效果其他杂项值
    /// </summary>
    public List<int> m_effectmiscOtherValue = new List<int>();

    /// <summary>
    /// 效果值比率.
    /// </summary>
    /// 0.1 = 10%
    public float m_effectRate = 1f;

    /// <summary>
    /// 效果冷却时间.
    /// </summary>
    public float m_cooldown;

    /// <summary>
    /// buffIcon.
    /// </summary>
    public string m_buffico;

    /// <summary>
    /// 值是0;buff不显示ICO;是1:在角色按钮显示ico.
    /// </summary>
    public int m_buffIcoIsvisible;

    /// <summary>
    /// These are copied by the copy constructor; the id constructor leaves them false.
    /// </summary>
    public bool m_isInitBuffIcon;
    public bool m_isInitBuffFx;
    public bool m_isInitBuffText;


    /// <summary>
    /// These are set outside these constructors; the copy constructor carries over m_startTime and
    /// m_intervalStartTime only.
    /// </summary>
    public float m_startTime;
    public float m_uiStartTime;        //BUFF开始弹出时刻
    public float m_intervalStartTime;


    /// <summary>
    /// 是临时buff.
    /// </summary>
    public bool m_isTempBuff;

    /// <summary>
    /// 延迟时间.
    /// </summary>
    public float m_delayTime;

    /// <summary>
    /// 增益类型.
    /// </summary>
    public int m_growUpType;

    /// <summary>
    /// 武器类型.
    /// </summary>
    ///  1 刀剑 2弓箭 3守城 4谋略 5其他
    public int m_weaponType;

    /// <summary>
    /// 伤害类型.
    /// </summary>
    ///  1 物理 2火 3水 4土 5风 6雷 7光 8暗 9 毒
    public int m_damageType;

    /// <summary>
    /// 分组类型.
    /// </summary>
    /// 同组高级替换低级
    public int m_groupType;

    /// <summary>
    /// 提示文字.
    /// </summary>
    public string m_text;

    /// <summary>
    /// 触发特效等待时间.
    /// </summary>
    public float m_effectStartTime;

    /// <summary>
    /// 特效是否延迟开启.
    /// </summary>
    public bool m_isEffectDelayStart;

    /// <summary>
    /// 特效是否延迟关闭.
    /// </summary>
    public bool m_isEffectDelayEnd;

    /// <summary>
    /// 死亡触发.
    /// </summary>
    public bool m_isDieTrigger;

    /// <summary>
    /// 是否初始化成功过.

    /// </summary>
    public bool m_hasInitSuc;

    /// <summary>
    /// 是否死亡后清除特效.
    /// </summary>
    public bool m_isFxClearAfterDeath;
    /// <summary>
    /// The id constructor sets m_hasTrigger to false; neither constructor assigns m_isCardBuff.
    /// </summary>
    public bool m_hasTrigger;
    public bool m_isCardBuff;

    /// <summary>
    /// Buff类型（取决于战斗结束的奖励UI样式)
    /// </summary>
    public int m_buffkind;
    public int m_triggerSkillId;

    /// <summary>
    /// 触发方式
    /// </summary>
    public int m_shapeType;
    /// <summary>
    /// True only when the config displayeffects field is 1.
    /// </summary>
    public bool m_showRTPVPBattleEffect;

    /// <summary>
    /// pvp模式中是否可叠加
    /// </summary>
    public bool m_superposition;

    /// <summary>
    /// Bitmask of required conditions: bit n set means condition type n must be met. Only
    /// CalConditionBits rebuilds it.
    /// </summary>
    public long m_nAllConditionBits;

    /// <summary>
    /// Bits of the conditions met so far. Only CanActiveConditions and SetNotActiveConditions
    /// change it, and the copy constructor copies it.
    /// </summary>
    private long m_nCurConditionBits;

    /// <summary>
    /// m_fValidDuration is read from config and scaled by TIME_RATIO; m_fValidStartTime is only
    /// copied here.
    /// </summary>
    public float m_fValidStartTime;
    public float m_fValidDuration;

    public int m_nCleanType;

    /// <summary>
    /// Stays false until the id constructor finishes, so it remains false when the buff row is
    /// missing. The copy constructor always sets it true.
    /// </summary>
    public bool m_initSuccess { get; private set; }

    /// <summary>
    /// Maps a condition type to its value. Types 16 and 17 are filed under the spare keys 46-50 and
    /// 41-45.
    /// </summary>
    public Dictionary<int, float> m_dicEffectCondition = new Dictionary<int, float>();

    /// <summary>
    /// Holds one BuffParticle per fx entry with a non-empty name. The copy constructor makes a new
    /// list holding the same BuffParticle objects.
    /// </summary>
    public List<BuffParticle> m_buffParticleList = new List<BuffParticle>();

    public string m_bonusName = "";

    public int m_skillLevel = 1;

    /// <summary>
    /// 根据id实例化函数.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public CBuff(int id)
    {
        m_initSuccess = false;

        // When the game system is not registered, falls back to the ResourceSys component on a
        // scene object of that name.
        ResourceSys resourceSystem = GameRoot.GetGameSystem<ResourceSys>();
        if (resourceSystem == null)
        {
            var sys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
            resourceSystem = sys;
        }

        ResBuff buff = (ResBuff)resourceSystem.GetEntry<ResBuffList>(id);
        // A missing row returns at once, leaving every field at its default and m_initSuccess
        // false.
        if (null == buff)
        {
            return;
        }

        m_id = buff.ID;
        m_name = buff.name;
        m_remark = buff.remark;

        // -1 marks an endless buff and maps to positive infinity; other values are scaled by
        // TIME_RATIO.
        if (buff.duration == -1)
        {
            m_duration = float.PositiveInfinity;
        }
        else
        {
            m_duration = buff.duration * Constants.TIME_RATIO;
        }

        m_intervalTime = buff.intervalTime * Constants.TIME_RATIO;

        m_buffArea = new CBuffArea(buff.area.centerType, buff.area.type, buff.area.attr);
        m_effectType = buff.effecttype;

        m_effectValueType = buff.effectvalueType;
        // For these effect types, and for value type 1, effectmiscValue1 is kept raw; all others
        // scale it by VALUE_RATIO. effectmiscValue0 is always scaled.
        if (m_effectType == (int)SkillEffectType.EFFECT_TYPE_BED_ATK 
            || m_effectType == (int)SkillEffectType.EFFECT_TYPE_ANTI_BUFF_TYPE_INTELLIGENCE
            || m_effectType == (int)SkillEffectType.EFFECT_TYPE_ANTI_BUFF_TYPE_STRENGTH || m_effectValueType == 1
            || m_effectType == (int)SkillEffectType.EFFECT_TYPE_ANTI_FORCE)
        {
            m_effectMiscValue1 = buff.effectmiscValue1;
        }
        else
        {
            m_effectMiscValue1 = buff.effectmiscValue1 * Constants.VALUE_RATIO;
        }
        m_effectMiscValue0 = buff.effectmiscValue0 * Constants.VALUE_RATIO;

        m_effectmiscOtherValue.Clear();

        m_effectmiscOtherValue.AddRange(buff.effectmiscOtherValue);

        m_fValidDuration = buff.validDuration * Constants.TIME_RATIO;

        m_effectTarget = buff.effecttarget;

        m_effectId = buff.effectid;

        m_effectRate = buff.effectrate * Constants.VALUE_RATIO;

        m_cooldown = buff.cooldown * Constants.TIME_RATIO;

        m_buffIcoIsvisible = buff.isvisible;
        m_buffico = buff.buffico;

        m_delayTime = buff.delayTime * Constants.TIME_RATIO;

        m_growUpType = buff.growUpType;
        m_weaponType = buff.weapontype;
        m_groupType = buff.buffgroup;
        m_damageType = buff.damagetype;

        m_effectStartTime = buff.effectStartTime * Constants.TIME_RATIO;
        m_buffkind = buff.buffkind;

        // Only condition types 0 to 19 are kept; others are dropped.
        for (int i = 0; i < buff.effectcondition.Count; i++)
        {
            if (buff.effectcondition[i].Type > -1 && buff.effectcondition[i].Type < 20)
            {
                // Type 16 takes the first free key from 46 to 50, and type 17 the first free key
                // from 41 to 45, so up to five of each can coexist and a sixth is dropped. For
                // example, two type-16 conditions land on keys 46 and 47. These values are stored
                // unscaled.
                if (buff.effectcondition[i].Type == 16)
                {
                    for (int itemp = 46; itemp <= 50; ++itemp)
                    {
                        if (!m_dicEffectCondition.ContainsKey(itemp))
                        {
                            m_dicEffectCondition[itemp] = buff.effectcondition[i].Sec;
                            break;
                        }
                    }
                }
                else if (buff.effectcondition[i].Type == 17)
                {
                    for (int itemp = 41; itemp <= 45; ++itemp)
                    {
                        if (!m_dicEffectCondition.ContainsKey(itemp))
                        {
                            m_dicEffectCondition[itemp] = buff.effectcondition[i].Sec;
                            break;
                        }
                    }
                }
                else
                {
                    // Other types are scaled by VALUE_RATIO, and a repeated type overwrites the
                    // earlier value.
                    m_dicEffectCondition[buff.effectcondition[i].Type] = buff.effectcondition[i].Sec * Constants.VALUE_RATIO;
                }
            }
        }

        // Must follow the loop, since the bitmask is built from the dictionary keys.
        CalConditionBits();

        for (int i = 0; i < buff.fx.Count; i++)
        {
            if (!string.IsNullOrEmpty(buff.fx[i].name))
            {
                ResBuffParticle particle = buff.fx[i];
                BuffParticle buffParticle = new BuffParticle(particle);
                m_buffParticleList.Add(buffParticle);
            }
        }

        m_text = buff.text;
        m_hasInitSuc = true;
        m_hasTrigger = false;
        m_shapeType = buff.shapetype;
        // Both flags are true only when the config value is exactly 1.
        m_showRTPVPBattleEffect = buff.displayeffects == 1;
        m_superposition = buff.superposition == 1;

        m_nCleanType = buff.cleanType;

        // Set last, so it is true only when every step above has run.
        m_initSuccess = true;
    }

    /// <summary>
    /// Copies another buff; the source must not be null. m_buffArea is shared, while the condition
    /// dictionary and the misc and particle lists are new containers.
    /// </summary>
    public CBuff(CBuff buff)
    {
        m_id = buff.m_id;
        m_name = buff.m_name;
        m_remark = buff.m_remark;

        m_duration = buff.m_duration;

        m_buffArea = buff.m_buffArea;
        m_effectType = buff.m_effectType;

        m_effectTarget = buff.m_effectTarget;

        m_dicEffectCondition.Clear();
        foreach (KeyValuePair<int, float> pair in buff.m_dicEffectCondition)
        {
            m_dicEffectCondition.Add(pair.Key, pair.Value);
        }

        // Rebuilds the required mask from the copied keys before copying the met mask, so the copy
        // keeps the source's activation state.
        CalConditionBits();

        m_nCurConditionBits = buff.m_nCurConditionBits;

        m_fValidStartTime = buff.m_fValidStartTime;
        m_fValidDuration = buff.m_fValidDuration;

        m_effectId = buff.m_effectId;
        m_effectValueType = buff.m_effectValueType;
        m_buffIcoIsvisible = buff.m_buffIcoIsvisible;
        m_growUpType = buff.m_growUpType;
        m_skillLevel = buff.m_skillLevel;

        m_intervalTime = buff.m_intervalTime;

        m_effectRate = buff.m_effectRate;

        m_effectMiscValue0 = buff.m_effectMiscValue0;
        m_effectMiscValue1 = buff.m_effectMiscValue1;

        m_effectmiscOtherValue.Clear();
        m_effectmiscOtherValue.AddRange(buff.m_effectmiscOtherValue);

        m_cooldown = buff.m_cooldown;

        m_startTime = buff.m_startTime;
        m_intervalStartTime = buff.m_intervalStartTime;

        m_delayTime = buff.m_delayTime;

        m_buffico = buff.m_buffico;
        m_isInitBuffFx = buff.m_isInitBuffFx;
        m_isInitBuffIcon = buff.m_isInitBuffIcon;
        m_isInitBuffText = buff.m_isInitBuffText;
        m_isTempBuff = buff.m_isTempBuff;
        m_text = buff.m_text;

        m_effectStartTime = buff.m_effectStartTime;
        m_buffParticleList = new List<BuffParticle>();
        m_buffParticleList.AddRange(buff.m_buffParticleList);

        m_triggerSkillId = buff.m_triggerSkillId;

        m_buffkind = buff.m_buffkind;

        m_shapeType = buff.m_shapeType;

        m_showRTPVPBattleEffect = buff.m_showRTPVPBattleEffect;

        m_weaponType = buff.m_weaponType;
        m_damageType = buff.m_damageType;
        m_groupType = buff.m_groupType;

        m_bonusName = buff.m_bonusName;
        m_superposition = buff.m_superposition;
        m_nCleanType = buff.m_nCleanType;
        // Set true even when the source itself failed to initialise.
        m_initSuccess = true;
    }

    /// <summary>
    /// Sets bit 2^type for each condition key except Type_HpLossUnder and Type_Period, which stay
    /// out of the mask. Keys are at most 50, which fits in a long, and Math.Pow gives exact powers
    /// of two in that range. For example, keys 3 and 5, if neither is a skipped type, give 8 + 32 =
    /// 40.
    /// </summary>
    private void CalConditionBits()
    {
        m_nAllConditionBits = 0;
        foreach (int type in m_dicEffectCondition.Keys)
        {
            switch (type)
            {
                case ((int)CBuffSys.BuffConditionType.Type_HpLossUnder):
                case ((int)CBuffSys.BuffConditionType.Type_Period):
                    break;
                default:
                    m_nAllConditionBits |= (long)System.Math.Pow(2, type);
                    break;
            }
        }
    }

    /// <summary>
    /// Replaces every condition with this single one and rebuilds the required mask. Old bits in
    /// m_nCurConditionBits remain, but IsBuffActive masks them out.
    /// </summary>
    public void ResetCondition(CBuffSys.BuffConditionType eConditionType, float fValue = 0.0f)
    {
        m_dicEffectCondition.Clear();
        m_dicEffectCondition.Add((int)eConditionType, fValue);
        CalConditionBits();
    }

    public bool HasCondition(CBuffSys.BuffConditionType eConditionType)
    {
        return m_dicEffectCondition.ContainsKey((int)eConditionType);
    }

    /// <summary>
    /// If the buff has this condition, marks its bit as met and returns whether all required
    /// conditions are now met; otherwise it returns false and changes nothing. Bits stay set until
    /// SetNotActiveConditions clears them, so conditions met at different times add up.
    /// </summary>
    public bool CanActiveConditions(CBuffSys.BuffConditionType eConditionType)
    {
        if (m_dicEffectCondition.ContainsKey((int)eConditionType))
        {
            m_nCurConditionBits |= (long)System.Math.Pow(2, (int)eConditionType);
            return IsBuffActive();
        }
		
		return false;
    }

    /// <summary>
    /// Clears the condition's bit; has no effect when the buff lacks the condition.
    /// </summary>
    public void SetNotActiveConditions(CBuffSys.BuffConditionType eConditionType)
    {
        if (m_dicEffectCondition.ContainsKey((int)eConditionType))
        {
            m_nCurConditionBits &= ~((long)System.Math.Pow(2, (int)eConditionType));
        }
    }

    /// <summary>
    /// Compares only which conditions are required, not their values.
    /// </summary>
    public bool ConditionsEquals(CBuff other)
    {
        return m_nAllConditionBits == other.m_nAllConditionBits;
    }

    /// <summary>
    /// True when every required bit is set, so a buff with no required bits is always active. For
    /// example, a required mask of 40 with a current mask of 8 gives 8, not 40, so the result is
    /// false.
    /// </summary>
    public bool IsBuffActive()
    {
        if ((m_nCurConditionBits & m_nAllConditionBits) == m_nAllConditionBits)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the stored Type_HpModify value, or 0 when the buff has no such condition.
    /// </summary>
    public float GetHpModifyConditionSec()
    {
        float fValue = 0;
        if (m_dicEffectCondition.TryGetValue((int)(CBuffSys.BuffConditionType.Type_HpModify), out fValue))
        {
            return fValue;
        }

        return 0.0f;
    }
}
