/// <summary>
/// Final PVE state. On entry it sends a UI_Msg_ShowBossHP update with false flags and zero values,
/// and after a timer delay of 4 it calls OpenGuildPVEResultWindow through the guildBossSys Lua
/// system.
/// </summary>
public class PVEOverState : PVEBaseGameState
{
    public override void OnEnter(PVEGameStateType leaveType = PVEGameStateType.None)
    {
        base.OnEnter(leaveType);
        // The result window opens 4 units after GameRoot.m_gameTime on entry.
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(OpenResultWindow, GameRoot.m_gameTime, 4));
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.InputData,false,false,0,0));
    }

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    void OpenResultWindow()
    {
        CPVESys.Instance.PVEDebug("OpenResultWindow");
        LuaSystemRoot ctr = GameRoot.Instance.GetLuaSystem("guildBossSys");
        ctr.CallLuaFunc("OpenGuildPVEResultWindow");
    }

    public override PVEGameStateType GetStateType()
    {
        return PVEGameStateType.Over;
    }
}
