/*
 * Runs a roaming monster with a limited lifetime. It wanders in random headings, faces its target
 * while standing by, flees when the target comes close while it follows, and switches to the
 * disappear state, becoming invincible, when time runs out. The lifetime clock starts on the first
 * SetAIState pass outside monster stand-by, and a countdown UI event announces it.
 * m_currentDirection is the shared heading: Init and ChangeMoveDirection choose it,
 * HandleMoveToPos turns toward it, and HandleStandBy resets it to the current facing.
 */
using UnityEngine;

public class HiddenAIController : AIController
{
    private Quaternion m_currentDirection;
    private float m_bornTime;
    private float m_distance;

    private bool m_bHadDisapearChat;

    public override void Init()
    {
        base.Init();

        // The int overload of Random.Range excludes its max, so the starting heading is -180 to
        // 179 degrees around Y.
        int angle = UnityEngine.Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(angle, Vector3.up);
        m_bHadDisapearChat = false;
    }

    protected override void SetAIState(float distance)
    {
        // m_bornTime of 0 means the clock has not started. During monster stand-by it stays
        // unstarted and no decision is made.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy)
        {
            if (m_bornTime == 0)
            {
                return;
            }
        }
        if (m_bornTime == 0)
        {
            m_bornTime = GameRoot.m_gameTime;

            EventSys es = GameRoot.GetGameSystem<EventSys>();
            es.AddEvent(EEventType.UI_Msg_AddHidenMonsterCutdownTime, m_creature, m_bornTime);

        }

        m_distance = distance;

        // Takes priority over every other transition in this method.
        if (GameRoot.m_gameTime - m_bornTime >= ConstantsData.GetValue(EnumConstants.EC_HideMonsterLifeTime))
        {
            ChangeAIState(AI_State.AS_Disapper);
            return;
        }

        if (m_currentAiState == AI_State.AS_MoveToPosition)
        {
            // While wandering, a target beyond max attack distance makes the monster stop.
            // Otherwise, when the 3 to 5 second wander ends, it attacks and picks a fresh random
            // heading.
            if (distance > m_monsterData.m_maxAttackDistance)
            {
                ChangeAIState(AI_State.AS_StandBy);
            }
            else if (GameRoot.m_gameTime - m_currentRandomBeginTime >= m_currentMoveDuration)
            {
                ChangeAIState(AI_State.AS_AttackHero);
                ChangeMoveDirection(false);
            }
        }

        if (m_currentAiState == AI_State.AS_FollowHero)
        {
            if (distance < m_monsterData.m_initAttackDistance)
            {
                ChangeAIState(AI_State.AS_Escape);
            }
        }

        // Any idle state other than wandering or following starts a new wander. Random.Range(3, 6)
        // gives 3, 4 or 5 seconds, and the heading turns back by 150 to 209 degrees.
        if (m_currentAiState != AI_State.AS_MoveToPosition
            && m_creature.CreatureState == Creature.CreatureGameState.CGS_Idle)
        {
            if (m_currentAiState != AI_State.AS_FollowHero)
            {
                m_currentAiState = AI_State.AS_MoveToPosition;
                m_currentRandomBeginTime = GameRoot.m_gameTime;
                m_currentMoveDuration = UnityEngine.Random.Range(3, 6);
                ChangeMoveDirection(true);
            }
        }

        base.SetAIState(distance);
    }

    protected override void HandleAttack()
    {
        base.HandleAttack();
        // A skill is picked at random from m_attackList on every attack, so the list must not be
        // empty.
        int skillIndex = UnityEngine.Random.Range(0, m_monsterData.m_attackList.Count);
        m_currentSkill = m_monsterData.m_attackList[skillIndex].m_skill;
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
    }

    protected override void HandleStandBy()
    {
        base.HandleStandBy();
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Standby;
        m_creature.m_speed = 0f;
        if (m_creature.CreatureState != m_animMgr.AnimState)
        {
            m_animMgr.playStandby(m_creature.m_speed, "standby");
        }

        // Faces the target and stores that facing as the heading, so the next wander turns back
        // relative to where it was looking.
        Quaternion targetRotation = Quaternion.LookRotation(m_targetGB.transform.position - transform.position, Vector3.up);
        m_creature.m_quaternion = Quaternion.Slerp(transform.rotation, targetRotation, 25f * Time.deltaTime);
        m_currentTrans.rotation = m_creature.m_quaternion;
        m_currentDirection = m_creature.m_quaternion;
    }

    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();
        m_creature.m_quaternion = Quaternion.Slerp(m_creature.m_quaternion, m_currentDirection, 25f * Time.deltaTime);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
    }

    public override void HandleHitCollider(Transform hitTrans)
    {
        base.HandleHitCollider(hitTrans);

        if (hitTrans != null)
        {
            if (m_currentAiState == AI_State.AS_MoveToPosition)
            {
                // Any collision while wandering asks for a turn back, still subject to the
                // 10-degree gate in ChangeMoveDirection.
                ChangeMoveDirection(true);
            }
        }
    }

    protected override void HandleDisspper()
    {
        base.HandleDisspper();
        // The disappearing monster can no longer be damaged.
        m_creature.SetIsInvincible(true);
    }

    /// <summary>
    /// Picks a new heading only once the creature faces within 10 degrees of the current one. For
    /// example, facing 0 with a heading of 90, the call does nothing. A forced turn-back adds 150
    /// to 209 degrees of yaw; otherwise a fresh -180 to 179 heading is chosen.
    /// </summary>
    private void ChangeMoveDirection(bool forceTrunBack)
    {
        if (Quaternion.Angle(m_currentDirection, m_creature.m_quaternion) >= 10f)
        {
            return;
        }

        if (forceTrunBack)
        {
            Vector3 angle = m_currentDirection.eulerAngles;
            angle.y = angle.y + UnityEngine.Random.Range(150, 210);
            m_currentDirection.eulerAngles = angle;
        }
        else
        {
            int angle = UnityEngine.Random.Range(-180, 180);
            m_currentDirection = Quaternion.AngleAxis(angle, Vector3.up);
        }
    }
}
