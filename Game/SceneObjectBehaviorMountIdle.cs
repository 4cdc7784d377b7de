/// <summary>
/// Mount idle behavior. Execute plays the idle animation, including the base's HorseID 4 case, and
/// ends immediately.
/// </summary>
public class SceneObjectBehaviorMountIdle : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_behaviorType = SceneObjectBehaviorType.MountIdle;
	}

	public override void Execute()
	{
		base.Execute();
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
