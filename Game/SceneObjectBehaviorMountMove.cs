/*
 * Moves a mount through its queued m_positions waypoints. Update picks a path each frame. The
 * owner's mount, or any mount while CheckInRunningMap is true, runs UpdateMountSelf, which either
 * follows the NavMeshAgent or drives forward through the CharacterController. Every other mount
 * slides straight at each waypoint. Execute arms the agent when IsNavLook is nonzero, both update
 * paths pop waypoints that are reached or stalled, and EndExecute shuts the agent down.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorMountMove : SceneObjectBehavior
    {
    SceneMount m_mount;
    CharacterController m_characterController;
    /// <summary>
    /// Set to true only when Execute sees a positive IsNavLook. A negative value still enables the
    /// agent and sets its destination but leaves this false, so UpdateMountSelf takes its
    /// forward-drive branch.
    /// </summary>
    Boolean is_Nav =false;
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.MountMove;
        m_mount = m_so as SceneMount;
        m_characterController = m_mount.GetComponent<CharacterController>();
    }

    public override void Execute()
    {
        base.Execute();
        m_isEnd = false;
        m_isLateUpdate = true;
        is_Nav = false;
        if (m_mount.IsNavLook != 0)
        {
            m_mount.NavAgent.enabled = true;
            m_mount.NavAgent.acceleration = 10000;
            m_mount.NavAgent.speed = m_mount.m_data.m_ConstantSpeed;
            // Reads the first waypoint, so the queue must not be empty here; CanExecute sets
            // m_canExecute false when it is.
            Vector3 tag = new Vector3(m_mount.m_positions[0].x, m_mount.m_positions[0].y, m_mount.m_positions[0].z);
            transform.LookAt(tag);
            if (m_mount.IsNavLook > 0)
            {
                is_Nav = true;
            }
            m_mount.NavAgent.SetDestination(tag);
        }

        detaTime = 0;
        m_lastPos = Vector3.zero;
    }

    void UpdateMountSelf()
    {
        if (is_Nav)
        {
            if (m_mount.IsNavLook != 0)
            {
                Vector3 tag = new Vector3(m_mount.m_positions[0].x, transform.position.y, m_mount.m_positions[0].z);
                // The target's y is flattened to the current height, so arrival within 0.1 units
                // is horizontal. Moving less than 0.001 since the last position sample also drops
                // the waypoint, so a blocked agent skips ahead.
                if (Vector3.Distance(tag, transform.position) < 0.1
                     || Vector3.Distance(m_lastPos, transform.position) < 0.001)
                {
                    m_mount.m_positions.RemoveAt(0);
                    if (m_mount.m_positions.Count > 0)
                    {
                        m_mount.NavAgent.SetDestination(m_mount.m_positions[0]);
                    }
                }

                if (m_mount.m_positions.Count == 0)
                {
                    EndExecute();
                }
            }
            else
            {
				m_mount.NavAgent.enabled = false;
                EndExecute();
            }

            detaTime += Time.deltaTime;
            if (detaTime > 0.3f)
            {
                detaTime = 0;
                m_lastPos = transform.position;
            }
        }
        else
        {
            Vector3 m_moveDir = transform.TransformDirection(Vector3.forward * m_mount.m_data.m_moveSpeed);
            Vector3 motion = m_moveDir * Time.deltaTime;
            // Vector3.Lerp clamps t to 0..1, so the step equals m_moveDir × deltaTime on normal
            // frames; for example, speed 5 at deltaTime 0.02 moves 0.1 units along the facing.
            motion = Vector3.Lerp(Vector3.zero, m_moveDir, Time.deltaTime);
            if (m_characterController == null)
            {
                m_characterController = m_mount.GetComponent<CharacterController>();
            }
            m_characterController.Move(motion);
            if (Mathf.Abs(m_mount.m_data.m_moveSpeed) < 0.1f)
            {
                EndExecute();
            }
        }
    }

    void UpdateMountOthers()
    {
        if(m_mount.m_positions.Count == 0)
        {
            EndExecute();
            return;
        }
        Vector3 tag = m_mount.m_positions[0];
        tag.y = transform.position.y;

        transform.LookAt(new Vector3(tag.x, tag.y, tag.z));

        Vector3 moveDir = tag - transform.position;
        Vector3 motion = moveDir.normalized * m_mount.m_data.m_moveSpeed * Time.deltaTime;

        bool isNeedRemove = false;

        // Snaps onto the waypoint when this frame's step would overshoot it: 0.05 units away with
        // speed 5 and deltaTime 0.02 gives a 0.1 step, so the position is set to the target and
        // the waypoint is removed.
        if (motion.magnitude > Vector3.Distance(tag, transform.position))
        {
            isNeedRemove = true;
            transform.position = tag;
        }
        else
        {
            transform.position += moveDir.normalized * m_mount.m_data.m_moveSpeed * Time.deltaTime;
        }

        if (!isNeedRemove)
        {
            isNeedRemove = Vector3.Distance(m_lastPos, transform.position) < 0.01f;
        }

        if (isNeedRemove)
        {
            m_mount.m_positions.RemoveAt(0);
            if (m_mount.m_positions.Count == 0)
            {
                EndExecute();
            }
        }

        detaTime += Time.deltaTime;
        if (detaTime > 0.3f)
        {
            detaTime = 0;
            m_lastPos = transform.position;
        }
    }
    /// <summary>
    /// Timer and position sample shared by both update paths: each time more than 0.3 s
    /// accumulates, the current position is stored in m_lastPos for the stall tests. Execute zeroes
    /// both.
    /// </summary>
    float detaTime = 0;
    Vector3 m_lastPos;
    

    public override void Update()
    {
		if(m_mount.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID || CPveTeamRuningMap.Instance.CheckInRunningMap())
		{
			UpdateMountSelf();
			return;
		}

	
		UpdateMountOthers();
    }

    public override Boolean CanExecute()
    {
        if (m_mount.m_positions.Count > 0)
            m_canExecute = true;
        else
            m_canExecute = false;
        return base.CanExecute();
    }

    protected override void EndExecute()
	{
		m_isLateUpdate = false;
        is_Nav = false;
        // A negative IsNavLook disables the agent and resets IsNavLook to 0 but keeps the
        // remaining waypoints and raises no event.
        if (m_mount.IsNavLook != 0)
        {
            if (m_mount.NavAgent != null)
            {
                m_mount.NavAgent.enabled = false;
                if (m_mount.IsNavLook > 0)
                {
                    m_mount.m_positions.Clear();
                    EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_StopSearchPath, true);
                }
                m_mount.IsNavLook = 0;
            }
        }
        base.EndExecute();
    }
}
