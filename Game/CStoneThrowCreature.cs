/*
 * Minimal creature for a monster-data object: Init stores the data, sets Idle, plays the idle
 * animation, initialises any fight logic and caches its transform.
 */
using UnityEngine;

public class CStoneThrowCreature : Creature
{
    public MonsterData m_monsterData;

    public void Init(MonsterData monsterData)
    {
        m_creatureData = monsterData;
        m_monsterData = monsterData;

        this.m_creatureGameState = CreatureGameState.CGS_Idle; //待机状态
        if (m_animMgr != null)            //播放待机动画
        {
            m_animMgr.PlayIdle();
        }

        if (m_fightLogic != null)
        {
            m_fightLogic.Init();
        }

        if (null == m_currentTrans)
        {
            m_currentTrans = transform;
        }
    }

}
