/*
 * Pet idle behavior that ends in the same call that starts it: Execute runs base.Execute and then
 * immediately EndExecute.
 */
using UnityEngine;
using System;


//宠物Idle
public class SceneObjectBehaviorPetIdle : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PetIdle;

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
