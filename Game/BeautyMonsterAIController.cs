/*
 * Monster AI that attacks the hero when its target is within its maximum attack distance and
 * stands by otherwise, leaving state handling to the base controller. Attacks play only once the
 * base controller allows the next step.
 */
using UnityEngine;

public class BeautyMonsterAIController : AIController
{
    private float m_currentMoveBeginTime = 0f;
    private float m_currentRandomBeginTime = 0f;
    private float m_idleTime = 0f;      //闲置时间量
    private float m_currentMoveDuration = 3.0f;//当前的移动时长
    private Quaternion m_currentDirection;//当前的目标方向
    private bool m_isReadyToMove = false;//是否准备要去移动
    private Vector3 m_lastPosition = Vector3.zero;
    
    public override void Init()
    {
        base.Init();
    }
    
    //after have trigger the room, the monster will find the hero to attack.
    protected override void SetAIState(float arg_distance)
    {
        // The distance is recomputed from the transforms rather than taken from arg_distance; with
        // a maximum of 5, a distance of 4 attacks and 6 stands by.
        float distance = GetDistance(m_currentTrans.position, m_targetTrans.position, 0);
        if (distance <= m_monsterData.m_maxAttackDistance)
        {
            ChangeAIState(AI_State.AS_AttackHero);
        }
        else
        {
            ChangeAIState(AI_State.AS_StandBy);
        }
        base.SetAIState(arg_distance);
    }

    protected override void HandleAttack()
    {
        // Skipping here keeps the attack from replaying until the base controller lets the next
        // step start.
        if (!CanGoToNext())
        {
            return;
        }
        //攻击英雄的状态
        PlayAttack();
        base.HandleAttack();
    }

    protected override void HandleFollowing()
    {
        base.HandleFollowing();
    }

}
