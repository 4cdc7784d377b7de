/// <summary>
/// Common prepare scene before a real-time PVE fight (scene type PveMap). SceneManager builds the
/// scene objects and its wait window, then calls EnterBase.
/// </summary>
public class PrepareCommonState : BaseGameState
{
    public override void Enter()
    {
        this.m_changeProgress = true;
        BaseGameState.m_progressValue = 0f;
        UnityEngine.Application.targetFrameRate = GameRoot.ms_gameFPS;
        SoundManager.instance.InitSounds(EnumSceneType.EST_Juxian);
        base.Enter();
    }

    public override void EnterBase()
    {
        BaseGameState.m_progressValue = 1f;
    }

    public override void Leave()
    {
        base.Leave();
        SceneManager.Instance.Exit(true, true);
        UnityEngine.Application.targetFrameRate = GameRoot.ms_uiFPS;
    }

    public override EGameStateType GetStateType()
    {
        return EGameStateType.PreapareCommonState;
    }
}
