/*
 * A cutscene monster is set up idle and invincible from MonsterData. When its die animation ends,
 * a monster at boss quality or above sinks 2 units over 4 seconds and stays active. Any other
 * monster spawns a hit_death effect and is deactivated. Both kinds are then removed from focus
 * targeting and the target manager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 过场剧情怪物类
/// </summary>
public class CCutSceneCreature : Creature
{

    public MonsterData m_monsterData = null;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="monsterData"></param>
    public void Init(MonsterData monsterData)
    {
        m_creatureData = monsterData;
        m_monsterData = monsterData;
        m_creatureGameState = CreatureGameState.CGS_Idle;
        m_isInvincible = true;

        if (m_animMgr != null)
            m_animMgr.PlayIdle(1f);


        if (m_fightLogic != null)
        {
            m_fightLogic.Init();
        }

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        
    }


    protected override void HandleDieAnimEnd()
    {

        // The comparison with BOSS_MIN_QUALITY decides whether the monster sinks or disappears at
        // once.
        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            TweenPosition.Begin(gameObject, 4, new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2, m_currentTrans.position.z));
            
        }
        else
        {
			AddFx("hit_death", 1.5f, m_currentTrans,Vector3.zero, false);
            gameObject.SetActive(false);
        }

        CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
        //移除死亡目标
        GameTargetManager.CreateInstance().erase(key);

        m_creatureGameState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

     

        base.HandleDieAnimEnd();
    }


}
