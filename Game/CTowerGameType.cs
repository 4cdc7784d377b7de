/*
 * Runs a tower floor. On entry it takes the time limit and map name from TowerSys, shows a boss
 * health bar flagged by whether the floor has a boss, and starts the level in Level_Normal.
 * Monsters are created once, on the first update at batch 1 of pass 1.
 */
using UnityEngine;
using tools.MapData;
public class CTowerGameType : CBaseGameType
{
    protected override void InsceneOver()
    {
        base.InsceneOver();

        CBaseGameType.m_levelLimitTime = TowerSys.Instance.GetCurFightLimitTime();
        m_finishload = true;
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CBaseGameType.m_levelLimitTime, 0);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowLevelName, TowerSys.Instance.GetCurFightMapName());
        if (TowerSys.Instance.CheckHasBoss())
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, true, true, 0, 0)); //塔不会血量继承，就算继承总血量也是一样的
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, false, false, 0, 0));
        }
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
    }

    protected override void InitPlayerDone(CPlayer player)
    {
        base.InitPlayerDone(player);
    }

    /// <summary>
    /// Advancing the batch to 2 right after InitMonster keeps this branch from running again on
    /// later frames.
    /// </summary>
    public override void GameUpate()
    {
        base.GameUpate();
        if (m_state.batch == 1 && m_state.pass == 1)
        {
            m_gameTool.InitMonster();
            setCurrentState(m_state.batch + 1, m_state.pass);
        }
    }

    /// <summary>
    /// When time runs out and TowerSys says the fight cannot finish, the level becomes
    /// Level_TimeOver and the failure events are raised. The state check keeps them from firing
    /// twice; if the fight can finish, nothing happens here.
    /// </summary>
    protected override void HandleLimitTimeOver()
    {
        if (!TowerSys.Instance.CheckCanFinishFight())
        {
            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_TimeOver)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver);
                EventSys.Instance.AddEvent(EEventType.TowerFightFinish, false, false);
                EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_TimeOut);
            }
        }
    }

}
