/*
 * Builds a creature's stats from two resource tables: a per-monster row found by ID, and a scaling
 * row keyed by level, that monster's quality and a difficulty. Each stat is the scaling value
 * times the monster's own value times Constants.VALUE_RATIO, written to m_totalValue. If either
 * row is missing, nothing is assigned and m_hasInit stays false.
 */
using zenrelin;
using UnityEngine;

//破防怪数据
public class BrokenData : CreatureData
{
    public int m_ID;
    public int m_quality;
    public string m_title;
    public string m_modelPath;
    public float m_attackSpeed; //攻击速度

    /// <summary>
    /// Turns true only at the end of a complete InitData, so check it before relying on the other
    /// fields.
    /// </summary>
    public bool m_hasInit = false;
    //初始化数据
    private void InitData(int ID, int level, int fubenDiffcult = 1)
    {
        ResourceSys resourceSys = ResourceSys.Instance;
        ResMonster resMonsterList = (ResMonster)resourceSys.GetEntry<ResMonsterList>(ID);
        if (resMonsterList == null)
        {
            return;
        }
        ResMonsterModel resMonsterModel4LevelList = (ResMonsterModel)resourceSys
                                                                       .GetEntry<ResMonsterModelList>(new ResMosterModelID(level, resMonsterList.quality, fubenDiffcult));
        if (resMonsterModel4LevelList == null)
        {
            return;
        }

        m_ID = ID;
        m_level = level;
        m_quality = resMonsterList.quality;
        m_name = resMonsterList.name;
        m_title = resMonsterList.title;
        m_modelPath = resMonsterList.modelPath;

        // For example, a scaling maxHP of 1000 with a monster maxHP whose product with VALUE_RATIO
        // is 1.5 gives 1500.
        m_maxHP.m_totalValue = resMonsterModel4LevelList.maxHP * (resMonsterList.maxHP * Constants.VALUE_RATIO);
        // Current HP starts full, truncated to a whole number.
        m_currentHP = (long)m_maxHP.m_totalValue;
        m_physicalAttack.m_totalValue = resMonsterModel4LevelList.attack * (resMonsterList.attack * Constants.VALUE_RATIO);
        m_physicalDefense.m_totalValue = resMonsterModel4LevelList.defense * (resMonsterList.defense * Constants.VALUE_RATIO);
        m_magicDefense.m_totalValue = resMonsterModel4LevelList.magicDefense * (resMonsterList.magicDefense * Constants.VALUE_RATIO);
        m_hit.m_totalValue = resMonsterModel4LevelList.hit * (resMonsterList.hit * Constants.VALUE_RATIO);
        m_dodge.m_totalValue = resMonsterModel4LevelList.dodge * (resMonsterList.dodge * Constants.VALUE_RATIO);
        m_crit.m_totalValue = resMonsterModel4LevelList.crit * (resMonsterList.crit * Constants.VALUE_RATIO);
        m_attackSpeed = resMonsterModel4LevelList.attackSpeed * (resMonsterList.attackSpeed * Constants.VALUE_RATIO);
        m_moveSpeed.m_totalValue = resMonsterModel4LevelList.moveSpeed * (resMonsterList.moveSpeed * Constants.VALUE_RATIO);
        m_hasInit = true;
    }

    /// <summary>
    /// Difficulty always takes the default of 1 here.
    /// </summary>
    public BrokenData(int ID, int level)
    {
        InitData(ID, level);
    }
}
