/*
 * Every draw comes from the one EZRandom passed in, so the same seed and the same order of calls
 * give the same robot; adding, removing or reordering a draw shifts every result after it.
 * RandomRobotDetail builds a DetailInfo, drawing first the weapon, then its strength level and
 * skills, then each equip's strength level. Each Caculate method adds its attributes into a shared
 * AttributeSet and its score into set.combat, and also returns that score. CaculateCombatValue
 * adds a base value, a per-level value and the weapon, phalanx and gem scores.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// Robot opponents drawn from a seeded EZRandom, so every client draws the same robot: its name by
/// the random-name rules, its equipment and skills by its robot row, and the combat and attribute
/// parts computed from a detail info as for other players.
/// </summary>
public static class EzRandomRobot
{
    /// <summary>
    /// A name by one rule of the type (hero sex + 6): three parts, each from a random name row.
    /// </summary>
    public static string RandomName(EZRandom random, int type)
    {
        ResourceSys res = ResourceSys.Instance;
        List<ResRandomNameRule> rules = new List<ResRandomNameRule>();
        foreach (var row in res.GetTable<ResRandomNameRuleList>().Values)
        {
            ResRandomNameRule rule = (ResRandomNameRule)row;
            if (rule.type == type)
            {
                rules.Add(rule);
            }
        }
        List<ResRandomName> names = new List<ResRandomName>();
        foreach (var row in res.GetTable<ResRandomNameList>().Values)
        {
            names.Add((ResRandomName)row);
        }
        // With no rule or no name rows it returns an empty string without drawing at all.
        if (rules.Count == 0 || names.Count == 0)
        {
            return "";
        }
        // One draw picks the rule, then each of up to three elements draws its own name row, so
        // the parts usually come from different rows.
        ResRandomNameRule picked = rules[random.random(rules.Count)];
        string name = "";
        for (int i = 0; i < picked.element.Count && i < 3; i++)
        {
            // Rule elements are 1-based indexes into a name row's parts; an element of 0 or one
            // past the row's parts still uses up a draw but adds nothing.
            int ele = picked.element[i] - 1;
            ResRandomName row = names[random.random(names.Count)];
            if (ele >= 0 && ele < row.element.Count)
            {
                name += row.element[ele];
            }
        }
        return name;
    }

    static int Between(EZRandom random, int low, int top)
    {
        // random(n) serves as a list index elsewhere, so it yields 0 to n-1. Low 3 and top 5 draw
        // random(3), giving 3 to 5 inclusive; when top is below low, random(1) always gives low.
        return low + random.random(System.Math.Max(0, top - low) + 1);
    }

    public static DetailInfo RandomRobotDetail(EZRandom random, Arenarobot robot, int leveldown, int leveltop, int level, int avatar)
    {
        DetailInfo detail = new DetailInfo();
        detail.avatar = new Avatar();
        detail.avatar.id = avatar;
        detail.avatar.pos_lev = robot.avatarlevel;
        detail.wing = new WingInfo();
        detail.wing.adv = robot.wingadv;
        // A robot with no weapons skips the weapon draws and gets no weapon skills.
        if (robot.weapon.Count > 0)
        {
            Equip weapon = new Equip();
            weapon.equip_id = robot.weapon[random.random(robot.weapon.Count)];
            weapon.pos = (int)EquipPos.MainWeapon;
            weapon.strength_level = Between(random, robot.weaponleveldown, robot.weaponleveltop);
            detail.new_equips.Add(weapon);
            ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(weapon.equip_id) as ResItem;
            if (item != null)
            {
                // Skills are drawn only when the weapon's item row exists, so a missing row also
                // skips those draws.
                detail.mainweaponSkills.AddRange(GenTutorialSkills(item.set, 3, level, random));
            }
        }
        for (int i = 0; i < robot.equip.Count; i++)
        {
            ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(robot.equip[i]) as ResItem;
            // Equips missing from the item table are skipped before any draw, so they do not shift
            // later random values.
            if (item == null)
            {
                continue;
            }
            Equip equip = new Equip();
            equip.equip_id = robot.equip[i];
            // The slot comes from the item row, while the weapon above is always put in
            // MainWeapon.
            equip.pos = item.pos;
            equip.strength_level = Between(random, robot.equipleveldown, robot.equipleveltop);
            detail.new_equips.Add(equip);
        }
        return detail;
    }

    /// <summary>
    /// count distinct skills of the weapon set's tree, at the given level.
    /// </summary>
    public static List<SkillInfo> GenTutorialSkills(int weaponSet, int count, int level, EZRandom random)
    {
        List<SkillInfo> skills = new List<SkillInfo>();
        PSkillSys.PSkillTree tree = PSkillSys.Instance.GetPSkillTreeByID(weaponSet);
        if (tree == null)
        {
            return skills;
        }
        List<int> ids = new List<int>();
        for (int i = 0; i < tree.m_skillList.Length; i++)
        {
            // Empty slots and slots without data are left out of the pool.
            if (tree.m_skillList[i] != null && tree.m_skillList[i].data != null)
            {
                ids.Add(tree.m_skillList[i].data.m_id);
            }
        }
        // Removing each chosen id keeps the skills distinct. Five ids with count 3 draw random(5),
        // random(4), then random(3); a tree with fewer ids than count returns fewer skills.
        while (skills.Count < count && ids.Count > 0)
        {
            int index = random.random(ids.Count);
            SkillInfo skill = new SkillInfo();
            skill.id = ids[index];
            skill.lev = level;
            skills.Add(skill);
            ids.RemoveAt(index);
        }
        return skills;
    }

    static void AddItemAttr(AttributeSet set, ResItem item)
    {
        set.hp += item.maxHP;
        set.attack += item.attack;
        set.defense += item.defense;
        set.magicDefense += item.magicDefense;
        set.hit += item.hit;
        set.dodge += item.dodge;
        set.crit += item.crit;
        set.parry += item.parry;
    }

    /// <summary>
    /// The equipment worn: each piece's item attributes; returns their score.
    /// </summary>
    public static int CaculateWeaponAttribute(DetailInfo detail, AttributeSet set)
    {
        int score = 0;
        // A null detail adds nothing, but set.combat still receives the score of 0.
        for (int i = 0; detail != null && i < detail.new_equips.Count; i++)
        {
            EquipData equip = EquipSys.GetEquipFromDetailInfo((EquipPos)detail.new_equips[i].pos, detail);
            if (equip == null || equip.m_tableData == null)
            {
                continue;
            }
            // CalcScore must run before m_score is read.
            equip.CalcScore();
            score += equip.m_score;
            AddItemAttr(set, equip.m_tableData);
        }
        set.combat += score;
        return score;
    }

    /// <summary>
    /// The phalanx's combat by its level.
    /// </summary>
    public static int CaculatePhalanxAttr(DetailInfo detail, AttributeSet set)
    {
        if (detail == null || detail.phalanxData == null)
        {
            return 0;
        }
        // The row is looked up by phalanx level, and a missing row scores 0; only combat is added,
        // with no attributes.
        ResPhalanx phalanx = ResourceSys.Instance.GetEntry<ResPhalanxList>(detail.phalanxData.level) as ResPhalanx;
        int score = phalanx != null ? phalanx.combat : 0;
        set.combat += score;
        return score;
    }

    public static int CaculateGemAttribute(SCGemInfoRsp gems, AttributeSet set)
    {
        CGemstoneSys.CGemAttribute attr = new CGemstoneSys.CGemAttribute();
        for (int i = 0; gems != null && i < gems.pages.Count; i++)
        {
            for (int j = 0; j < gems.pages[i].ids.Count; j++)
            {
                attr.UpdateAttr(ResourceSys.Instance.GetEntry<ResGemsList>(gems.pages[i].ids[j]) as ResGemsItem, true);
            }
        }
        set.hp += attr.m_totalHP;
        set.attack += attr.m_totalAttack;
        set.defense += attr.m_totalDefense;
        set.magicDefense += attr.m_totalMagicDefense;
        set.hit += attr.m_totalHit;
        set.dodge += attr.m_totalDodge;
        set.crit += attr.m_totalCrit;
        set.parry += attr.m_totalParry;
        // The gem total score goes into combat as well as being returned.
        set.combat += attr.m_totalScore;
        return attr.m_totalScore;
    }

    /// <summary>
    /// Every beast before the current id counts at level 100, the current one at its own level.
    /// </summary>
    public static int CaculateConstellation(ArtifactInfo artifact, AttributeSet set)
    {
        int score = 0;
        // The loop runs inclusive from 0. With id 2 and lev 40, beasts 0 and 1 count at level 100
        // and beast 2 at level 40.
        for (int i = 0; artifact != null && i <= artifact.id; i++)
        {
            Constellation c = Constellation.CreateInstance(i, i < artifact.id ? 100 : artifact.lev);
            if (c != null)
            {
                set.hp += c.maxHP;
                set.attack += c.attack;
                set.defense += c.defense;
                set.magicDefense += c.magicDefense;
                set.crit += c.crit;
                set.hit += c.hit;
                set.dodge += c.dodge;
                score += c.score;
            }
        }
        set.combat += score;
        return score;
    }

    public static int CaculateCombatValue(SnatchPlayerInfo info)
    {
        AttributeSet set = new AttributeSet();
        int level = info.record != null ? info.record.level : 0;
        // With a base of 1000, 50 per level and level 20, this gives 2000 before equipment; a
        // missing record counts as level 0.
        int combat = (int)ConstantsData.GetValue(EnumConstants.EC_RoleBasicCombatVaule) + level * (int)ConstantsData.GetValue(EnumConstants.EC_RoleEveryLvAddCombat);
        if (info.detailInfo != null)
        {
            // The set serves only as scratch space; its combat is not read, and only the summed
            // return values reach the result.
            combat += CaculateWeaponAttribute(info.detailInfo, set) + CaculatePhalanxAttr(info.detailInfo, set) + CaculateGemAttribute(info.detailInfo.gemInfo, set);
        }
        return combat;
    }
}
