/*
 * Casting step of fishing, which runs from Execute until its animation stops.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerFishCast : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PlayerFishCast;
		m_isLateUpdate = true;
		
    }
	
    public override void Execute()
    {		
		m_isEnd = false;
        base.Execute();
    }
	
    public override void Update()
    {	
		// Completion is recomputed every frame from IsAnimationStop, and base.Update is not
		// called.
		m_isEnd = IsAnimationStop();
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
