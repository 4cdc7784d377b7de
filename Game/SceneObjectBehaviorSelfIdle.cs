/*
 * Idle behavior for the local self that finishes in the same call that starts it: Execute runs
 * base.Execute and then EndExecute.
 */
using UnityEngine;
using System;


//自己站立
public class SceneObjectBehaviorSelfIdle : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.SelfIdle1;

    }

    public override void Execute()
    {
        base.Execute();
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
