/*
 * Fishing stance: turns the player to a fixed yaw of -90 degrees, sets FishState to 1 and runs
 * until its animation stops.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerFishStand : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.PlayerFishStand;
    }

    public override void Execute()
    {
        transform.rotation = Quaternion.Euler(0, -90, 0);
		ScenePlayer sp = m_so as ScenePlayer;
        sp.FishState = 1;
        base.Execute();
    }

    public override void Update()
    {
        base.Update();
        m_isEnd = IsAnimationStop();
    }

    public override Boolean CanExecute()
    {
        // Always allowed, without consulting the base check.
        return true;
    }

    protected override void EndExecute()
    {		
        base.EndExecute();
    }
}
