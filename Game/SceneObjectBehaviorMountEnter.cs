/// <summary>
/// Mount-enter behavior. Execute plays the mapped animation, sets m_isLateUpdate, and ends at once
/// without waiting for the animation.
/// </summary>
public class SceneObjectBehaviorMountEnter : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_behaviorType = SceneObjectBehaviorType.MountEnter;
	}

	public override void Execute()
	{
		base.Execute();
		this.m_isLateUpdate = true;
		this.EndExecute();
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
