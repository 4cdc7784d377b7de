/// <summary>
/// Stand behavior. It is always executable, and its Update does nothing, so after Init clears
/// m_isEnd it ends only through ForceEndExecute or code outside it.
/// </summary>
public class SceneObjectBehaviorFishStand : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_behaviorType = SceneObjectBehaviorType.FishStand;
		this.m_isEnd = false;
	}

	public override void Execute()
	{
		base.Execute();
	}

	public override void Update()
	{
		base.Update();
	}

	public override bool CanExecute()
	{
		return true;
	}

	protected override void EndExecute()
	{
		base.EndExecute();
	}
}
