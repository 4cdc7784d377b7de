/// <summary>
/// Mount-leave behavior. Execute plays its animation, turns late update on, and ends at once.
/// LastExcute turns late update off again.
/// </summary>
public class SceneObjectBehaviorMountLeave : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_behaviorType = SceneObjectBehaviorType.MountLeave;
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

	public override void LastExcute()
	{
		this.m_isLateUpdate = false;
	}

	protected override void EndExecute()
	{
		base.EndExecute();
	}
}
