/*
 * Trap creature built from MonsterData. Init resets per-trap state and classifies the trap: it is
 * an attack trap when its initial attack distance is nonzero, invincible for data types 3 and 9,
 * and not standing for type 7. On the first death it spawns the configured drop traps and fires
 * its death buffs. The trap object is destroyed once the death animation ends, or immediately for
 * type 9.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTrapCreature : Creature
{
    public MonsterData m_monsterData;           //怪物数据
    public bool m_isDie;                            //是否已死亡
    public int m_attackNum;
    /// <summary>
    /// Set by Init whenever m_initAttackDistance is nonzero. It is read through IsAttackType.
    /// </summary>
    private bool m_isAttackTypeTrap = false;
    private TrapAIController m_trapAiController;
    public bool m_isStandUp;

    private int m_pass;  //当前关卡数
    public int m_type;
    private List<int> m_buffTriggerList = new List<int>(); //记录死亡触发buff id列表
    private List<int> m_dropTrapId = new List<int>(); //记录掉落陷阱id列表

    public bool IsAttackType()
    {
        return m_isAttackTypeTrap;
    }


    public void Init(MonsterData monsterData, int type)
    {
        m_isAttackTypeTrap = false;
        m_attackNum = 0;
        m_isStandUp = false;
        m_isDie = false;
        m_buffTriggerList.Clear();
        m_dropTrapId.Clear();
        m_type = type;

        m_creatureData = monsterData;
        m_monsterData = monsterData;

        this.m_creatureGameState = CreatureGameState.CGS_Idle; //待机状态
        if (m_monsterData.m_initAttackDistance != 0.0f)
        {
            m_isAttackTypeTrap = true;
        }

        if (null == m_currentTrans)
        {
            m_currentTrans = transform;
        }

        if (null == m_animMgr)
        {
            m_animMgr = GetComponent<AnimMgr>();
        }

        // The child named "feijianrotation" is hidden at setup if present.
        Transform trapRotation = TortaDorUITools.GetTrans(m_currentTrans, "feijianrotation");
        if (trapRotation != null)
        {
            NGUITools.SetActive(trapRotation.gameObject, false);
        }
        
        m_creatureGameState = CreatureGameState.CGS_Idle;   //为陷阱设置游戏状态为空闲
        //若是怪物只有死亡语音，则无敌
        if (monsterData.m_type == 3 || monsterData.m_type == 9)
        {
            m_isInvincible = true; 
        }
        else
        {
            m_isInvincible = false;
            CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);
        }

        if (m_fightLogic != null)
        {
            m_fightLogic.Init();
        }

        if (null == m_currentTrans)
        {
            m_currentTrans = transform;
        }

        if (m_monsterData.m_triggerBuffIdList.Count != 0)
        {
            // These lists are taken by reference from the monster data when they are non-empty,
            // rather than copied.
            m_buffTriggerList = m_monsterData.m_triggerBuffIdList;
        }

        if (m_monsterData.m_dropTrapIdList.Count != 0)
        {
            m_dropTrapId = m_monsterData.m_dropTrapIdList;
        }

        m_attackNum = monsterData.m_attackNum;

        // The AI controller is fetched only on the first Init. The stay flag and skill reset
        // therefore apply only then.
        if (null == m_trapAiController)
        {
            m_trapAiController = GetComponent<TrapAIController>();
            // A trap that drops no other traps and whose type is not 11 is told to stay in place.
            if (m_monsterData.m_dropTrapIdList.Count == 0 && m_type != 11)
            {
                m_trapAiController.SetCurrentStay(true);
            }
            //只有陷阱中只有一个技能时所有技能现在只会释放一次
            m_trapAiController.ResetSKillNum();
        }

        if ((monsterData.m_type == 7))
        {
            m_isStandUp = false;
        }
        else
        {
            m_isStandUp = true;
        }
    }


    private void Start()
    {
        base.Start();
    }

    private void Update()
    {
        base.Update();
    }


    //死亡处理
    public override void HandleDeath()
    {
        base.HandleDeath();
        // m_isDie ensures drops, death buffs and the activated-trap record happen once, even if
        // HandleDeath runs again.
        if (!m_isDie)
        {
            m_isDie = true;
            HandleDropNewModel();                   //怪死亡出现新怪模型
            HandleDirectTriggerBuff();              //怪死亡释放BUFF，不需要缓冲
            GameRoot.GetGameSystem<CFightInfoSys>().addActivedTrapID(m_monsterData.m_ID);
        }

        // Type 9 traps are destroyed immediately instead of waiting for the death animation path.
        if(m_monsterData.m_type == 9)
        {
            Object.DestroyImmediate(gameObject);
        }
    }

    private void HideMeshRener()
    {
        // Despite the name, this resets the AI skill count and destroys the whole trap object.
        m_trapAiController.ResetSKillNum();
        Object.DestroyImmediate(gameObject);
    }
    
    //播放自动死亡动作，只有第一次死亡会播放
    protected override void HandleDieAnimEnd()
    {
        base.HandleDieAnimEnd();
        HideMeshRener();
    }

    private void DisableCollider()
    {
        //关闭碰撞体
        BoxCollider coll = m_currentTrans.GetComponent<BoxCollider>();
        // Both the box collider and the character controller are switched off when present, so the
        // trap stops blocking and being hit.
        if (null != coll)
        {
            coll.enabled = false;
        }
        //关闭碰撞体
        CharacterController cc = m_currentTrans.GetComponent<CharacterController>();
        if (null != cc)
        {
            cc.enabled = false;
        }
    }

    /// <summary>
    /// 创建出来几个怪物进行处理
    /// </summary>
    private void HandleDropNewModel()
    {
        for (int i = 0; i < m_dropTrapId.Count; i++)
        {
            // Each dropped trap uses the dying trap's level.
            MonsterData monsterData = new MonsterData(m_dropTrapId[i], m_monsterData.m_level);
            GameObject dropMonster =(ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath,RessStorgeType.RST_Never)) as GameObject;
            // Parenting to the trap and zeroing the local position and rotation, then unparenting,
            // places the new trap at the trap's world position and facing.
            dropMonster.transform.parent = m_currentTrans;
            dropMonster.transform.localPosition = Vector3.zero;
            dropMonster.transform.localEulerAngles = Vector3.zero;
            dropMonster.transform.parent = null;
            NGUITools.SetActive(this.gameObject, true);
            NGUITools.SetActive(dropMonster, true);
            TrapAIController trapAiController = TortaDorTools.GetOrAddComponent<TrapAIController>(dropMonster);
            CTrapCreature trapCreature = TortaDorTools.GetOrAddComponent<CTrapCreature>(dropMonster);
            // Init sets m_type to -1 here, so the following check always passes and every dropped
            // trap is told to stay.
            trapCreature.Init(monsterData, -1);
            if (trapCreature.m_type != 11)
            {
                trapAiController.SetCurrentStay(true);
            }
            AnimMgr trapAnimMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(dropMonster);
        }
    }

    private void HandleDirectTriggerBuff()
    {
        for (int i = 0; i < m_buffTriggerList.Count; i++)
        {
            //怪物死亡发动技能的BUFF
            CBuff cBuff = new CBuff(m_buffTriggerList[i]);
            // Each death buff is flagged as death-triggered, targets the trap itself, and is
            // dispatched at once with the trap as both source and target.
            cBuff.m_isDieTrigger = true;
            cBuff.m_effectTarget = (int)CBuffSys.BuffTargetType.BTT_Self;
            BuffData buffData = new BuffData(this, this, cBuff);
            EventSys.Instance.AddEventNow(EEventType.BuffTrigger, buffData, null);
        }
    }
}
