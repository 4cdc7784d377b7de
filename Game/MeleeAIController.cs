/*
 * Melee monster AI that closes in on its target, attacks within range, and may pause or attack
 * early at random while moving. SetAIState picks the state from the stop window, the distance and
 * the current state. HandleMoveToPos runs the movement rolls and, after a wall hit, the periodic
 * wall recheck. HandleHitCollider turns away from walls or retargets to a player it touches.
 * m_isFindWayOwn and m_checkInterval link these methods: a wall hit sets the flag, Update feeds
 * the timer, and the recheck clears the flag.
 */
using UnityEngine;

public class MeleeAIController : AIController
{
    protected override void SetAIState(float distance)
    {
        // Rules are checked in order. An active stop window forces stand-by. A distance of 0.1 or
        // less attacks and clears the offset point. An ongoing attack continues while the target
        // stays within initial attack range. Otherwise the monster moves, choosing a move style
        // only when it has no offset point and is not pathing around a wall.
        if (GameRoot.m_gameTime <= m_nextStopBehaviourTime)
        {
            ChangeAIState(AI_State.AS_StandBy);
        }
        else if (distance <= 0.1f)
        {
            ChangeAIState(AI_State.AS_AttackHero);
            m_offsetPoint = Vector3.zero;
        }
        else if (m_currentAiState == AI_State.AS_AttackHero
            && GetDistance(m_currentTrans.position, m_targetTrans.position, 0f) <= m_monsterData.m_initAttackDistance)
        {
            ChangeAIState(AI_State.AS_AttackHero);
        }
        else
        {
            if (m_offsetPoint == Vector3.zero && !m_isFindWayOwn)
            {
                ChooseMoveStyle(m_monsterData.m_initAttackDistance, 360);
            }
            ChangeAIState(AI_State.AS_MoveToPosition);
        }

        base.SetAIState(distance);
    }

    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();
        if (!m_isFindWayOwn)
        {
            // When the move duration ends, Random.Range(0, 10) < 3 gives a 3 in 10 chance, only
            // after at least one attack, to attack if in range or to pause for 0.5 seconds.
            // SetAIState then holds that pause through m_nextStopBehaviourTime. The timer restarts
            // whether or not the roll succeeds.
            if (GameRoot.m_gameTime - m_currentRandomBeginTime >= m_currentMoveDuration)
            {
                if (UnityEngine.Random.Range(0, 10) < 3 && m_attackNum >= 1)
                {
                    if (GetDistance(m_currentTrans.position, m_targetTrans.position, 0f) <= m_monsterData.m_initAttackDistance)
                    {
                        ChangeAIState(AI_State.AS_AttackHero);
                    }
                    else
                    {
                        m_nextStopBehaviourTime = GameRoot.m_gameTime + 0.5f;
                        ChangeAIState(AI_State.AS_StandBy);
                    }
                }
                m_currentRandomBeginTime = GameRoot.m_gameTime;
            }
            else
            {
                MoveToPos();
            }
        }
        else
        {
            // Every CHECK_TIME_LIMIT seconds, a 3-unit ray from 1 unit above the position looks
            // for a non-trigger ColliderBox. If none is hit, own pathing ends.
            if(m_checkInterval > CHECK_TIME_LIMIT)
            {
                m_checkInterval = 0;
                bool haveWall = false;
                float dis = 0f;

                if (m_targetTrans != null)
                {
                    dis = Vector3.Magnitude(m_currentTrans.position - m_targetTrans.position);
                    Vector3 moveDir = (m_currentTrans.position - m_targetTrans.position).normalized;

                    RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1f, 0), moveDir, 3);
                    for (int i = 0; hits != null && i < hits.Length; i++)
                    {
                        RaycastHit rih = hits[i];
                        if (rih.transform.tag.Equals("ColliderBox") && !rih.transform.GetComponent<Collider>().isTrigger)
                        {
                            haveWall = true;
                            Transform hitTrans = rih.transform;
                            break;
                        }
                    }
                }

                if (!haveWall)
                {
                    m_isFindWayOwn = false;
                }
            }
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
            m_creature.m_speed = m_monsterData.m_moveSpeed.m_totalValue;
        }
    }

    public override void HandleHitCollider(Transform hitTrans)
    {
        base.HandleHitCollider(hitTrans);

        if (m_targetTrans == null || m_currentTrans == null || m_monsterData == null)
        {
            return;
        }

        if (hitTrans != null)
        {
            if (hitTrans.tag.Equals("ColliderBox"))
            {
                // In GuildAttackCity, walls are ignored here and the creature keeps its heading.
                if(GameState.GetGameType() != GameType.TYPE_GuildAttackCity)
                {
                    //撞到碰撞盒子
                    Vector3 oldDir = m_currentTrans.TransformDirection(Vector3.forward);

                    // A near-zero turn is skipped because LookRotation of a zero vector is
                    // undefined. Setting m_isFindWayOwn switches HandleMoveToPos to the wall
                    // recheck branch.
                    Quaternion rot = GetRationToMove(m_targetTrans, 15);
                    if ((rot * oldDir - oldDir).sqrMagnitude > 0.00001f)
                    {
                        m_creature.m_quaternion =
                            Quaternion.LookRotation(rot * oldDir - oldDir);
                    }

                    m_currentTrans.rotation = m_creature.m_quaternion;

                    m_isFindWayOwn = true;
                }
            }
            else
            {
                // Touching a Player while a player exists retargets the monster to the touched
                // object.
                if (hitTrans.tag.Equals("Player") && GameTargetManager.CreateInstance().GetPlayer() != null)
                {
                    float distance = GetDistance(m_currentTrans.position, GameTargetManager.CreateInstance().GetPlayer().transform.position, 0f);
                    m_targetGB = hitTrans.gameObject;
                    m_targetTrans = m_targetGB.transform;
                    m_targetCreature = m_targetGB.GetComponent<Creature>();
                }

                float distance2 = GetDistance(m_currentTrans.position, m_targetTrans.position, 0f);
                // Then it attacks if within initial attack range, or picks a new move style
                // otherwise.
                if (distance2 <= m_monsterData.m_initAttackDistance)
                {
                    ChangeAIState(AI_State.AS_AttackHero);
                }
                else
                {
                    ChooseMoveStyle(m_monsterData.m_initAttackDistance, 360);
                }
            }
        }
    }

    protected override void HandleAttack()
    {
        // Waits for CanGoToNext before starting the next attack.
        if (!CanGoToNext())
        {
            return;
        }
        PlayAttack();
        base.HandleAttack();
    }

    protected void Update()
    {
        base.Update();
        // Feeds the wall recheck timer in HandleMoveToPos.
        m_checkInterval += Time.deltaTime;
    }
}
