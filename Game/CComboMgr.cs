/*
 * Keeps a static cache of root combos per owner name, with "self" as the default owner, keyed by
 * weapon id and trigger key, and picks one combo for a key. GetComboByWeaponAndKey fills the cache
 * for the owner on first use, then chooses among cached roots by skill level, priority, distance
 * condition and a coin flip on ties. RefreshData and the Remove methods drop cached entries.
 * GetComboBySkillLs reads the table directly, without the cache.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using ProtoBuf;

/// <summary>
/// 连招管理器.
/// </summary>
public class CComboMgr
{
    /// <summary>
    /// Maps owner name to "weaponId_key" to the root combos whose trigger level was met when the
    /// cache was built.
    /// </summary>
    private static Dictionary<string, Dictionary<string, List<CCombo>>> m_comboDictionary =
        new Dictionary<string, Dictionary<string, List<CCombo>>>();

    /// <summary>
    /// Marks only the "self" entry as built; other owners count as built once they have an entry.
    /// </summary>
    public static bool m_hasInit = false;

    /// <summary>
    /// 根据武器和key获取连招.
    /// </summary>
    /// <returns>The combo by weapon and key.</returns>
    /// <param name="weaponId">武器id.</param>
    /// <param name="key">key.</param>
    public static CCombo GetComboByWeaponAndKey(List<PSkillSys.PSkillTree> skill_tree_list, int weaponId, string key,
        float dis, string name = "self",bool isInAssaultCD = false)
    {
        // Builds the cache for this owner if needed, using the skill tree passed in.
        InitComboDictionary(skill_tree_list, name);

        CCombo returnCombo = null;

        // 初始化key和技能的连招字典
        string comboKey = weaponId + "_" + key;

        PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skill_tree_list, weaponId, key);
        if (null != skill)
        {
            // 配置表中没有开关字段 用技能等级是0来判断
            if (skill.m_level == 0)
            {
                return returnCombo;
            }
        }

        // 如果未配置 使用先锋级来触发 不受熟练度控制
        int adv = skill == null ? 0 : skill.m_adv;
        if (m_comboDictionary.ContainsKey(name) && m_comboDictionary[name].ContainsKey(comboKey))
        {
            List<CCombo> comboList = m_comboDictionary[name][comboKey];
            for (int i = 0; i < comboList.Count; ++i)
            {
                CCombo combo = comboList[i];
                // 等级限制
                if (adv >= combo.m_triggerSkillLevel)
                {
                    // The first eligible combo is taken outright, without checking its distance
                    // condition. Later ones replace it only with a higher priority or by a tie
                    // draw.
                    if (null == returnCombo)
                    {
                        returnCombo = combo;
                    }
                    // 优先级高
                    else if (combo.m_priority > returnCombo.m_priority)
                    {
                        // 判断条件
                        if (combo.m_conditonValue != Vector2.zero)
                        {
                            // 主线中怪间空闲时不触发；其它情况下距离满足且不在冲锋冷却中才触发
                            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy || CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
                            {
                                // The range is inclusive: with a condition of (2, 5), a distance
                                // of 5 qualifies and 5.1 does not.
                                if (dis >= combo.m_conditonValue.x && dis <= combo.m_conditonValue.y && !isInAssaultCD)
                                {
                                    returnCombo = combo;
                                }
                            }
                        }
                        else
                        {
                            // The borrowed follow-up goes on a copy built as the cached combo
                            // was, so later lookups find the cached one without it.
                            if (null == combo.m_nextAttack)
                            {
                                combo = new CCombo(combo.m_id, combo.m_comboIndex, adv);
                                combo.m_nextAttack = returnCombo.m_nextAttack;
                            }

                            returnCombo = combo;
                        }
                    }
                    // 优先级相同随机
                    else if (combo.m_priority == returnCombo.m_priority)
                    {
                        // Random.Range with int bounds excludes the upper bound, so this yields 0
                        // or 1 and each tie replaces the pick half the time. With three
                        // equal-priority combos in a row, the final chances are 1/4, 1/4 and 1/2.
                        int rand = Random.Range(0, 2);
                        if (rand == 1)
                        {
                            returnCombo = combo;
                        }
                    }
                }
            }
        }

        if (null == returnCombo)
        {
            // Returns null after logging when nothing qualified, including when the owner or key
            // has no cached list.
            CDebug.LogWarning("NO such combo");
        }

        return returnCombo;
    }

    /// <summary>
    /// Drops every owner except "self". Keys are gathered first, because removing from a Dictionary
    /// while enumerating it throws.
    /// </summary>
    public static void RemoveOtherCombo()
    {
        List<string> list = new List<string>();
        foreach (KeyValuePair<string, Dictionary<string, List<CCombo>>> pair in m_comboDictionary)
        {
            if (pair.Key != "self")
            {
                list.Add(pair.Key);
            }
        }

        for (int i = 0; i < list.Count; ++i)
        {
            m_comboDictionary.Remove(list[i]);
        }
    }

    /// <summary>
    /// Removing "self" leaves m_hasInit set, so the "self" cache is rebuilt only after RefreshData
    /// clears the flag.
    /// </summary>
    public static void RemoveComboByName(string name)
    {
        if (m_comboDictionary.ContainsKey(name))
        {
            m_comboDictionary.Remove(name);
        }
    }

    /// <summary>
    /// Clears the whole cache, other owners included, and rebuilds only "self", from the given
    /// trees or from PSkillSys.Instance.m_weaponList when none are given.
    /// </summary>
    public static void RefreshData(List<PSkillSys.PSkillTree> skill_tree_list = null)
    {
        m_hasInit = false;
        m_comboDictionary.Clear();
        if (null == skill_tree_list)
        {
            InitComboDictionary(PSkillSys.Instance.m_weaponList);
        }
        else
        {
            InitComboDictionary(skill_tree_list);
        }
    }

    /// <summary>
    /// Scans the whole combo table, not the cache, for root rows matching the key and weapon. The
    /// level is 1 without a tree and 0 when the tree has no such skill, and it uses m_level rather
    /// than m_adv.
    /// </summary>
    public static CCombo GetComboBySkillLs(List<PSkillSys.PSkillTree> skillTree, int weaponSet, string key)
    {
        int level = 1;
        if (null != skillTree)
        {
            PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skillTree, weaponSet, key);
            level = null == skill ? 0 : skill.m_level;
        }
        Dictionary<object, IExtensible> cCombo = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComBoList>();
        CCombo combo = null;
        foreach (var pair in cCombo)
        {
            var temp = ((ResCombo)pair.Value);
            if (temp.Begin == 1 && temp.Key == key && temp.NeedWeapon == weaponSet)
            {
                CCombo currentIndex = new CCombo(temp.ID.ID, temp.ID.ComboID, level);
                if (null == combo)
                {
                    combo = currentIndex;
                }
                else
                {
                    // The first match is kept even when its trigger level is above the level. A
                    // later match replaces it only if it is within the level and has a higher
                    // trigger level. For example, at level 3, triggers 1 then 3 give the 3;
                    // triggers 5 then 2 keep the 5.
                    if (currentIndex.m_triggerSkillLevel <= level && currentIndex.m_triggerSkillLevel > combo.m_triggerSkillLevel)
                    {
                        combo = currentIndex;
                    }
                }
            }
        }
        return combo;
    }

    private static void InitComboDictionary(List<PSkillSys.PSkillTree> skill_tree_list, string name = "self")
    {
        // Because && binds tighter than ||, this skips when "self" is already built or when
        // another owner already has an entry. An owner that gets no eligible combos gets no entry,
        // so it is scanned again on each call.
        if (m_hasInit && name == "self" || m_comboDictionary.ContainsKey(name) && name != "self")
        {
            return;
        }

        ResourceSys resSys = ResourceSys.Instance;
        Dictionary<object, IExtensible> combo = resSys.GetTable<ResComBoList>();

        foreach (KeyValuePair<object, IExtensible> pair in combo)
        {
            ResCombo entry = (ResCombo)pair.Value;
            if (entry.Begin == 1)
            {
                string comboKey = "";
                int weapon = 0;
                // Keys "8", "10" and "4" are filed under weapon 0 whatever NeedWeapon says, so
                // lookups for them must pass weapon id 0.
                if (entry.Key == "8" ||
                    entry.Key == "10" ||
                    entry.Key == "4")
                {
                    comboKey = "0_" + entry.Key;
                    weapon = 0;
                }
                else
                {
                    comboKey = entry.NeedWeapon + "_" + entry.Key;
                    weapon = entry.NeedWeapon;
                }

                PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skill_tree_list, weapon, entry.Key);
               
                // The cache uses the skill's m_adv as the level, which is 0 with no matching
                // skill. Rows whose trigger level exceeds it are left out.
                int level = skill == null ? 0 : skill.m_adv;
                CCombo comboTemp = new CCombo(entry.ID.ID, entry.ID.ComboID, level);
                if (comboTemp.m_triggerSkillLevel <= level)
                {
                    if ( m_comboDictionary.ContainsKey(name))
                    {
                        if ( m_comboDictionary[name].ContainsKey(comboKey))
                        {
                            List<CCombo> temp = m_comboDictionary[name][comboKey];
                            temp.Add(comboTemp);
                        }
                        else
                        {
                            List<CCombo> temp = new List<CCombo>();
                            temp.Add(comboTemp);
                             m_comboDictionary[name].Add(comboKey, temp);
                        }
                    }
                    else
                    {
                        Dictionary<string, List<CCombo>> tempDictionary = new Dictionary<string, List<CCombo>>();
                        List<CCombo> temp = new List<CCombo>();
                        temp.Add(comboTemp);
                        tempDictionary.Add(comboKey, temp);
                        m_comboDictionary.Add(name, tempDictionary);
                    }
                }
            }
        }

        if (name == "self")
        {
            m_hasInit = true;
        }
    }
}
