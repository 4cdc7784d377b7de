/// <summary>
/// Prepare state. Returning from Over while the game is in PreapareCommonState only reopens the PVE
/// wait window; any other entry loads the prepare scene.
/// </summary>
public class PVEPrepareState : PVEBaseGameState
{
    public override void OnEnter(PVEGameStateType leaveType = PVEGameStateType.None)
    {
        base.OnEnter(leaveType);
        // Both conditions are required: leaving Over alone still reloads the scene when the game
        // state differs.
        if (leaveType == PVEGameStateType.Over && GameRoot.Instance.GetCurStateType() == EGameStateType.PreapareCommonState)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_wait_ui_window, RessType.RT_CommonWindow, true);
        }
        else
        {
            SceneManager.Instance.Enter(SceneType.PrepareScene);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override PVEGameStateType GetStateType()
    {
        return PVEGameStateType.Prepare;
    }
}
