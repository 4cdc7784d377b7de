/*
 * Standby behavior for a mounted player that ends in the same call that starts it: Execute runs
 * base.Execute and then EndExecute.
 */
using UnityEngine;
using System;


//骑乘上玩家站立
public class SceneObjectBehaviorPlayerMountStandBy : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.PlayerMountStandby1;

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
