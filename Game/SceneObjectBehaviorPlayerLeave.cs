/*
 * Player-leave behavior: Execute sets m_isLateUpdate and ends at once.
 */
using UnityEngine;
using System;


//玩家离场
public class SceneObjectBehaviorPlayerLeave : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PlayerLeave1;

    }

    public override void Execute()
    {
        base.Execute();
        m_isLateUpdate = true;
        EndExecute();
    }

    public override Boolean CanExecute()
    {

        return base.CanExecute();
    }

    /// <summary>
    /// Only clears the late-update flag that Execute set; the base LastExcute is not called.
    /// </summary>
    public override void LastExcute()
    {
        m_isLateUpdate = false;
    }

    protected override void EndExecute()
    {

        
        base.EndExecute();
    }
}
