/// <summary>
/// Casting behavior. Each Execute clears m_isEnd, plays the swing sound, then plays the mapped
/// animation. Update marks it ended once that animation stops. It runs with m_isLateUpdate set.
/// </summary>
public class SceneObjectBehaviorFishCast : SceneObjectBehavior
{
	public override void Init()
	{
		base.Init();
		this.m_behaviorType = SceneObjectBehaviorType.FishCast;
		this.m_isLateUpdate = true;
	}

	public override void Execute()
	{
		this.m_isEnd = false;
		SoundManager.instance.PlaySounds(EnumUISounds.General_Fish_Swing_1, null, -1f, false);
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
