/*
 * Entry behavior for the local self that finishes in the same call that starts it: Execute runs
 * base.Execute and then EndExecute.
 */
using UnityEngine;
using System;


//自己入场
public class SceneObjectBehaviorSelfEnter : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.SelfEnter1;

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
