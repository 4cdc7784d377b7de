/*
 * Base class for the PVE flow states. Subclasses override OnEnter, which receives the type of the
 * state being left, along with OnLeave, OnUpdate and GetStateType.
 */
using UnityEngine;

public class PVEBaseGameState
{
    private CPVESys m_system;
    public PVEBaseGameState()
	{
	
	}

    public virtual void Init()
    {
        // m_system stays null until Init is called, because the constructor sets nothing.
        m_system = CPVESys.Instance;
    }

    /// <summary>
    /// 进入流程
    /// </summary>
    public virtual void OnEnter(PVEGameStateType leaveType = PVEGameStateType.None)
    {

    }

    /// <summary>
    /// 结束流程
    /// </summary>
    public virtual void OnLeave()
    {

    }

    /// <summary>
    /// 更新
    /// </summary>
    public virtual void OnUpdate()
    {

    }

    public virtual PVEGameStateType GetStateType()
    {
        return PVEGameStateType.None;
    }
}
