/*
 * NPC stand behavior, registered as NPCStand1, that ends in the same call that starts it: Execute
 * runs base.Execute and then EndExecute.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorNPCStand : SceneObjectBehavior
{


    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.NPCStand1;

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
