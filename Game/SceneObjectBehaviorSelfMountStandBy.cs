/*
 * Standby behavior for the mounted local self that ends in the same call that starts it: Execute
 * runs base.Execute and then EndExecute.
 */
using UnityEngine;
using System;


//骑乘上自己站立
public class SceneObjectBehaviorSelfMountStandBy : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.SelfMountStandby1;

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
