/// <summary>
/// Stop behavior. It counts as ended after Init. Execute clears m_isEnd before playing its
/// animation, and Update marks it ended when that animation stops. It runs with m_isLateUpdate.
/// </summary>
public class SceneObjectBehaviorFishStop : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_isEnd = true;
		this.m_behaviorType = SceneObjectBehaviorType.FishStop;
		this.m_isLateUpdate = true;
	}

	public override void Execute()
	{
		this.m_isEnd = false;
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
