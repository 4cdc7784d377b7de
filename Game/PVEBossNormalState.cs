/// <summary>
/// Boss-normal stage state. It only reports BossNormal and keeps the base class's empty hooks.
/// </summary>
public class PVEBossNormalState : PVEBaseGameState
{

    public override void OnEnter(PVEGameStateType leaveType = PVEGameStateType.None)
    {
        base.OnEnter(leaveType);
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
        return PVEGameStateType.BossNormal;
    }
}
