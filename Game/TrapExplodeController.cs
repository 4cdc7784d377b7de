/*
 * A trap that, once Init supplies its buff IDs, trap type and owner, checks the player target list
 * for objects within 0.3 units. It fires its buffs on any CPlayer among them through the event
 * system. After each buff it either schedules its own destruction on the cutscene timer or plays
 * its effects at once.
 */
using System.Collections.Generic;
using UnityEngine;


//玩法转动齿轮 抨击玩家
public class TrapExplodeController : TortaDorMonoBehaviour
{
    public List<int> m_triggerBuffId = new List<int>();

    private const float TriggerDistance = 0.3f;
    public Transform trans;

    private int m_trapType = -1;

    private List<GameObject> targetList = new List<GameObject>();

    //是否对所有的目标造成伤害,绿色陷阱会被玩家炸
    private bool m_isAllCreature;
    //自己是否死亡
    private bool m_isDie;
    private Creature m_creature;

    //是否启动自毁技能,由配置
    private bool m_isDestory;

    /// <summary>
    /// Must run before any trigger check, because it sets the transform and the event system used
    /// later.
    /// </summary>
    public void Init(List<int> buffList, int trapType, Creature creature)
    {
        if (m_eventSystem == null)
        {
            m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        }
        m_triggerBuffId = buffList;
        trans = transform;
        m_trapType = trapType;
        m_creature = creature;
    }

    private void HandleDirectTriggerBuff(Creature targetCreature)
    {
        // The destroy-or-effect step runs once for each buff ID.
        for (int i = 0; i < m_triggerBuffId.Count; i++)
        {
            CBuff buffInfo = new CBuff(m_triggerBuffId[i]);
            buffInfo.m_effectTarget = 3;
            buffInfo.m_isDieTrigger = true;//自爆撒花
            // The target is both the source and the receiver of the buff.
            BuffData buffData = new BuffData(targetCreature, targetCreature, buffInfo, null, BuffCauseType.None, 0, false, BuffData.EnumCenterType.ECT_FromCreature);
            m_eventSystem.AddEventNow(EEventType.BuffTrigger, buffData, null);

            if (m_isDestory)
            {
                CutSceneTimeDate cutSceneTimeDate = new CutSceneTimeDate(DestoryObject, GameRoot.m_gameTime, 1);
                CCutSceneTimer.instance.AddCutSceneTimerData(cutSceneTimeDate);
            }
            else
            {
                HandleTrapFx();
            }
        }
    }

    //销毁对象
    private void DestoryObject()
    {
        HandleTrapFx();
        DestroyImmediate(gameObject);
    }

    //处理有关陷阱爆炸的效果 
    private void HandleTrapFx()
    {
    }

    void Update()
    {
    }

    private void HandleColliderTrigger()
    {
        targetList = CAutoFocusTarget.m_playerTarget.GetTargetList();
        for (int i = 0; i < targetList.Count; i++)
        {
            // The target must be strictly closer than TriggerDistance; a distance of exactly 0.3
            // does not trigger.
            float dis = Vector3.Distance(targetList[i].transform.position, trans.transform.position);//直接获取transfrom速度更快
            if (dis < TriggerDistance)
            {
                Creature creature = targetList[i].GetComponent<Creature>();
                if ((creature is CPlayer))
                {
                    HandleDirectTriggerBuff(creature);
                }
                // Any object in range marks the trap as dead, although only CPlayer targets
                // receive buffs.
                m_isDie = true;
            }
        }
    }
}
