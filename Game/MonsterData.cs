/*
 * Holds a monster's combat, AI and chat settings, filled from a per-monster row found by ID and a
 * scaling row keyed by level, quality and difficulty. Every constructor except the parameterless
 * one runs InitData. InitData computes each stat as scaling value times monster value times
 * Constants.VALUE_RATIO, builds the skill list and the near and far skill orders, and copies rage,
 * chat and buff settings. The map-item constructors also record a ready-attack radius and a chat
 * flag. A missing row returns early, leaving defaults and m_hasInit false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
//怪物数据
public class MonsterData : CreatureData
{
    // 品质: 1-2 小怪, 3-4 精英, 5 boss
    public enum MONSTERQUALITY
    {
        MS_ELITE = 3,
    }
    public int m_ID;
    public int m_quality;
    public int m_mainlandDifficulty;//大陆难度
    public string m_title = "";
    public string m_modelPath = "";

    public int m_type;//怪物类型
    //攻击速度
    public float m_attackSpeed;
    //攻击距离
    public float m_initAttackDistance;
    public float m_minAttackDistance;
    public float m_maxAttackDistance;

    //攻击技能列表
    public List<AISkill> m_attackList = new List<AISkill>();

    //怪物技能
    public List<int> m_nearSkillOrder = new List<int>();
    public List<int> m_farSkillOrder = new List<int>();

    //怒气额外增加系数
    public float m_angerC;

    //破防死亡音效
    public string m_deadVoise = "";

    //破防
    public float m_maxPABodyValue;//最大破防值
    public float m_currentPABodyValue;//当前破防值

    //ai类型
    public int m_aiType;

    public bool m_isTriggerQTE;

    //聊天触发类型
    public int m_chatTriggerType;
    //聊天触发值
    public int m_chatTriggerValue;
    //聊天内容
    public string m_chatContent = "";
    //聊天动作
    public int m_chatAnim;

    //怪物攻击类型
    public int m_attackType;

    //怪物怒气开始检查时间
    public float m_checkRageBeginTime;
    //愤怒后到必须死亡的时间
    public float m_mustSmallRageTime;
    /// <summary>
    /// float.MaxValue is also what InitData stores when the configured anger time is 0.
    /// </summary>
    public float m_angerTime = float.MaxValue;

    /// <summary>
    /// Stays 5 unless the monster row gives a non-zero attack count.
    /// </summary>
    public int m_attackNum = 5;
    //卡牌数据
    public CCardSys.CCard m_cardData;

    //怪物有NPC形象
    public bool m_isNpc = false;
    public void SetNpcFlag(bool isNpc)
    {
        m_isNpc = isNpc;
    }
    //怪物召唤的UI头像
    public int m_destroyIcon;
    //怪物出生触发的BUFF
    public List<int> m_triggerBuffIdList = new List<int>();
    //怪物死亡时掉落的陷阱id
    public List<int> m_dropTrapIdList = new List<int>();
    //怪物出生时应用的buff
    public List<int> m_birthBuffId = new List<int>();
    //怪物模型的缩放系数
    public float m_modelScale = 1f;
    //怪物头像
    public string m_head = "";

    ///////////////////////////怪物准备攻击时用

    //是否只检测玩家区域内的玩家收到伤害,单位米，0表示全图
    public float m_readyAttackRadius = 0;
    //备战时候是否喊话
    public bool m_willChat = false;

    public bool m_hasInit = false;

    //初始化数据
    private void InitData(int ID, int level, int fubenDiffcult = 1)
    {
        ResourceSys resourceSys = ResourceSys.Instance;
        // If the singleton is not set yet, the ResourceSys component is taken from the scene
        // object named ResourceSys.
        if (resourceSys == null)
        {
            resourceSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }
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
        // Difficulty is 1 when the caller passes none.
        m_mainlandDifficulty = fubenDiffcult;
        m_quality = resMonsterList.quality;
        m_name = resMonsterList.name;
        m_title = resMonsterList.title;
        m_modelPath = resMonsterList.modelPath;
        m_type = resMonsterList.type;
        // Any value other than 1 means no QTE trigger.
        m_isTriggerQTE = resMonsterList.isTriggerQTE == 1;

        m_maxHP.m_totalValue = resMonsterModel4LevelList.maxHP * (resMonsterList.maxHP * Constants.VALUE_RATIO);
        //过场关卡中怪物的血量提升100倍
        if (GameState.instance != null && GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            m_maxHP.m_totalValue *= 100;
        }
        // Set after the cutscene boost so the monster starts at its full, boosted HP, truncated to
        // whole points.
        m_currentHP = (long)m_maxHP.m_totalValue;
        m_physicalAttack.m_originalValue = resMonsterModel4LevelList.attack * (resMonsterList.attack * Constants.VALUE_RATIO);
        m_physicalDefense.m_originalValue = resMonsterModel4LevelList.defense * (resMonsterList.defense * Constants.VALUE_RATIO);
        m_magicDefense.m_originalValue = resMonsterModel4LevelList.magicDefense * (resMonsterList.magicDefense * Constants.VALUE_RATIO);
        m_hit.m_originalValue = resMonsterModel4LevelList.hit * (resMonsterList.hit * Constants.VALUE_RATIO);
        m_dodge.m_originalValue = resMonsterModel4LevelList.dodge * (resMonsterList.dodge * Constants.VALUE_RATIO);
        m_crit.m_totalValue = resMonsterModel4LevelList.crit * (resMonsterList.crit * Constants.VALUE_RATIO);
        m_attackSpeed = resMonsterModel4LevelList.attackSpeed * (resMonsterList.attackSpeed * Constants.VALUE_RATIO);
        m_moveSpeed.m_originalValue = resMonsterModel4LevelList.moveSpeed * (resMonsterList.moveSpeed * Constants.VALUE_RATIO);
        m_critValueRate.m_originalValue = 1;
        m_shape = resMonsterList.shape;

        InitSkillList(resMonsterList.skill);
        //保存近战技能顺序
        SetSkillOrder(resMonsterList.nearSkillOrder, ref m_nearSkillOrder);
        SetSkillOrder(resMonsterList.farSkillOrder, ref m_farSkillOrder);

        m_angerC = resMonsterModel4LevelList.angerC;
        m_initAttackDistance = resMonsterList.initialAttackDistance * Constants.VALUE_RATIO;
        m_minAttackDistance = resMonsterList.minAttackDistance * Constants.VALUE_RATIO;
        m_maxAttackDistance = resMonsterList.maxAttackDistance * Constants.VALUE_RATIO;

        m_maxPABodyValue = resMonsterModel4LevelList.PABodyValue * (resMonsterList.PABodyValue * Constants.VALUE_RATIO);
        // The current break value starts equal to the maximum.
        m_currentPABodyValue = m_maxPABodyValue;

        m_deadVoise = resMonsterList.deadvoise;

        m_aiType = resMonsterList.aiType;

        m_chatTriggerType = resMonsterList.chatTriggerType;
        m_chatTriggerValue = resMonsterList.chatTriggerValue;
        m_chatContent = resMonsterList.chatContent;
        m_chatAnim = resMonsterList.chatAnim;
        m_attackType = resMonsterList.attacktype;
        // A zero in the scaling row means unset and becomes float.MaxValue; any other value is
        // used without VALUE_RATIO.
        m_angerTime = resMonsterModel4LevelList.angertime == 0 ? float.MaxValue : resMonsterModel4LevelList.angertime;
        m_checkRageBeginTime = resMonsterModel4LevelList.angerbegin == 0 ? float.MaxValue : resMonsterModel4LevelList.angerbegin;
        // Unlike the two times above, a zero death time is kept as 0.
        m_mustSmallRageTime = resMonsterModel4LevelList.deadtime;

        // A zero scale falls back to exactly 1, which is not multiplied by VALUE_RATIO; any other
        // value is multiplied.
        m_modelScale = resMonsterList.modelScale == 0 ? 1 : resMonsterList.modelScale * Constants.VALUE_RATIO;

        m_head = resMonsterList.head;
        // These lists are assigned by reference, so changing them also changes the lists held by
        // the resource row.
        m_triggerBuffIdList = resMonsterList.BuffId;
        m_dropTrapIdList = resMonsterList.dropTrapId;
        if (resMonsterList.attacknum != 0)
        {
            m_attackNum = resMonsterList.attacknum;
        }

        m_hasInit = true;

        // An empty birth-buff list leaves the field's own empty list in place.
        if (resMonsterList.birthbuff.Count != 0)
        {
            m_birthBuffId = resMonsterList.birthbuff;
        }
        m_destroyIcon = resMonsterList.destroyicon;
    }

    /// <summary>
    /// Pairs a CSkill with the 1-based position of its ID in the monster's configured skill list.
    /// </summary>
    public class AISkill
    {
        public int m_index;
        public CSkill m_skill;
        public AISkill(int index, CSkill skill)
        {
            m_index = index;
            m_skill = skill;
        }
    }
    //初始化技能列表
    private void InitSkillList(List<int> skillIDList)
    {
        // Cleared first so a repeated call rebuilds the list instead of appending to it; a null ID
        // list leaves it empty.
        m_attackList.Clear();
        for (int index = 0; skillIDList != null && index < skillIDList.Count; index++)
        {
            // Zero IDs are skipped but still advance the index: IDs 101, 0, 205 give positions 1
            // and 3.
            if (skillIDList[index] != 0)
            {
                m_attackList.Add(new AISkill(index + 1, new CSkill(skillIDList[index],0)));
            }
        }
    }

    //保存技能顺序
    private void SetSkillOrder(string order, ref List<int> list)
    {
        list.Clear();
        if (string.IsNullOrEmpty(order))
        {
            return;
        }
        // For example "3,1,x,2" yields 3, 1, 2 and logs an error for x; the empty piece in "1,,2"
        // is logged the same way, while spaces around a number are accepted by int.TryParse.
        string[] st = order.Split(',');
        for (int i = 0; i < st.Length; i++)
        {
            int idx = 0;
            if (int.TryParse(st[i], out idx))
            {
                list.Add(idx);
            }
            else
            {
                CDebug.LogError("[BOSS AI ORDER HAS INVALID NUMBER]" + st[i]);
            }
        }
    }
    /// <summary>
    /// Stores the card data before loading; InitData does not touch it.
    /// </summary>
    public MonsterData(int ID, int level, CCardSys.CCard cardData)
    {
        m_cardData = cardData;
        InitData(ID, level);
    }

    public MonsterData(int ID, int level)
    {
        InitData(ID, level);
    }
    /// <summary>
    /// The radius and chat flag come from the map entry and are set before InitData, which leaves
    /// them untouched; difficulty defaults to 1.
    /// </summary>
    public MonsterData(int ID, int level, tools.MapData.ReqMapItem mapItem)
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level);
    }

    public MonsterData(int ID, int level, tools.MapData.ReqMapItem mapItem, int fubenDiffcult)
    {
        m_readyAttackRadius = mapItem.m_areaRedius;
        m_willChat = mapItem.m_willChat == 1;
        InitData(ID, level, fubenDiffcult);
    }

    public MonsterData(int ID, int Level, int Diffcult)
    {
        InitData(ID, Level, Diffcult);
    }

    /// <summary>
    /// Leaves every field at its default and m_hasInit false; nothing is loaded.
    /// </summary>
    public MonsterData()
    {

    }
}
