/// <summary>
/// Bite behavior. It counts as ended right after Init. Execute plays its animation and clears
/// m_isEnd, and Update ends it again once the animation stops.
/// </summary>
public class SceneObjectBehaviorFishRisetothebait : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_isLateUpdate = true;
		this.m_behaviorType = SceneObjectBehaviorType.FishRisetothebait;
		this.m_isEnd = true;
	}

	public override void Execute()
	{
		base.Execute();
		this.m_isEnd = false;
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
