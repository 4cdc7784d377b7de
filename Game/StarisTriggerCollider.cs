/*
 * Fires at most once when the player enters. It registers itself with SceneTriggerSys and becomes
 * armed either when all monsters of its pass are cleared or at once for a LockDoor type. On the
 * first armed entry it sends SceneTriggerTriggerCollider with its id and pass, which
 * SceneTriggerObjectBinder listens for.
 */
using UnityEngine;

public class StarisTriggerCollider : SceneTriggerController
{

    private bool m_isClearAllMonster;
    private bool m_isFirstEnter;
    private bool m_isCanTrigger;

    public override void Init(int id, int type, int pass, int patch, int triggerTime)
    {
        base.Init(id, type, pass, patch, triggerTime);

        m_isClearAllMonster = false;
        m_isFirstEnter = false;
        m_isCanTrigger = false;

        SceneTriggerData triggerData = new SceneTriggerData(m_id, m_type, m_pass, m_batch, m_triggerTime);
        EventSys.Instance.AddEventNow(EEventType.SceneTriggerInit, triggerData);

        //触发条件1 清除同关所有怪物
        EventSys.Instance.AddHander(EEventType.ClearAllBatchMonster, (eventId, p1, p2) =>
        {
            HandleClearAllMonster((int)p1);
        });

        if (m_type == (int)ESceneTriggerType.LockDoor)
        {
            m_isCanTrigger = true;

            // Starts auto-attack door search only when AutoAttackSys.instance.m_currentAAT is
            // non-zero.
            if ((int)AutoAttackSys.instance.m_currentAAT != 0)
            {
                EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, true);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Requires a collider on the SkillIngoreBlock or Player layer that is also tagged Player;
        // entries before arming do not use up the single firing.
        if (other.gameObject.layer == LayerMask.NameToLayer("SkillIngoreBlock") || other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            if (other.gameObject.CompareTag("Player"))
            {
                if ((m_isClearAllMonster || m_isCanTrigger) && !m_isFirstEnter)
                {
                    m_isFirstEnter = true;
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerTriggerCollider, m_id, m_pass);
                    if (m_type == (int)ESceneTriggerType.LockDoor)
                    {
                        // A LockDoor trigger removes its LockDoor registration for this pass 0.5 s
                        // later.
                        TimerSys.Instance.AddTimerEventByLeftTime(() =>
                        {
                            EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove, (int)ESceneTriggerType.LockDoor, m_pass);
                        }, 0.5f);
                    }
                }
            }
        }
    }


    void HandleClearAllMonster(int pass)
    {
        if (m_pass == pass)
        {
            m_isClearAllMonster = true;
        }
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }
}
