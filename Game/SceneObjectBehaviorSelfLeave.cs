/*
 * Leave behavior for the local self: Execute only runs the base start and does not call
 * EndExecute, so nothing in this class ends it.
 */
using UnityEngine;
using System;


//自己离场
public class SceneObjectBehaviorSelfLeave : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.SelfLeave1;

    }

    public override void Execute()
    {
        base.Execute();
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
