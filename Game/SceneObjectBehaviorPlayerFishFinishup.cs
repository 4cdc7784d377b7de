/*
 * Last fishing step, which plays until its animation stops; LastExcute then returns the player to
 * the non-fishing state.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerFishFinishup : SceneObjectBehavior
{
	public SceneObjectBehaviorPlayerFishFinishup()
	{
	}

    public override void Init()
    {        			
		m_behaviorType = SceneObjectBehaviorType.PlayerFishFinishup;
		base.Init();
		m_isLateUpdate = true;
    }
    public override void Execute()
    {
        base.Execute();
		m_isEnd = false;
    }
	
    public override void Update()
    {
		m_isEnd = IsAnimationStop();		
    }
	
    public override Boolean CanExecute()
    {
        // Always allowed, without consulting the base check.
        return true;
    }
	
	public override void LastExcute ()
	{
		ScenePlayer sp= m_so as ScenePlayer;
		sp.FishState = 0;
		sp.ChangeFishWeapon(0);
		// Posts PlayerFishFinishUp with this player's ID before ending.
		EventSys.Instance.AddEvent(EEventType.PlayerFishFinishUp,sp.m_data.m_ID,true);
		base.EndExecute();
	}

}
