/*
 * Stop-fishing step that runs from Execute until its animation stops.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerFishStop : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();
		// Starts flagged as ended until Execute clears the flag; after that, Update tracks
		// IsAnimationStop.
		m_isEnd = true;
        m_behaviorType = SceneObjectBehaviorType.PlayerFishStop;
		m_isLateUpdate = true;
    }

    public override void Execute()
    {		
		m_isEnd = false;
        base.Execute();
    }
	
    public override void Update()
    {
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
