/*
 * Moves a follower object after a target point given by the target's transform plus an offset,
 * using a three-state machine checked each frame in Update. The None state runs on the first valid
 * frame and picks Idle or Follow from the distance. Idle switches to Follow once the target is
 * m_maxIdleDistance away. Follow walks toward the target, or snaps near it when it is
 * m_maxFollowDistance or more away, until it comes within m_minFollowDistance. Subclasses can
 * change the checks and the movement vector through the virtual methods, and the
 * ChangeFollowComponentTarget event can swap the target at any time.
 */
using UnityEngine;

public class FollowComponent : TortaDorMonoBehaviour 
{
	public enum EnumCurrentState
	{
		ECT_None = 0,
		ECT_Idle = 1,
		ECT_Follow = 2
	}
	
	protected System.Action m_fromIdleToFollow;
	protected System.Action m_fromFollowToIdle;

    /// <summary>
    /// At or beyond this distance the follower is placed next to the target instead of walking.
    /// </summary>
    protected float m_maxFollowDistance = 20f;
    protected float m_maxIdleDistance;
    protected float m_minFollowDistance;

    protected Vector3 m_targetPosition = Vector3.zero;
    protected Vector3 m_offset = Vector3.zero;

    protected GameObject m_targetGB;
    protected Transform m_targetTrans;
    protected Transform m_followerTrans;
    
    protected float m_followSpeed;
    
    protected EnumCurrentState m_currentState = EnumCurrentState.ECT_None;

	/// <summary>
	/// Reuses a FollowComponent already on the object if there is one. The callbacks are assigned
	/// after Init, so any previous callbacks are replaced.
	/// </summary>
	public static FollowComponent AddFollowComponent(GameObject followerGB, GameObject targetGB, float baseFollowSpeed, float speedBonus, Vector3 offset, float maxIdleDistance, float minFollowDistance, System.Action fromIdleToFollow = null, System.Action fromFollowToIdle = null)
	{
		FollowComponent fc = TortaDorTools.GetOrAddComponent<FollowComponent>(followerGB);

		if(fc != null)
		{
			fc.Init(targetGB, baseFollowSpeed, speedBonus, offset, maxIdleDistance, minFollowDistance);
            fc.m_fromIdleToFollow = fromIdleToFollow;
            fc.m_fromFollowToIdle = fromFollowToIdle;
		}
		return fc;
	}

    public void Init(GameObject targetGB, float baseFollowSpeed, float speedBonus, Vector3 offset, float maxIdleDistance, float minFollowDistance)
    {
        m_followerTrans = transform;

        UpdateTraget(targetGB);
        // Used as units per second when walking. For example, base 4 with bonus 1.5 gives 6.
        m_followSpeed = baseFollowSpeed * speedBonus;

        m_offset = offset;
        m_maxIdleDistance = maxIdleDistance;
        m_minFollowDistance = minFollowDistance;

        EventSys.Instance.AddHander(EEventType.ChangeFollowComponentTarget, (EEventType eeid, object p1, object p2) => { this.UpdateTraget(p1); });

    }

    /// <summary>
    /// Input that is null or not a GameObject is ignored, and the previous target is kept.
    /// </summary>
    void UpdateTraget(System.Object targetGB)
    {
        GameObject tgB = targetGB as GameObject;
        if (tgB == null)
            return;

        m_targetGB = tgB;
        if (m_targetGB != null)
            m_targetTrans = tgB.transform;
    }

	void Update () 
	{
        if (!CheckLegal())
            return;

		switch (m_currentState) 
		{
            case EnumCurrentState.ECT_None:
                {
                    UpdateNoneState();
                    break;
                }
            case EnumCurrentState.ECT_Idle:
                {
                    UpdateIdleState();
                    break;
                }
            case EnumCurrentState.ECT_Follow:
                {
                    UpdateFollowState();
                    break;
                }
        }	
	}

	void ChangeState(EnumCurrentState state)
	{
		if(m_currentState != state)
			m_currentState = state;
	}

	protected virtual bool CheckLegal()
	{ 
		// Update does nothing until a target with a transform has been set, or after m_hasDestory
		// is set.
		if (m_hasDestory  || m_targetGB == null || m_targetTrans == null) 
		{
			return false;
		}

		return true;
	}
	
	protected virtual void ChangeToIdle()
	{
		m_currentState = EnumCurrentState.ECT_Idle;
		if(m_fromIdleToFollow != null)
		{
			m_fromIdleToFollow();
		}
	}
	
	protected virtual void ChangeToFollow()
	{
		m_currentState = EnumCurrentState.ECT_Follow;
		if(m_fromFollowToIdle != null)
		{
			m_fromFollowToIdle();
		}
	}
	
	/// <summary>
	/// Idle leaves at m_maxIdleDistance while Follow stops at m_minFollowDistance. The gap between
	/// them, 1.0 and 0.3 in FollowerFaBao's defaults, keeps the state from flipping every frame.
	/// </summary>
	protected virtual void UpdateIdleState()
	{
		float dis = GetDistance();
		if (dis >= m_maxIdleDistance)
		{
			ChangeToFollow();
		}
	}

    protected virtual Vector3 GetMoveDir()
    {
        // The vector points along the follower's facing with length m_followSpeed.
        Vector3 nextOffVec = m_followerTrans.TransformDirection(Vector3.forward * m_followSpeed);
        return nextOffVec;
    }
    protected virtual void UpdateFollowState()
	{ 
		float dis = GetDistance();
		if(dis <= m_minFollowDistance)
		{
			ChangeToIdle();
			return;
		}

		if(dis >= m_maxFollowDistance)
		{ 
			// Places the follower at the target point while keeping its own height, then backs it
			// off along its new facing. Because the base move vector has length m_followSpeed,
			// dividing by that speed leaves a gap of m_maxIdleDistance. For example, speed 6 and
			// idle distance 1 give a step back of 1 unit.
			m_targetPosition = m_targetTrans.TransformPoint(m_offset);

			Vector3 targetDir1 = m_targetPosition - m_followerTrans.position;
			// Flattening the direction keeps the rotation to a turn around the vertical axis.
			targetDir1.y = 0f;

			m_followerTrans.rotation = Quaternion.LookRotation(targetDir1);

			m_followerTrans.position = new Vector3(m_targetPosition.x, m_followerTrans.position.y, m_targetPosition.z);
			m_followerTrans.position += -1f * GetMoveDir() * m_maxIdleDistance / m_followSpeed;
		}
		else
		{
            m_targetPosition = m_targetTrans.TransformPoint(m_offset);

            Vector3 targetDir1 = m_targetPosition - m_followerTrans.position;
			targetDir1.y = 0f;

			m_followerTrans.rotation = Quaternion.LookRotation(targetDir1);

			// The walking branch takes the target point's height and then steps forward by speed
			// times frame time.
			m_followerTrans.position = new Vector3(m_followerTrans.position.x, m_targetPosition.y, m_followerTrans.position.z);
			m_followerTrans.position += GetMoveDir() * Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Runs on the first valid frame only, since every path leaves the None state.
	/// </summary>
	protected virtual void UpdateNoneState()
	{
		float dis = GetDistance();
		if(dis <= m_maxIdleDistance)
		{
			ChangeState(EnumCurrentState.ECT_Idle);
			return;
		}
		ChangeState(EnumCurrentState.ECT_Follow);
	}

	float GetDistance()
	{
        return TortaDorTools.Get2DDistance(m_followerTrans.position, m_targetTrans.TransformPoint(m_offset), TortaDorTools.AxleType.y);
	}
	
	void CaculateCurrentFollowPostion()
	{ 
		
	}
}
