/*
 * Keeps player stats, which are reloaded from the player table row for the current level whenever
 * m_level is set, plus gold-drop and rage helpers. PlayerMonsterData copies a PlayerData's name,
 * level and stat values so a player can be fought as an enemy. It can scale HP up and attack down
 * by a suppression row. RTPVPPlayerData copies without that scaling and also takes the skill tree.
 */
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class PlayerData : CreatureData
{
    public int m_currentExp;
    public CPlayer m_player;
    public int m_upgradeExp = 10000;
    public CreatureValue<float> m_maxAnger = new CreatureValue<float>("_maxAnger", CreatureAttributeType.MaxAnger);
    /// <summary>
    /// The level lives in this EvalueInit wrapper and starts at 1; the m_level property reads and
    /// writes its m_value.
    /// </summary>
    private EvalueInit _m_level = new EvalueInit(1);
    public float m_dropGoldCoef = 1;

    public Rage m_rage = new Rage();
    public override int m_level
    {
        get
        {
            return _m_level.m_value;
        }
        // Every level change reloads base stats and refills current HP, so setting the level
        // during a fight resets HP.
        set
        {
            _m_level.m_value = value;
            UpdateBasicValue();
        }
    }
    public PlayerData()
    {
        m_shape = 5;
    }
    public PlayerData(string name, int level)
    {
        m_name = name;
        m_level = level;
        UpdateBasicValue();
        m_shape = 5;
    }

    /// <summary>
    /// Refills HP from m_maxHP.m_totalValue, not the m_originalValue used on a level change, and
    /// resets the gold coefficient and rage.
    /// </summary>
    public void InitData()
    {
        m_currentHP = (int)m_maxHP.m_totalValue;
        m_dropGoldCoef = 1;
        m_rage.InitData();
    }

    //根据等级更新基本数值 
    private void UpdateBasicValue()
    {
        ResourceSys resourceSys = ResourceSys.Instance;
        // The row is keyed by level; a missing row leaves all stats as they were.
        ResPlayer resPlayerList = (ResPlayer)resourceSys.GetEntry<ResPlayerList>(m_level);
        if (resPlayerList == null)
        {
            return; ;
        }
        m_upgradeExp = resPlayerList.exp;
        m_maxHP.m_originalValue = resPlayerList.maxHP;
        //过场关卡中player的血量提升100倍
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            m_maxHP.m_originalValue *= 100;
        }
        m_currentHP = (int)m_maxHP.m_originalValue;
        m_physicalAttack.m_originalValue = resPlayerList.attack;
        m_physicalDefense.m_originalValue = resPlayerList.defense;
        m_magicDefense.m_originalValue = resPlayerList.magicDefense;
        m_hit.m_originalValue = resPlayerList.hit;
        m_dodge.m_originalValue = resPlayerList.dodge;
        m_crit.m_originalValue = resPlayerList.crit;
        m_maxAnger.m_originalValue = resPlayerList.maxanger;
        m_moveSpeed.m_originalValue = resPlayerList.moveSpeed;
        m_critValueRate.m_originalValue = 1;
        m_avoidHurt.m_originalValue = 0;
        m_easyHurt.m_originalValue = 0;
        m_parryNew.m_originalValue = 0;
        m_breakUp.m_originalValue = 0;
    }

    //增加掉落金币的系数
    public void AddDropGoldCoef(float coef)
    {
        // Coefficients multiply: starting from 1, adding 0.2 and then 0.5 gives 1.2 and then 1.8,
        // not 1.7.
        m_dropGoldCoef *= (1f + coef);
    }

    public void DealRage(CreatureData m_creatureData, float damage, float critValue)
    {
        m_rage.DealRage(m_creatureData, damage, critValue);
    }

    public void DealRageWhenQte()
    {
        m_rage.DealRageWhenQTE();
    }
}
public class PlayerMonsterData : PlayerData
{
    public long m_ID;
    public int m_chatTriggerType;
    public int m_chatTriggerValue;
    public string m_chatContent = "";
    public bool m_willChat;
    public int m_chatAnim;
    public float m_initAttackDistance;
    public float m_minAttackDistance;
    public float m_maxAttackDistance;
    public int m_weaponID;
    public int m_weaponLv;
    public float m_angerC;
    public List<int> m_nearSkillOrder = new List<int>();
    public List<int> m_farSkillOrder = new List<int>();
    public string m_deadVoise = "";

    /// <summary>
    /// The implicit base constructor sets m_shape, and assigning m_level reloads the stats for that
    /// level; the copies after it overwrite those values, so m_level must stay before them.
    /// </summary>
    public PlayerMonsterData(PlayerData pd, bool isPlayerMonsterRatio = true)
    {
        m_name = pd.m_name;
        m_level = pd.m_level;
        m_maxHP = pd.m_maxHP;
        m_currentHP = pd.m_currentHP;
        m_physicalAttack = pd.m_physicalAttack;
        m_shape = pd.m_shape;
        m_physicalDefense = pd.m_physicalDefense;
        m_magicDefense = pd.m_magicDefense;
        m_hit = pd.m_hit;
        m_dodge = pd.m_dodge;
        m_crit = pd.m_crit;
        m_moveSpeed = pd.m_moveSpeed;
        m_parry = pd.m_parry;
        m_buffDamageAdd = pd.m_buffDamageAdd;
        m_buffAttackedDamageAdd = pd.m_buffAttackedDamageAdd;
        // Replaces the current HP copied above with full max HP.
        m_currentHP = (long)m_maxHP.m_totalValue;
        m_parryNew = pd.m_parryNew;
        m_breakUp = pd.m_breakUp;
        m_easyHurt = pd.m_easyHurt;
        m_avoidHurt = pd.m_avoidHurt;
        if (isPlayerMonsterRatio)
        {
            // The suppression row is keyed by CAccMgr.Instance.Level, not by the copied level; if
            // the row is missing, the values stay unscaled and m_angerC keeps its default.
            zenrelin.ResScoreSuppress resPlayerMonster = ResourceSys.Instance.GetEntry<zenrelin.ResScoreSuppressList>(CAccMgr.Instance.Level) as zenrelin.ResScoreSuppress;
            if (resPlayerMonster == null)
            {
                return;
            }
            // With Hpcoef 2 and an HP ratio constant of 1.5 the factor is 3: max HP 1000 becomes
            // 3000 and attack 300 becomes 100.
            m_maxHP.m_resultValue = m_maxHP.m_totalValue * resPlayerMonster.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio);
            m_currentHP = (long)(m_currentHP * resPlayerMonster.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio));
            m_physicalAttack.m_resultValue = m_physicalAttack.m_totalValue / (resPlayerMonster.Hpcoef * ConstantsData.GetValue(EnumConstants.EC_PlayerMonsterHPRatio));
            m_angerC = ExpeditionSys.Instance.GetBossRageFactor();
        }
    }
}

public class RTPVPPlayerData : PlayerMonsterData
{
    /// <summary>
    /// Passes false, so no suppression scaling or rage factor is applied.
    /// </summary>
    public RTPVPPlayerData(PlayerData pd) : base(pd, false)
    {
        m_skill_tree_list = pd.m_skill_tree_list;
        m_shape = 5;
    }
}
