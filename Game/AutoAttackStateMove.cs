/*
 * Move state. It brings the player toward the shared m_target and hands over to attack once in
 * range. There are two paths. The door/far path runs when door seeking with CheckNeedClearBroken
 * false, or when the player is too far from the target. It steers through a NavMeshAgent when
 * m_isUseNavAgent is set, and otherwise by facing the target and setting speed. The direct path
 * moves the same speed-based way and switches to attack within range. The agent path is a small
 * machine over m_isInAgentMove and m_isWaitInFollow. One update starts the agent and later ones
 * watch its progress. In convoy mode the player parks near the target and posts
 * AutoAttackSearchDoor events.
 */
using UnityEngine;

public class AutoAttackStateMove : AutoAttackState
{
    public override void UpdateCheck()
    {
        base.UpdateCheck();
        // Reset every update. It can only become true below, and only when not door seeking.
        m_isFarFormConvoyOb = false;
        // Door seeking drives movement only when this result is false.
        bool isNoNPC = GameTargetManager.CreateInstance().CheckNeedClearBroken(false);
        if (!AutoAttackSys.instance.m_lookingDoor)
        {
            if (m_target != null)
            {
                // The leash radius is 5 in TYPE_BeautyGirl1 and 15 elsewhere. World boss and
                // PveTeam never count as far. For example, at 20 units in an ordinary level the
                // flag is set and the door/far branch runs.
                if (GameState.GetGameType()== GameType.TYPE_BeautyGirl1)
                {
                    m_searchCreatureDistance = 5;
                }
                else
                {
                    m_searchCreatureDistance = 15;
                }
                if (Vector3.Magnitude(AutoAttackSys.instance.GetPlayer().transform.position - m_target.transform.position) > m_searchCreatureDistance && (GameType.TYPE_WorldBoss != GameState.GetGameType()) && GameType.TYPE_PveTeam!=GameState.GetGameType())
                {
                    m_isFarFormConvoyOb = true;
                }
                else
                {
                    m_isFarFormConvoyOb = false;
                }
            }

            // Outside door seeking, the convoy wait flag is always cleared.
            m_isWaitInFollow = false;
        }


        // Door/far branch. Without a target it returns to search at once.
        if ((AutoAttackSys.instance.m_lookingDoor && !isNoNPC) || m_isFarFormConvoyOb)
        {
            if (m_target == null)
            {
                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                return;
            }
            // m_isUseNavAgent selects pathfinding. Otherwise SetRotate plus Move steer directly.
            if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                if (AutoAttackSys.instance.GetPlayerCtrl().CanMove())
                {
                    // The destination is the target's child named Cube when it exists, otherwise
                    // the target's position, shifted 3 units along Vector3.back in convoy mode.
                    Vector3 pos = Vector3.zero;
                    Transform cubetrans = TortaDorUITools.GetTrans(m_target.transform, "Cube");//老的场景有关联这个cube,用来做为怪物和Player的距离以及射线
                    if (cubetrans == null)
                    {
                        if (GameState.GetGameType() == GameType.TYPE_Convoy)
                        {
                            pos = m_target.transform.position + Vector3.back*3f;//后面点的距离能消除目标lookAt失败的问题。
                        }
                        else
                        {
                            pos = m_target.transform.position;
                        }
                    }
                    else//新的的场景不能有Cube,Cube会让Nav规划怪物的碰撞，导致不能跟随。
                    {
                        pos = TortaDorUITools.GetTrans(m_target.transform, "Cube").position;
                    }
                    

                    Transform selfTran = AutoAttackSys.instance.GetPlayer().transform;

                    AutoAttackSys.instance.GetPlayer().m_quaternion = selfTran.rotation;

                    if (m_isWaitInFollow)//护送bool跟随,在起步之前。
                    {
                        if ((GameState.GetGameType() == GameType.TYPE_Convoy) && Vector3.Magnitude(selfTran.position - pos) > m_convoyFollowDistance)//攻击结束没有怪物,离开护送等待的距离
                        {
                            // Returning here lets the next update, with the wait cleared, take the
                            // start branch.
                            m_isWaitInFollow = false;
                            return;
                        }
                    }
                    else
                    {
                        // Start branch. It runs once per movement: it configures the agent and
                        // issues SetDestination. m_isInAgentMove then routes later updates to the
                        // progress checks.
                        if (!m_isInAgentMove)
                        {
                            agent = AutoAttackSys.instance.GetNavMeshAgent();
                            agent.enabled = true;
                            // A very high acceleration lets the agent reach its set speed almost
                            // at once.
                            agent.acceleration = 10000f;

                            // In convoy mode, starting within m_convoyFollowDistance of the
                            // destination never moves. If monsters remain, it posts
                            // AutoAttackSearchDoor false and clears the wait; otherwise it just
                            // returns.
                            if (GameState.GetGameType() == GameType.TYPE_Convoy && Vector3.Magnitude(selfTran.position - pos) < m_convoyFollowDistance)
                            {
                                 GameState gameState1 = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
                                 var elevelstatetype = gameState1.getCurrentState();
                                 if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > 0)//护送近身搜索怪物，怪物在攻击范围外让怪物先打，由于AI规划会不走怪物在攻击范围内。
                                {
                                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, false);
                                    m_isWaitInFollow = false;
                                }
                                    return;
                            }


                            selfTran.LookAt(new Vector3(pos.x, selfTran.position.y, pos.z));//LookAt方法不能看自已。

                            // Skill movement takes the current skill's m_moveSpeed and leaves the
                            // creature state alone. Normal movement sets CGS_Move and uses 6.525
                            // times m_speedBonus, so a bonus of 1.2 gives about 7.83.
                            if (AutoAttackSys.instance.GetPlayerCtrl().m_isSkillMove)
                            {
                                agent.speed = AutoAttackSys.instance.GetPlayerCtrl().GetCurrrentSkill().m_moveSpeed;
                            }
                            else
                            {
                                AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Move;
                                agent.speed = m_moveSpeed * AutoAttackSys.instance.GetPlayer().m_speedBonus;
                            }

                            // Zeroes m_speed, the value Move sets for speed-based movement, while
                            // the agent path is used.
                            AutoAttackSys.instance.GetPlayer().m_speed = 0;
                            // SetDestination is only issued on an active object, but
                            // m_isInAgentMove is set either way.
                            if (agent.gameObject.activeInHierarchy)
                            {
                                agent.SetDestination(pos);
                            }
                            m_isInAgentMove = true;
                            return;
                        }

                        // Progress branch, run only while the agent stays enabled.
                        if (agent.enabled == true)
                        {
                            if (AutoAttackSys.instance.GetPlayer().CreatureState != Creature.CreatureGameState.CGS_Move && !AutoAttackSys.instance.GetPlayerCtrl().m_isSkillMove)
                            {
                                AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Move;
                            }
                            if (GameState.GetGameType() == GameType.TYPE_Convoy)
                            {
                                if (Vector3.Magnitude(selfTran.position - pos) < 3.0f && !AutoAttackSys.instance.GetPlayerCtrl().IsCurrentHard())//护送距离目标
                                {
                                    // Arrival within 3 units while not in a hard state. Stop the
                                    // agent, mark waiting and go idle. Then post
                                    // AutoAttackSearchDoor true when no monsters remain and the
                                    // level is not complete, otherwise post false.
                                    m_isWaitInFollow = true;
                                    m_isInAgentMove = false;
                                    agent.enabled = false;
                                    m_isFarFormConvoyOb = false;
                                    AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Idle;
                                    GameState gameState1 = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
                                    var elevelstatetype = gameState1.getCurrentState();
                                    if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
                                    {
                                        // m_isFarFormConvoyOb was just cleared, so only
                                        // m_lookingDoor decides here.
                                        if (!m_isFarFormConvoyOb && !AutoAttackSys.instance.m_lookingDoor)
                                        {
                                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
                                        }

                                    }
                                    else
                                    {
                                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, false);
                                    }

                                    return;
                                }
                                else if (Mathf.Abs(GetDistance(pos)) <= 0.001f)//护送只有到达一次目标时才会终止，消除到达后再偏移还会起步的问题。
                                {
                                    m_isInAgentMove = false;
                                    agent.enabled = false;
                                    return;
                                }
                            }
                            else if (Mathf.Abs(GetDistance(pos)) <= 0.001f)//隐藏起步状态
                            {
                                m_isInAgentMove = false;
                                agent.enabled = false;
                                return;
                            }
                                
                        }

                    }

                }
                else
                {
                    // When the player cannot move, the agent path resets, so the next update that
                    // can move takes the start branch again.
                    m_isInAgentMove = false;
                    if (agent != null)
                    {
                        agent.enabled = false;
                    }
                }

            }
            else
            {
                // Non-agent steering: face the target and, when movement is allowed, set speed
                // through Move.
                Transform  selfTran = AutoAttackSys.instance.GetPlayer().transform;
                SetRotate(selfTran);
                if (AutoAttackSys.instance.GetPlayerCtrl().CanMove())
                {
                    Move();
                }
            }
               
        }
        else
        {
            // Direct branch. A dead or disappeared target sends the state back to search unless a
            // skill is still playing.
            if (m_target == null || m_target.GetComponent<Creature>().CreatureState == Creature.CreatureGameState.CGS_Death || m_target.GetComponent<Creature>().CreatureState == Creature.CreatureGameState.CGS_Dispapper)
            {
                if (AutoAttackStateAttack.m_isInSkillAction)
                {
                    return;
                }
                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                return;
            }
            
            Transform selfTran = AutoAttackSys.instance.GetPlayer().transform;
            SetRotate(selfTran);

            if (AutoAttackSys.instance.GetPlayerCtrl().CanMove())
            {
                // Clears any agent movement before moving directly, so a later agent path starts
                // from the start branch.
                m_isInAgentMove = false;
                agent = AutoAttackSys.instance.GetNavMeshAgent();
                if (agent != null)
                {
                    agent.enabled = false;
                }
                Move();
            }
            float distance = TortaDorTools.Get2MonsterDis(selfTran, m_target.transform);
            // Mirrors the attack state's rule. With m_assaultSkillCDTime above zero and
            // CheckCurMainWeaponSet true, it attacks only within 2 units; otherwise it attacks
            // within weapon range. A hard state blocks the switch in both cases. At exactly 2
            // units, the attack state's own check keeps it from sending control back here.
            if (AutoAttackSys.instance.GetPlayerCtrl().m_assaultSkillCDTime > 0 && EquipSys.Instance.CheckCurMainWeaponSet())
            {
                if (distance <= 2f && !AutoAttackSys.instance.GetPlayerCtrl().IsCurrentHard())
                {
                    ChangeAttack();
                    return;
                }
            }
            else if (distance <= EquipSys.Instance.GetCurrentWeaponAttackDistance() && !AutoAttackSys.instance.GetPlayerCtrl().IsCurrentHard())
            {
                ChangeAttack();
            }
        }
    }
    /// <summary>
    /// Switches to attack and tears down agent movement, so the next move begins at the start
    /// branch.
    /// </summary>
    private void ChangeAttack()
    {
        AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateAttack);
        m_isInAgentMove = false;
        if (agent != null)
        {
            agent.enabled = false;
        }

        m_isFarFormConvoyOb = false;
    }
    /// <summary>
    /// Sets speed and creature state only. It does not move the transform itself.
    /// </summary>
    private void Move()
    {
        if (AutoAttackSys.instance.GetPlayerCtrl().m_isSkillMove)
        {
            AutoAttackSys.instance.GetPlayer().m_speed = AutoAttackSys.instance.GetPlayerCtrl().GetCurrrentSkill().m_moveSpeed;
        }
        else
        {
            AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Move;
            AutoAttackSys.instance.GetPlayer().m_speed = m_moveSpeed * AutoAttackSys.instance.GetPlayer().m_speedBonus;
        }
    }

    /// <summary>
    /// While a path is pending, remainingDistance is not yet meaningful, so straight-line distance
    /// is used. An inactive object returns 0, which callers read as arrival.
    /// </summary>
    private float GetDistance(Vector3 toPoint)
    {
        float distance = 0;
        if (agent.pathPending)
        {
            distance = Vector3.Distance(agent.transform.position, toPoint);
        }
        else
        {
            if (agent.gameObject.activeInHierarchy)
                distance = agent.remainingDistance;
        }
        return distance;
    }

    /// <summary>
    /// Base run speed, scaled by m_speedBonus.
    /// </summary>
    private const float m_moveSpeed = 6.525f;
    /// <summary>
    /// Convoy radius used both to skip starting and to end the wait.
    /// </summary>
    private const float m_convoyFollowDistance = 6;
    private NavMeshAgent agent;
    /// <summary>
    /// Static, so every AutoAttackStateMove instance shares it.
    /// </summary>
    public static bool m_isInAgentMove = false;
    public bool m_isWaitInFollow = false;
    public float m_searchCreatureDistance = 15;
    /// <summary>
    /// Set when the target is beyond m_searchCreatureDistance. It forces the door/far branch.
    /// </summary>
    public bool m_isFarFormConvoyOb = false;
    
}
