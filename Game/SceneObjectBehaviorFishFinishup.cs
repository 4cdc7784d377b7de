/// <summary>
/// Finish-up behavior. It is always executable and ends when its animation stops. LastExcute resets
/// the owner's FishState to 0. For the local player it also switches the fish weapon to 0 and
/// rehooks the joystick. It then marks the end and raises PlayerFishFinishUp with the player ID.
/// </summary>
public class SceneObjectBehaviorFishFinishup : SceneObjectBehavior
{
	public override void Init()
	{
		this.m_behaviorType = SceneObjectBehaviorType.FishFinishUp;
		base.Init();
		this.m_isLateUpdate = true;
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
		return true;
	}

	public override void LastExcute()
	{
		ScenePlayer scenePlayer = this.m_so as ScenePlayer;
		scenePlayer.FishState = 0;
		if (this.m_so is SceneSelf)
		{
			SceneSelf sceneSelf = this.m_so as SceneSelf;
			sceneSelf.ChangeFishWeapon(0);
			sceneSelf.InitEasyJoystickFunction();
		}
		base.EndExecute();
		EventSys.Instance.AddEvent(EEventType.PlayerFishFinishUp, scenePlayer.m_data.m_ID, true);
	}
}
