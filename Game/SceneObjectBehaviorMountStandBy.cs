/*
 * Mount standby that ends in the same call that starts it: Execute runs base.Execute and then
 * EndExecute, leaving nothing for Update.
 */
using UnityEngine;
using System;


//坐骑站立
public class SceneObjectBehaviorMountStandBy : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.MountStandBy;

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
