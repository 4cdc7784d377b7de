/*
 * A siege creature that charges while the level is in its normal state and loses charge when hit.
 * On reaching POWERTIME seconds it tells its AI controller to attack, then pauses charging for 2
 * seconds. Charge progress is sent as an event on every charging frame.
 */
using UnityEngine;

public class TouShiCheAttackCityCreature : Creature
{

    //攻击蓄力时间
    public float POWERTIME = 6;
    //攻击能量存储时间
    public float m_storePowerTime = 0;
    //时间换算到比例
    public float m_progressRatio;

    //是否正在攻击
    private bool m_isInAttack;

    public void Init(MonsterData brokenData)
    {
        m_creatureData = brokenData;
        CAutoFocusTarget.m_playerTarget.Add(gameObject);
        gameObject.layer = LayerMask.NameToLayer("Player");
        gameObject.tag = "Player";
        m_isInAttack = false;
    }

    //更新被击信息
    private void UpdateAttacked()
    {
        if (m_attackedInfoList.Count > 0)
        {
            //受击减少已存储的能量时间
            m_storePowerTime = m_storePowerTime * 2.0f / 3;
            m_attackedInfoList.RemoveAt(0);
            AddFx("fx_shitouhit_effect", 0.5f, m_currentTrans, new Vector3(0, 0, 3), false);
        }

    }


    protected void Update()
    {
        //只有在关卡
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal && !m_isInAttack)
        {        //更新受激
            UpdateAttacked();
            //更新存储时间
            m_storePowerTime += Time.deltaTime;
            //更新进度条
            m_progressRatio = m_storePowerTime / POWERTIME;

            //开始攻击
            if (m_storePowerTime >= POWERTIME)
            {
                m_storePowerTime = 0;
                //攻击其他怪物
                if (m_fightLogic != null)
                {
                    ((TouShiCheAttackCityAIController)m_fightLogic).HandleAttackAnimal();
                    m_isInAttack = true;
                    //设置2S后 重置攻击状态
                    Invoke("ResetAttackStatus", 2);
                }
            }
            //抛事件 刷新怪物头顶的PowerBar
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildAttackCityRefreshProgress, this, m_progressRatio);
        }
    }
    private void ResetAttackStatus()
    {
        m_isInAttack = false;
    }

}
