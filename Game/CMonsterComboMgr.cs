/*
 * Builds, on first use, a map from "weapon_key" strings to the starting combos of the combo table,
 * then picks one combo per lookup from the list for a weapon and key. Skill data comes from
 * m_skillMgr, which the owner replaces. Its m_adv values gate which combos are stored at build
 * time, and its m_level values gate which stored combos qualify at lookup. RefreshData drops the
 * map so the next build reads the current skills.
 */
using System.Collections.Generic;
using UnityEngine;
using NewResourceSolution;

public class CMonsterComboMgr {
    /// <summary>
    /// Read both during the build and on every lookup, so replacing it after the first build
    /// changes lookup levels but not the stored combos until RefreshData runs.
    /// </summary>
    public PMonsterSkillSys m_skillMgr = new PMonsterSkillSys();   //这个类（CMonsterComboMgr）本身没有设置这个变量，是自己创建的一个暂时值，外部逻辑给它设置
    private Dictionary<string, List<CCombo>> m_comboDictionary = new Dictionary<string, List<CCombo>>();
    private bool m_hasInit = false;


    /// <summary>
    /// Candidates are stored combos whose m_triggerSkillLevel is at most the skill's m_level (0
    /// with no skill). The first becomes the pick. A later one with higher priority replaces it
    /// outright if its range is zero, or only when dis lies inside its [x, y] range. Example: A
    /// priority 1, then B priority 3 with range (2, 5): at dis 6 A is returned, at dis 3 B is. A
    /// lower priority never replaces.
    /// </summary>
    public CCombo GetComboByWeaponAndKey(int weaponId, string key, float dis) {
        InitComboDictionary();

        CCombo combo = null;

        // Keys "8", "10" and "4" are stored under weapon 0, so those combos are found only when
        // weaponId is 0.
        string keyCode = weaponId + "_" + key;

        PSkillSys.PSkill skill = m_skillMgr.GetSkillByWeaponAndKey(weaponId, key);

        int level = skill == null ? 0 : skill.m_level;

        if (m_comboDictionary.ContainsKey(keyCode))
        {
            List<CCombo> list = m_comboDictionary[keyCode];
            for (int i = 0; i < list.Count; i++)
            {
                CCombo c = list[i];
                if (level >= c.m_triggerSkillLevel)
                {
                    if (combo == null)
                    {
                        combo = c;
                    }
                    else
                    {
                        if (c.m_priority > combo.m_priority)
                        {
                            if (c.m_conditonValue != Vector2.zero)
                            {
                                if (dis >= c.m_conditonValue.x && dis <= c.m_conditonValue.y)
                                {
                                    combo = c;
                                }
                            }
                            else
                            {
                                if (c.m_nextAttack == null)
                                {
                                    // A range-free winner with no follow-up takes over the
                                    // follow-up of the combo it replaces, on a copy built as the
                                    // stored one was, so the stored one keeps none.
                                    c = new CCombo(c.m_id, c.m_comboIndex, skill == null ? 0 : skill.m_adv);
                                    c.m_nextAttack = combo.m_nextAttack;
                                }
                                combo = c;
                            }
                        }
                        //优先级一样的技能，随机处理，要么使用要么不使用
                        else if (c.m_priority == combo.m_priority && Random.Range(0, 2) == 1)
                        {
                            combo = c;
                        }
                    }
                }
            }
        }

        if (combo == null)
        {
            CDebug.LogWarning("NO such combo");
        }

        return combo;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshData()
    {
        m_hasInit = false;
        m_comboDictionary.Clear();
        InitComboDictionary();
    }


    /// <summary>
    /// 生成连击字典
    /// </summary>
    private void InitComboDictionary() {
        // Keeps repeated lookups from rebuilding; RefreshData clears the flag first.
        if(m_hasInit)
        {
            return;
        }

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        if(resourceSys == null)
        {
            // Falls back to a scene object named ResourceSys when GameRoot returns none.
            resourceSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }

        Dictionary<object, ProtoBuf.IExtensible> comboTableDir = resourceSys.GetTable<zenrelin.ResComBoList>();
        foreach (var item in comboTableDir) {
            zenrelin.ResCombo resCombo = (zenrelin.ResCombo)item.Value;

            if (resCombo.Begin == 1) {//开始combo
                string cstoreKey = "";
                int triggerWeapon = 0;

                if (resCombo.Key == "8" || resCombo.Key == "10" || resCombo.Key == "4") {
                    cstoreKey = "0_" + resCombo.Key;
                    triggerWeapon = 0;
                }

                else {
                    cstoreKey = resCombo.NeedWeapon + "_" + resCombo.Key;
                    triggerWeapon = resCombo.NeedWeapon;
                }

                PSkillSys.PSkill skillData = m_skillMgr.GetSkillByWeaponAndKey(triggerWeapon, resCombo.Key);
                // A combo is stored only when its m_triggerSkillLevel does not exceed the skill's
                // m_adv read from m_skillMgr at build time; a missing skill counts as 0.
                int triggerLevel = skillData == null ? 0 : skillData.m_adv;

                if (m_comboDictionary.ContainsKey(cstoreKey))
                {//如果字典中有这个键，就往其中添加元素
                    List<CCombo> combos = m_comboDictionary[cstoreKey];
                    var combo_tmp = new CCombo(resCombo.ID.ID, resCombo.ID.ComboID, triggerLevel);
                    if (combo_tmp.m_triggerSkillLevel <= triggerLevel)
                    {
                        combos.Add(combo_tmp);
                    }
                }
                else {//字典中没有这个键，就往字典中添加一个对应该键的List
                    var combo = new CCombo(resCombo.ID.ID, resCombo.ID.ComboID, triggerLevel);
                    if (combo.m_triggerSkillLevel <= triggerLevel)
                    {
                        List<CCombo> list = new List<CCombo>();
                        list.Add(combo);
                        m_comboDictionary.Add(cstoreKey, list);
                    }

                }
            }
        }

        m_hasInit = true;
    }
}
