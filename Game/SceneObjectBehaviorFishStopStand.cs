/// <summary>
/// Stop-stand behavior. It is always executable and never sets m_isEnd itself after Init, so it
/// ends only through ForceEndExecute or code outside it.
/// </summary>
public class SceneObjectBehaviorFishStopStand : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_behaviorType = SceneObjectBehaviorType.FishStopStand;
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
