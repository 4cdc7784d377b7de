/*
 * Player-entry behavior that finishes in the same call that starts it: Execute runs the base
 * start, sets m_isLateUpdate, then calls EndExecute at once.
 */
using UnityEngine;
using System;


//玩家入场
public class SceneObjectBehaviorPlayerEnter : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PlayerEnter1;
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

    protected override void EndExecute()
    {		
        base.EndExecute();
    }
}
