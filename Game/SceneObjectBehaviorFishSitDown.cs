/*
 * Sit-down behavior that starts a fishing session. It counts as ended after Init. Each Execute
 * seats the owner at a fixed heading and marks it fishing, and Update ends it when the sit
 * animation stops.
 */
using UnityEngine;

public class SceneObjectBehaviorFishSitDown : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_isEnd = true;
		this.m_behaviorType = SceneObjectBehaviorType.FishSitDown;
	}

	public override void Execute()
	{
		// The yaw is always -90 degrees, whatever the previous facing. The owner is treated as a
		// ScenePlayer. Setting FishState to 1 is what lets a later cast skip sitting down.
		this.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		this.m_isLateUpdate = true;
		this.m_isEnd = false;
		(this.m_so as ScenePlayer).FishState = 1;
		(this.m_so as ScenePlayer).ChangeFishWeapon(-1);
		base.Execute();
	}

	public override void Update()
	{
		this.m_isEnd = this.IsAnimationStop();
	}

	public override bool CanExecute()
	{
		return base.CanExecute();
	}

	protected override void EndExecute()
	{
		base.EndExecute();
	}
}
