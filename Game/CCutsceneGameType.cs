/// <summary>
/// Plays a cutscene level. m_gameTool fills the scene with cutscene monsters, the player and
/// trigger doors after the music is preloaded. Pets and fabao are not created and pausing is
/// refused. The attack coefficient is fixed at 100 whatever the two fight values are.
/// </summary>
public class CCutsceneGameType : CBaseGameType
{
	public override void InitGameScene()
	{
		base.InitGameScene();
		SoundManager.instance.PreLoadCutSceneMusic();
		m_gameTool.InitCutSceneMonster();
		m_gameTool.InitCutScenePlayer(0);
		m_gameTool.InitCutSceneTriggerDoor();
	}
	protected override bool CheckHasSpecailGameOver()
	{
		base.CheckHasSpecailGameOver();
		EventSys.Instance.AddEventNow(EEventType.CutSceneInit, null, null);
		return true;
	}
	protected override void HandleAppearNext()
	{
	}
	public override bool CheckNeedInitPet()
	{
		return false;
	}
	public override bool CheckNeedInitFabao()
	{
		return false;
	}
	public override bool CheckCanPause()
	{
		return false;
	}
	public override float GetCurrentAttackCoef(int attackerFight, int defenseFight)
	{
		return 100f;
	}
}
