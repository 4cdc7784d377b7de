/*
 * Starts fishing: turns the player to yaw -90, calls ChangeFishWeapon(-1), sets FishState to 1 and
 * runs until its animation stops.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerStartFish : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.PlayerFishSitdown;
    }

    public override void Execute()
    {
        transform.rotation = Quaternion.Euler(0, -90, 0);

		ScenePlayer sp = m_so as ScenePlayer;
        sp.ChangeFishWeapon(-1);
        sp.FishState = 1;

        m_isLateUpdate = true;
        m_isEnd = false;
        base.Execute();
    }

    public override void Update()
    {
        // Completion comes only from IsAnimationStop; base.Update is not called.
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
