/*
 * Moves a player through its queued m_positions waypoints, either by steering a NavMeshAgent or by
 * sliding straight at each waypoint at m_ConstantSpeed. Execute chooses between them through
 * is_Nav: the local SceneSelf navigates only for a positive IsNavLook, while another ScenePlayer
 * with a NavAgent always navigates. Update pops waypoints that are reached or where progress
 * stalls, using a position sample taken each time more than 0.3 s accumulates. EndExecute disables
 * the agent and drops the rest of the path.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerMove : SceneObjectBehavior
{
    ScenePlayer m_player;
    CharacterController m_characterController;
    Boolean is_Nav = false;
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.PlayerMove1;
        m_player = m_so as ScenePlayer;
        m_characterController = m_player.GetComponentInChildren<CharacterController>();
    }

    public override void Execute()
    {
        base.Execute();
        m_isEnd = false;
        m_isLateUpdate = true;
        is_Nav = false;
        if (m_player.m_positions.Count > 0)
        {
             // A negative IsNavLook on SceneSelf still arms the agent but leaves is_Nav false, so
             // Update takes the straight-line branch.
             if ((m_so is SceneSelf && (m_so as SceneSelf).IsNavLook != 0)
                || (m_so is ScenePlayer && (m_so as ScenePlayer).NavAgent != null))
             {
                 ScenePlayer player = m_so as ScenePlayer;
                 if (player.NavAgent != null)
                 {
                     player.NavAgent.enabled = true;
                     player.NavAgent.acceleration = 10000;
                     player.NavAgent.speed = m_player.m_data.m_ConstantSpeed;
                     Vector3 tag = new Vector3(m_player.m_positions[0].x, m_player.m_positions[0].y, m_player.m_positions[0].z);
                     transform.LookAt(tag);
                     if(m_so is SceneSelf)
                     {
                         if ((m_so as SceneSelf).IsNavLook > 0)
                         {
                             is_Nav = true;
                         }
                     }
                     else
                     {
                         is_Nav = true;
                     }
                     player.NavAgent.SetDestination(tag);
                 }
             }
        }

        detaTime = 0;
        m_lastPos = Vector3.zero;
    }



    public override void Update()
    {
        if (is_Nav)
        {
            if ((m_so is SceneSelf && (m_so as SceneSelf).IsNavLook != 0)
           || (m_so is ScenePlayer && (m_so as ScenePlayer).NavAgent != null))
            {
                Vector3 tag = new Vector3(m_player.m_positions[0].x, m_player.m_positions[0].y, m_player.m_positions[0].z);
                // This arrival test includes height, because the waypoint's own y is used. Moving
                // under 0.001 since the last sample counts as stalled and also drops the waypoint.
                if (Vector3.Distance(tag, transform.position) < 0.1
                     || Vector3.Distance(m_lastPos, transform.position) < 0.001)
                {
                    m_player.m_positions.RemoveAt(0);
                    if (m_player.m_positions.Count > 0 && m_player.NavAgent != null)
                    {
                        Vector3 next = m_player.m_positions[0];
                        transform.LookAt(next);
                        m_player.NavAgent.SetDestination(next);
                        // Restarting the sampler for the new leg keeps the stall test from firing
                        // against a sample taken before the turn.
                        detaTime = 0;
                        m_lastPos = Vector3.zero;
                    }
                }

                if (m_player.m_positions.Count == 0)
                {
                    EndExecute();
                }
            }
            else
            {
                (m_so as ScenePlayer).NavAgent.enabled = false;
                EndExecute();
            }
        }
        else
        {
            if (m_player.m_positions.Count == 0)
            {
                EndExecute();
                return;
            }
            Vector3 tag = m_player.m_positions[0];
            tag.y = transform.position.y;

            transform.LookAt(new Vector3(tag.x, tag.y, tag.z));

            Vector3 moveDir = tag - transform.position;
            // Uses m_ConstantSpeed, the same value given to the agent; for example, speed 4 at
            // deltaTime 0.025 gives a 0.1 step, and a waypoint closer than that is snapped onto
            // and removed.
            Vector3 motion = moveDir.normalized * m_player.m_data.m_ConstantSpeed * Time.deltaTime;

            bool isNeedRemove = false;

            if (motion.magnitude > Vector3.Distance(tag, transform.position))
            {
                isNeedRemove = true;
                transform.position = tag;
            }
            else
            {
                transform.position += moveDir.normalized * m_player.m_data.m_ConstantSpeed * Time.deltaTime;
            }

            if (!isNeedRemove)
            {
                // Moving under 0.01 units since the last sample also drops the waypoint.
                isNeedRemove = Vector3.Distance(m_lastPos, transform.position) < 0.01f;
            }

            if (isNeedRemove)
            {
                m_player.m_positions.RemoveAt(0);
                if (m_player.m_positions.Count == 0)
                {
                    EndExecute();
                }
            }
        }
        detaTime += Time.deltaTime;
        if (detaTime > 0.3f)
        {
            detaTime = 0;
            m_lastPos = transform.position;
        }
    }
    float detaTime = 0;
    Vector3 m_lastPos;
    public override Boolean CanExecute()
    {
        if (m_player.m_positions.Count > 0)
            m_canExecute = true;
        else
            m_canExecute = false;
        return base.CanExecute();
    }

    protected override void EndExecute()
    {
        m_isLateUpdate = false;
        is_Nav = false;
        // For SceneSelf, the path is cleared and the stop-path event raised only for a positive
        // IsNavLook, then IsNavLook returns to 0. In any other case where m_so is a ScenePlayer
        // with a NavAgent, the path is cleared and the agent disabled.
        if (m_so is SceneSelf && (m_so as SceneSelf).IsNavLook != 0)
        {
            SceneSelf player = m_so as SceneSelf;
            if (player.NavAgent != null)
            {
                player.NavAgent.enabled = false;
                if ((m_so as SceneSelf).IsNavLook > 0)
                {
                    player.m_positions.Clear();
                    EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_StopSearchPath, true);
                }
                player.IsNavLook = 0;
            }
        }
        else if (m_so is ScenePlayer && (m_so as ScenePlayer).NavAgent != null)
        {
            (m_so as ScenePlayer).m_positions.Clear();
            (m_so as ScenePlayer).NavAgent.enabled = false;
        }
        base.EndExecute();
    }
}
